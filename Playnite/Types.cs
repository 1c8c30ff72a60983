/*
 * Declares shared marker classes and enums, most with no members. Of those with values,
 * InfoIndicatorIcon.Info, the first and so zero, is the default icon that InfoIndicator registers.
 */
namespace Playnite
{
    public interface IDescriptorItem
    {
    }

    public class UIIcon
    {
    }

    public class GameDataDiffPreview
    {
    }

    public class GameEditSessionSection
    {
    }

    public class WindowCreationOptions
    {
    }

    public enum DesktopView
    {
        List
    }

    public enum SideBarPosition
    {
        Left,
        All
    }

    public enum InfoIndicatorIcon
    {
        Info,
        Restart
    }

    public enum GameNoteFormat
    {
    }

    public enum GameDescriptionFormat
    {
    }

    public enum TrackingMode
    {
    }

    public enum InstallState
    {
    }

    public enum NotificationSeverity
    {
    }
}

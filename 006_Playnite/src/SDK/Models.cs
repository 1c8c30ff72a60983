namespace Playnite.SDK.Models
{
    public class ImportableGame
    {
    }

    public class MenuItemDescriptor
    {
    }

    public class AppViewItemDescriptor
    {
    }

    public class AppViewItem
    {
    }

    public enum MetadataDownloadStartReason
    {
    }

    public enum MetadataDownloadType
    {
    }

    public enum SessionImportMode
    {
    }

    public enum PlaytimeImportMode
    {
    }

    public enum AppShutdownReason
    {
    }
}

namespace Playnite.SDK.Models
{
    /// <summary>
    /// A game that a library plug-in returns from its import: its name and the library's own id of it.
    /// </summary>
    public class ImportableGame
    {
        public string Name { get; }

        public string GameId { get; }

        public ImportableGame(string name, string gameId)
        {
            Name = name;
            GameId = gameId;
        }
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

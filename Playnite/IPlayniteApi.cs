namespace Playnite
{
    /// <summary>
    /// The host's API, handed in by the host.
    /// </summary>
    public interface IPlayniteApi
    {
        string GetLocalizedString(string stringId);
    }

    /// <summary>
    /// The host's string lookup for add-ons, handed in by the host.
    /// </summary>
    public interface ILocalizationProvider
    {
        string GetString(string addonId, string stringId);
    }
}

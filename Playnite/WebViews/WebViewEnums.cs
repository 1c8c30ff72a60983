/*
 * Four web-view enums, each declared with no named values.
 */
namespace Playnite.WebViews
{
    public enum UrlRequestStatus
    {
    }

    public enum ResourceType
    {
    }

    public enum CookieSameSite
    {
    }

    public enum CookiePriority
    {
    }
}

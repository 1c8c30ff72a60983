/*
 * Plain settable description of a web view request: method, headers, resource type, referrer, URL
 * and numeric identifier.
 */
namespace Playnite.WebViews;

public class Request
{
    public string Method { get; set; }

    public System.Collections.Generic.Dictionary<string, string> Headers { get; set; }

    public ResourceType ResourceType { get; set; }
    public string ReferrerUrl { get; set; }
    public string Url { get; set; }
    public ulong Identifier { get; set; }
}

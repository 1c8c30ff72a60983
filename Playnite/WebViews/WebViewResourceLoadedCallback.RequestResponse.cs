/*
 * Adds the resource's URI, raw content bytes and HTML text to the callback payload.
 */
namespace Playnite.WebViews
{
    public partial class WebViewResourceLoadedCallback
    {
        public string Uri { get; set; }
        public byte[] ResourceContentBuffer { get; set; }
        public string HtmlContent { get; set; }
    }
}

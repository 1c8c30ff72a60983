/*
 * Settable web view response data: charset, MIME type, headers, status code and status text.
 */
using System.Collections.Generic;

namespace Playnite.WebViews;

public class Response
{
    public string Charset { get; set; }
    public string MimeType { get; set; }
    public Dictionary<string, string> Headers { get; set; }
    public int StatusCode { get; set; }
    public string StatusText { get; set; }
}

/*
 * Pairs a loaded resource's request, response and request status with its received length. The
 * constructor does not set the content stream, so it stays null until assigned.
 */
using System.IO;

namespace Playnite.WebViews;

public partial class WebViewResourceLoadedCallback
{
    public Request Request { get; }
    public Response Response { get; }
    public UrlRequestStatus UrlRequestStatus { get; }
    public MemoryStream ResponseContent { get; set; }
    public long ReceivedContentLength { get; set; }


    public WebViewResourceLoadedCallback(Request request, Response response, UrlRequestStatus urlRequestStatus, long receivedContentLength)
    {
        Request = request;
        Response = response;
        UrlRequestStatus = urlRequestStatus;
        ReceivedContentLength = receivedContentLength;
    }
}

/// <summary>
/// Carries the request and response being considered for content passing.
/// </summary>
public class ShouldPassResourceContentFuncArgs(Request request, Response response)
{
    public Request Request { get; } = request;
    public Response Response { get; } = response;
}

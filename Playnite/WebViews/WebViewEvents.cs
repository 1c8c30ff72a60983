/*
 * Argument and result types exchanged with a web view: loading-state changes, initialization, a
 * script to evaluate with an optional timeout, and an evaluation's success flag, message and
 * value.
 */
using System;

namespace Playnite.WebViews
{
    public class WebViewLoadingChangedEventArgs
    {
        public bool IsLoading { get; set; }
    }

    public class WebViewInitializedEventArgs
    {
    }

    public class WebViewEvaluateJavaScriptArgs
    {
        public string Code { get; set; }
        public TimeSpan? Timeout { get; set; }

        public WebViewEvaluateJavaScriptArgs(string code)
        {
            Code = code;
        }
    }

    public class JavaScriptEvaluationResult
    {
        public string Message { get; set; }
        public bool Success { get; set; }
        public object Result { get; set; }
    }
}

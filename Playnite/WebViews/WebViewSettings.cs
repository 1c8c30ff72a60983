/*
 * Options for creating a web view: user agent, window size and background, script and cache
 * switches (both on by default), and hooks that receive loaded resources, optionally with their
 * content.
 */
using System;
using System.Windows.Media;

namespace Playnite.WebViews
{
    public class WebViewSettings
    {
        public string UserAgent { get; set; }
        public int WindowWidth { get; set; }
        public int WindowHeight { get; set; }
        public Color? WindowBackground { get; set; }
        public bool PassResourceContentStreamToCallback { get; set; }
        public Func<ShouldPassResourceContentFuncArgs, bool> ShouldPassResourceContentFunc { get; set; }
        public Action<WebViewResourceLoadedCallback> ResourceLoadedCallback { get; set; }

        public bool JavaScriptEnabled { get; set; } = true;
        public bool CacheEnabled { get; set; } = true;
    }
}

/*
 * Loads Localization/en_US.json from the assembly's folder into a key-to-string map, once, before
 * any string is first read, and gives each string as a property. A key missing from the file
 * throws KeyNotFoundException when its property is read. A missing or malformed file makes the
 * static initialisation fail, and every property then throws TypeInitializationException.
 */
using System.Collections.Generic;
using System.IO;
using Playnite.SDK.Data;

namespace Dratara.Localization
{
    /// <summary>
    /// The plug-in's strings, looked up by their LocalizationKeys key in the localization file that
    /// ships next to the assembly.
    /// </summary>
    public static class Loc
    {
        private static readonly Dictionary<string, string> strings = Serialization.FromJson<Dictionary<string, string>>(
            File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(Loc).Assembly.Location), "Localization", "en_US.json")));

        public static string Installing => strings[LocalizationKeys.Installing];
        public static string Completed => strings[LocalizationKeys.Completed];
        public static string Cancelled => strings[LocalizationKeys.Cancelled];
        public static string Failed => strings[LocalizationKeys.Failed];
        public static string Queued => strings[LocalizationKeys.Queued];
        public static string Paused => strings[LocalizationKeys.Paused];
        public static string Pause => strings[LocalizationKeys.Pause];
        public static string Resume => strings[LocalizationKeys.Resume];
        public static string NGamesDownloading => strings[LocalizationKeys.NGamesDownloading];
    }
}

using System.Text.Json;

namespace Playnite.SDK.Data
{
    /// <summary>
    /// JSON on System.Text.Json. Property names are used exactly as spelled, and JSON null reads as
    /// null.
    /// </summary>
    public static class Serialization
    {
        private static readonly JsonSerializerOptions formattedOptions = new JsonSerializerOptions { WriteIndented = true };

        public static T FromJson<T>(string json) where T : class
        {
            return JsonSerializer.Deserialize<T>(json);
        }

        public static string ToJson(object obj, bool formatted)
        {
            return formatted ? JsonSerializer.Serialize(obj, formattedOptions) : JsonSerializer.Serialize(obj);
        }
    }
}

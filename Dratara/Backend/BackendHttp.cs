/*
 * Shared HTTP plumbing for the backend: one static HttpClient plus helpers that join a base URL
 * and path, send JSON, throw on non-2xx status and deserialize the reply. The POST helpers always
 * return a non-null dictionary, which BackendGames either maps to a DTO or reads a job id from.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Playnite.SDK.Data;

namespace Dratara.Backend
{
    internal static class BackendHttp
    {
        /// <summary>
        /// A single client is reused by every call in these classes; a request longer than five
        /// minutes fails with an exception.
        /// </summary>
        internal static readonly HttpClient Http = new HttpClient
        {
            Timeout = TimeSpan.FromMinutes(5)
        };

        internal static async Task<T> GetAsync<T>(string baseUrl, string path) where T : class
        {
            // Path must start with "/" since only the base's trailing slash is trimmed.
            string url = baseUrl.TrimEnd('/') + path;
            HttpResponseMessage resp = await Http.GetAsync(url).ConfigureAwait(false);
            resp.EnsureSuccessStatusCode();
            string json = await resp.Content.ReadAsStringAsync().ConfigureAwait(false);
            return Serialization.FromJson<T>(json);
        }

        internal static async Task<Dictionary<string, object>> PostAsync(string baseUrl, string path)
        {
            string url = baseUrl.TrimEnd('/') + path;
            // The body-less overload still sends "{}" with a JSON content type.
            StringContent content = new StringContent("{}", Encoding.UTF8, "application/json");
            HttpResponseMessage resp = await Http.PostAsync(url, content).ConfigureAwait(false);
            resp.EnsureSuccessStatusCode();
            string json = await resp.Content.ReadAsStringAsync().ConfigureAwait(false);
            return Serialization.FromJson<Dictionary<string, object>>(json) ?? new Dictionary<string, object>();
        }

        internal static async Task<Dictionary<string, object>> PostAsync(string baseUrl, string path, object body)
        {
            string url = baseUrl.TrimEnd('/') + path;
            // A null body is serialized as an empty object, so the request is never sent without
            // JSON.
            string payload = Serialization.ToJson(body ?? new { }, false);
            StringContent content = new StringContent(payload, Encoding.UTF8, "application/json");
            HttpResponseMessage resp = await Http.PostAsync(url, content).ConfigureAwait(false);
            resp.EnsureSuccessStatusCode();
            string json = await resp.Content.ReadAsStringAsync().ConfigureAwait(false);
            // A reply that deserializes to null becomes an empty dictionary, so callers never see
            // null.
            return Serialization.FromJson<Dictionary<string, object>>(json) ?? new Dictionary<string, object>();
        }
    }
}

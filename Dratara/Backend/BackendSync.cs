/*
 * Runs a backend sync in two calls: StartSyncAsync posts an empty JSON object to /sync and returns
 * the job id read from the reply, and GetSyncResultAsync later fetches that job's game list, or an
 * empty list if it deserializes to null.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Playnite.SDK.Data;

namespace Dratara.Backend
{
    public static class BackendSync
    {
        public static async Task<string> StartSyncAsync(string baseUrl)
        {
            var json = await BackendHttp.PostAsync(baseUrl, "/sync", new { }).ConfigureAwait(false);
            return BackendHelpers.ExtractJobId(json);
        }

        public static async Task<List<GameDto>> GetSyncResultAsync(string baseUrl, string jobId)
        {
            // TrimEnd prevents a doubled slash, so base x/ with job 7 gives x/sync/7/result.
            var url = baseUrl.TrimEnd('/') + "/sync/" + jobId + "/result";
            var response = await BackendHttp.Http.GetAsync(url).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            var raw = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            return Serialization.FromJson<List<GameDto>>(raw) ?? new List<GameDto>();
        }
    }
}

/*
 * Job-level calls against the backend using the shared client from BackendHttp. GetJobAsync reads
 * a job's state, progress and failure by the id that a BackendGames action returned. Cancel and
 * pause post an empty JSON object and report the backend's ok flag, throwing with the status and
 * body when the call fails.
 */
using System;
using System.Threading.Tasks;
using System.Net.Http;
using System.Text;
using Playnite.SDK.Data;

namespace Dratara.Backend
{
    public static class BackendJobs
    {
        public static async Task<JobDto> GetJobAsync(string baseUrl, string jobId)
        {
            // jobId is appended as given, without trimming or escaping.
            string url = baseUrl.TrimEnd('/') + "/jobs/" + jobId;
            HttpResponseMessage resp = await BackendHttp.Http.GetAsync(url).ConfigureAwait(false);
            resp.EnsureSuccessStatusCode();
            string json = await resp.Content.ReadAsStringAsync().ConfigureAwait(false);
            return Serialization.FromJson<JobDto>(json);
        }

        public static async Task<bool> CancelJobAsync(string baseUrl, string jobId)
        {
            string url = baseUrl.TrimEnd('/') + "/jobs/" + jobId + "/cancel";
            StringContent content = new StringContent("{}", Encoding.UTF8, "application/json");
            HttpResponseMessage resp = await BackendHttp.Http.PostAsync(url, content).ConfigureAwait(false);
            // The body is read before the status check so that it can be put into the exception
            // message.
            string json = await resp.Content.ReadAsStringAsync().ConfigureAwait(false);
            if (!resp.IsSuccessStatusCode)
            {
                // The message carries the numeric status and raw body, for example "CancelJob HTTP
                // 404: " followed by the reply text.
                throw new Exception(string.Format("CancelJob HTTP {0}: {1}", (int)resp.StatusCode, json));
            }
            JobResultDto result = Serialization.FromJson<JobResultDto>(json);
            // An empty or null reply, or one without ok, yields false.
            return result?.ok ?? false;
        }

        public static async Task<bool> PauseJobAsync(string baseUrl, string jobId)
        {
            string url = baseUrl.TrimEnd('/') + "/jobs/" + jobId + "/pause";
            StringContent content = new StringContent("{}", Encoding.UTF8, "application/json");
            HttpResponseMessage resp = await BackendHttp.Http.PostAsync(url, content).ConfigureAwait(false);
            string json = await resp.Content.ReadAsStringAsync().ConfigureAwait(false);
            if (!resp.IsSuccessStatusCode)
            {
                throw new Exception(string.Format("PauseJob HTTP {0}: {1}", (int)resp.StatusCode, json));
            }
            JobResultDto result = Serialization.FromJson<JobResultDto>(json);
            // Same rule as cancel: false unless the reply's ok is true.
            return result?.ok ?? false;
        }
    }
}

/*
 * Typed wrappers over the backend's per-game HTTP endpoints, each built from a base URL and a ROM
 * id. Reads (one game, all games, pending installs) send GETs on the shared client in BackendHttp
 * and deserialize the body straight into DTOs. Immediate-result actions (play options,
 * verify_sync, launch) post an install_dir body through BackendHttp.PostAsync, then re-serialize
 * the returned dictionary to map it onto a typed DTO. Long-running actions (install, resume,
 * update, verify, repair, uninstall) return only a job id string, which BackendJobs then uses to
 * read, cancel or pause the job.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Playnite.SDK.Data;

namespace Dratara.Backend
{
    public static class BackendGames
    {
        public static async Task<GameDto> GetGameAsync(string baseUrl, int romId)
        {
            // TrimEnd drops a trailing slash so the path is not doubled: base "x/" with romId 7
            // gives "x/games/7".
            string url = baseUrl.TrimEnd('/') + "/games/" + romId.ToString();
            // ConfigureAwait(false) keeps the continuation off the caller's synchronization
            // context, so a caller blocking on a UI thread does not deadlock.
            HttpResponseMessage resp = await BackendHttp.Http.GetAsync(url).ConfigureAwait(false);
            // Any non-2xx status throws HttpRequestException before the body is read.
            resp.EnsureSuccessStatusCode();
            string json = await resp.Content.ReadAsStringAsync().ConfigureAwait(false);
            // Unlike the list reads, there is no null fallback here; callers get whatever the
            // deserializer returns.
            return Serialization.FromJson<GameDto>(json);
        }

        public static async Task<List<GameDto>> GetGamesAsync(string baseUrl)
        {
            string url = baseUrl.TrimEnd('/') + "/games";
            HttpResponseMessage resp = await BackendHttp.Http.GetAsync(url).ConfigureAwait(false);
            resp.EnsureSuccessStatusCode();
            string json = await resp.Content.ReadAsStringAsync().ConfigureAwait(false);
            List<GameDto> dtos = Serialization.FromJson<List<GameDto>>(json);
            // A body that deserializes to null becomes an empty list, so callers can iterate
            // without a null check.
            return dtos ?? new List<GameDto>();
        }

        public static async Task<PlayOptionsResponseDto> GetPlayOptionsAsync(string baseUrl, int romId, string installDir)
        {
            // The blank check runs before any request, so nothing is sent for an empty directory.
            if (string.IsNullOrWhiteSpace(installDir)) throw new ArgumentException("installDir is null/empty", nameof(installDir));
            object body = new
            {
                install_dir = installDir
            };
            Dictionary<string, object> obj = await BackendHttp.PostAsync(baseUrl, "/games/" + romId.ToString() + "/play-options", body).ConfigureAwait(false);
            // PostAsync only hands back a dictionary, so it is turned back into JSON and read
            // again as the typed DTO whose property names match its keys.
            return Serialization.FromJson<PlayOptionsResponseDto>(Serialization.ToJson(obj, false));
        }

        public static async Task<VerifyResultDto> VerifySyncAsync(string baseUrl, int romId, string installDir)
        {
            if (string.IsNullOrWhiteSpace(installDir)) throw new ArgumentException("installDir is null/empty", nameof(installDir));
            object body = new
            {
                install_dir = installDir
            };
            Dictionary<string, object> obj = await BackendHttp.PostAsync(baseUrl, "/games/" + romId.ToString() + "/verify_sync", body).ConfigureAwait(false);
            return Serialization.FromJson<VerifyResultDto>(Serialization.ToJson(obj, false));
        }

        /// <summary>
        /// entryKey defaults to null and is sent as entry_key next to install_dir.
        /// </summary>
        public static async Task<LaunchInfoDto> LaunchAsync(string baseUrl, int romId, string installDir, string entryKey = null)
        {
            if (string.IsNullOrWhiteSpace(installDir)) throw new ArgumentException("installDir is null/empty", nameof(installDir));
            object body = new
            {
                install_dir = installDir,
                entry_key = entryKey
            };
            Dictionary<string, object> obj = await BackendHttp.PostAsync(baseUrl, "/games/" + romId.ToString() + "/launch", body).ConfigureAwait(false);
            return Serialization.FromJson<LaunchInfoDto>(Serialization.ToJson(obj, false));
        }

        public static async Task<string> InstallAsync(string baseUrl, int romId, string installDir)
        {
            if (string.IsNullOrWhiteSpace(installDir)) throw new ArgumentException("installDir is null/empty", nameof(installDir));
            object body = new { install_dir = installDir };
            var obj = await BackendHttp.PostAsync(baseUrl, "/games/" + romId.ToString() + "/install_resumable", body).ConfigureAwait(false);
            // The reply must carry job_id; otherwise ExtractJobId throws.
            return BackendHelpers.ExtractJobId(obj);
        }

        public static async Task<string> ResumeInstallAsync(string baseUrl, int romId, string installDir)
        {
            object body = new { install_dir = installDir };
            var obj = await BackendHttp.PostAsync(baseUrl, "/games/" + romId.ToString() + "/resume_install", body).ConfigureAwait(false);
            return BackendHelpers.ExtractJobId(obj);
        }

        /// <summary>
        /// Lists installs the backend still tracks as unfinished; a null body yields an empty list.
        /// </summary>
        public static async Task<List<PendingInstallDto>> GetPendingInstallsAsync(string baseUrl)
        {
            string url = baseUrl.TrimEnd('/') + "/installs/pending";
            var resp = await BackendHttp.Http.GetAsync(url).ConfigureAwait(false);
            resp.EnsureSuccessStatusCode();
            string json = await resp.Content.ReadAsStringAsync().ConfigureAwait(false);
            var dtos = Serialization.FromJson<List<PendingInstallDto>>(json);
            return dtos ?? new List<PendingInstallDto>();
        }

        public static async Task CancelInstallAsync(string baseUrl, int romId, string installDir)
        {
            if (string.IsNullOrWhiteSpace(installDir)) throw new ArgumentException("installDir is null/empty", nameof(installDir));
            var body = new { install_dir = installDir };
            // The reply dictionary is discarded; completing without an exception is the only
            // success signal.
            await BackendHttp.PostAsync(baseUrl, "/games/" + romId.ToString() + "/cancel_install", body).ConfigureAwait(false);
        }

        /// <summary>
        /// Update, verify, repair and uninstall all post install_dir to their own endpoint and
        /// return the job id the backend starts.
        /// </summary>
        public static async Task<string> UpdateAsync(string baseUrl, int romId, string installDir)
        {
            object body = new { install_dir = installDir };
            var obj = await BackendHttp.PostAsync(baseUrl, "/games/" + romId.ToString() + "/update", body).ConfigureAwait(false);
            return BackendHelpers.ExtractJobId(obj);
        }

        public static async Task<string> VerifyAsync(string baseUrl, int romId, string installDir)
        {
            object body = new { install_dir = installDir };
            var obj = await BackendHttp.PostAsync(baseUrl, "/games/" + romId.ToString() + "/verify", body).ConfigureAwait(false);
            return BackendHelpers.ExtractJobId(obj);
        }

        public static async Task<string> RepairAsync(string baseUrl, int romId, string installDir)
        {
            object body = new { install_dir = installDir };
            var obj = await BackendHttp.PostAsync(baseUrl, "/games/" + romId.ToString() + "/repair", body).ConfigureAwait(false);
            return BackendHelpers.ExtractJobId(obj);
        }

        public static async Task<string> UninstallAsync(string baseUrl, int romId, string installDir)
        {
            object body = new { install_dir = installDir };
            var obj = await BackendHttp.PostAsync(baseUrl, "/games/" + romId.ToString() + "/uninstall", body).ConfigureAwait(false);
            return BackendHelpers.ExtractJobId(obj);
        }
    }

    internal static class BackendHelpers
    {
        /// <summary>
        /// Turns an action reply into its job id.
        /// </summary>
        internal static string ExtractJobId(Dictionary<string, object> obj)
        {
            object idObj;
            // Null dictionary, missing key and null value all fall through to the throw; the empty
            // dictionary BackendHttp returns for a null body lands there too.
            if (obj != null && obj.TryGetValue("job_id", out idObj) && idObj != null)
            {
                // ToString covers both string and numeric ids: a job_id of 42 comes back as "42".
                return idObj.ToString();
            }
            throw new Exception("Backend did not return job_id.");
        }
    }
}

/*
 * Imports games by starting a backend sync job, polling it until it ends and mapping each result
 * to an ImportableGame keyed by its rom id. An install goes through a per-game controller to
 * InstallAsync, which starts a backend install, adds a DownloadEntry to the footer and updates it
 * from every poll. Both paths share WaitForJobAsync, which reads the job id through a delegate on
 * each poll. Finally blocks hide the sync flag and remove the entry whether the job succeeds,
 * fails or is cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Dratara.Backend;
using Dratara.Localization;
using Playnite;
using Playnite.SDK.Models;
using Playnite.SDK.Plugins;

namespace Dratara
{
    /// <summary>
    /// The library plug-in that the host creates: it imports the backend's games and installs them
    /// through the backend, showing the sync and the downloads in the footer.
    /// </summary>
    public class DrataraLibrary : Plugin
    {
        /// <summary>
        /// Delay between two polls of a job, so each running job costs five backend requests a
        /// second.
        /// </summary>
        private static readonly TimeSpan pollInterval = TimeSpan.FromMilliseconds(200);

        /// <summary>
        /// The backend's base URL: the DRATARA_BACKEND_URL environment variable, else the local
        /// service's default port.
        /// </summary>
        public string BackendUrl { get; } = Environment.GetEnvironmentVariable("DRATARA_BACKEND_URL") ?? "http://127.0.0.1:8765";

        public FooterControlViewModel Footer { get; } = new FooterControlViewModel(new DownloadFooterViewModel(), new DownloadSummaryViewModel());

        public DrataraLibrary()
        {
            LibrarySettings = new LibrarySupport { LibraryName = "Dratara" };
        }

        public override async Task<List<ImportableGame>> GetGamesAsync(LibraryGetGamesArgs args)
        {
            Footer.Sync.IsVisible = true;
            try
            {
                var jobId = await BackendSync.StartSyncAsync(BackendUrl);
                // A sync keeps one job id, so the delegate returns a fixed value. The import's
                // cancel token stops only the delay between polls, and no update callback is
                // given.
                await WaitForJobAsync(() => jobId, args.CancelToken, null);
                var games = await BackendSync.GetSyncResultAsync(BackendUrl, jobId);
                return games.Select(g => new ImportableGame(g.title, g.rom_id.ToString())).ToList();
            }
            finally
            {
                Footer.Sync.IsVisible = false;
            }
        }

        public override async Task<List<InstallController>> GetInstallActionsAsync(GetInstallActionsArgs args)
        {
            return new List<InstallController> { new BackendInstallController(this, args.Game) };
        }

        private class BackendInstallController(DrataraLibrary library, Game game) : InstallController
        {
            public override Task InstallAsync()
            {
                return library.InstallAsync(game);
            }
        }

        private async Task InstallAsync(Game game)
        {
            // int.Parse throws FormatException for a library id that is not an integer, before any
            // backend call is made.
            var romId = int.Parse(game.LibraryGameId);
            var jobId = await BackendGames.InstallAsync(BackendUrl, romId, game.InstallDirectory);
            // Resuming can hand back another job, which the polling below then follows.
            var entry = new DownloadEntry(
                () => BackendJobs.PauseJobAsync(BackendUrl, jobId),
                async () => jobId = await BackendGames.ResumeInstallAsync(BackendUrl, romId, game.InstallDirectory),
                () => BackendJobs.CancelJobAsync(BackendUrl, jobId));
            Footer.Downloads.Add(entry);
            try
            {
                await WaitForJobAsync(() => jobId, CancellationToken.None, job =>
                {
                    // Progress changes only when both byte counts are present and the total is
                    // positive, so a zero total never divides. Otherwise the last value stays. For
                    // example, 300 of 1200 bytes gives 25.0.
                    if (job.progress?.bytes_done is long done && job.progress.bytes_total is long total && total > 0)
                    {
                        entry.Progress = 100.0 * done / total;
                    }

                    entry.StatusText = StatusText(job.state);
                    entry.IsPaused = job.state == "paused";
                    // A paused job stays resumable even when the backend says it cannot pause, so
                    // the button can still resume it.
                    entry.CanPauseResume = job.can_pause == true || entry.IsPaused;
                    entry.CanCancel = job.state is "queued" or "running" or "paused";
                });
            }
            finally
            {
                Footer.Downloads.Remove(entry);
            }
        }

        /// <summary>
        /// Polls the job until it ends; a job that fails or is cancelled throws with its failure
        /// message.
        /// </summary>
        private async Task WaitForJobAsync(Func<string> jobId, CancellationToken cancelToken, Action<JobDto> update)
        {
            while (true)
            {
                var job = await BackendJobs.GetJobAsync(BackendUrl, jobId());
                update?.Invoke(job);
                switch (job.state)
                {
                    case "completed":
                        return;
                    case "failed":
                    case "cancelled":
                        // The failure's message is preferred, then the job's own message, then the
                        // localized state text.
                        throw new Exception(job.failure?.message ?? job.message ?? StatusText(job.state));
                }

                // A cancelled token makes Task.Delay throw TaskCanceledException, which ends the
                // wait.
                await Task.Delay(pollInterval, cancelToken);
            }
        }

        private static string StatusText(string state)
        {
            // Any state not listed here, running among them, shows as installing.
            return state switch
            {
                "queued" => Loc.Queued,
                "paused" => Loc.Paused,
                "completed" => Loc.Completed,
                "failed" => Loc.Failed,
                "cancelled" => Loc.Cancelled,
                _ => Loc.Installing
            };
        }
    }
}

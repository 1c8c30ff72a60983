/*
 * Integration tests call the static backend client helpers (BackendSync, BackendGames,
 * BackendJobs) against the live service that BackendFixture starts. Most calls start a job and
 * return its id. RunToEndAsync then polls that id until the job reaches a final state. One test
 * walks rom 7 through install, pause, resume, play and uninstall, and checks files on disk and the
 * pending list at each step. Other tests cover cancellation, argument checks that fail before any
 * request, HTTP errors turned into exceptions with code and body, and reading job ids from JSON.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Dratara.Backend;
using Playnite.SDK.Data;
using Xunit;

public class BackendClientTests : IClassFixture<BackendFixture>
{
    /// <summary>
    /// The fixture instance is shared by every test in the class, so its data file and folder are
    /// shared as well.
    /// </summary>
    private readonly BackendFixture backend;

    public BackendClientTests(BackendFixture backend)
    {
        this.backend = backend;
    }

    /// <summary>
    /// Polls the job at most 20 times, with no delay between requests. It returns the first
    /// snapshot in a final state and otherwise throws TimeoutException with the job id as message.
    /// </summary>
    private async Task<JobDto> RunToEndAsync(string jobId)
    {
        for (var i = 0; i < 20; i++)
        {
            var job = await BackendJobs.GetJobAsync(backend.Url, jobId);
            // "completed", "failed" and "cancelled" are treated as final; any other state, such as
            // "paused", keeps the loop polling.
            if (job.state is "completed" or "failed" or "cancelled")
            {
                return job;
            }
        }

        throw new TimeoutException(jobId);
    }

    [Fact]
    public async Task SyncReturnsTheDataFilesGames()
    {
        var jobId = await BackendSync.StartSyncAsync(backend.Url);
        Assert.Equal("completed", (await RunToEndAsync(jobId)).state);
        var games = await BackendSync.GetSyncResultAsync(backend.Url, jobId);
        // The titles come back in the same order as the fixture's data file.
        Assert.Equal(new[] { "Harbor Lights", "Moss Engine" }, games.ConvertAll(g => g.title));
    }

    [Fact]
    public async Task GamesAreListedAndLookedUpById()
    {
        Assert.Equal(2, (await BackendGames.GetGamesAsync(backend.Url)).Count);
        // Game 8 is found by its rom_id, and entry_exe is read from the data file.
        var game = await BackendGames.GetGameAsync(backend.Url, 8);
        Assert.Equal("Moss Engine", game.title);
        Assert.Equal("moss.exe", game.entry_exe);
        // Id 99 is not in the data file, and a missing game surfaces as HttpRequestException.
        await Assert.ThrowsAsync<HttpRequestException>(() => BackendGames.GetGameAsync(backend.Url, 99));
    }

    [Fact]
    public async Task InstallPauseResumeThenPlayLaunchAndUninstall()
    {
        var folder = Path.Combine(backend.Folder, "harbor");
        var jobId = await BackendGames.InstallAsync(backend.Url, 7, folder);
        // Right after InstallAsync, rom 7 is listed as a pending install even though the job has
        // not yet run to an end.
        Assert.Equal(7, Assert.Single(await BackendGames.GetPendingInstallsAsync(backend.Url)).rom_id);
        // Play options are not ok while the install is unfinished.
        Assert.False((await BackendGames.GetPlayOptionsAsync(backend.Url, 7, folder)).ok);

        await BackendJobs.GetJobAsync(backend.Url, jobId);
        // PauseJobAsync returns true when the job accepts the pause, and the next read shows it as
        // "paused".
        Assert.True(await BackendJobs.PauseJobAsync(backend.Url, jobId));
        Assert.Equal("paused", (await BackendJobs.GetJobAsync(backend.Url, jobId)).state);
        // Resuming an install of the same rom and folder returns the existing job id rather than
        // starting a new job.
        Assert.Equal(jobId, await BackendGames.ResumeInstallAsync(backend.Url, 7, folder));
        var done = await RunToEndAsync(jobId);
        Assert.Equal("completed", done.state);
        // bytes_done equals the size_bytes of rom 7 in the fixture's data file, 400.
        Assert.Equal(400, done.progress.bytes_done);
        Assert.True(File.Exists(Path.Combine(folder, "harbor.exe")));
        // Once the install completes, the pending list is empty.
        Assert.Empty(await BackendGames.GetPendingInstallsAsync(backend.Url));

        // An installed game offers a single play option keyed "main".
        Assert.Equal("main", Assert.Single((await BackendGames.GetPlayOptionsAsync(backend.Url, 7, folder)).options).key);
        Assert.True((await BackendGames.VerifySyncAsync(backend.Url, 7, folder)).playable);
        var launch = await BackendGames.LaunchAsync(backend.Url, 7, folder);
        // The launch path is the install folder joined with entry_exe.
        Assert.Equal(Path.Combine(folder, "harbor.exe"), launch.exe_path);

        // Each job is run to an end before the next one starts. Uninstall comes last because it
        // removes the folder that the other three act on.
        foreach (var start in new Func<Task<string>>[]
        {
            () => BackendGames.UpdateAsync(backend.Url, 7, folder),
            () => BackendGames.VerifyAsync(backend.Url, 7, folder),
            () => BackendGames.RepairAsync(backend.Url, 7, folder),
            () => BackendGames.UninstallAsync(backend.Url, 7, folder)
        })
        {
            Assert.Equal("completed", (await RunToEndAsync(await start())).state);
        }

        Assert.False(Directory.Exists(folder));
        var verify = await BackendGames.VerifySyncAsync(backend.Url, 7, folder);
        Assert.False(verify.installed);
        // Once uninstalled, verify reports the entry exe as missing.
        Assert.Equal(new[] { "harbor.exe" }, verify.missing_files);
        Assert.False((await BackendGames.LaunchAsync(backend.Url, 7, folder)).ok);
        // Verify run as a job on the removed install ends "failed", not "completed".
        Assert.Equal("failed", (await RunToEndAsync(await BackendGames.VerifyAsync(backend.Url, 7, folder))).state);
    }

    [Fact]
    public async Task CancelledInstallLeavesNothingPending()
    {
        var folder = Path.Combine(backend.Folder, "moss");
        var jobId = await BackendGames.InstallAsync(backend.Url, 8, folder);
        // Cancelling goes by rom id and folder, not by job id, yet it cancels the job started
        // above.
        await BackendGames.CancelInstallAsync(backend.Url, 8, folder);
        Assert.Equal("cancelled", (await BackendJobs.GetJobAsync(backend.Url, jobId)).state);
        // Pause and cancel on a job that is already cancelled return false instead of throwing.
        Assert.False(await BackendJobs.PauseJobAsync(backend.Url, jobId));
        Assert.False(await BackendJobs.CancelJobAsync(backend.Url, jobId));
        // The cancelled install leaves no folder behind.
        Assert.False(Directory.Exists(folder));

        var second = await BackendGames.InstallAsync(backend.Url, 8, folder);
        // After a cancel, a new install of the same rom can start, and cancelling it by job id
        // returns true.
        Assert.True(await BackendJobs.CancelJobAsync(backend.Url, second));
    }

    [Fact]
    public async Task BlankInstallFolderIsRefusedBeforeAnyRequest()
    {
        // Port 1 on loopback stands for no server. Each call below must fail on its folder
        // argument before any request is sent, so no network error can be raised.
        const string nowhere = "http://127.0.0.1:1/";
        // Whitespace, empty, null and tab folders are all rejected with ArgumentException.
        await Assert.ThrowsAsync<ArgumentException>(() => BackendGames.InstallAsync(nowhere, 7, " "));
        await Assert.ThrowsAsync<ArgumentException>(() => BackendGames.GetPlayOptionsAsync(nowhere, 7, ""));
        await Assert.ThrowsAsync<ArgumentException>(() => BackendGames.VerifySyncAsync(nowhere, 7, null));
        await Assert.ThrowsAsync<ArgumentException>(() => BackendGames.LaunchAsync(nowhere, 7, "\t"));
        await Assert.ThrowsAsync<ArgumentException>(() => BackendGames.CancelInstallAsync(nowhere, 7, ""));
    }

    [Fact]
    public async Task PauseIsDeclinedForAJobThatCannotPause()
    {
        var jobId = await BackendSync.StartSyncAsync(backend.Url);
        // A sync job does not support pausing, so PauseJobAsync returns false rather than
        // throwing.
        Assert.False(await BackendJobs.PauseJobAsync(backend.Url, jobId));
    }

    [Fact]
    public async Task HttpErrorOfAJobCallBecomesAnExceptionWithCodeAndBody()
    {
        var error = await Assert.ThrowsAsync<Exception>(() => BackendJobs.CancelJobAsync(backend.Url, "job-404"));
        // The message has the form "<operation> HTTP <status>: <response body>".
        Assert.Equal("CancelJob HTTP 404: job job-404 not found", error.Message);
        error = await Assert.ThrowsAsync<Exception>(() => BackendJobs.PauseJobAsync(backend.Url, "job-404"));
        Assert.StartsWith("PauseJob HTTP 404", error.Message);
    }

    [Fact]
    public void JobIdIsReadAsTextAndRequired()
    {
        // A numeric job_id is returned as text, so 42 becomes "42".
        Assert.Equal("42", BackendHelpers.ExtractJobId(Serialization.FromJson<Dictionary<string, object>>("{\"job_id\":42}")));
        Assert.Equal("job-1", BackendHelpers.ExtractJobId(Serialization.FromJson<Dictionary<string, object>>("{\"job_id\":\"job-1\"}")));
        // A missing or null job_id throws a plain Exception.
        Assert.Throws<Exception>(() => BackendHelpers.ExtractJobId(Serialization.FromJson<Dictionary<string, object>>("{\"ok\":true}")));
        Assert.Throws<Exception>(() => BackendHelpers.ExtractJobId(Serialization.FromJson<Dictionary<string, object>>("{\"job_id\":null}")));
        // The JSON literal null deserializes to a null list, not an empty one.
        Assert.Null(Serialization.FromJson<List<GameDto>>("null"));
    }
}

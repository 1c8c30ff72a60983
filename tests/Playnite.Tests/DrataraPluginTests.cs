/*
 * Runs the DrataraLibrary plugin against the fixture backend, which is set through an environment
 * variable. The tests check that a game import runs a sync, returns the synced games, and shows
 * the footer's sync indicator only while the import runs. When the data file is corrupt, the
 * import must throw and hide the indicator.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Dratara;
using Playnite;
using Xunit;

public class DrataraPluginTests : IClassFixture<BackendFixture>
{
    private readonly BackendFixture backend;

    public DrataraPluginTests(BackendFixture backend)
    {
        this.backend = backend;
        // The environment variable is process-wide and is set before each test builds its plugin.
        Environment.SetEnvironmentVariable("DRATARA_BACKEND_URL", backend.Url);
    }

    [Fact]
    public async Task ImportRunsASyncAndReturnsItsGames()
    {
        var plugin = new DrataraLibrary();
        var visible = new List<bool>();
        // Records IsVisible on each change, so the test sees the order in which the indicator was
        // shown and hidden.
        plugin.Footer.Sync.PropertyChanged += (_, _) => visible.Add(plugin.Footer.Sync.IsVisible);
        var games = await plugin.GetGamesAsync(new Plugin.LibraryGetGamesArgs());
        // Each game's GameId is the rom id from the data file.
        Assert.Equal(new[] { "7: Harbor Lights", "8: Moss Engine" }, games.Select(g => $"{g.GameId}: {g.Name}"));
        // The indicator is shown once during the import and hidden once at the end.
        Assert.Equal(new[] { true, false }, visible);
    }

    [Fact]
    public async Task ImportWhoseSyncFailsThrowsItsMessage()
    {
        var plugin = new DrataraLibrary();
        var data = File.ReadAllText(backend.DataFile);
        // The fixture's data file is shared by the class, so it is corrupted here and restored in
        // finally.
        File.WriteAllText(backend.DataFile, "[ not json");
        try
        {
            var error = await Assert.ThrowsAsync<Exception>(() => plugin.GetGamesAsync(new Plugin.LibraryGetGamesArgs()));
            Assert.Contains("invalid", error.Message);
            // The indicator is hidden even when the sync fails.
            Assert.False(plugin.Footer.Sync.IsVisible);
        }
        finally
        {
            File.WriteAllText(backend.DataFile, data);
        }
    }
}

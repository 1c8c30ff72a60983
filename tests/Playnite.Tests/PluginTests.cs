/*
 * Checks the Plugin base class through EmptyPlugin, which overrides nothing. The tests cover what
 * each hook returns by default, whether argument objects copy the games they are given, and that
 * the data-change notifications complete on a fresh plugin.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Playnite;
using Xunit;

public class PluginTests
{
    private class EmptyPlugin : Plugin
    {
    }

    [Fact]
    public async Task DefaultHooksGiveTheirDefaults()
    {
        var plugin = new EmptyPlugin();
        var game = new Game("Game");
        // By default the list hooks return empty results. The metadata provider, install size, app
        // menu, game menu item and plugin call hooks return null. Note that
        // GetGameMenuItemDescriptors is empty but GetGameMenuItems is null.
        Assert.Empty(await plugin.GetPlayActionsAsync(new Plugin.GetPlayActionsArgs(game)));
        Assert.Empty(await plugin.GetInstallActionsAsync(new Plugin.GetInstallActionsArgs(game)));
        Assert.Empty(await plugin.GetGamesAsync(new Plugin.LibraryGetGamesArgs()));
        Assert.Empty(await plugin.ImportGamesAsync(new Plugin.ImportGamesArgs()));
        Assert.Null(await plugin.GetMetadataProviderAsync(new Plugin.GetMetadataProviderArgs()));
        Assert.Null(await plugin.CalculateGameInstallSizeAsync(new Plugin.CalculateGameInstallSizeArgs(game, false)));
        Assert.Empty(plugin.GetGameMenuItemDescriptors(new Plugin.GetGameMenuItemDescriptorsArgs()));
        Assert.Null(plugin.GetAppMenuItemDescriptors(new Plugin.GetAppMenuItemDescriptorsArgs()));
        Assert.Null(plugin.GetGameMenuItems(new Plugin.GetGameMenuItemsArgs("id", new List<Game>(), Plugin.GameMenuType.GameList)));
        Assert.Null(await plugin.OnPluginCallRequestAsync(new Plugin.PluginCallRequestAsyncArgs("p", "c")));
    }

    [Fact]
    public void ArgsHoldCopiesOfGames()
    {
        // GenreIds is set so the copy check covers a collection as well as plain values.
        var game = new Game("Game") { GenreIds = new HashSet<string> { "g" } };
        var args = new Plugin.GetInstallActionsArgs(game);
        Assert.NotSame(game, args.Game);
        // GetDiffProperties finding nothing shows the copy matches the original property by
        // property.
        Assert.Empty(game.GetDiffProperties(args.Game));
        args.Game.GenreIds.Add("h");
        // Adding to the copy's set leaves the original with one genre, so the copy does not share
        // the HashSet.
        Assert.Single(game.GenreIds);

        // OnGameStartingEventArgs copies the game too, but GetPluginGameDataPresenterArgs keeps
        // the caller's own instance.
        Assert.NotSame(game, new Plugin.OnGameStartingEventArgs(game, null).Game);
        Assert.Same(game, new Plugin.GetPluginGameDataPresenterArgs(game).Game);
    }

    [Fact]
    public async Task DataChangesWithoutHostCallbackComplete()
    {
        var plugin = new EmptyPlugin();
        // With empty change lists, the test passes if both calls finish without throwing.
        await plugin.DataChangedAsync(new Plugin.DataChangedArgs(new List<Plugin.DataChangedArgs.ChangeItem>()));
        await plugin.GroupDataChangedAsync(new Plugin.GroupDataChangedArgs("grouper", new List<Plugin.GroupDataChangedArgs.ChangeItem>()));
    }
}

using System;
using Dratara;
using Playnite;

// Plays the host's part for the library plug-in and no more: creates it, initialises it and runs
// its library import against the backend at DRATARA_BACKEND_URL (else the local default port).
var plugin = new DrataraLibrary();
// This plug-in reads nothing from the host's API, so none is handed in.
await plugin.InitializeAsync(new Plugin.InitializeArgs(null, AppContext.BaseDirectory));
Console.WriteLine($"Importing {plugin.LibrarySettings.LibraryName} games from {plugin.BackendUrl}");
foreach (var game in await plugin.GetGamesAsync(new Plugin.LibraryGetGamesArgs()))
{
    Console.WriteLine($"{game.GameId}: {game.Name}");
}

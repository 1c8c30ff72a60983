using Playnite.SDK;
using System.Collections.Generic;
using System;
using System.Threading;
using System.Threading.Tasks;
using Playnite.SDK.Models;
using Playnite.SDK.Plugins;

namespace Playnite
{
    /// <summary>
    /// Base class for Playnite plugins.
    /// </summary>
    [WrapClass]
    public abstract class Plugin : IAsyncDisposable
    {
        public class LibrarySupport
        {
            /// <summary>
            /// Gets or sets the symbol that will be used in the UI as the symbol for the plugin. This can also be a name of a key to a string (xaml:globalizedstring) resource
            /// </summary>
            public string LibraryName { get; set; }

            /// <summary>
            /// Gets or sets the name of the external game client that will be used when available in the UI.
            /// </summary>
            public string ClientName { get; set; }

            /// <summary>
            /// Gets or sets whether games from this library can close original client when Playnite gets closed.
            /// </summary>
            public bool CanCloseOriginalClient { get; set; }

            /// <summary>
            /// Gets or sets whether the original client of this library can be opened.
            /// </summary>
            public bool CanOpenOriginalClient { get; set; }

            /// <summary>
            /// Gets or sets whether the library provides custom game import.
            /// </summary>
            public bool HasCustomGameImport { get; set; }

            /// <summary>
            /// Gets or sets whether it has any exclusion handling.
            /// </summary>
            public bool HasCustomExclusionHandling { get; set; }

            /// <summary>
            /// Gets or sets if any store metadata are provided with the <see cref="ImportableGame"/> that's returned by <see cref="Plugin.GetGamesAsync"/>.
            /// </summary>
            public bool ProvidesStoreMetadata { get; set; }

            /// <summary>
            /// Gets or sets if playtime can be imported using <see cref="Plugin.GetGamesAsync"/>.
            /// </summary>
            public bool CanImportPlaytime { get; set; }

            /// <summary>
            /// Gets or sets if play sessions can be imported using <see cref="Plugin.GetGamesAsync"/>.
            /// </summary>
            public bool CanImportPlaySessions { get; set; }
        }

        public class MetadataSupport
        {
            /// <summary>
            /// Gets or sets the name of metadata plugin.
            /// </summary>
            public string Name { get; set; }

            /// <summary>
            /// Gets or sets list of ids of supported metadata data in <see cref="Plugin.GetMetadataDataSupportDescriptors"/>.
            /// </summary>
            public List<string> SupportedDataIds { get; set; }
        }

        public class AchievementsSupport
        {
            /// <summary>
            /// Gets or sets set of library plugin ids that are supported.
            /// </summary>
            public HashSet<string> SupportedLibraries { get; set; }
        }

        /// <summary>
        /// These callbacks are internal, so only the host assembly can attach them.
        /// DataChangedAsync and GroupDataChangedAsync are the only paths that invoke them.
        /// </summary>
        internal Func<Plugin, DataChangedArgs, Task> DataChangedCallback;
        internal Func<Plugin, GroupDataChangedArgs, Task> GroupDataChangedCallback;

        /// <summary>
        /// Gets the ID used by XAML localization. Needs to be set by the plugin during initialization.
        /// </summary>
        public string XamlId { get; set; }

        /// <summary>
        /// Gets plugin's library support configuration.
        /// </summary>
        public LibrarySupport LibrarySettings { get; set; }

        /// <summary>
        /// Gets plugin's metadata support configuration.
        /// </summary>
        public MetadataSupport MetadataSettings { get; set; }

        /// <summary>
        /// Gets plugin's achievements support configuration.
        /// </summary>
        public AchievementsSupport AchievementsSettings { get; set; }

        public class GetPlayActionsArgs
        {
            /// <summary>
            /// Gets current game for which play actions should be returned.
            /// </summary>
            public Game Game { get; internal set; }

            public GetPlayActionsArgs(Game game)
            {
                // The args hold a copy taken by GetCopy, so an override that edits Game changes
                // only its copy and not the caller's instance.
                Game = game.GetCopy();
            }
        }

        /// <summary>
        /// Called when Playnite needs to get actions that will be presented in the Play button.
        /// </summary>
        /// <param name="args"></param>
        /// <returns>List of actions.</returns>
        public virtual async Task<List<PlayController>> GetPlayActionsAsync(GetPlayActionsArgs args)
        {
            // Default for plugins with no play actions: a new empty list on each call, never null.
            return new List<PlayController>();
        }

        public class GetInstallActionsArgs
        {
            /// <summary>
            /// Gets current game that's about to be installed.
            /// </summary>
            public Game Game { get; internal set; }

            public GetInstallActionsArgs(Game game)
            {
                Game = game.GetCopy();
            }
        }

        /// <summary>
        /// Called when Playnite needs to get actions that will be presented in the Install button.
        /// </summary>
        /// <param name="args"></param>
        /// <returns>List of actions.</returns>
        public virtual async Task<List<InstallController>> GetInstallActionsAsync(GetInstallActionsArgs args)
        {
            return new List<InstallController>();
        }

        public class GetUninstallActionsArgs
        {
            /// <summary>
            /// Gets current game that's about to be uninstalled.
            /// </summary>
            public Game Game { get; internal set; }

            public GetUninstallActionsArgs(Game game)
            {
                Game = game.GetCopy();
            }
        }

        /// <summary>
        /// Called when Playnite needs to get actions that will be presented in the Uninstall button.
        /// </summary>
        /// <param name="args"></param>
        /// <returns>List of actions.</returns>
        public virtual async Task<List<UninstallController>> GetUninstallActionsAsync(GetUninstallActionsArgs args)
        {
            return new List<UninstallController>();
        }

        public class LibraryGetGamesArgs
        {
            /// <summary>
            /// Provides a token based cancellation.
            /// </summary>
            public CancellationToken CancelToken { get; internal set; }
        }

        /// <summary>
        /// Called when library update is requested.
        /// </summary>
        /// <param name="args"></param>
        /// <returns>List of found games.</returns>
        public virtual async Task<List<ImportableGame>> GetGamesAsync(LibraryGetGamesArgs args)
        {
            // Default library import yields an empty list, so a plugin that does not override it
            // adds no games.
            return new List<ImportableGame>();
        }

        public class ImportGamesArgs
        {
            /// <summary>
            /// Gets specific play time import mode requested by the user when importing games.
            /// </summary>
            public PlaytimeImportMode PlayTimeImport { get; set; }

            /// <summary>
            /// Gets specific session import mode requested by the user when importing games.
            /// </summary>
            public SessionImportMode SessionImport { get; set; }

            /// <summary>
            /// Gets user specified game exclusion info, that should be ignored when retrieving game list.
            /// </summary>
            public IReadOnlyList<ImportExclusion> Exclusions { get; set; }

            /// <summary>
            /// Gets provides a token based cancellation.
            /// </summary>
            public CancellationToken CancelToken { get; internal set; }
        }

        /// <summary>
        /// Called when Playnite needs to import games.
        /// </summary>
        /// <param name="args"></param>
        /// <returns>List of imported games.</returns>
        public virtual async Task<List<Game>> ImportGamesAsync(ImportGamesArgs args)
        {
            return new List<Game>();
        }

        public class GetAchievementsArgs
        {
            /// <summary>
            /// Gets collection of games for which the achivements have been requested.
            /// </summary>
            public IReadOnlyCollection<Game> Games { get; }

            /// <summary>
            /// Gets reason for why the achievements are being refreshed.
            /// </summary>
            public string Causation { get; internal set; }

            /// <summary>
            /// Gets cancel token that should be checked if the set isn't completely fetched in one request.
            /// </summary>
            public CancellationToken CancelToken { get; internal set; }

            /// <summary>
            /// The games collection is stored as given and not copied, unlike the single-game args
            /// elsewhere in this file.
            /// </summary>
            public GetAchievementsArgs(IReadOnlyCollection<Game> games, string causation)
            {
                Games = games;
                Causation = causation;
            }
        }

        /// <summary>
        /// Called when Playnite needs to import achievements.
        /// </summary>
        public virtual async Task<List<ImportableAchievements>> GetAchievementsAsync(GetAchievementsArgs args)
        {
            return new List<ImportableAchievements>();
        }

        public class InitializeArgs
        {
            /// <summary>
            /// Gets Playnite API available to the plugin.
            /// </summary>
            public IPlayniteApi Api { get; }

            /// <summary>
            /// Gets plugin installation directory.
            /// </summary>
            public string PluginInstallDir { get; }

            public InitializeArgs(IPlayniteApi api, string pluginInstallDir)
            {
                Api = api;
                PluginInstallDir = pluginInstallDir;
            }
        }

        /// <summary>
        /// Called when Playnite is started.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public virtual async Task InitializeAsync(InitializeArgs args)
        {
        }

        public class PostInitializationArgs
        {
            /// <summary>
            /// Gets which plugins failed to load.
            /// </summary>
            public HashSet<string> FailedPlugins { get; }

            public PostInitializationArgs(HashSet<string> failedPlugins)
            {
                FailedPlugins = failedPlugins;
            }
        }

        /// <summary>
        /// Called after all plugins have been loaded and initialized
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public virtual async Task PostInitializationAsync(PostInitializationArgs args)
        {
        }

        public class OnGameStartingEventArgs : CallbackArgs
        {
            /// <summary>
            /// Gets game that's about to be launched.
            /// </summary>
            public Game Game { get; }

            /// <summary>
            /// Gets controller that started this game launch. Can be used to determine whether the game started using the quick launch option in the UI.
            /// </summary>
            public PlayController Controller { get; }

            /// <summary>
            /// Gets or sets whether Playnite should cancel starting of this game.
            /// </summary>
            public bool CancelStartup { get; set; }

            /// <summary>
            /// Gets startup properties that can be used to pass information between other plugins and handler.
            /// </summary>
            public IReadOnlyDictionary<string, object> StartProperties { get; internal set; } = new Dictionary<string, object>();

            public OnGameStartingEventArgs(Game game, PlayController controller)
            {
                Controller = controller;
                // Controller is kept as passed while Game is copied, so the controller is shared
                // with the launch pipeline but the game is not.
                Game = game.GetCopy();
            }
        }

        /// <summary>
        /// Called when a game is about to be launched.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [GenerateBulkMethod]
        public virtual async Task OnGameStartingAsync(OnGameStartingEventArgs args)
        {
        }

        public class OnGameStartedEventArgs : CallbackArgs
        {
            /// <summary>
            /// Gets the original event args reported from OnGameStartingAsync event.
            /// </summary>
            public OnGameStartingEventArgs StartingArgs { get; }

            /// <summary>
            /// Gets startup session caused by PlayController that started this game. This is the same object that was send to game startup handler in PlayController.
            /// </summary>
            public PlayController.GameStartedArgs StartedArgs { get; }

            public OnGameStartedEventArgs(OnGameStartingEventArgs startingArgs, PlayController.GameStartedArgs startedArgs)
            {
                // Holds the same starting args instance the starting event received, so properties
                // set there, such as StartProperties, are visible here.
                StartingArgs = startingArgs;
                StartedArgs = startedArgs;
            }
        }

        /// <summary>
        /// Called when game has been start-up successfully.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [GenerateBulkMethod]
        public virtual async Task OnGameStartedAsync(OnGameStartedEventArgs args)
        {
        }


        public class OnGameStoppedEventArgs : CallbackArgs
        {
            /// <summary>
            /// Gets whether game was manually stopped by the user.
            /// </summary>
            public bool ManuallyStopped { get; internal set; }

            /// <summary>
            /// Gets the original event args reported from OnGameStartingAsync event.
            /// </summary>
            public OnGameStartingEventArgs StartingArgs { get; }

            /// <summary>
            /// Gets the original event args reported from OnGameStartedAsync event.
            /// </summary>
            public OnGameStartedEventArgs StartedArgs { get; }

            /// <summary>
            /// Gets the original event args sent to the PlayController that was responsible for running the game.
            /// </summary>
            public PlayController.GameStoppedArgs StoppedArgs { get; }

            public OnGameStoppedEventArgs(
                OnGameStartingEventArgs startingArgs,
                OnGameStartedEventArgs startedArgs,
                PlayController.GameStoppedArgs stoppedArgs)
            {
                // All three args are kept by reference, letting a stop handler correlate with the
                // matching starting and started events.
                StartingArgs = startingArgs;
                StartedArgs = startedArgs;
                StoppedArgs = stoppedArgs;
            }
        }

        /// <summary>
        /// Called when game is stopped.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [GenerateBulkMethod]
        public virtual async Task OnGameStoppedAsync(OnGameStoppedEventArgs args)
        {
        }

        public class OnGameSelectionChangedArgs
        {
            /// <summary>
            /// Gets the list of games that were selected.
            /// </summary>
            public IReadOnlyList<Game> OldSelection
            {
                get => oldSelection;
            }

            /// <summary>
            /// Gets the list of games that are now selected.
            /// </summary>
            public IReadOnlyList<Game> NewSelection
            {
                get => newSelection;
            }

            /// <summary>
            /// The lists are readonly but mutable. Set reuses one args instance by clearing and
            /// refilling them rather than allocating new lists for each selection change.
            /// </summary>
            internal readonly List<Game> oldSelection = new List<Game>();
            internal readonly List<Game> newSelection = new List<Game>();

            public OnGameSelectionChangedArgs()
            {
            }

            public OnGameSelectionChangedArgs(List<Game> oldSelection, List<Game> newSelection)
            {
                // This constructor keeps the caller's lists, so later changes to them show through
                // OldSelection and NewSelection, and Set would clear and refill those same lists.
                this.oldSelection = oldSelection;
                this.newSelection = newSelection;
            }

            /// <summary>
            /// Each list is cleared before it is refilled, so nothing from the previous selection
            /// leaks into the new one. Passing the same enumerable as a target list would empty it
            /// before it is read.
            /// </summary>
            internal void Set(IEnumerable<Game> oldItems, IEnumerable<Game> newItems)
            {
                oldSelection.Clear();
                oldSelection.AddRange(oldItems);

                newSelection.Clear();
                newSelection.AddRange(newItems);
            }
        }

        /// <summary>
        /// Called when game selection in Playnite has changed.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [GenerateBulkMethod]
        public virtual async Task OnGameSelectionChangedAsync(OnGameSelectionChangedArgs args)
        {
        }

        public class OnGameStartupCancelledEventArgs : CallbackArgs
        {
            public OnGameStartingEventArgs SessionArgs { get; internal set; }

            public OnGameStartupCancelledEventArgs(OnGameStartingEventArgs args)
            {
                // Keeps the starting args instance whose CancelStartup caused this cancellation.
                SessionArgs = args;
            }
        }

        /// <summary>
        /// Called when game startup has been cancelled.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [GenerateBulkMethod]
        public virtual async Task OnGameStartupCancelledAsync(OnGameStartupCancelledEventArgs args)
        {
        }

        public class OnGameInstalledEventArgs : CallbackArgs
        {
            /// <summary>
            /// Gets game that has been installed
            /// </summary>
            public Game Game { get; }

            public OnGameInstalledEventArgs(Game game)
            {
                Game = game.GetCopy();
            }
        }

        /// <summary>
        /// Called when game install process gets finished.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [GenerateBulkMethod]
        public virtual async Task OnGameInstalledAsync(OnGameInstalledEventArgs args)
        {
        }

        public class OnGameUninstalledEventArgs : CallbackArgs
        {
            /// <summary>
            /// Gets game that has been uninstalled
            /// </summary>
            public Game Game { get; }

            public OnGameUninstalledEventArgs(Game game)
            {
                Game = game.GetCopy();
            }
        }

        /// <summary>
        /// Called when game uninstall process gets finished.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [GenerateBulkMethod]
        public virtual async Task OnGameUninstalledAsync(OnGameUninstalledEventArgs args)
        {
        }

        public class OnGameInstallationCancelledEventArgs : CallbackArgs
        {
            /// <summary>
            /// Gets game whose install has been cancelled.
            /// </summary>
            public Game Game { get; }

            public OnGameInstallationCancelledEventArgs(Game game)
            {
                Game = game.GetCopy();
            }
        }

        /// <summary>
        /// Called when game install is cancelled by user.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [GenerateBulkMethod]
        public virtual async Task OnGameInstallationCancelledAsync(OnGameInstallationCancelledEventArgs args)
        {
        }

        public class OnGameUninstallationCancelledEventArgs : CallbackArgs
        {
            /// <summary>
            /// Gets game whose uninstallation has been cancelled.
            /// </summary>
            public Game Game { get; }

            public OnGameUninstallationCancelledEventArgs(Game game)
            {
                Game = game.GetCopy();
            }
        }

        /// <summary>
        /// Called when game uninstall is cancelled by user.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [GenerateBulkMethod]
        public virtual async Task OnGameUninstallationCancelledAsync(OnGameUninstallationCancelledEventArgs args)
        {
        }

        public class OnLibraryUpdateStartedArgs : CallbackArgs
        {
            public IReadOnlyList<string> Libraries { get; }

            public OnLibraryUpdateStartedArgs(IReadOnlyList<string> libraries)
            {
                Libraries = libraries;
            }
        }

        /// <summary>
        /// Called when library database update process has started.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [GenerateBulkMethod]
        public virtual async Task OnLibraryUpdateStartedAsync(OnLibraryUpdateStartedArgs args)
        {
        }

        public class OnLibraryUpdateFinishedArgs : CallbackArgs
        {
            public IReadOnlyList<Game> NewGames { get; }
            public OnLibraryUpdateStartedArgs StartedArgs { get; }

            public OnLibraryUpdateFinishedArgs(OnLibraryUpdateStartedArgs startedArgs, IReadOnlyList<Game> newGames)
            {
                NewGames = newGames;
                StartedArgs = startedArgs;
            }
        }

        /// <summary>
        /// Called when library database update process has finished.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [GenerateBulkMethod]
        public virtual async Task OnLibraryUpdateFinishedAsync(OnLibraryUpdateFinishedArgs args)
        {
        }

        public class OnLibraryUpdateSpecificStartedArgs
        {
            /// <summary>
            /// Gets id of library plugin that has started update.
            /// </summary>
            public string LibraryId { get; internal set; }

            public OnLibraryUpdateSpecificStartedArgs(string libraryId)
            {
                LibraryId = libraryId;
            }
        }

        /// <summary>
        /// Called when library specific database update process has started. This is triggered on update of a single library, not full update.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [GenerateBulkMethod]
        public virtual async Task OnLibraryUpdateSpecificStartedAsync(OnLibraryUpdateSpecificStartedArgs args)
        {
        }

        public class OnLibraryUpdateSpecificFinishedArgs
        {
            /// <summary>
            /// Gets all projected new games in this library at the start of the update
            /// </summary>
            public IReadOnlyList<Game> NewGames { get; }

            /// <summary>
            /// Gets the original event args the update was triggered from
            /// </summary>
            public OnLibraryUpdateSpecificStartedArgs StartedArgs { get; }

            public OnLibraryUpdateSpecificFinishedArgs(
                OnLibraryUpdateSpecificStartedArgs startedArgs,
                IReadOnlyList<Game> newGames)
            {
                StartedArgs = startedArgs;
                NewGames = newGames;
            }
        }

        /// <summary>
        /// Called when library specific database update process has finished. This is triggered on update of a single library, not full update.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [GenerateBulkMethod]
        public virtual async Task OnLibraryUpdateSpecificFinishedAsync(OnLibraryUpdateSpecificFinishedArgs args)
        {
        }

        public class OnMetadataDownloadStartedArgs : CallbackArgs
        {
            /// <summary>
            /// Gets list of games that are to be processed.
            /// </summary>
            public IReadOnlyList<Game> Games { get; }

            /// <summary>
            /// Gets the reason of why the data download was triggered.
            /// </summary>
            public MetadataDownloadStartReason StartReason { get; }

            public OnMetadataDownloadStartedArgs(MetadataDownloadStartReason startReason, IReadOnlyList<Game> games)
            {
                StartReason = startReason;
                Games = games;
            }
        }

        /// <summary>
        /// Called when metadata database update process has started.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [GenerateBulkMethod]
        public virtual async Task OnMetadataDownloadStartedAsync(OnMetadataDownloadStartedArgs args)
        {
        }

        public class OnMetadataDownloadFinishedArgs : CallbackArgs
        {
            /// <summary>
            /// Gets list of processed games.
            /// </summary>
            public IReadOnlyList<Game> Games { get; }

            /// <summary>
            /// Gets the original event args the update was triggered from
            /// </summary>
            public OnMetadataDownloadStartedArgs StartedArgs { get; }

            public OnMetadataDownloadFinishedArgs(OnMetadataDownloadStartedArgs startedArgs, IReadOnlyList<Game> games)
            {
                StartedArgs = startedArgs;
                Games = games;
            }
        }

        /// <summary>
        /// Called when metadata download and update process has finished.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [GenerateBulkMethod]
        public virtual async Task OnMetadataDownloadFinishedAsync(OnMetadataDownloadFinishedArgs args)
        {
        }

        public class OnApplicationStartupArgs : CallbackArgs
        {
        }

        /// <summary>
        /// Called when application has been initialized.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [GenerateBulkMethod]
        public virtual async Task OnApplicationStartupAsync(OnApplicationStartupArgs args)
        {
        }

        public class OnApplicationShutdownArgs : CallbackArgs
        {
            public AppShutdownReason ShutdownReason { get; internal set; }
        }

        /// <summary>
        /// Called before application is closed.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [GenerateBulkMethod]
        public virtual async Task OnApplicationShutdownAsync(OnApplicationShutdownArgs args)
        {
        }

        public class OnSystemShutdownArgs : CallbackArgs
        {
        }

        /// <summary>
        /// Called when operating system is about to shut down.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [GenerateBulkMethod]
        public virtual async Task OnSystemShutdownAsync(OnSystemShutdownArgs args)
        {
        }

        public class OnSystemRestartArgs : CallbackArgs
        {
        }

        /// <summary>
        /// Called when operating system is about to restart.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [GenerateBulkMethod]
        public virtual async Task OnSystemRestartAsync(OnSystemRestartArgs args)
        {
        }

        public class OnSystemSleepArgs : CallbackArgs
        {
        }

        /// <summary>
        /// Called when operating system is about to go into sleep.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [GenerateBulkMethod]
        public virtual async Task OnSystemSleepAsync(OnSystemSleepArgs args)
        {
        }

        public class OnSystemHibernateArgs : CallbackArgs
        {
        }

        /// <summary>
        /// Called when operating system is about to hibernate.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [GenerateBulkMethod]
        public virtual async Task OnSystemHibernateAsync(OnSystemHibernateArgs args)
        {
        }

        public class OnSystemLockArgs : CallbackArgs
        {
        }

        /// <summary>
        /// Called when user is about to lock their session.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [GenerateBulkMethod]
        public virtual async Task OnSystemLockAsync(OnSystemLockArgs args)
        {
        }

        public class OnUserLogoutArgs : CallbackArgs
        {
        }

        /// <summary>
        /// Called when user is about to logout.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [GenerateBulkMethod]
        public virtual async Task OnUserLogoutAsync(OnUserLogoutArgs args)
        {
        }

        public class ShutdownClientArgs
        {
        }

        /// <summary>
        /// Called when user request an external client to close.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public virtual async Task ShutdownClientAsync(ShutdownClientArgs args)
        {
        }

        public class OpenClientArgs
        {
        }

        /// <summary>
        /// Called when user request an external client to open.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public virtual async Task OpenClientAsync(OpenClientArgs args)
        {
        }

        public class GetMetadataProviderArgs
        {
            /// <summary>
            /// Gets type of metadata download which is responsible for getting the metadata provider instance.
            /// </summary>
            public MetadataDownloadType Type { get; internal set; }

            /// <summary>
            /// Gets collection of game ids that metadata are going to be downloaded for. This is only available if not donwloading in background.
            /// </summary>
            public IReadOnlyCollection<string> GameIds { get; internal set; }
        }

        /// <summary>
        /// Called when metadata downloader per game or bulk worker is initialized to get available data provider.
        /// </summary>
        /// <returns>Instance of IMetadataProvider for this plugin.</returns>
        public virtual async Task<MetadataProvider> GetMetadataProviderAsync(GetMetadataProviderArgs args)
        {
            // Null means this plugin offers no metadata provider.
            return null;
        }

        public class GetSettingsHandlerArgs
        {
            /// <summary>
            /// Gets whether this handler is charged with startup wizard UI. Settings thatare only necessary in case user doesn't have library client installed
            /// should only be available when this is set to true.
            /// </summary>
            public bool IsStartupWizardInstance { get; internal set; }
        }

        /// <summary>
        /// Called when settings view model and control are requested.
        /// </summary>
        /// <returns>Instance of ISettings for this plugin.</returns>
        public virtual async Task<PluginSettingsHandler> GetSettingsHandlerAsync(GetSettingsHandlerArgs args)
        {
            return null;
        }

        public class GetGameEditHandlerArgs
        {
            /// <summary>
            /// Gets list of games being edited.
            /// </summary>
            public IReadOnlyList<Game> Games { get; }

            public GetGameEditHandlerArgs(IReadOnlyList<Game> games)
            {
                Games = games;
            }
        }

        /// <summary>
        /// Called when edit view model and view are requested for editing a game.
        /// </summary>
        /// <param name="args"></param>
        /// <returns>Game edit handler or null if it doesn't exist.</returns>
        public virtual async Task<GameEditSessionHandler> GetGameEditHandlerAsync(GetGameEditHandlerArgs args)
        {
            return null;
        }

        public class GetMetadataDataSupportDescriptorsArgs
        {
        }

        /// <summary>
        /// Called when plugin is requesting game data support from another metadata plugin.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public virtual ICollection<MetadataDataSupportDescriptor> GetMetadataDataSupportDescriptors(GetMetadataDataSupportDescriptorsArgs args)
        {
            return new List<MetadataDataSupportDescriptor>();
        }

        public class GetGameMetadataSessionHandlerArgs
        {
            /// <summary>
            /// Gets unique identificator of additional data being edited.
            /// </summary>
            public string DataId { get; internal set; }

            public GetGameMetadataSessionHandlerArgs(string dataId)
            {
                DataId = dataId;
            }
        }

        /// <summary>
        /// Called when edit view and model are requested for editing additional game data.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public virtual GameMetadataSessionHandler GetGameMetadataSessionHandler(GetGameMetadataSessionHandlerArgs args)
        {
            return null;
        }

        public class GetGameFilterDescriptorsArgs
        {
        }

        /// <summary>
        /// Called when plugin is requesting to add new game filters.
        /// </summary>
        /// <returns>Collection of <see cref="GameFiltererDescriptor"/> with additional game filters.</returns>
        public virtual ICollection<GameFiltererDescriptor> GetGameFilterDescriptors(GetGameFilterDescriptorsArgs args)
        {
            return new List<GameFiltererDescriptor>();
        }

        public class GetGameFilterersArgs
        {
            /// <summary>
            /// Gets id of requested <see cref="GameFilterer"/> that was defined in<see cref="GetGameFilterDescriptors"/> method.
            /// </summary>
            public string ItemId { get; internal set; }

            /// <summary>
            /// Gets serialized settings taken from the settings view model stored in the database.
            /// </summary>
            public GameFilterer.SerializeSettingsResult Settings { get; internal set; }

            /// <summary>
            /// Gets or sets whether filter instance should be in negated state.
            /// </summary>
            public bool Negated { get; set; }

            /// <summary>
            /// Settings stays unset and Negated false until assigned after construction.
            /// </summary>
            public GetGameFilterersArgs(string itemId)
            {
                ItemId = itemId;
            }
        }

        /// <summary>
        /// Called when game filter instance must be create.
        /// </summary>
        /// <param name="args"></param>
        /// <returns>Instance of <see cref="GameFilterer"/> or null.</returns>
        public virtual GameFilterer GetGameFilterer(GetGameFilterersArgs args)
        {
            return null;
        }

        public class GetGameSorterDescriptorsArgs
        {
        }

        /// <summary>
        /// Called when plugin is requesting to add new game sorters.
        /// </summary>
        /// <returns>Collection of <see cref="GameSorterDescriptor"/> with additional game sorters.</returns>
        public virtual ICollection<GameSorterDescriptor> GetGameSorterDescriptors(GetGameSorterDescriptorsArgs args)
        {
            return new List<GameSorterDescriptor>();
        }

        public class GetGameSortersArgs
        {
            /// <summary>
            /// Gets id of requested <see cref="GameSorter"/> that was defined in<see cref="GetGameSorterDescriptors"/> method.
            /// </summary>
            public string ItemId { get; internal set; }

            public GetGameSortersArgs(string itemId)
            {
                ItemId = itemId;
            }
        }

        /// <summary>
        /// Called when game sorter instance must be create.
        /// </summary>
        /// <param name="args"></param>
        /// <returns>Instance of <see cref="GameSorter"/> or null.</returns>
        public virtual GameSorter GetGameSorter(GetGameSortersArgs args)
        {
            return null;
        }

        public class GetGameGrouperDescriptorsArgs
        {
        }

        /// <summary>
        /// Called when plugin is requesting to add new game groupers.
        /// </summary>
        /// <returns>Collection of <see cref="GameGrouperDescriptor"/> with additional game groupers.</returns>
        public virtual ICollection<GameGrouperDescriptor> GetGameGrouperDescriptors(GetGameGrouperDescriptorsArgs args)
        {
            return new List<GameGrouperDescriptor>();
        }

        public class GetGameGroupersArgs
        {
            /// <summary>
            /// Gets id of requested <see cref="GameGrouper"/> that was defined in<see cref="GetGameGrouperDescriptors"/> method.
            /// </summary>
            public string ItemId { get; internal set; }

            public GetGameGroupersArgs(string itemId)
            {
                ItemId = itemId;
            }
        }

        /// <summary>
        /// Called when game grouping instance must be create.
        /// </summary>
        /// <param name="args"></param>
        /// <returns>Instance of <see cref="GameGrouper"/> or null.</returns>
        public virtual GameGrouper GetGameGrouper(GetGameGroupersArgs args)
        {
            return null;
        }

        public class GetGameExplorerDescriptorsArgs
        {
        }

        /// <summary>
        /// Called when plugin is requesting to add new game explorers.
        /// </summary>
        /// <returns>Collection of <see cref="GameExplorerDescriptor"/> with additional game explorers.</returns>
        public virtual ICollection<GameExplorerDescriptor> GetGameExplorerDescriptors(GetGameExplorerDescriptorsArgs args)
        {
            return new List<GameExplorerDescriptor>();
        }

        public class GetGameExplorersArgs
        {
            /// <summary>
            /// Gets id of requested <see cref="GameExplorer"/> that was defined in <see cref="GetGameExplorerDescriptors"/> method.
            /// </summary>
            public string ItemId { get; internal set; }

            public GetGameExplorersArgs(string itemId)
            {
                ItemId = itemId;
            }
        }

        /// <summary>
        /// Called when game explorer instance must be create.
        /// </summary>
        /// <param name="args"></param>
        /// <returns>Instance of <see cref="GameExplorer"/> or null.</returns>
        public virtual GameExplorer GetGameExplorer(GetGameExplorersArgs args)
        {
            return null;
        }

        public class GetAddGameMenuItemsArgs
        {
            /// <summary>
            /// Gets id of requested menu item that was defined in<see cref="GetAddGameMenuItemDescriptors"/> method.
            /// </summary>
            public string ItemId { get; internal set; }

            public GetAddGameMenuItemsArgs(string itemId)
            {
                ItemId = itemId;
            }
        }

        /// <summary>
        /// Called when add game menu must be created.
        /// </summary>
        /// <param name="args"></param>
        /// <returns>Collection of <see cref="MenuItemImpl"/>.</returns>
        public virtual ICollection<MenuItemImpl> GetAddGameMenuItems(GetAddGameMenuItemsArgs args)
        {
            // Unlike the descriptor methods, the item methods default to null rather than an empty
            // collection, so callers must handle both.
            return null;
        }

        public class GetAddGameMenuItemDescriptorsArgs
        {
        }

        /// <summary>
        /// Called when plugin is requesting to add new items to the add game menu.
        /// </summary>
        /// <param name="args"></param>
        /// <returns>Collection of <see cref="MenuItemDescriptor"/> with additional menu items.</returns>
        public virtual ICollection<MenuItemDescriptor> GetAddGameMenuItemDescriptors(GetAddGameMenuItemDescriptorsArgs args)
        {
            return new List<MenuItemDescriptor>();
        }

        public class GetGameMenuItemsArgs
        {
            /// <summary>
            /// Gets id of requested menu item that was defined in <see cref="GetGameMenuItemDescriptors"/> method.
            /// </summary>
            public string ItemId { get; internal set; }

            /// <summary>
            /// Gets list of game items the menu instance must be created for.
            /// </summary>
            public IReadOnlyList<Game> Games { get; }

            /// <summary>
            /// Gets to which place in the UI is the menu being requested for.
            /// </summary>
            public GameMenuType MenuType { get; }

            /// <summary>
            /// The games list is stored by reference through the read-only interface; the caller
            /// can still change it.
            /// </summary>
            public GetGameMenuItemsArgs(string itemId, List<Game> games, GameMenuType menuType)
            {
                ItemId = itemId;
                Games = games;
                MenuType = menuType;
            }
        }

        /// <summary>
        /// Called when game menu must be created.
        /// </summary>
        /// <param name="args"></param>
        /// <returns>Collection of <see cref="MenuItemImpl"/>.</returns>
        public virtual ICollection<MenuItemImpl> GetGameMenuItems(GetGameMenuItemsArgs args)
        {
            return null;
        }

        public class GetGameMenuItemDescriptorsArgs
        {
        }

        /// <summary>
        /// Called when plugin is requesting to add new game menu items to main and details views.
        /// </summary>
        /// <param name="args"></param>
        /// <returns>Collection of <see cref="MenuItemDescriptor"/> with additional menu items.</returns>
        public virtual ICollection<MenuItemDescriptor> GetGameMenuItemDescriptors(GetGameMenuItemDescriptorsArgs args)
        {
            return new List<MenuItemDescriptor>();
        }

        public class GetAppMenuItemsArgs
        {
            /// <summary>
            /// Gets id of selected item from the <see cref="GetAppMenuItemDescriptors"/> method.
            /// </summary>
            public string ItemId { get; internal set; }

            public GetAppMenuItemsArgs(string itemId)
            {
                ItemId = itemId;
            }
        }

        /// <summary>
        /// Called when menu for main application menu needs to be created.
        /// </summary>
        /// <param name="args"></param>
        /// <returns>Collection of <see cref="MenuItemImpl"/>.</returns>
        public virtual ICollection<MenuItemImpl> GetAppMenuItems(GetAppMenuItemsArgs args)
        {
            return null;
        }

        public class GetAppMenuItemDescriptorsArgs
        {
        }

        /// <summary>
        /// Called when plugin is requestion to add new menu items.
        /// </summary>
        /// <param name="args"></param>
        /// <returns>Collection of <see cref="MenuItemDescriptor"/> with additional main menu items.</returns>
        public virtual ICollection<MenuItemDescriptor> GetAppMenuItemDescriptors(GetAppMenuItemDescriptorsArgs args)
        {
            // This descriptor method returns null by default, while the game and add-game menu
            // descriptor methods return empty lists.
            return null;
        }

        public class GetPluginGameDataPresenterArgs
        {
            public Game Game { get; }

            public GetPluginGameDataPresenterArgs(Game game)
            {
                // This game is stored without GetCopy, so it is the caller's instance.
                Game = game;
            }
        }

        /// <summary>
        /// Called when plugin is required to present the extra plugin game data in the game details view.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public virtual PluginGameDataPresenter GetPluginGameDataPresenter(GetPluginGameDataPresenterArgs args)
        {
            return null;
        }

        public class OnGamesLinkedArgs : CallbackArgs
        {
            /// <summary>
            /// Gets game that was linked to from other games.
            /// </summary>
            public Game PrimaryGame { get; }

            /// <summary>
            /// Gets games that were linked.
            /// </summary>
            public IReadOnlyList<Game> LinkedGames { get; }

            public OnGamesLinkedArgs(Game primaryGame, IReadOnlyList<Game> linkedGames)
            {
                PrimaryGame = primaryGame;
                LinkedGames = linkedGames;
            }
        }

        /// <summary>
        /// Called when games are being linked together as multi-install.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [GenerateBulkMethod]
        public virtual async Task OnGamesLinkedAsync(OnGamesLinkedArgs args)
        {
        }

        public class OnGamesSplitArgs : CallbackArgs
        {
            public Game PrimaryGame { get; }
            public IReadOnlyList<Game> SplitGames { get; }

            public OnGamesSplitArgs(Game primaryGame, IReadOnlyList<Game> splitGames)
            {
                PrimaryGame = primaryGame;
                SplitGames = splitGames;
            }
        }

        /// <summary>
        /// Called when linked games are being split from their primary game.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [GenerateBulkMethod]
        public virtual async Task OnGameSplitAsync(OnGamesSplitArgs args)
        {
        }

        public class GroupDataChangedArgs
        {
            public List<ChangeItem> Changes { get; }
            public string GrouperId { get; }

            /// <summary>
            /// The change list is stored as given, not copied.
            /// </summary>
            public GroupDataChangedArgs(string grouperId, List<ChangeItem> changes)
            {
                GrouperId = grouperId;
                Changes = changes;
            }

            public class ChangeItem
            {
                public GameGroup AffectedGroup { get; }

                public ChangeItem(GameGroup affectedGroup)
                {
                    AffectedGroup = affectedGroup;
                }
            }
        }

        public class DataChangedArgs
        {
            public IList<ChangeItem> Changes { get; }

            /// <summary>
            /// The change list is stored as given, not copied.
            /// </summary>
            public DataChangedArgs(IList<ChangeItem> changes)
            {
                Changes = changes;
            }

            public class ChangeItem
            {
                /// <summary>
                /// Gets identificator of game whose metadata changed.
                /// </summary>
                public string GameId { get; }

                /// <summary>
                /// Gets unique identificators of changes additional data.
                /// </summary>
                public HashSet<string> ChangedDataIds { get; }

                /// <summary>
                /// ChangedDataIds is a set, so each changed data id appears at most once per game.
                /// </summary>
                public ChangeItem(string gameId, HashSet<string> changedDataIds)
                {
                    GameId = gameId;
                    ChangedDataIds = changedDataIds;
                }
            }
        }

        /// <summary>
        /// Triggered when any metadata of specific game is being set or changed.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [GenerateBulkMethod]
        public virtual async Task OnGameStateChangedAsync(GameStateChangedArgs args)
        {
        }

        public class GameStateChangedArgs : CallbackArgs
        {
            public GameState State { get; }

            public GameStateChangedArgs(GameState state)
            {
                State = state;
            }
        }

        public class CalculateGameInstallSizeArgs
        {
            /// <summary>
            /// Gets game to calculate the size of. Game may be potentially be incomplete or a copy of partially modified object.
            /// Do not expect that it will always have a valid Id as it might be a new instance of an addition game that's still being edited.
            /// </summary>
            public Game Game { get; }

            /// <summary>
            /// Gets whether uncompressed file sizes should be returned, or the size of the files on the disk.
            /// For example, NTFS compression can reduce the actually size of files stored on the disk.
            /// </summary>
            public bool UseSizeOnDisk { get; }

            public CalculateGameInstallSizeArgs(Game game, bool useSizeOnDisk)
            {
                // The game is stored as given, so it may be a partially edited object without a
                // valid Id.
                Game = game;
                UseSizeOnDisk = useSizeOnDisk;
            }
        }

        public class CalculateGameInstallSizeResult
        {
            /// <summary>
            /// Gets or sets calculated size of the game in bytes.
            /// </summary>
            public ulong Size { get; set; }

            /// <summary>
            /// Gets or sets the directory path that should be used as the real target dir to calculate of the size instead.
            /// Install directory from <see cref="CalculateGameInstallSizeArgs.Game"/> will be used otherwise.
            /// </summary>
            public string OverrideDirToScan { get; set; }

            public CalculateGameInstallSizeResult()
            {
            }

            /// <summary>
            /// Size is in bytes; OverrideDirToScan stays null, so the game's own install directory
            /// is scanned.
            /// </summary>
            public CalculateGameInstallSizeResult(ulong size)
            {
                Size = size;
            }
        }

        /// <summary>
        /// Called when application calculate game install size for user/plugin request.
        /// </summary>
        /// <param name="args"></param>
        /// <returns>Calulcated game install size or null to perform default install size calculation.</returns>
        public virtual async Task<CalculateGameInstallSizeResult> CalculateGameInstallSizeAsync(CalculateGameInstallSizeArgs args)
        {
            // Returning null tells the host to fall back to its default size calculation.
            return null;
        }

        public class GetInstallationDirectoryArgs
        {
            /// <summary>
            /// Gets game to get the installation directory for. Game may be potentially be incomplete or a copy of partially modified object.
            /// Do not expect that it will always have a valid Id as it might be a new instance of an addition game that's still being edited.
            /// </summary>
            public Game Game { get; }

            public GetInstallationDirectoryArgs(Game game)
            {
                // Stored as given without copying, like the install-size args.
                Game = game;
            }
        }

        public class GetInstallationDirectoryResult
        {
            /// <summary>
            /// Gets or sets the main directory where the game is installed.
            /// </summary>
            public string Directory { get; set; }

            public GetInstallationDirectoryResult()
            {
            }

            public GetInstallationDirectoryResult(string directory)
            {
                Directory = directory;
            }
        }

        /// <summary>
        /// Called when application request a directory where the game is installed for the purpose of app functionality.
        /// </summary>
        /// <param name="args"></param>
        /// <returns>The result with directory or null to fallback to built-in heuristics</returns>
        public virtual GetInstallationDirectoryResult GetInstallationDirectory(GetInstallationDirectoryArgs args)
        {
            // Null falls back to the host's built-in directory heuristics.
            return null;
        }

        public class CollectDiagnosticDataArgs
        {
        }

        public class CollectDiagnosticDataArgsAsyncResult
        {
            /// <summary>
            /// Gets or sets file path that will be collected by Playnite when sending diagnostic package.
            /// </summary>
            public string ResultFile { get; set; }

            /// <summary>
            /// Gets or sets folder path that will be collected by Playnite when sending diagnostic package.
            /// </summary>
            public string ResultDir { get; set; }
        }

        /// <summary>
        /// Called when application is about to send and create a diagnostic package and additional data are requested.
        /// </summary>
        /// <param name="args"></param>
        /// <returns>Result with files and directories that are to be additionally included to the package.</returns>
        public virtual async Task<CollectDiagnosticDataArgsAsyncResult> CollectDiagnosticDataArgsAsync(CollectDiagnosticDataArgs args)
        {
            return null;
        }

        public class GetSidebarItemDescriptorsArgs
        {
        }

        /// <summary>
        /// Called when plugin is requestion to add new sidebar items.
        /// </summary>
        /// <param name="args"></param>
        /// <returns>Collection of <see cref="SidebarItemDescriptor"/> with additional sidebar items.</returns>
        public virtual ICollection<SidebarItemDescriptor> GetSidebarItemDescriptors(GetSidebarItemDescriptorsArgs args)
        {
            // Defaults to null instead of an empty collection.
            return null;
        }

        public class GetSidebarItemsArgs
        {
            /// <summary>
            /// Gets id of selected item in the <see cref="SidebarItemDescriptor"/> from the <see cref="GetSidebarItemDescriptors"/> method.
            /// </summary>
            public string Id { get; }

            /// <summary>
            /// Gets sidebar position.
            /// </summary>
            public SideBarPosition Position { get; }

            public GetSidebarItemsArgs(string id, SideBarPosition position)
            {
                Id = id;
                Position = position;
            }
        }

        /// <summary>
        /// Called when sidebar needs to be created.
        /// </summary>
        /// <param name="args"></param>
        /// <returns>Collection of <see cref="SidebarItem"/>.</returns>
        public virtual ICollection<SidebarItem> GetSidebarItems(GetSidebarItemsArgs args)
        {
            return null;
        }

        public class GetAppViewItemDescriptorsArgs
        {
        }

        /// <summary>
        /// Called when plugin is requestion to add new application view.
        /// </summary>
        /// <param name="args"></param>
        /// <returns>Collection of <see cref="AppViewItemDescriptor"/> with additional app view configurations.</returns>
        public virtual ICollection<AppViewItemDescriptor> GetAppViewItemDescriptors(GetAppViewItemDescriptorsArgs args)
        {
            // Defaults to null instead of an empty collection.
            return null;
        }

        public class GetAppViewItemsArgs
        {
            /// <summary>
            /// Gets id of selected view in the <see cref="AppViewItemDescriptor"/> from the <see cref="GetAppViewItemDescriptors"/> method.
            /// </summary>
            public string ViewId { get; }

            public GetAppViewItemsArgs(string viewId)
            {
                ViewId = viewId;
            }
        }

        /// <summary>
        /// Called when application is to view needs to be created
        /// </summary>
        /// <param name="args"></param>
        /// <returns>Instance of <see cref="AppViewItem"/>.</returns>
        public virtual AppViewItem GetAppViewItem(GetAppViewItemsArgs args)
        {
            return null;
        }

        public class GetSearchSupportDescriptorsArgs
        {
        }

        /// <summary>
        /// Called when plugin requests desktop app search support.
        /// </summary>
        /// <param name="args"></param>
        /// <returns>Collection of <see cref="SearchSupportDescriptor"/> with desktop app search descriptions.</returns>
        public virtual ICollection<SearchSupportDescriptor> GetSearchSupportDescriptors(GetSearchSupportDescriptorsArgs args)
        {
            // Defaults to null instead of an empty collection.
            return null;
        }

        public class GetSearchContextArgs
        {
            /// <summary>
            /// Gets id of selected search context in the <see cref="SearchSupportDescriptor"/> from the <see cref="GetSearchSupportDescriptors"/> method.
            /// </summary>
            public string Id { get; internal set; }

            /// <summary>
            /// Gets arguments for search context instance.
            /// </summary>
            public object ContextArgs { get; internal set; }

            public GetSearchContextArgs(string id, object contextArgs)
            {
                Id = id;
                ContextArgs = contextArgs;
            }
        }

        /// <summary>
        /// Called when plugin is requested to create search context instance.
        /// </summary>
        /// <param name="args"></param>
        /// <returns>The search context instance.</returns>
        public virtual SearchContext GetSearchContext(GetSearchContextArgs args)
        {
            return null;
        }

        public class GetGlobalSearchItemsArgs
        {
        }

        /// <summary>
        /// Called when desktop global search is about to be shown.
        /// </summary>
        /// <param name="args"></param>
        /// <returns>Collection of <see cref="SearchItem"/>.</returns>
        public virtual ICollection<SearchItem> GetGlobalSearchItems(GetGlobalSearchItemsArgs args)
        {
            // Defaults to null instead of an empty collection.
            return null;
        }

        /// <summary>
        /// Called when gamepad button state is changed.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [GenerateBulkMethod]
        public virtual async Task OnGamepadButtonStateChangedAsync(OnGamepadButtonStateChangedArgs args)
        {
        }

        /// <summary>
        /// Called when gamepad connects to Playnite.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [GenerateBulkMethod]
        public virtual async Task OnGamepadConnectedAsync(OnGamepadConnectedArgs args)
        {
        }

        /// <summary>
        /// Called when gamepad disconnects from Playnite.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [GenerateBulkMethod]
        public virtual async Task OnGamepadDisconnectedAsync(OnGamepadDisconnectedArgs args)
        {
        }

        public class PluginCallRequestAsyncArgs : CallbackArgs
        {
            /// <summary>
            /// Gets or sets id of plugin to send the call request to.
            /// </summary>
            public string PluginId { get; set; }

            /// <summary>
            /// Gets or sets id of specific call handler to trigger.
            /// </summary>
            public string CallId { get; set; }

            /// <summary>
            /// Gets or sets arguments that should be sent to the specified call handler.
            /// </summary>
            public object Arguments { get; set; }

            /// <summary>
            /// Arguments stays null with this overload.
            /// </summary>
            public PluginCallRequestAsyncArgs(string pluginId, string callId)
            {
                PluginId = pluginId;
                CallId = callId;
            }

            public PluginCallRequestAsyncArgs(string pluginId, string callId, object arguments)
            {
                PluginId = pluginId;
                CallId = callId;
                Arguments = arguments;
            }
        }

        /// <summary>
        /// Called when callback request from another plugin is being received.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public virtual async Task<object> OnPluginCallRequestAsync(PluginCallRequestAsyncArgs args)
        {
            // Null is the default response when a plugin handles no call requests.
            return null;
        }

        public class OnPluginCallbackAsyncArgs : CallbackArgs
        {
            /// <summary>
            /// Gets or sets id of response handler to trigger.
            /// </summary>
            public string CallbackId { get; set; }

            /// <summary>
            /// Sets or sets the respons to the call request.
            /// </summary>
            public object Arguments { get; set; }

            public OnPluginCallbackAsyncArgs(string callbackId, object arguments)
            {
                CallbackId = callbackId;
                Arguments = arguments;
            }
        }

        /// <summary>
        /// Called when callback request response from another plugin is being received.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [GenerateBulkMethod]
        public virtual async Task OnPluginCallbackAsync(OnPluginCallbackAsyncArgs args)
        {
        }

        public class OnWindowItemDropArgs
        {
            /// <summary>
            /// Gets or sets paths of dropped items.
            /// </summary>
            public string[] Paths { get; set; }

            public OnWindowItemDropArgs(string[] paths)
            {
                Paths = paths;
            }
        }

        /// <summary>
        /// Called when items are dropped to Playnite.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public virtual async Task OnWindowItemDropAsync(OnWindowItemDropArgs args)
        {
        }

        public class AddGameToExclusionsArgs
        {
            public IReadOnlyCollection<Game> Games { get; }

            public AddGameToExclusionsArgs(IReadOnlyCollection<Game> games)
            {
                Games = games;
            }
        }

        public virtual async Task AddGameToExclusionsAsync(AddGameToExclusionsArgs args)
        {
        }
        
        public async Task DataChangedAsync(DataChangedArgs args)
        {
            // With no callback registered the call completes at once and the change is dropped
            // without error.
            if (DataChangedCallback != null)
            {
                // The callback is run through UIDispatcher, so handlers always execute on the UI
                // thread even when a plugin raises the change from a background task. The awaited
                // result is the dispatcher operation.
                await UIDispatcher.InvokeAsync(() => DataChangedCallback(this, args));
            }
        }
        
        public async Task GroupDataChangedAsync(GroupDataChangedArgs args)
        {
            // Without a registered group callback the notification is a no-op.
            if (GroupDataChangedCallback != null)
            {
                // Group changes are marshalled to the UI thread the same way as data changes, with
                // the grouper id and affected groups passed through unchanged.
                await UIDispatcher.InvokeAsync(() => GroupDataChangedCallback(this, args));
            }
        }
        
        public enum GameMenuType
        {
            GameList,
            GameDetails,
            KeyboardSearch
        }

        [GenerateBulkMethod]
        public virtual async Task OnGameRelationCollectionChange(DataCollectionChangeArgs<GameRelation> args)
        {
        }

        [GenerateBulkMethod]
        public virtual async Task OnGameCollectionChange(DataCollectionChangeArgs<Game> args)
        {
        }

        [GenerateBulkMethod]
        public virtual async Task OnGameSessionCollectionChange(DataCollectionChangeArgs<GameSession> args)
        {
        }

        [GenerateBulkMethod]
        public virtual async Task OnGameAchievementTypeCollectionChange(DataCollectionChangeArgs<GameAchievementType> args)
        {
        }

        [GenerateBulkMethod]
        public virtual async Task OnGameAchievementTrophyCollectionChange(DataCollectionChangeArgs<GameAchievementTrophy> args)
        {
        }

        [GenerateBulkMethod]
        public virtual async Task OnGameAchievementCollectionChange(DataCollectionChangeArgs<GameAchievement> args)
        {
        }

        [GenerateBulkMethod]
        public virtual async Task OnGameDescriptionCollectionChange(DataCollectionChangeArgs<GameDescription> args)
        {
        }

        [GenerateBulkMethod]
        public virtual async Task OnGameNoteCollectionChange(DataCollectionChangeArgs<GameNote> args)
        {
        }

        [GenerateBulkMethod]
        public virtual async Task OnGameScriptsCollectionChange(DataCollectionChangeArgs<GameScripts> args)
        {
        }

        [GenerateBulkMethod]
        public virtual async Task OnGameActionCollectionChange(DataCollectionChangeArgs<GameAction> args)
        {
        }

        [GenerateBulkMethod]
        public virtual async Task OnAgeRatingCollectionChange(DataCollectionChangeArgs<AgeRating> args)
        {
        }

        [GenerateBulkMethod]
        public virtual async Task OnCategoryCollectionChange(DataCollectionChangeArgs<Category> args)
        {
        }

        [GenerateBulkMethod]
        public virtual async Task OnCompanyCollectionChange(DataCollectionChangeArgs<Company> args)
        {
        }

        [GenerateBulkMethod]
        public virtual async Task OnCompletionStatusCollectionChange(DataCollectionChangeArgs<CompletionStatus> args)
        {
        }

        [GenerateBulkMethod]
        public virtual async Task OnFeatureCollectionChange(DataCollectionChangeArgs<Feature> args)
        {
        }

        [GenerateBulkMethod]
        public virtual async Task OnSourceCollectionChange(DataCollectionChangeArgs<Source> args)
        {
        }

        [GenerateBulkMethod]
        public virtual async Task OnGenreCollectionChange(DataCollectionChangeArgs<Genre> args)
        {
        }

        [GenerateBulkMethod]
        public virtual async Task OnPlatformCollectionChange(DataCollectionChangeArgs<Platform> args)
        {
        }

        [GenerateBulkMethod]
        public virtual async Task OnRegionCollectionChange(DataCollectionChangeArgs<Region> args)
        {
        }

        [GenerateBulkMethod]
        public virtual async Task OnSeriesCollectionChange(DataCollectionChangeArgs<Series> args)
        {
        }

        [GenerateBulkMethod]
        public virtual async Task OnTagCollectionChange(DataCollectionChangeArgs<Tag> args)
        {
        }

        [GenerateBulkMethod]
        public virtual async Task OnAppActionCollectionChange(DataCollectionChangeArgs<AppAction> args)
        {
        }

        [GenerateBulkMethod]
        public virtual async Task OnViewConfigurationCollectionChange(DataCollectionChangeArgs<ViewConfiguration> args)
        {
        }

        [GenerateBulkMethod]
        public virtual async Task OnExternalIdentifierTypeCollectionChange(DataCollectionChangeArgs<ExternalIdentifierType> args)
        {
        }

        [GenerateBulkMethod]
        public virtual async Task OnWebLinkTypeCollectionChange(DataCollectionChangeArgs<WebLinkType> args)
        {
        }

        /// <summary>
        /// The default disposal does nothing; plugins holding resources override it.
        /// </summary>
        public virtual async ValueTask DisposeAsync()
        {
        }
    }
}

/*
 * Collects the string keys used to look up the plugin's translated texts, as compile-time
 * constants grouped by the action, job state, dialog or window they label. Every value shown is
 * LOC, then Dratara, then the member's own name, so a key can be traced from its member to its
 * value and back. The class has no state and no methods, and callers only read the constants.
 */
namespace Dratara.Localization
{
    /// <summary>
    /// Localization keys.
    /// Keys are prefixed with LOC followed by the plugin name and a unique identifier
    /// </summary>
    public static class LocalizationKeys
    {
        // Plugin buttons
        public const string InstallGame = "LOCDrataraInstallGame";
        /// <summary>
        /// Every member is const, so the compiler copies the literal into each assembly that uses
        /// it; changing a value without rebuilding those assemblies leaves them on the old key.
        /// </summary>
        public const string UninstallGame = "LOCDrataraUninstallGame";
        /// <summary>
        /// The naming rule traced for this member is LOC plus Dratara plus RepairGameFiles, giving
        /// LOCDrataraRepairGameFiles, and a new key should keep its value and member name in step
        /// the same way.
        /// </summary>
        public const string RepairGameFiles = "LOCDrataraRepairGameFiles";
        public const string VerifyGameFiles = "LOCDrataraVerifyGameFiles";

        // -ing versions (in-progress states)
        public const string InstallingGame = "LOCDrataraInstallingGame";
        /// <summary>
        /// Each key in this set names a game and an action in progress, and the set covers more
        /// actions than the buttons above, such as updating, refreshing and checking for updates.
        /// </summary>
        public const string UninstallingGame = "LOCDrataraUninstallingGame";
        public const string UpdatingGame = "LOCDrataraUpdatingGame";
        public const string RepairingGame = "LOCDrataraRepairingGame";
        public const string VerifyingGame = "LOCDrataraVerifyingGame";
        public const string RefreshingGame = "LOCDrataraRefreshingGame";
        public const string CheckingForUpdates = "LOCDrataraCheckingForUpdates";

        // Gerund progress labels
        public const string Installing = "LOCDrataraInstalling";
        /// <summary>
        /// These labels name no object, so one text can stand for any job, and besides the per-game
        /// actions they include syncing, connecting and the pause and cancel steps.
        /// </summary>
        public const string Uninstalling = "LOCDrataraUninstalling";
        public const string Updating = "LOCDrataraUpdating";
        public const string Repairing = "LOCDrataraRepairing";
        public const string Verifying = "LOCDrataraVerifying";
        public const string Refreshing = "LOCDrataraRefreshing";
        public const string Syncing = "LOCDrataraSyncing";
        public const string Connecting = "LOCDrataraConnecting";
        public const string Working = "LOCDrataraWorking";
        public const string Running = "LOCDrataraRunning";
        public const string Pausing = "LOCDrataraPausing";
        public const string Cancelling = "LOCDrataraCancelling";

        // Job stages
        public const string DownloadingFiles = "LOCDrataraDownloadingFiles";
        /// <summary>
        /// Stage keys name a step inside a running job, and as plain constants they impose no
        /// order, so the sequence here is only how they are listed.
        /// </summary>
        public const string ExtractingFiles = "LOCDrataraExtractingFiles";
        public const string ValidatingFiles = "LOCDrataraValidatingFiles";
        public const string RepairingFiles = "LOCDrataraRepairingFiles";
        public const string FinalizingInstallation = "LOCDrataraFinalizingInstallation";
        public const string PreparingDownload = "LOCDrataraPreparingDownload";

        // Error messages
        public const string InstallGameFailed = "LOCDrataraInstallGameFailed";
        /// <summary>
        /// Failure keys are the action name plus GameFailed, so Uninstall gives
        /// UninstallGameFailed, and the set covers sync as well as the per-game actions.
        /// </summary>
        public const string UninstallGameFailed = "LOCDrataraUninstallGameFailed";
        public const string UpdateGameFailed = "LOCDrataraUpdateGameFailed";
        public const string RepairGameFailed = "LOCDrataraRepairGameFailed";
        public const string VerifyGameFailed = "LOCDrataraVerifyGameFailed";
        public const string SyncGameFailed = "LOCDrataraSyncGameFailed";

        // Cancellation messages
        public const string InstallGameCancelled = "LOCDrataraInstallGameCancelled";
        /// <summary>
        /// Cancellation keys use the same form with Cancelled in place of Failed, so Repair gives
        /// RepairGameCancelled.
        /// </summary>
        public const string UninstallGameCancelled = "LOCDrataraUninstallGameCancelled";
        public const string RepairGameCancelled = "LOCDrataraRepairGameCancelled";
        public const string VerifyGameCancelled = "LOCDrataraVerifyGameCancelled";
        public const string SyncGameCancelled = "LOCDrataraSyncGameCancelled";
        /// <summary>
        /// SyncInProgress is grouped with the cancellation keys but names an ongoing state rather
        /// than an outcome.
        /// </summary>
        public const string SyncInProgress = "LOCDrataraSyncInProgress";

        // Validation & recovery dialogs
        public const string ErrorInstallGameInstallFolder = "LOCDrataraErrorInstallGameInstallFolder";
        /// <summary>
        /// The drive-root case has a key of its own, apart from the general install-folder error,
        /// so the two can be worded differently.
        /// </summary>
        public const string ErrorInstallFolderIsDriveRoot = "LOCDrataraErrorInstallFolderIsDriveRoot";
        public const string UnfinishedInstallFound = "LOCDrataraUnfinishedInstallFound";
        /// <summary>
        /// StartInstallOver is a separate key from UnfinishedInstallFound, so the two texts are
        /// translated independently.
        /// </summary>
        public const string StartInstallOver = "LOCDrataraStartInstallOver";

        // Backend errors
        public const string ErrorProgressBackendURL = "LOCDrataraErrorProgressBackendURL";

        // Job states
        public const string Completed = "LOCDrataraCompleted";
        /// <summary>
        /// Job-state keys are bare single words without the Game suffix, so the same text fits any
        /// job, for example Completed or Paused.
        /// </summary>
        public const string Cancelled = "LOCDrataraCancelled";
        public const string Failed = "LOCDrataraFailed";
        public const string Queued = "LOCDrataraQueued";
        public const string Paused = "LOCDrataraPaused";

        // Misc
        public const string ContactSupport = "LOCDrataraContactSupport";

        // Generic UI
        public const string Play = "LOCDrataraPlay";
        /// <summary>
        /// Besides plain control words, this group holds five sync keys, SyncingProgress through
        /// SyncUpdatedGames, which label sync progress and results.
        /// </summary>
        public const string Cancel = "LOCDrataraCancel";
        public const string Close = "LOCDrataraClose";
        public const string Apply = "LOCDrataraApply";
        public const string Pause = "LOCDrataraPause";
        public const string Resume = "LOCDrataraResume";
        public const string SyncingProgress = "LOCDrataraSyncingProgress";
        public const string FinalizingSync = "LOCDrataraFinalizingSync";
        public const string SyncFinished = "LOCDrataraSyncFinished";
        public const string SyncCreatedGames = "LOCDrataraSyncCreatedGames";
        public const string SyncUpdatedGames = "LOCDrataraSyncUpdatedGames";

        // Top panel
        public const string TopPanelSync = "LOCDrataraTopPanelSync";
        /// <summary>
        /// Top-panel keys cover sync, region selection, error reporting and the welcome entry.
        /// </summary>
        public const string TopPanelSelectRegion = "LOCDrataraTopPanelSelectRegion";
        public const string TopPanelReportError = "LOCDrataraTopPanelReportError";
        public const string TopPanelWelcome = "LOCDrataraTopPanelWelcome";

        // Region Window
        public const string RegionSetFailed = "LOCDrataraRegionSetFailed";
        /// <summary>
        /// Region-window keys cover a description and a set of texts for a failed sync: a title, a
        /// message, two prompts and two buttons.
        /// </summary>
        public const string RegionWindowDescription = "LOCDrataraRegionWindowDescription";
        public const string RegionSyncFailedTitle = "LOCDrataraRegionSyncFailedTitle";
        public const string RegionSyncFailedMessage = "LOCDrataraRegionSyncFailedMessage";
        public const string RegionSyncFailedContactPrompt = "LOCDrataraRegionSyncFailedContactPrompt";
        public const string RegionSyncFailedRetryPrompt = "LOCDrataraRegionSyncFailedRetryPrompt";
        public const string RegionSyncFailedReportButton = "LOCDrataraRegionSyncFailedReportButton";
        public const string RegionSyncFailedTryRegionButton = "LOCDrataraRegionSyncFailedTryRegionButton";

        /// <summary>
        /// RegionLabel is followed by five region-name keys and a No key, each translated on its
        /// own.
        /// </summary>
        public const string RegionLabel = "LOCDrataraRegionLabel";
        public const string RegionEurope = "LOCDrataraRegionEurope";
        public const string RegionRussia = "LOCDrataraRegionRussia";
        public const string RegionSouthAmerica = "LOCDrataraRegionSouthAmerica";
        public const string RegionChina = "LOCDrataraRegionChina";
        public const string RegionReserve = "LOCDrataraRegionReserve";
        public const string No = "LOCDrataraNo";

        // Error Report Window
        public const string ErrorReportWindowTitle = "LOCDrataraErrorReportWindowTitle";
        /// <summary>
        /// The report description comes as a prefix key and a suffix key, two separate strings
        /// rather than one, and each contact channel has its own key.
        /// </summary>
        public const string ErrorReportTitle = "LOCDrataraErrorReportTitle";
        public const string ErrorReportDescriptionPrefix = "LOCDrataraErrorReportDescriptionPrefix";
        public const string ErrorReportDescriptionSuffix = "LOCDrataraErrorReportDescriptionSuffix";
        public const string ErrorReportContactPrompt = "LOCDrataraErrorReportContactPrompt";
        public const string ErrorReportEmail = "LOCDrataraErrorReportEmail";
        public const string ErrorReportTelegram = "LOCDrataraErrorReportTelegram";
        public const string ErrorReportDiscord = "LOCDrataraErrorReportDiscord";
        public const string ErrorReportUserDescription = "LOCDrataraErrorReportUserDescription";
        /// <summary>
        /// ErrorReportYes sits with the report keys, apart from the No key in the region group.
        /// </summary>
        public const string ErrorReportYes = "LOCDrataraErrorReportYes";
        public const string ErrorReportSending = "LOCDrataraErrorReportSending";
        public const string ErrorReportThankYouTitle = "LOCDrataraErrorReportThankYouTitle";
        public const string ErrorReportThankYouBody = "LOCDrataraErrorReportThankYouBody";

        // Welcome dialog
        public const string WelcomeTitle = "LOCDrataraWelcomeTitle";
        /// <summary>
        /// Welcome keys run from the title and intro, through a toolbar heading with three toolbar
        /// entries and several tips, to the two closing choices.
        /// </summary>
        public const string WelcomeIntro = "LOCDrataraWelcomeIntro";
        public const string WelcomeLanguageTip = "LOCDrataraWelcomeLanguageTip";
        public const string WelcomeToolbarHeading = "LOCDrataraWelcomeToolbarHeading";
        public const string WelcomeToolbarRegion = "LOCDrataraWelcomeToolbarRegion";
        public const string WelcomeToolbarSync = "LOCDrataraWelcomeToolbarSync";
        public const string WelcomeToolbarError = "LOCDrataraWelcomeToolbarError";
        public const string WelcomeMultiLaunchTip = "LOCDrataraWelcomeMultiLaunchTip";
        public const string WelcomeRegionWarning = "LOCDrataraWelcomeRegionWarning";
        public const string WelcomeGotIt = "LOCDrataraWelcomeGotIt";
        public const string WelcomeDontShowAgain = "LOCDrataraWelcomeDontShowAgain";

        // Multi-instance launch
        public const string LaunchAnotherInstance = "LOCDrataraLaunchAnotherInstance";

        /// <summary>
        /// ViewDownloads and NGamesDownloading follow the multi-instance key without a heading of
        /// their own.
        /// </summary>
        public const string ViewDownloads = "LOCDrataraViewDownloads";
        public const string NGamesDownloading = "LOCDrataraNGamesDownloading";

        // Downloads overview window
        public const string DownloadsWindowTitle = "LOCDrataraDownloadsWindowTitle";

        // Backend supervision banners and recovery options
        public const string BackendStarting = "LOCDrataraBackendStarting";
        /// <summary>
        /// Backend keys split into progress banners, a down title and header, one key per failure
        /// cause such as missing files, a port in use or a crash, and the retry and legacy-service
        /// actions.
        /// </summary>
        public const string BackendRestarting = "LOCDrataraBackendRestarting";
        public const string BackendRestored = "LOCDrataraBackendRestored";
        public const string BackendDownTitle = "LOCDrataraBackendDownTitle";
        public const string BackendDownHeader = "LOCDrataraBackendDownHeader";
        public const string BackendDownNotification = "LOCDrataraBackendDownNotification";
        public const string BackendFilesMissing = "LOCDrataraBackendFilesMissing";
        public const string BackendStartBlocked = "LOCDrataraBackendStartBlocked";
        public const string BackendPortInUse = "LOCDrataraBackendPortInUse";
        public const string BackendPortReserved = "LOCDrataraBackendPortReserved";
        public const string BackendOtherSession = "LOCDrataraBackendOtherSession";
        public const string BackendLegacyService = "LOCDrataraBackendLegacyService";
        public const string BackendCrashed = "LOCDrataraBackendCrashed";
        public const string BackendNotResponding = "LOCDrataraBackendNotResponding";
        public const string BackendRetry = "LOCDrataraBackendRetry";
        public const string BackendRemoveLegacyService = "LOCDrataraBackendRemoveLegacyService";
        public const string BackendLegacyServiceRemoveFailed = "LOCDrataraBackendLegacyServiceRemoveFailed";

        // Install-folder access recovery
        public const string FolderAccessPrompt = "LOCDrataraFolderAccessPrompt";
        /// <summary>
        /// Folder-access keys pair a prompt and a grant action with one key per failure cause:
        /// still denied, read-only, unavailable, no network access, helper missing or a general
        /// failure.
        /// </summary>
        public const string FolderAccessGrant = "LOCDrataraFolderAccessGrant";
        public const string FolderAccessStillDenied = "LOCDrataraFolderAccessStillDenied";
        public const string FolderReadOnly = "LOCDrataraFolderReadOnly";
        public const string FolderUnavailable = "LOCDrataraFolderUnavailable";
        public const string FolderNetworkNoAccess = "LOCDrataraFolderNetworkNoAccess";
        public const string FolderHelperMissing = "LOCDrataraFolderHelperMissing";
        public const string FolderAccessFailed = "LOCDrataraFolderAccessFailed";
        /// <summary>
        /// PendingInstallNeedsAccess is the last key and links the folder-access texts to a pending
        /// install.
        /// </summary>
        public const string PendingInstallNeedsAccess = "LOCDrataraPendingInstallNeedsAccess";
    }
}

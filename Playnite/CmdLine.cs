/*
 * Decides whether a mandatory launcher update blocks the app and enforces it. EnsureNotRequired
 * reuses the last result for 60 seconds, or asks Updater again, running that check off the UI
 * thread while the dispatcher keeps pumping. If an update is required, one update window opens,
 * and closing it without updating quits the app. If the check fails while the last known state is
 * "required", ServiceUnavailableDialog offers a retry. SetState stores the flag and the time of
 * the check together under a lock.
 */
using CommandLine;
using CommandLine.Text;
using Playnite.SDK;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace Playnite
{
    public static class MandatoryUpdate
    {
        private const int GateCheckTimeoutMs = 5000;
        private static readonly ILogger logger = LogManager.GetLogger();
        private static readonly TimeSpan GateCheckCacheTtl = TimeSpan.FromSeconds(60);
        private static readonly object stateLock = new object();
        private static DateTime lastCheckAtUtc = DateTime.MinValue;
        /// <summary>
        /// Used as a 0/1 flag through Interlocked so that only one update window is open at a time.
        /// </summary>
        private static int windowOpen = 0;

        public static bool IsRequired { get; private set; }

        public static void SetState(bool mandatory)
        {
            lock (stateLock)
            {
                IsRequired = mandatory;
                lastCheckAtUtc = DateTime.UtcNow;
            }
        }

        public static bool Refresh(int timeoutMs)
        {
            var updater = new Updater(PlayniteApplication.Current) { CheckTimeoutMs = timeoutMs };
            // When the state can't be determined, false is returned and both IsRequired and
            // lastCheckAtUtc keep their old values.
            if (!updater.TryGetMandatoryState(out var mandatory))
            {
                return false;
            }

            SetState(mandatory);
            return true;
        }

        public static bool EnsureNotRequired()
        {
            var forceRefresh = false;
            while (true)
            {
                var checkSucceeded = true;
                // On the first call lastCheckAtUtc is DateTime.MinValue, so a refresh always runs.
                // A call 30 seconds after a successful check skips the refresh and uses the cached
                // IsRequired.
                if (forceRefresh || DateTime.UtcNow - lastCheckAtUtc >= GateCheckCacheTtl)
                {
                    checkSucceeded = RunPumping(() => Refresh(GateCheckTimeoutMs));
                }

                // The app is allowed through on the last known value even if the check just
                // failed; before any successful check that value is false.
                if (!IsRequired)
                {
                    return true;
                }

                if (checkSucceeded)
                {
                    ShowBlockingWindow();
                    return false;
                }

                // The check failed and the last known state says an update is required. Retry
                // loops back and forces a refresh regardless of the TTL; Close returns false.
                if (!ServiceUnavailableDialog.Show())
                {
                    return false;
                }

                forceRefresh = true;
            }
        }

        public static void ShowBlockingWindow()
        {
            // Exchange returns the previous value, so a second caller returns here while a window
            // is open. The flag is reset in OpenWindow's finally block.
            if (Interlocked.Exchange(ref windowOpen, 1) == 1)
            {
                return;
            }

            var dispatcher = PlayniteApplication.CurrentNative.Dispatcher;
            if (dispatcher.CheckAccess())
            {
                OpenWindow();
            }
            else
            {
                // From a background thread the window opens asynchronously, so this method returns
                // before the window appears.
                dispatcher.BeginInvoke((Action)OpenWindow);
            }
        }

        private static void OpenWindow()
        {
            try
            {
                var app = PlayniteApplication.Current;
                if (app.ResourcesReleased)
                {
                    return;
                }

                logger.Info("Mandatory launcher update is pending, opening the update window.");
                var model = new ViewModels.UpdateViewModel(
                    new Updater(app),
                    new Windows.UpdateWindowFactory(),
                    new SDK.ResourceProvider(),
                    app.Dialogs,
                    app.Mode,
                    mandatory: true);
                var updated = model.OpenView();
                // OpenView gives a nullable result, and both false and null quit the app, unless
                // it is already shutting down.
                if (updated != true && !app.ResourcesReleased)
                {
                    logger.Info("Mandatory update window closed without update, quitting.");
                    app.Quit(true);
                }
            }
            catch (Exception e) when (!PlayniteEnvironment.ThrowAllErrors)
            {
                logger.Error(e, "Failed to show the mandatory update window.");
            }
            finally
            {
                Interlocked.Exchange(ref windowOpen, 0);
            }
        }

        private static bool RunPumping(Func<bool> work)
        {
            var dispatcher = PlayniteApplication.CurrentNative?.Dispatcher;
            // Off the UI thread, or with no native app, the work runs synchronously and its
            // exceptions reach the caller.
            if (dispatcher == null || !dispatcher.CheckAccess())
            {
                return work();
            }

            var frame = new DispatcherFrame();
            Task<bool> task = Task.Run(work);
            // The continuation runs whether the task succeeds or faults, so the nested frame
            // pushed below always ends.
            task.ContinueWith(_ => dispatcher.BeginInvoke((Action)(() => frame.Continue = false)));
            Dispatcher.PushFrame(frame);
            try
            {
                // A fault surfaces here as an AggregateException and is treated as a failed check.
                return task.Result;
            }
            catch (Exception e)
            {
                logger.Warn(e, "Mandatory update check failed.");
                return false;
            }
        }
    }

    public static class ServiceUnavailableDialog
    {
        public static bool Show()
        {
            var retry = new SDK.MessageBoxOption(ResourceProvider.GetString("LOCRetryLabel"), isDefault: true, isCancel: false);
            var close = new SDK.MessageBoxOption(ResourceProvider.GetString("LOCCloseLabel"), isDefault: false, isCancel: true);
            var result = PlayniteApplication.Current.Dialogs.ShowMessage(
                ResourceProvider.GetString("LOCServicesUnavailableMessage"),
                ResourceProvider.GetString("LOCServicesUnavailableTitle"),
                System.Windows.MessageBoxImage.Warning,
                new List<SDK.MessageBoxOption> { retry, close });
            // Compared by reference with the Retry option, so only that choice counts as a retry.
            return result == retry;
        }
    }
}

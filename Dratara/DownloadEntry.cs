/*
 * Holds the observable state of one download, which its owner sets after each poll of the job. It
 * turns the view's pause/resume and cancel requests into the callbacks given at construction.
 * PauseResumeAsync picks resume or pause from IsPaused and keeps IsBusyPauseResume raised while
 * that call runs.
 */
using System;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using Dratara.Localization;

namespace Dratara
{
    /// <summary>
    /// One running download in the downloads summary. The plug-in updates it from its job and hands
    /// it the calls that pause, resume and cancel that job.
    /// </summary>
    public partial class DownloadEntry : ObservableObject
    {
        private readonly Func<Task> pause;
        private readonly Func<Task> resume;
        private readonly Func<Task> cancel;

        public DownloadEntry(Func<Task> pause, Func<Task> resume, Func<Task> cancel)
        {
            this.pause = pause;
            this.resume = resume;
            this.cancel = cancel;
        }

        [ObservableProperty]
        public partial string StatusText { get; set; }

        [ObservableProperty]
        public partial double Progress { get; set; }

        /// <summary>
        /// Setting this also raises a change for PauseResumeText, so a button bound to that text
        /// follows the state.
        /// </summary>
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(PauseResumeText))]
        public partial bool IsPaused { get; set; }

        [ObservableProperty]
        public partial bool IsBusyPauseResume { get; set; }

        [ObservableProperty]
        public partial bool CanPauseResume { get; set; }

        [ObservableProperty]
        public partial bool CanCancel { get; set; }

        public string PauseResumeText => IsPaused ? Loc.Resume : Loc.Pause;

        public async Task PauseResumeAsync()
        {
            IsBusyPauseResume = true;
            try
            {
                // IsPaused itself is not changed here; it changes only when the owner next sets it
                // from a poll.
                await (IsPaused ? resume() : pause());
            }
            finally
            {
                IsBusyPauseResume = false;
            }
        }

        public Task CancelAsync()
        {
            return cancel();
        }
    }
}

/*
 * Summarizes a changing set of download entries for WPF binding: the entry count, the average
 * progress, and pause, resume and cancel state taken from the first entry. Add and Remove marshal
 * onto the UI dispatcher and subscribe to or unsubscribe from each entry's change notifications.
 * Any collection or entry change re-raises every derived property, so bindings recompute from
 * current entries.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;

using Dratara.Localization;

namespace Dratara
{
    public class DownloadSummaryViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public ObservableCollection<DownloadEntry> Entries { get; } = new ObservableCollection<DownloadEntry>();

        public bool IsVisible => Entries.Count > 0;
        public Visibility DownloadsVisibility => IsVisible ? Visibility.Visible : Visibility.Collapsed;
        /// <summary>
        /// With one entry its own status is shown; with several, the count fills the localized
        /// template, e.g. three entries give the template formatted with 3.
        /// </summary>
        public string SummaryText { get { if (Entries.Count == 0) return ""; if (Entries.Count == 1) return Entries[0].StatusText; return string.Format(Loc.NGamesDownloading, Entries.Count); } }
        /// <summary>
        /// Plain mean of entry progress, e.g. 40 and 80 give 60, which PercentText shows as "60%";
        /// an empty collection returns 0 before the division.
        /// </summary>
        public double OverallProgress { get { if (Entries.Count == 0) return 0; double sum = 0; foreach (var e in Entries) sum += e.Progress; return sum / Entries.Count; } }
        public string PercentText => $"{Math.Round(OverallProgress)}%";

        public bool ShowSingleControls => Entries.Count == 1;
        public Visibility SingleControlsVisibility => ShowSingleControls ? Visibility.Visible : Visibility.Collapsed;

        /// <summary>
        /// Null when empty, so the forwarding properties below fall back to false or the localized
        /// pause text.
        /// </summary>
        private DownloadEntry FirstEntry => Entries.Count > 0 ? Entries[0] : null;

        public bool IsPaused => FirstEntry?.IsPaused ?? false;
        public bool IsBusyPauseResume => FirstEntry?.IsBusyPauseResume ?? false;
        public bool CanPauseResume => FirstEntry?.CanPauseResume ?? false;
        public bool CanCancel => FirstEntry?.CanCancel ?? false;
        public string PauseResumeText => FirstEntry?.PauseResumeText ?? Loc.Pause;

        /// <summary>
        /// Assigned by the host; OpenDownloadsWindow does nothing while it is null.
        /// </summary>
        public Action OpenDownloadsWindowAction { get; set; }

        internal void Add(DownloadEntry entry)
        {
            RunOnUi(() =>
            {
                // Subscribing makes later changes inside the entry refresh the summary; Remove
                // unsubscribes so a removed entry stops triggering refreshes.
                entry.PropertyChanged += OnEntryChanged;
                Entries.Add(entry);
                RefreshAll();
            });
        }

        internal void Remove(DownloadEntry entry)
        {
            RunOnUi(() =>
            {
                entry.PropertyChanged -= OnEntryChanged;
                Entries.Remove(entry);
                RefreshAll();
            });
        }

        internal void OpenDownloadsWindow()
        {
            OpenDownloadsWindowAction?.Invoke();
        }

        private void OnEntryChanged(object sender, PropertyChangedEventArgs e)
        {
            RefreshAll();
        }

        /// <summary>
        /// Every derived value depends on the collection or entry state, so all are re-raised
        /// together instead of tracking which one changed.
        /// </summary>
        private void RefreshAll()
        {
            OnPropertyChanged(nameof(IsVisible));
            OnPropertyChanged(nameof(DownloadsVisibility));
            OnPropertyChanged(nameof(SummaryText));
            OnPropertyChanged(nameof(OverallProgress));
            OnPropertyChanged(nameof(PercentText));
            OnPropertyChanged(nameof(ShowSingleControls));
            OnPropertyChanged(nameof(SingleControlsVisibility));
            OnPropertyChanged(nameof(IsPaused));
            OnPropertyChanged(nameof(IsBusyPauseResume));
            OnPropertyChanged(nameof(CanPauseResume));
            OnPropertyChanged(nameof(CanCancel));
            OnPropertyChanged(nameof(PauseResumeText));
        }

        /// <summary>
        /// Runs inline on the UI thread or when no application exists; otherwise it is queued
        /// asynchronously, so Add and Remove may return before the collection changes.
        /// </summary>
        private static void RunOnUi(Action action)
        {
            var dispatcher = Application.Current?.Dispatcher;
            if (dispatcher != null && !dispatcher.CheckAccess())
            {
                dispatcher.BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        private void OnPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}

using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Dratara
{
    /// <summary>
    /// FooterControlViewModel - Combined view model for the footer control
    /// </summary>
    public class FooterControlViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public DownloadFooterViewModel Sync { get; }
        public DownloadSummaryViewModel Downloads { get; }

        /// <summary>
        /// True if at least one section is visible — used to show/hide the whole footer bar
        /// </summary>
        public Visibility AnyVisibility =>
            (Sync.IsVisible || Downloads.IsVisible) ? Visibility.Visible : Visibility.Collapsed;

        /// <summary>
        /// True if both sections are visible — used to add divider between them
        /// </summary>
        public Visibility BothVisibility =>
            (Sync.IsVisible && Downloads.IsVisible) ? Visibility.Visible : Visibility.Collapsed;

        /// <summary>
        /// Both children must be non-null: the subscriptions below dereference them at
        /// construction, and the visibility getters read them on every binding refresh.
        /// </summary>
        public FooterControlViewModel(DownloadFooterViewModel sync, DownloadSummaryViewModel downloads)
        {
            Sync = sync;
            Downloads = downloads;

            // Propagate child visibility changes up to the combined ViewModel
            sync.PropertyChanged += (s, e) =>
            {
                // Only IsVisible changes matter here; other child property changes are ignored so
                // the bar is not re-evaluated needlessly.
                if (e.PropertyName == nameof(DownloadFooterViewModel.IsVisible))
                {
                    // Both derived properties are raised together because a single child toggle
                    // can change either one, e.g. Downloads turning visible while Sync is visible
                    // flips BothVisibility only.
                    OnPropertyChanged(nameof(AnyVisibility));
                    OnPropertyChanged(nameof(BothVisibility));
                }
            };
            downloads.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(DownloadSummaryViewModel.IsVisible))
                {
                    OnPropertyChanged(nameof(AnyVisibility));
                    OnPropertyChanged(nameof(BothVisibility));
                }
            };
        }

        /// <summary>
        /// Called with explicit names from the handlers, since CallerMemberName would otherwise
        /// supply the enclosing constructor's name.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string name = null) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}

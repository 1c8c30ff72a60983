using System.ComponentModel;

namespace Dratara
{
    /// <summary>
    /// The sync part of the footer, visible while a library sync runs.
    /// </summary>
    public class DownloadFooterViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private bool isVisible;

        public bool IsVisible
        {
            get => isVisible;
            set
            {
                isVisible = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsVisible)));
            }
        }
    }
}

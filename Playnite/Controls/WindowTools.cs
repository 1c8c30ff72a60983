using System.Windows;

namespace Playnite.Controls
{
    public static class WindowTools
    {
        /// <summary>
        /// Makes the window a child of the application's main window: owned by it and centred on it.
        /// </summary>
        public static void ConfigureChildWindow(Window window)
        {
            var mainWindow = Application.Current?.MainWindow;
            if (mainWindow != null && mainWindow != window)
            {
                window.Owner = mainWindow;
                window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
        }
    }
}

/*
 * Window code-behind that loads its XAML layout, then passes itself to
 * WindowTools.ConfigureChildWindow.
 */
using Playnite.Controls;

namespace Playnite.FullscreenApp.Windows
{
    public partial class ActionSelectionWindow : WindowBase
    {
        public ActionSelectionWindow()
        {
            InitializeComponent();
            WindowTools.ConfigureChildWindow(this);
        }
    }
}

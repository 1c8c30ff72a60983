/*
 * An ItemsControl subclass that adds no members of its own.
 */
using System.Windows.Controls;

namespace Playnite.FullscreenApp.Controls
{
    public class ItemsControlEx : ItemsControl
    {
    }
}

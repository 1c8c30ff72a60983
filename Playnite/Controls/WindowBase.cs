/*
 * A Window subclass that adds no members of its own.
 */
using System.Windows;

namespace Playnite.Controls
{
    public class WindowBase : Window
    {
    }
}

// Stand-in for MahApps.Metro, written from this project's callers: the list of side-menu entries
// that the shell gives the menu as ItemsSource and removes entries from.
using System.Windows;

namespace MahApps.Metro.Controls
{
    public class HamburgerMenuItemCollection : FreezableCollection<HamburgerMenuItem>
    {
        protected override Freezable CreateInstanceCore()
        {
            return new HamburgerMenuItemCollection();
        }
    }
}

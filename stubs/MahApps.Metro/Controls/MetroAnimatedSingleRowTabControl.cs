// Stand-in for MahApps.Metro, written from this project's callers: the module screens' tab area,
// filled from code with MetroTabItem pages (Items, SelectedItem).
using System.Windows.Controls;

namespace MahApps.Metro.Controls
{
    public class MetroAnimatedSingleRowTabControl : TabControl
    {
    }
}

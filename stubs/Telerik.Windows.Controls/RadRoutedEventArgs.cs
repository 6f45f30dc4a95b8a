// Stand-in for Telerik UI for WPF, written from this project's callers: Telerik.Windows.RadRoutedEventArgs.
using System.Windows;

namespace Telerik.Windows
{
    /// <summary>Event data of the Telerik controls.</summary>
    public class RadRoutedEventArgs : RoutedEventArgs
    {
    }

    public delegate void RadRoutedEventHandler(object sender, RadRoutedEventArgs e);
}

// Stand-in for MahApps.Metro, written from this project's callers: a picker of a time of day
// (SelectedTime), drawn by Themes/Generic.xaml.
using System.Windows;

namespace MahApps.Metro.Controls
{
    public class TimePicker : TimePickerBase
    {
        static TimePicker()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TimePicker), new FrameworkPropertyMetadata(typeof(TimePicker)));
        }
    }
}

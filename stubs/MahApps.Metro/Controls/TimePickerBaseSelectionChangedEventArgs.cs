// Stand-in for MahApps.Metro, written from this project's callers: the arguments of the
// pickers' SelectedDateChanged / SelectedTimeChanged events (NewValue is read).
using System.Windows;

namespace MahApps.Metro.Controls
{
    public class TimePickerBaseSelectionChangedEventArgs<T> : RoutedEventArgs
    {
        public TimePickerBaseSelectionChangedEventArgs(RoutedEvent eventId, T newValue)
            : base(eventId)
        {
            NewValue = newValue;
        }

        public T NewValue { get; }
    }
}

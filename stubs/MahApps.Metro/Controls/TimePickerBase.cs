// Stand-in for MahApps.Metro, written from this project's callers: the time part shared by
// TimePicker and DateTimePicker. The time is typed into the template's PART_TextBox and taken
// when the box loses focus or Enter is pressed; text that is not a time of day is put back.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MahApps.Metro.Controls
{
    public abstract class TimePickerBase : Control
    {
        public static readonly RoutedEvent SelectedTimeChangedEvent =
            EventManager.RegisterRoutedEvent("SelectedTimeChanged", RoutingStrategy.Bubble,
                typeof(EventHandler<TimePickerBaseSelectionChangedEventArgs<TimeSpan?>>), typeof(TimePickerBase));

        public static readonly DependencyProperty SelectedTimeProperty =
            DependencyProperty.Register("SelectedTime", typeof(TimeSpan?), typeof(TimePickerBase),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedTimeChanged));

        private TextBox _timeBox;

        public event EventHandler<TimePickerBaseSelectionChangedEventArgs<TimeSpan?>> SelectedTimeChanged
        {
            add { AddHandler(SelectedTimeChangedEvent, value); }
            remove { RemoveHandler(SelectedTimeChangedEvent, value); }
        }

        public TimeSpan? SelectedTime
        {
            get { return (TimeSpan?)GetValue(SelectedTimeProperty); }
            set { SetValue(SelectedTimeProperty, value); }
        }

        /// <summary>
        /// Only the text box part is wired up here, whereas the MahApps picker also offers a
        /// drop-down for choosing the time.
        /// </summary>
        public override void OnApplyTemplate()
        {
            if (_timeBox != null)
            {
                _timeBox.LostKeyboardFocus -= TimeBox_LostKeyboardFocus;
                _timeBox.KeyDown -= TimeBox_KeyDown;
            }
            base.OnApplyTemplate();
            _timeBox = GetTemplateChild("PART_TextBox") as TextBox;
            if (_timeBox != null)
            {
                _timeBox.LostKeyboardFocus += TimeBox_LostKeyboardFocus;
                _timeBox.KeyDown += TimeBox_KeyDown;
            }
            WriteTimeText();
        }

        protected virtual void OnSelectedTimeChanged(TimePickerBaseSelectionChangedEventArgs<TimeSpan?> e)
        {
            RaiseEvent(e);
        }

        private static void OnSelectedTimeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var picker = (TimePickerBase)d;
            picker.WriteTimeText();
            // Only the new value is passed here, whereas the MahApps event arguments carry
            // OldValue as well.
            picker.OnSelectedTimeChanged(new TimePickerBaseSelectionChangedEventArgs<TimeSpan?>(
                SelectedTimeChangedEvent, (TimeSpan?)e.NewValue));
        }

        private void TimeBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            TakeTimeText();
        }

        private void TimeBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                TakeTimeText();
            }
        }

        private void TakeTimeText()
        {
            var text = _timeBox.Text.Trim();
            if (text.Length == 0)
            {
                SetCurrentValue(SelectedTimeProperty, null);
                return;
            }
            TimeSpan time;
            DateTime moment;
            if (TimeSpan.TryParse(text, CultureInfo.CurrentCulture, out time) && time >= TimeSpan.Zero && time < TimeSpan.FromDays(1))
            {
                SetCurrentValue(SelectedTimeProperty, time);
            }
            else if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.NoCurrentDateDefault, out moment))
            {
                SetCurrentValue(SelectedTimeProperty, moment.TimeOfDay);
            }
            WriteTimeText();
        }

        private void WriteTimeText()
        {
            if (_timeBox != null)
            {
                // The text is always the 24-hour hh:mm:ss form here, whereas MahApps formats it by
                // the picker's culture and SelectedTimeFormat.
                _timeBox.Text = SelectedTime.HasValue ? SelectedTime.Value.ToString(@"hh\:mm\:ss") : string.Empty;
            }
        }
    }
}

// Stand-in for MahApps.Metro, written from this project's callers: a date and time picker.
// SelectedDate holds both; the template's PART_DatePicker gives the day and the time box
// (TimePickerBase) the time of day. A time chosen while no date is set leaves SelectedDate empty.
using System;
using System.Windows;
using System.Windows.Controls;

namespace MahApps.Metro.Controls
{
    public class DateTimePicker : TimePickerBase
    {
        static DateTimePicker()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DateTimePicker), new FrameworkPropertyMetadata(typeof(DateTimePicker)));
        }

        public static readonly RoutedEvent SelectedDateChangedEvent =
            EventManager.RegisterRoutedEvent("SelectedDateChanged", RoutingStrategy.Bubble,
                typeof(EventHandler<TimePickerBaseSelectionChangedEventArgs<DateTime?>>), typeof(DateTimePicker));

        public static readonly DependencyProperty SelectedDateProperty =
            DependencyProperty.Register("SelectedDate", typeof(DateTime?), typeof(DateTimePicker),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedDateChanged));

        private DatePicker _datePart;
        private bool _syncing;

        public event EventHandler<TimePickerBaseSelectionChangedEventArgs<DateTime?>> SelectedDateChanged
        {
            add { AddHandler(SelectedDateChangedEvent, value); }
            remove { RemoveHandler(SelectedDateChangedEvent, value); }
        }

        public DateTime? SelectedDate
        {
            get { return (DateTime?)GetValue(SelectedDateProperty); }
            set { SetValue(SelectedDateProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            if (_datePart != null)
            {
                _datePart.SelectedDateChanged -= DatePart_SelectedDateChanged;
            }
            base.OnApplyTemplate();
            _datePart = GetTemplateChild("PART_DatePicker") as DatePicker;
            if (_datePart != null)
            {
                WriteDatePart();
                _datePart.SelectedDateChanged += DatePart_SelectedDateChanged;
            }
        }

        protected override void OnSelectedTimeChanged(TimePickerBaseSelectionChangedEventArgs<TimeSpan?> e)
        {
            base.OnSelectedTimeChanged(e);
            if (!_syncing && SelectedDate.HasValue)
            {
                SetCurrentValue(SelectedDateProperty, SelectedDate.Value.Date + (SelectedTime ?? TimeSpan.Zero));
            }
        }

        private static void OnSelectedDateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var picker = (DateTimePicker)d;
            var newDate = (DateTime?)e.NewValue;
            picker._syncing = true;
            try
            {
                if (newDate.HasValue)
                {
                    picker.SetCurrentValue(SelectedTimeProperty, newDate.Value.TimeOfDay);
                }
                picker.WriteDatePart();
            }
            finally
            {
                picker._syncing = false;
            }
            picker.RaiseEvent(new TimePickerBaseSelectionChangedEventArgs<DateTime?>(
                SelectedDateChangedEvent, newDate));
        }

        private void DatePart_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_syncing)
            {
                return;
            }
            var day = _datePart.SelectedDate;
            SetCurrentValue(SelectedDateProperty, day.HasValue ? day.Value.Date + (SelectedTime ?? TimeSpan.Zero) : (DateTime?)null);
        }

        private void WriteDatePart()
        {
            if (_datePart == null)
            {
                return;
            }
            var wasSyncing = _syncing;
            _syncing = true;
            _datePart.SelectedDate = SelectedDate.HasValue ? SelectedDate.Value.Date : (DateTime?)null;
            _syncing = wasSyncing;
        }
    }
}

// Stand-in for Telerik UI for WPF, written from this project's callers: RadDateTimePicker,
// RadDatePicker and InputMode.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;

namespace Telerik.Windows.Controls
{
    /// <summary>What the picker edits.</summary>
    public enum InputMode
    {
        DatePicker,
        TimePicker,
        DateTimePicker
    }

    /// <summary>
    /// DatePicker that holds a full date and time in SelectedValue. SelectedDate follows the date;
    /// in TimePicker / DateTimePicker mode the text box shows and accepts the time as well, and
    /// with a Culture set the text box shows the value in that culture's format.
    /// SelectionChanged is raised whenever SelectedValue changes, DropDownClosed when the calendar closes.
    /// </summary>
    public class RadDateTimePicker : DatePicker
    {
        public static readonly DependencyProperty SelectedValueProperty = DependencyProperty.Register(
            "SelectedValue", typeof(DateTime?), typeof(RadDateTimePicker),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedValueChanged));

        /// <summary>
        /// Unlike Telerik, whose drop-down shows a clock for picking the time, this stub's
        /// drop-down is only WPF's calendar, so in TimePicker and DateTimePicker modes the time can
        /// only be typed into the text box.
        /// </summary>
        public static readonly DependencyProperty InputModeProperty = DependencyProperty.Register(
            "InputMode", typeof(InputMode), typeof(RadDateTimePicker), new PropertyMetadata(InputMode.DateTimePicker, (d, e) => ((RadDateTimePicker)d).ShowText()));

        private bool syncing;
        private TextBox textBox;
        private CultureInfo culture;

        static RadDateTimePicker()
        {
            TextProperty.OverrideMetadata(typeof(RadDateTimePicker), new FrameworkPropertyMetadata(OnPickerTextChanged));
        }

        public RadDateTimePicker()
        {
            LostKeyboardFocus += (s, e) => { if (!IsKeyboardFocusWithin) ShowText(); };
        }

        /// <summary>Raised after SelectedValue changes.</summary>
        public event SelectionChangedEventHandler SelectionChanged;

        /// <summary>Raised when the drop-down calendar closes.</summary>
        public event RoutedEventHandler DropDownClosed;

        public DateTime? SelectedValue
        {
            get { return (DateTime?)GetValue(SelectedValueProperty); }
            set { SetValue(SelectedValueProperty, value); }
        }

        public InputMode InputMode
        {
            get { return (InputMode)GetValue(InputModeProperty); }
            set { SetValue(InputModeProperty, value); }
        }

        /// <summary>Last day that can be picked.</summary>
        public DateTime? SelectableDateEnd
        {
            get { return DisplayDateEnd; }
            set { DisplayDateEnd = value; }
        }

        /// <summary>Culture whose formats show and parse the value (the current culture when null).</summary>
        public CultureInfo Culture
        {
            get { return culture; }
            set
            {
                culture = value;
                Language = XmlLanguage.GetLanguage((value ?? CultureInfo.CurrentCulture).IetfLanguageTag);
                ShowText();
            }
        }

        private CultureInfo FormatCulture => culture ?? CultureInfo.CurrentCulture;

        /// <summary>The time of day of SelectedValue; setting it keeps the date (today when empty).</summary>
        public TimeSpan? SelectedTime
        {
            get { return SelectedValue?.TimeOfDay; }
            set { SelectedValue = value.HasValue ? (SelectedValue ?? DateTime.Today).Date + value.Value : (DateTime?)null; }
        }

        /// <summary>SelectedValue as text; setting text that parses sets SelectedValue, empty text clears it.</summary>
        public string DateTimeText
        {
            get { return Format(SelectedValue); }
            set
            {
                if (string.IsNullOrWhiteSpace(value)) SelectedValue = null;
                else if (DateTime.TryParse(value, FormatCulture, DateTimeStyles.None, out DateTime parsed)) SelectedValue = parsed;
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            textBox = GetTemplateChild("PART_TextBox") as TextBox;
            ShowText();
        }

        protected override void OnCalendarClosed(RoutedEventArgs e)
        {
            base.OnCalendarClosed(e);
            DropDownClosed?.Invoke(this, new RoutedEventArgs(e.RoutedEvent, this));
        }

        protected override void OnSelectedDateChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectedDateChanged(e);
            if (syncing) return;
            var date = SelectedDate;
            DateTime? value = null;
            if (date.HasValue)
            {
                var day = InputMode == InputMode.TimePicker ? (SelectedValue ?? DateTime.Today).Date : date.Value.Date;
                var time = date.Value.TimeOfDay != TimeSpan.Zero || SelectedValue == null ? date.Value.TimeOfDay : SelectedValue.Value.TimeOfDay;
                value = day + time;
            }
            SetFromPicker(value);
        }

        private static void OnPickerTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var picker = (RadDateTimePicker)d;
            if (picker.syncing || picker.InputMode == InputMode.DatePicker) return;
            var text = e.NewValue as string;
            if (string.IsNullOrWhiteSpace(text) || !DateTime.TryParse(text, picker.FormatCulture, DateTimeStyles.NoCurrentDateDefault, out DateTime parsed)) return;
            var day = parsed.Date == DateTime.MinValue.Date || picker.InputMode == InputMode.TimePicker ? (picker.SelectedValue ?? DateTime.Today).Date : parsed.Date;
            picker.SetFromPicker(day + parsed.TimeOfDay);
        }

        private void SetFromPicker(DateTime? value)
        {
            if (Nullable.Equals(value, SelectedValue)) return;
            syncing = true;
            try { SelectedValue = value; }
            finally { syncing = false; }
        }

        private static void OnSelectedValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var picker = (RadDateTimePicker)d;
            var value = (DateTime?)e.NewValue;
            if (!picker.syncing)
            {
                picker.syncing = true;
                try { picker.SelectedDate = value?.Date; }
                finally { picker.syncing = false; }
            }
            if (!picker.IsKeyboardFocusWithin) picker.ShowText();
            var removed = e.OldValue == null ? new object[0] : new[] { e.OldValue };
            var added = value == null ? new object[0] : new object[] { value.Value };
            picker.SelectionChanged?.Invoke(picker, new SelectionChangedEventArgs(Selector.SelectionChangedEvent, removed, added) { Source = picker });
        }

        private string Format(DateTime? value)
        {
            if (!value.HasValue) return string.Empty;
            switch (InputMode)
            {
                case InputMode.DatePicker: return value.Value.ToString("d", FormatCulture);
                case InputMode.TimePicker: return value.Value.ToString("t", FormatCulture);
                default: return value.Value.ToString("g", FormatCulture);
            }
        }

        private void ShowText()
        {
            if (textBox == null || (InputMode == InputMode.DatePicker && culture == null)) return;
            syncing = true;
            try { textBox.Text = Format(SelectedValue); }
            finally { syncing = false; }
        }
    }

    /// <summary>RadDateTimePicker that edits the date only.</summary>
    public class RadDatePicker : RadDateTimePicker
    {
        public static readonly DependencyProperty CalendarWatermarkContentProperty = DependencyProperty.Register(
            "CalendarWatermarkContent", typeof(object), typeof(RadDatePicker), new PropertyMetadata(null));

        public static readonly DependencyProperty DateBoxWatermarkContentProperty = DependencyProperty.Register(
            "DateBoxWatermarkContent", typeof(object), typeof(RadDatePicker), new PropertyMetadata(null));

        static RadDatePicker()
        {
            InputModeProperty.OverrideMetadata(typeof(RadDatePicker), new PropertyMetadata(InputMode.DatePicker));
        }

        /// <summary>Kept as set (this stand-in's calendar shows no watermark).</summary>
        public object CalendarWatermarkContent
        {
            get { return GetValue(CalendarWatermarkContentProperty); }
            set { SetValue(CalendarWatermarkContentProperty, value); }
        }

        /// <summary>Kept as set (the date box shows the DatePicker's own watermark).</summary>
        public object DateBoxWatermarkContent
        {
            get { return GetValue(DateBoxWatermarkContentProperty); }
            set { SetValue(DateBoxWatermarkContentProperty, value); }
        }
    }
}

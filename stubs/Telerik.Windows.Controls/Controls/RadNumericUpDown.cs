// Stand-in for Telerik UI for WPF, written from this project's callers: RadNumericUpDown, its
// ValueChanged data and ButtonsLayoutMode.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace Telerik.Windows.Controls
{
    /// <summary>Value change data of RadNumericUpDown.</summary>
    public class RadRangeBaseValueChangedEventArgs : RadRoutedEventArgs
    {
        /// <summary>
        /// This stub's arguments carry only the new value; Telerik's also carry OldValue.
        /// </summary>
        public RadRangeBaseValueChangedEventArgs(double? newValue)
        {
            NewValue = newValue;
        }

        public double? NewValue { get; }
    }

    /// <summary>Where the up/down buttons go; this stand-in has no buttons, so the value is only kept.</summary>
    public enum ButtonsLayoutMode
    {
        Auto,
        Horizontal,
        Vertical,
        NoButtons
    }

    /// <summary>
    /// TextBox holding a nullable number. Typed text updates Value as soon as it parses; empty text
    /// means null; the text is formatted from Value when focus leaves. Up/Down keys step by 1.
    /// </summary>
    public class RadNumericUpDown : TextBox
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(double?), typeof(RadNumericUpDown),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged, CoerceValue));

        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(
            "Minimum", typeof(double), typeof(RadNumericUpDown), new PropertyMetadata(double.MinValue, OnRangeChanged));

        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(
            "Maximum", typeof(double), typeof(RadNumericUpDown), new PropertyMetadata(double.MaxValue, OnRangeChanged));

        public static readonly DependencyProperty IsIntegerProperty = DependencyProperty.Register(
            "IsInteger", typeof(bool), typeof(RadNumericUpDown), new PropertyMetadata(false, OnFormatChanged));

        public static readonly DependencyProperty NumberDecimalDigitsProperty = DependencyProperty.Register(
            "NumberDecimalDigits", typeof(int), typeof(RadNumericUpDown), new PropertyMetadata(-1, OnFormatChanged));

        public static readonly DependencyProperty ButtonsLayoutModeProperty = DependencyProperty.Register(
            "ButtonsLayoutMode", typeof(ButtonsLayoutMode), typeof(RadNumericUpDown), new PropertyMetadata(ButtonsLayoutMode.Auto));

        private bool updatingText;

        public event EventHandler<RadRangeBaseValueChangedEventArgs> ValueChanged;

        public double? Value
        {
            get { return (double?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public double Minimum
        {
            get { return (double)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        public double Maximum
        {
            get { return (double)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        public bool IsInteger
        {
            get { return (bool)GetValue(IsIntegerProperty); }
            set { SetValue(IsIntegerProperty, value); }
        }

        /// <summary>Decimal places shown; -1 means the culture's number format.</summary>
        public int NumberDecimalDigits
        {
            get { return (int)GetValue(NumberDecimalDigitsProperty); }
            set { SetValue(NumberDecimalDigitsProperty, value); }
        }

        public ButtonsLayoutMode ButtonsLayoutMode
        {
            get { return (ButtonsLayoutMode)GetValue(ButtonsLayoutModeProperty); }
            set { SetValue(ButtonsLayoutModeProperty, value); }
        }

        private int Decimals => IsInteger ? 0 : (NumberDecimalDigits >= 0 ? NumberDecimalDigits : NumberFormatInfo.CurrentInfo.NumberDecimalDigits);

        private static object CoerceValue(DependencyObject d, object baseValue)
        {
            var box = (RadNumericUpDown)d;
            var value = (double?)baseValue;
            if (!value.HasValue) return null;
            double v = Math.Max(box.Minimum, Math.Min(box.Maximum, value.Value));
            if (box.IsInteger) v = Math.Round(v);
            return v;
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var box = (RadNumericUpDown)d;
            if (!box.IsKeyboardFocusWithin) box.ShowValue();
            box.ValueChanged?.Invoke(box, new RadRangeBaseValueChangedEventArgs((double?)e.NewValue));
        }

        private static void OnRangeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) => d.CoerceValue(ValueProperty);

        private static void OnFormatChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.CoerceValue(ValueProperty);
            ((RadNumericUpDown)d).ShowValue();
        }

        private void ShowValue()
        {
            updatingText = true;
            try
            {
                Text = Value.HasValue ? Value.Value.ToString("F" + Decimals, CultureInfo.CurrentCulture) : string.Empty;
            }
            finally
            {
                updatingText = false;
            }
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            if (updatingText) return;
            var text = (Text ?? string.Empty).Trim();
            if (text.Length == 0)
                Value = null;
            else if (double.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out double parsed))
                Value = parsed;
        }

        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnLostKeyboardFocus(e);
            ShowValue();
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Up || e.Key == Key.Down)
            {
                // This stub always steps by exactly 1, while Telerik steps by the control's
                // SmallChange, which this stub does not have.
                double step = e.Key == Key.Up ? 1d : -1d;
                Value = (Value ?? 0) + step;
                ShowValue();
                CaretIndex = Text.Length;
                e.Handled = true;
            }
            base.OnPreviewKeyDown(e);
        }
    }
}

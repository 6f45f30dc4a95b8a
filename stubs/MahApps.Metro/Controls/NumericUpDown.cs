// Stand-in for MahApps.Metro, written from this project's callers: a number box with up/down
// buttons (Value, Minimum, ValueChanged). The buttons step by one; typed text is taken when the
// box loses focus or Enter is pressed, and text that is not a number is put back.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace MahApps.Metro.Controls
{
    public class NumericUpDown : Control
    {
        /// <summary>
        /// The step is fixed at one in this stub, whereas MahApps reads it from its Interval
        /// property, which defaults to 1.
        /// </summary>
        private const double Step = 1d;

        static NumericUpDown()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NumericUpDown), new FrameworkPropertyMetadata(typeof(NumericUpDown)));
        }

        public static readonly RoutedEvent ValueChangedEvent =
            EventManager.RegisterRoutedEvent("ValueChanged", RoutingStrategy.Bubble,
                typeof(RoutedPropertyChangedEventHandler<double?>), typeof(NumericUpDown));

        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(double?), typeof(NumericUpDown),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged, CoerceValue));

        /// <summary>
        /// Only a lower bound is coerced here, whereas MahApps also has Maximum and keeps Value
        /// between the two.
        /// </summary>
        public static readonly DependencyProperty MinimumProperty =
            DependencyProperty.Register("Minimum", typeof(double), typeof(NumericUpDown),
                new PropertyMetadata(double.MinValue, (d, e) => d.CoerceValue(ValueProperty)));

        private TextBox _textBox;
        private RepeatButton _upButton;
        private RepeatButton _downButton;

        public event RoutedPropertyChangedEventHandler<double?> ValueChanged
        {
            add { AddHandler(ValueChangedEvent, value); }
            remove { RemoveHandler(ValueChangedEvent, value); }
        }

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

        public override void OnApplyTemplate()
        {
            if (_textBox != null)
            {
                _textBox.LostKeyboardFocus -= TextBox_LostKeyboardFocus;
                _textBox.KeyDown -= TextBox_KeyDown;
            }
            if (_upButton != null)
            {
                _upButton.Click -= UpButton_Click;
            }
            if (_downButton != null)
            {
                _downButton.Click -= DownButton_Click;
            }
            base.OnApplyTemplate();
            _textBox = GetTemplateChild("PART_TextBox") as TextBox;
            _upButton = GetTemplateChild("PART_NumericUp") as RepeatButton;
            _downButton = GetTemplateChild("PART_NumericDown") as RepeatButton;
            if (_textBox != null)
            {
                _textBox.LostKeyboardFocus += TextBox_LostKeyboardFocus;
                _textBox.KeyDown += TextBox_KeyDown;
            }
            if (_upButton != null)
            {
                _upButton.Click += UpButton_Click;
            }
            if (_downButton != null)
            {
                _downButton.Click += DownButton_Click;
            }
            WriteText();
        }

        private static object CoerceValue(DependencyObject d, object baseValue)
        {
            var value = (double?)baseValue;
            var minimum = ((NumericUpDown)d).Minimum;
            return value.HasValue && value.Value < minimum ? minimum : value;
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var box = (NumericUpDown)d;
            box.WriteText();
            box.RaiseEvent(new RoutedPropertyChangedEventArgs<double?>((double?)e.OldValue, (double?)e.NewValue, ValueChangedEvent));
        }

        private void UpButton_Click(object sender, RoutedEventArgs e)
        {
            SetCurrentValue(ValueProperty, (Value ?? 0d) + Step);
        }

        private void DownButton_Click(object sender, RoutedEventArgs e)
        {
            SetCurrentValue(ValueProperty, (Value ?? 0d) - Step);
        }

        private void TextBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            TakeText();
        }

        /// <summary>
        /// Only Enter is handled here, whereas MahApps by default also steps the value with the Up
        /// and Down arrow keys and the mouse wheel.
        /// </summary>
        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                TakeText();
            }
        }

        private void TakeText()
        {
            var text = _textBox.Text.Trim();
            double number;
            if (text.Length == 0)
            {
                SetCurrentValue(ValueProperty, null);
            }
            else if (double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out number))
            {
                SetCurrentValue(ValueProperty, number);
            }
            WriteText();
        }

        private void WriteText()
        {
            if (_textBox != null)
            {
                _textBox.Text = Value.HasValue ? Value.Value.ToString(CultureInfo.CurrentCulture) : string.Empty;
            }
        }
    }
}

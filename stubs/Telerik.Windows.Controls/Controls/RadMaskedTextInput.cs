// Stand-in for Telerik UI for WPF, written from this project's callers: RadMaskedTextInput and the
// MaskedInputNumericProvider that the XAML places inside it.
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

namespace Telerik.Windows.Controls
{
    /// <summary>
    /// Numeric mask: '#' stands for one digit. Input is limited to digits (and a leading '-' unless
    /// RejectNegativeNumbers); ShowLeadingZeros pads a non-empty value to the mask's digit count.
    /// </summary>
    public class MaskedInputNumericProvider
    {
        public string Mask { get; set; }

        public bool ShowLeadingZeros { get; set; }

        public bool RejectNegativeNumbers { get; set; }

        /// <summary>Text shown when the value is empty.</summary>
        public string EmptyDisplayString { get; set; }

        internal int DigitCount => string.IsNullOrEmpty(Mask) ? 0 : Mask.Count(c => c == '#' || c == '0' || c == '9');
    }

    /// <summary>TextBox whose input follows the provider placed inside it.</summary>
    [ContentProperty("Provider")]
    public class RadMaskedTextInput : TextBox
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(string), typeof(RadMaskedTextInput),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

        private MaskedInputNumericProvider provider;
        private bool syncing;

        /// <summary>The entered value; setting it shows it as the text.</summary>
        public string Value
        {
            get { return (string)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var input = (RadMaskedTextInput)d;
            if (input.syncing) return;
            input.syncing = true;
            try { input.Text = (string)e.NewValue ?? string.Empty; }
            finally { input.syncing = false; }
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            if (syncing) return;
            syncing = true;
            try { Value = Text; }
            finally { syncing = false; }
        }

        public RadMaskedTextInput()
        {
            DataObject.AddPastingHandler(this, OnPasting);
        }

        public MaskedInputNumericProvider Provider
        {
            get { return provider; }
            set
            {
                provider = value;
                if (provider != null && provider.DigitCount > 0)
                    MaxLength = provider.DigitCount + (provider.RejectNegativeNumbers ? 0 : 1);
            }
        }

        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            if (provider != null && !Accepts(e.Text)) e.Handled = true;
            base.OnPreviewTextInput(e);
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            if (provider != null)
            {
                var text = Text ?? string.Empty;
                if (text.Length == 0 || text == "-")
                {
                    if (!string.IsNullOrEmpty(provider.EmptyDisplayString)) Text = provider.EmptyDisplayString;
                }
                else if (provider.ShowLeadingZeros && provider.DigitCount > 0)
                {
                    bool negative = text.StartsWith("-");
                    var digits = negative ? text.Substring(1) : text;
                    Text = (negative ? "-" : string.Empty) + digits.PadLeft(provider.DigitCount, '0');
                }
            }
            base.OnLostFocus(e);
        }

        private void OnPasting(object sender, DataObjectPastingEventArgs e)
        {
            if (provider == null) return;
            var pasted = e.DataObject.GetDataPresent(DataFormats.UnicodeText) ? e.DataObject.GetData(DataFormats.UnicodeText) as string : null;
            if (pasted == null || !Accepts(pasted)) e.CancelCommand();
        }

        private bool Accepts(string input)
        {
            for (int i = 0; i < input.Length; i++)
            {
                char c = input[i];
                if (char.IsDigit(c)) continue;
                if (c == '-' && !provider.RejectNegativeNumbers && SelectionStart == 0 && i == 0 && !(Text ?? string.Empty).Contains("-")) continue;
                return false;
            }
            return true;
        }
    }
}

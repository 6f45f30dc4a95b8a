/*
 * Converts a decimal limit for a WPF binding into display text and back. The value -1 shows as the
 * "unlimited" label (无限制), 0 shows as the "charging to account not allowed" label (不允许挂账), and any
 * other amount passes through unchanged.
 */
namespace CustomerManagement.Bussiness
{
    using System;
    using System.Globalization;
    using System.Runtime.CompilerServices;
    using System.Runtime.Versioning;
    using System.Windows.Data;
    using System.Windows.Markup;

    public class AttachAmountConvert : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                // The cast throws if the bound value is not a boxed decimal.
                decimal num = (decimal)value;
                if (num == decimal.MinusOne)
                {
                    return "无限制";
                }
                if (num == 0M)
                {
                    return "不允许挂账";
                }
                // Amounts other than -1 and 0 go back as the original decimal, not as a string.
                return value;
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                // The cast throws if the edited value is not a string.
                string str = (string)value;
                if (str.Equals("无限制"))
                {
                    return decimal.MinusOne;
                }
                if (str.Equals("不允许挂账"))
                {
                    return 0M;
                }
                decimal result;
                if (decimal.TryParse(str, out result))
                {
                    // Text that does not parse gives null rather than an error, so the source gets
                    // no number.
                    return new decimal?(result);
                }
                return null;
            }
            return null;
        }
    }
}

/*
 * Maps an integer price flag for WPF bindings: 0 shows the standard-price label and any other
 * value the manual-price label. The reverse maps the standard label to 0 and any other text to 1.
 */
using System;
using System.Windows.Data;
using System.Globalization;
namespace Common.Utils
{
    public class AgreementConvert : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                // (int)value unboxes, so the bound value must be a boxed int; a long or a string
                // throws here.
                if ((int)value == 0)
                {
                    return "标准价";
                }
                return "手工价";
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                if ((string)value == "标准价")
                {
                    return 0;
                }
                return 1;
            }
            return null;
        }
    }
}

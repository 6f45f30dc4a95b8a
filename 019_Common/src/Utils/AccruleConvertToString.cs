/*
 * Turns an integer rule code into a points-rule label for a WPF binding: 1 is by number of days, 2
 * by total spending and 3 by room charges.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Common.Utils
{
    public class AccruleConvertToString : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                // A null value, or any code other than 1 to 3, yields an empty string.
                // System.Convert.ToInt32 throws for values it cannot convert, such as non-numeric
                // text.
                var ret = System.Convert.ToInt32(value);
                if (ret.Equals(1))
                {
                    return "按天数积分";
                }
                if (ret.Equals(2))
                {
                    return "按总消费积分";
                }
                if (ret.Equals(3))
                {
                    return "按房费积分";
                }
            }
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var ret = (string) value;

            if (!string.IsNullOrWhiteSpace(ret))
            {
                if (ret.Equals("否"))
                {
                    return 0;
                }
                return 1;
            }
            return ret;
        }
    }
}

/*
 * Shows zero as "--" and turns "--" back into "0", passing any other text through unchanged.
 */
using System;
using System.Windows.Data;

namespace Common.Utils
{
    /// <summary>
    /// 转换器
    /// </summary>
    public class ZeroToNullConvert : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The test is on the ToString text: null, int 0 and double 0.0 give "--", but decimal
            // 0.00m prints "0.00" and is shown as is.
            string s = value == null ? "0" : value.ToString();
            if ("0".Equals(s))
                return "--";
            else
                return s;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string s = (string)value;
            if (s.Equals("--"))
                return "0";
            return s;
        }
    }
}

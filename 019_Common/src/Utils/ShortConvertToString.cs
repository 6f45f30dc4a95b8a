/*
 * Two-way binding converter between a short flag and the text "是" or "否". Zero or null shows "否",
 * any other number shows "是", and ConvertBack turns the text back into a short.
 */
using System;
using System.Windows.Data;

namespace Common.Utils
{
    /// <summary>
    /// 转换器
    /// </summary>
    public class ShortConvertToString : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                // The value must be a boxed short; unboxing a boxed int here throws
                // InvalidCastException.
                if (((short)value).Equals((short)0))
                    return "否";
                else
                    return "是";
            }
            else
            {
                return "否";
            }
        }

        /// <summary>
        /// Returns a short 0 or 1, the type of the bound property; blank input is passed back
        /// unchanged.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var address = (string)value;
            if (!string.IsNullOrWhiteSpace(address))
            {
                // Any non-blank text other than "否" maps to 1, so "是" and "x" both give 1.
                if (address.Equals("否"))
                    return (short)0;
                else
                    return (short)1;
            }
            else
            {
                return address;
            }
        }
    }
}

/*
 * Converter between a string state code and display text. Only the exact string "0" shows "未结",
 * and ConvertBack maps "已结" to "1" and any other text to "0".
 */
using System;
using System.Windows.Data;

namespace Common.Utils
{
    public class StateNumToString : IValueConverter
    { /// <summary>
        /// 模型到视图
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string data = (string)value;
            // Calling Equals on the literal keeps null working; null, "1" or "2" all show "已结".
            if ("0".Equals(data))
            {
                return "未结";
            }
            else
            {
                return "已结";
            }
        }
        /// <summary>
        /// 视图到模型
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string data = (string)value;
            // Here data must not be null, since Equals is called on it.
            if (data.Equals("已结"))
                return "1";
            else
                return "0";
        }
    }
}

/*
 * Converts the reservation room state codes "0", "1" and "2" to their display texts and back; any
 * other value, including null, becomes an empty string in either direction.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace DestineManagement.Bussiness
{
    /// <summary>
    /// 预定状态转换
    /// </summary>
    public class ReserveRoomStateConvert : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                // The value must be a string; another type fails this cast instead of reaching the
                // default case.
                switch ((string)value)
                {
                    case "0": return "排房";
                    case "1": return "取消";
                    case "2": return "已入住";
                    default: return string.Empty;
                }
            }
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                switch ((string)value)
                {
                    case "排房": return "0";
                    case "取消": return "1";
                    case "已入住": return "2";
                    default: return string.Empty;
                }
            }
            return string.Empty;
        }
    }
}

/*
 * Two-way converter between a status code from 0 to 3 and one of four labels, with the same four
 * pairs listed in both directions.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Common.Utils
{
    public class IntToString : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is unboxed directly, so it must be a boxed int; a long, a string or null
            // throws. Codes outside 0 to 3 give an empty string.
            int jy = (int)value;
            string str = string.Empty;
            switch (jy)
            {
                case 0: str = "审核中";
                    break;
                case 1: str = "已审核";
                    break;
                case 2: str = "审核失败";
                    break;
                case 3: str = "待审核";
                    break;
            }
            return str;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string shzt = (string)value;
            int zt = 0;
            // An unknown label returns 0, so it reads back as "审核中" rather than failing.
            switch (shzt)
            {
                case "审核中": zt = 0; break;
                case "已审核": zt = 1; break;
                case "审核失败": zt = 2; break;
                case "待审核": zt = 3; break;
            }
            return zt;
        }
    }
}

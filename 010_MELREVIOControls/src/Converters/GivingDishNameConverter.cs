/*
 * Adds a bracketed marker to a dish name for display, and strips every such marker when the text
 * is written back.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace MELREVIO.Controls.Converters
{
    public class GivingDishNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string str = value == null ? "" : value.ToString();
            // With no parameter, a non-empty name gets "【赠】" and null stays "". Parameter "1"
            // gives "【退】" and "2" gives "【团】". Any other parameter leaves the name bare.
            if (str != "" && parameter == null)
                str = "【赠】" + str;
            else if (parameter != null)
            {
                string strArg = parameter as string;
                if (strArg == "1")
                    str = "【退】" + str;
                else if (strArg == "2")
                    str = "【团】" + str;
            }
            return str;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string str = value.ToString();
            // Each known marker is removed wherever it occurs, not only at the start, so a name
            // that itself contains one also loses it.
            if (str.Contains("【赠】"))
                str = str.Replace("【赠】", "");
            if (str.Contains("【退】"))
                str = str.Replace("【退】", "");
            if (str.Contains("【团】"))
                str = str.Replace("【团】", "");
            return str;
        }
    }
}

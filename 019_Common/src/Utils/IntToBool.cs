/*
 * Two-way converter between an int flag and a bool: 0 becomes true and 1 becomes false, and
 * ConvertBack reverses it.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Common.Utils
{
    public class IntToBool : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // System.Convert.ToInt32 accepts numeric strings and other convertible values, and
            // null becomes 0 and so true; any other number, such as 2, falls through to false.
            int jy = System.Convert.ToInt32(value);
            bool jybool = false;
            if (jy == 0)
            {
                jybool = true;
            }
            else if (jy == 1)
            {
                jybool = false;
            }
            return jybool;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Round trip example: 0 gives true and back 0, but 2 gives false and back 1.
            bool jybool = (bool)value;
            int jy = 0;
            if (jybool)
            {
                jy = 0;
            }
            else
            {
                jy = 1;
            }
            return jy;
        }
    }
}

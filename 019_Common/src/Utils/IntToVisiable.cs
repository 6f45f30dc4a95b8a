/*
 * Converts an int to a bool that is false for 0 or 1 and true for every other value; the reverse
 * direction returns null.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace Common.Utils
{
    public class IntToVisiable : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Direct unboxing needs a boxed int; for example 2 or -1 returns true.
            int jy = (int)value;
            bool cancle = true;
            if (jy == 1 || jy == 0)
            {
                cancle = false;
            }
            return cancle;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool vi = (bool)value;
            return null;
        }
    }
}

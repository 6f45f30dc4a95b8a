/*
 * Two-way converter between an int state and a display label: 0 maps to "欠款" and 1 maps to "催押".
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Common.Utils
{
    public class IntToState : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value converts to 0 and so to "欠款"; any number other than 0 or 1 returns an
            // empty string.
            int jy = System.Convert.ToInt32(value);
            string strwtName = string.Empty;
            if (jy == 0)
            {
                strwtName = "欠款";
            }
            else if (jy == 1)
            {
                strwtName = "催押";
            }
            return strwtName;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string state = (string)value;
            int jystate = 0;
            // Equals is called on the cast value, so a null string throws NullReferenceException;
            // an unrecognized label returns 0, the same result as "欠款".
            if (state.Equals("催押"))
            {
                jystate = 1;
            }
            else if (state.Equals("欠款"))
            {
                jystate = 0;
            }
            return jystate;
        }
    }
}

/*
 * Two-way converter between a state string and a label: "1" shows as "已结", and anything else,
 * including null or "0", shows as "未结".
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Common.Utils
{
    public class InvoicStateConvertToName : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The catch rethrows unchanged, so a non-string value still passes its
            // InvalidCastException to the binding.
            try
            {
                string invoicstate = (string)value;
                string str = string.Empty;
                if (invoicstate == "1")
                {
                    str = "已结";
                }
                else
                {
                    str = "未结";
                }
                return str;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                string state = (string)value;
                string jystate = string.Empty;
                // Only "已结" maps back to "1"; every other label, null included, maps to "0", so a
                // stored value such as "2" becomes "0" after a round trip.
                if (state == "已结")
                {
                    jystate = "1";
                }
                else
                {
                    jystate = "0";
                }
                return jystate;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}

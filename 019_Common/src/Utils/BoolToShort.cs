/*
 * Converts between a 0/1 value and the Chinese yes and no labels for WPF bindings, in both
 * directions.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Common.Utils
{
    public class BoolToShort : IValueConverter
    {
        /// <summary>
        /// 将0/1转换成否,是
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            try
            {
                // value.ToString() throws NullReferenceException on a null binding value, and the
                // catch passes it on unchanged. Only the exact text "1" maps to yes, so 0, 2, "01"
                // or "true" all show no.
                var rs = value.ToString();
                string result=string.Empty;
                if (rs == "1")
                {
                    result = "是";
                }
                else
                {
                    result = "否";
                }
                return result;
            }
            catch(Exception)
            {
                throw;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            try
            {
                // Returns the strings "1" or "0" rather than numbers. Any text other than the yes
                // label, including empty text, becomes "0", and null throws as it does in Convert.
                var rs = value.ToString();
                string result = string.Empty;
                if (rs == "是")
                {
                    result = "1";
                }
                else
                {
                    result = "0";
                }
                return result;
            }
            catch(Exception)
            {
                throw;
            }
        }
    }
}

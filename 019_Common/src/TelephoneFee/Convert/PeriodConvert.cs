/*
 * WPF binding converter between an eight-character stored period and its display form.
 */
using System;
using System.Windows.Data;

// 命名空间不叫 Common.TelephoneFee.Convert：那样 Common.TelephoneFee 下各文件里的 Convert.ToInt32 等会找到这个命名空间而不是 System.Convert
namespace Common.TelephoneFee
{
    public class PeriodConvert:IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                string temp = value.ToString();
                // For example, "08001730" becomes "08:00-17:30"; a null value or any other length
                // shows "".
                if (temp.Length == 8)
                {
                    return string.Format("{0}:{1}-{2}:{3}", temp.Substring(0, 2),
                        temp.Substring(2, 2), temp.Substring(4, 2), temp.Substring(6, 2));
                }
                return "";
            }
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string temp = value as string;
            if (!string.IsNullOrEmpty(temp))
            {
                // For example, "08:00-17:30" goes back to "08001730"; null or empty input gives
                // "".
                return temp.Replace(":", "").Replace("-", "");
            }
            return "";
        }
    }
}

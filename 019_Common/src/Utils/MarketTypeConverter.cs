/*
 * One-way converter from a market-type label string to an icon in the ResoureAndStyle assembly;
 * ConvertBack throws NotSupportedException.
 */
using System;
using System.Windows.Media.Imaging;
using System.Windows.Data;
using System.Globalization;
using System.Windows.Media;

namespace Common.Utils
{
    public class MarketTypeConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            ImageSource imgsource = null;
            // The cast needs a string value. The "散客" case, an unlisted label and null all return
            // null, so no icon is shown; the explicit case gives the same result as no match.
            switch (((string)value))
            {
                case "会员":
                    imgsource = new BitmapImage(new Uri(@"/ResoureAndStyle;component/ImageNew/Vip.png", UriKind.Relative));
                    break;
                case "单位":
                    imgsource = new BitmapImage(new Uri(@"/ResoureAndStyle;component/ImageNew/Unit.png", UriKind.Relative));
                    break;
                case "中介":
                    imgsource = new BitmapImage(new Uri(@"/ResoureAndStyle;component/ImageNew/Medi.png", UriKind.Relative));
                    break;
                case "散客":
                    break;
            }
            return imgsource;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

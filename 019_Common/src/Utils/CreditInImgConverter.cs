/*
 * A one-way WPF converter that maps a label string to an icon image packed in the ResoureAndStyle
 * assembly, for binding to an image source. Convert builds a new BitmapImage from a relative pack
 * URI on each call, and ConvertBack throws NotSupportedException, so only one-way bindings can use
 * it.
 */
using System;
using System.Windows.Media.Imaging;
using System.Windows.Data;
using System.Globalization;
using System.Windows.Media;

namespace Common.Utils
{
    public class CreditInImgConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            ImageSource imgsource = null;
            // The value is cast to string, so a non-string value throws InvalidCastException; a
            // null value or any unlisted label matches no case and returns null, which leaves the
            // image empty.
            switch (((string)value))
            {
                case "线上信用住":
                    imgsource = new BitmapImage(new Uri(@"/ResoureAndStyle;component/ImageNew/CreditInOnline.png", UriKind.Relative));
                    break;
                case "线下信用住":
                    imgsource = new BitmapImage(new Uri(@"/ResoureAndStyle;component/ImageNew/CreditInOffline.png", UriKind.Relative));
                    break;
                case "去哪儿":
                    imgsource = new BitmapImage(new Uri(@"/ResoureAndStyle;component/ImageNew/QuNaEr.png", UriKind.Relative));
                    break;
                // Cases match the whole string exactly, so this label and the next one share a
                // prefix but still select different images.
                case "携程闪住":
                    imgsource = new BitmapImage(new Uri(@"/ResoureAndStyle;component/ImageNew/Crip.png", UriKind.Relative));
                    break;
                case "携程":
                    imgsource = new BitmapImage(new Uri(@"/ResoureAndStyle;component/ImageNew/CripE.png", UriKind.Relative));
                    break;
                case "艺龙":
                    imgsource = new BitmapImage(new Uri(@"/ResoureAndStyle;component/ImageNew/Elong.png", UriKind.Relative));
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

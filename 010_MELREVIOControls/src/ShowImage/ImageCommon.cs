/*
 * Turns encoded image bytes into a BitmapImage that WPF image controls can display.
 */
using System.Windows.Media.Imaging;
using System.Windows;
using System.Windows.Controls;
using System.IO;

namespace MELREVIO.Controls.ShowImage
{
    public class ImageCommon
    {
        public static BitmapImage ShowImg(byte[] img)
        {
            MemoryStream ms = new MemoryStream(img);
            ms.Seek(0, System.IO.SeekOrigin.Begin);

            BitmapImage src = new BitmapImage();
            // OnLoad makes EndInit read the whole stream, so the pixels are decoded before the
            // method returns.
            src.CacheOption = BitmapCacheOption.OnLoad;
            src.BeginInit();
            src.StreamSource = ms;
            src.EndInit();

            return src;
        }
    }
}

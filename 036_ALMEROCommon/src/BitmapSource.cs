/*
 * Loads the current user's hotel logo and QR image from the server's hotel record, turns the bytes
 * into WPF BitmapImage objects, and keeps each one in CacheHelper for 480 minutes. Both getters
 * follow the same steps: check the cache key; on a miss, look up the hotel by the user's
 * HotelCode, decode the chosen byte field and store the result; on a hit, return the cached image.
 */
using ALMERO.Common.ServerConnect;
using System.Linq;
using System.Windows.Media.Imaging;
using System.IO;

namespace ALMERO.Common
{
    public class BitmapSource
    {
        public static BitmapImage GetHotelLogo()
        {
            BitmapImage hotel_logo = new BitmapImage();
            if (!CacheHelper.IsContains(casheEnum.HotelLogo))
            {
                string hotel_code=User.GetUser().HotelCode;
                byte[] hotel=ServerConnect.ServerConnect.SearchHHotel(new MELREVIO.Server.Models.Hotel.THHotel
                {
                    HotelCode=hotel_code
                }).FirstOrDefault().HotelLogo;
                if (hotel!=null)
                {
                   hotel_logo = Byte2BitmapImage( hotel);
                }
                // An empty BitmapImage is cached even when the server has no logo bytes, so the
                // server is not asked again until the 480-minute (8-hour) entry expires.
                CacheHelper.Add(casheEnum.HotelLogo, hotel_logo, 480);
            }
            else
            {
                hotel_logo = CacheHelper.Get<BitmapImage>(casheEnum.HotelLogo);
            }
            return hotel_logo;
        }
        public static BitmapImage GetHotelQR()
        {
            BitmapImage hotelQR = new BitmapImage();
            if (!CacheHelper.IsContains(casheEnum.HotelQR))
            {
                string hotel_code = User.GetUser().HotelCode;
                byte[] hotelqr = ServerConnect.ServerConnect.SearchHHotel(new MELREVIO.Server.Models.Hotel.THHotel
                {
                    HotelCode = hotel_code
                }).FirstOrDefault().BarcodeLogo;
                if (hotelqr != null)
                {
                    hotelQR = Byte2BitmapImage(hotelqr);
                }
                // Same rule as the logo: a missing BarcodeLogo still caches an empty image for 480
                // minutes.
                CacheHelper.Add(casheEnum.HotelQR, hotelQR, 480);
            }
            else
            {
                hotelQR = CacheHelper.Get<BitmapImage>(casheEnum.HotelQR);
            }
            return hotelQR;
        }
        private static BitmapImage Byte2BitmapImage(byte[] iamgeByte)
        {
            BitmapImage img = new BitmapImage();
            MemoryStream ms = new MemoryStream(iamgeByte);
            ms.Seek(0, System.IO.SeekOrigin.Begin);
            img.BeginInit();
            img.StreamSource = ms;
            img.EndInit();
            return img;
        }
    }
}

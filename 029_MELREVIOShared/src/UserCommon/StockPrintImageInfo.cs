/*
 * Holds the three logo and QR-code bitmaps used on receipts and forms, one for A4 paper and two
 * for 76 mm paper; StockUsers keeps one shared instance of it through its image getter and setter.
 */
using System.Windows.Media.Imaging;

namespace MELREVIO.Shared.UserCommon {
    /// <summary>
    /// 门店小票和单子的图片(A4纸和76mm)
    /// </summary>
    public class StockPrintImageInfo {
        /// <summary>
        /// A4纸的LOGO小票图片
        /// </summary>
        public BitmapImage LogoSourceA4 {
            get;
            set;
        }
        /// <summary>
        /// 76mm宽度为件的LOGO小票图片
        /// </summary>
        public BitmapImage LogoSource76 {
            get;
            set;
        }
        /// <summary>
        /// 76mm宽度为二维码ERWEIMA小票图片
        /// </summary>
        public BitmapImage QRSource76 {
            get;
            set;
        }
    }
}

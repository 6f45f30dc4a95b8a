using System.Collections.Generic;
using System.Windows.Media.Imaging;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.NewModel.Hotel.PrintModel
{
    /// <summary>
    /// Shared print fields. It derives from BaseViewModel, so every slip can be bound directly as a
    /// view model.
    /// </summary>
    public class BasePrintModelS : BaseViewModel
    {
        /// <summary>
        /// 延时打印图
        /// </summary>
        public string LatePrintSource { get; set; }

        /// <summary>
        /// This flag is set separately from LatePrintSource; neither one sets the other.
        /// </summary>
        public bool IsLatePrint { get; set; }

        /// <summary>
        /// A4纸保密信息来源
        /// </summary>
        public string SoftOpeningSourceA4 { get; set; }

        /// <summary>
        /// A4纸Logo
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage LogoSourceA4 { get; set; }
        /// <summary>
        /// 76纸Logo
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage LogoSource76 { get; set; }
        /// <summary>
        /// 76纸电子签名图片
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage QRSource76 { get; set; }
        /// <summary>
        /// 酒店名称
        /// </summary>
        public string HotelName { get; set; }
        /// <summary>
        /// 发票抬头
        /// </summary>
        public string InvoiceName { get; set; }
        /// <summary>
        /// 打印时间
        /// </summary>
        public string PrintTime { get; set; }
        /// <summary>
        /// 发票号
        /// </summary>
        public string InvoiceNo { get; set; }
        /// <summary>
        /// 记录dataid
        /// </summary>
        public List<string> DataID { get; set; }
        /// <summary>
        /// 是否允许打印
        /// </summary>
        public int CanPrint { get; set; }
        /// <summary>
        /// 文档名称
        /// </summary>
        public string DocName { get; set; }
        /// <summary>
        /// 文档类型
        /// </summary>
        public string DocType { get; set; }
        /// <summary>
        /// 打印提示语
        /// </summary>
        public string IsPintDescribe { get; set; }

        /// <summary>
        /// A4纸电子签名图片
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage ESignSourceA4 { get; set; }
        /// <summary>
        /// 电子签名字符串
        /// </summary>
        public string eSignBase64String { get; set; }
        /// <summary>
        /// 是否打印完成
        /// </summary>
        public bool IsPrintComplete { get; set; }
        /// <summary>
        /// 打印次数
        /// </summary>
        public int PrintCount { get; set; }
        /// <summary>
        /// 是否打印夹账信息
        /// </summary>
        public bool PrintJB { get; set; }
        /// <summary>
        /// 发票已开金额
        /// </summary>
        public string Balanced { get; set; }
    }

}

using System.Collections.Generic;
using System.Windows.Media.Imaging;

namespace StockModels.PrintModel
{
    /// <summary>
    /// 小票或者发票打印基类
    /// </summary>
    public class BasePrintModel
    {
        /// <summary>
        /// A4软件源
        /// </summary>
        public string SoftOpeningSourceA4 { get; set; }

        /// <summary>
        /// A4LOGO源
        /// </summary>
        public BitmapImage LogoSourceA4 { get; set; }

        /// <summary>
        /// //76mmlogo
        /// </summary>
        public BitmapImage LogoSource76 { get; set; }

        /// <summary>
        /// //76mmQR
        /// </summary>
        public BitmapImage QRSource76 { get; set; }

        /// <summary>
        /// 酒店名字
        /// </summary>
        public string HotelName { get; set; }

        /// <summary>
        /// 名称--如模板加载此处作为模板名称，如果标签模式加载此处作为标签名称
        /// </summary>
        public string InvoiceName { get; set; }

        /// <summary>
        /// Kept as a string, so any date formatting happens before this model is filled.
        /// </summary>
        public string PrintTime { get; set; }

        /// <summary>
        /// 发票或小票查询号
        /// </summary>
        public string InvoiceNo { get; set; }

        /// <summary>
        /// 单据查询ID
        /// </summary>
        public List<string> DataID { get; set; }

        /// <summary>
        /// 发票是否可以打印 1,可以打印.0 不可以打印
        /// </summary>
        public int CanPrint { get; set; }

        /// <summary>
        /// 打印单位[对应t_sys_doc_format中的doc_number]
        /// </summary>
        public string DocName { get; set; }

        /// <summary>
        /// 打印方式对应(t_sys_doc_format,t_sys_format_parameter)
        /// </summary>
        public string DocType { get; set; }

        /// <summary>
        /// 不可以打印原因
        /// </summary>
        public string IsPintDescribe { get; set; }
    }
}

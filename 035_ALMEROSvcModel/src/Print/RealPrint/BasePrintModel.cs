using System.Collections.Generic;
namespace ALMERO.SvcModel.Print.RealPrint
{
    /// <summary>
    /// Fields common to every printed slip. No values are checked, and every string may be null.
    /// </summary>
    public class BasePrintModel
    {
        private string _SoftOpeningSource76;

        /// <summary>
        /// 76mm打印模板(软开酒店打印)
        /// </summary>
        public string SoftOpeningSource76
        {
            get { return _SoftOpeningSource76; }
            set { _SoftOpeningSource76 = value; }
        }

        /// <summary>
        /// 能选数量
        /// </summary>
        public int CanPrint { get; set; }

        /// <summary>
        /// 酒店编号
        /// </summary>
        public string HotelCode { get; set; }

        /// <summary>
        /// 门店名称
        /// </summary>
        public string SiteName { get; set; }

        /// <summary>
        /// 打印时间
        /// </summary>
        public string PrintTime { get; set; }

        /// <summary>
        /// 打印文件名
        /// </summary>
        public string DocName { get; set; }

        /// <summary>
        /// 打印类型
        /// </summary>
        public string PrintBillType { get; set; }

        /// <summary>
        /// 打印份数
        /// </summary>
        public string NumberCopies { get; set; }

        /// <summary>
        /// 打印格式
        /// </summary>
        public short? PrintFormat { set; get; }

        /// <summary>
        /// Raw identifiers carried with the print job; nothing here creates or fills this list.
        /// </summary>
        public List<string> DataID { get; set; }

        /// <summary>
        /// 整单备注
        /// </summary>
        public string AllRemark { get; set; }

        /// <summary>
        /// Declared again in BillAccountsModel, which hides this one. Which property a caller sets
        /// depends on the static type it uses.
        /// </summary>
        public string BillRemark { get; set; }

        /// <summary>
        /// 发票号码
        /// </summary>
        public string InvoiceNo { get; set; }


        /// <summary>
        /// 单据号
        /// </summary>
        public string DocType { get; set; }
    }
}

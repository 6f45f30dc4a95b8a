using System.Collections.Generic;

namespace StockModels.PrintModel
{
    /// <summary>
    /// Common header and goods lines for the stock slips. Each subclass adds only the fields its
    /// slip needs.
    /// </summary>
    public abstract class StockPrintModelBase:BasePrintModel
    {
        /// <summary>
        /// 单据编号
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 仓库
        /// </summary>
        public string Depot { get; set; }

        /// <summary>
        /// 操作时间
        /// </summary>
        public string Time { get; set; }

        /// <summary>
        /// 总金额
        /// </summary>
        public string TotalMoney { get; set; }

        /// <summary>
        /// 确认人
        /// </summary>
        public string Confirmor { get; set; }

        /// <summary>
        /// 确认时间
        /// </summary>
        public string ConfirmTime { get; set; }

        /// <summary>
        /// 经手人
        /// </summary>
        public string Manager { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// Stays null until GoodsList is first read.
        /// </summary>
        private List<GoodInfoPrintModel> _goodsList;
        /// <summary>
        /// 商品详细信息
        /// </summary>
        public List<GoodInfoPrintModel> GoodsList
        {
            // Built on first read, so templates and callers never see a null list. Setting null
            // clears it, and the next read makes a new empty list.
            get { return _goodsList??(_goodsList=new List<GoodInfoPrintModel>()); }
            set { _goodsList = value; }
        }

        /// <summary>
        /// 兑换信息
        /// </summary>
        public string ExtendInfo { get; set; }
    }
}

using System.Collections.Generic;

namespace StockModels.PrintModel
{
    /// <summary>
    /// Receipt slip for incoming goods whose lines are BillInfos rows rather than
    /// GoodInfoPrintModel.
    /// </summary>
    public class GoodsInModel : BasePrintModel
    {
        private List<BillInfos> goodsList;

        public GoodsInModel()
        {
            // Filled in here, but the setter accepts null, so callers that assign GoodsList can
            // leave it null.
            goodsList = new List<BillInfos>();
        }

        /// <summary>
        /// 入住仓库
        /// </summary>
        public string InDepot { get; set; }

        /// <summary>
        /// 单据号
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 收银员
        /// </summary>
        public string Cashier { get; set; }

        /// <summary>
        /// 供应商
        /// </summary>
        public string Supplier { get; set; }

        /// <summary>
        /// 入库时间
        /// </summary>
        public string InDepotTime { get; set; }

        /// <summary>
        /// 经手人
        /// </summary>
        public string Manager { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Comments { get; set; }

        /// <summary>
        /// 总计
        /// </summary>
        public string Sum { get; set; }

        /// <summary>
        /// 货物
        /// </summary>
        public List<BillInfos> GoodsList
        {
            get { return goodsList; }
            set { goodsList = value; }
        }
    }
}

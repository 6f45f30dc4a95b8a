using System.Collections.Generic;

namespace StockModels.PrintModel
{
    /// <summary>
    /// 物品出库
    /// </summary>
    public class GoodsOutModel : BasePrintModel
    {
        private List<BillInfos> goodsList;

        /// <summary>
        /// Issue slip for outgoing goods, with discount, amount received and payment method kept as
        /// text.
        /// </summary>
        public GoodsOutModel()
        {
            // Starts empty. Unlike StockPrintModelBase, a null assigned later is kept as null.
            goodsList = new List<BillInfos>();
        }

        /// <summary>
        /// 出库仓库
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
        /// 出库时间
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
        /// 折扣率
        /// </summary>
        public string DiscountRate { get; set; }

        /// <summary>
        /// 实收
        /// </summary>
        public string Sum { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        public string Payment { get; set; }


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

using System.Collections.Generic;

namespace MELREVIO.Server.NewModel.Hotel.PrintModel
{
    /// <summary>
    /// Stock intake slip.
    /// </summary>
    public class GoodsInPrintModelS : BasePrintModelS
    {
        /// <summary>
        /// The list is created up front, so GoodsList is not null for a new slip and callers can
        /// add to it without first checking. The setter can still assign null.
        /// </summary>
        public GoodsInPrintModelS()
        {
            goodsList = new List<BillInfoS>();
        }
        private List<BillInfoS> goodsList;
        /// <summary>
        /// 入库单号
        /// </summary>
        public string InDepot { get; set; }
        /// <summary>
        /// 订单流水
        /// </summary>
        public string OrderNo { get; set; }
        /// <summary>
        /// 操作员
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
        /// 经办人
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
        /// 折后总计
        /// </summary>
        public string Sum { get; set; }
        /// <summary>
        /// 获得金额
        /// </summary>
        public string Payment { get; set; }

        /// <summary>
        /// 入库商品列表
        /// </summary>
        public List<BillInfoS> GoodsList
        {
            get { return goodsList; }
            set { goodsList = value; }
        }
    }
}

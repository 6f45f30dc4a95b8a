using System;

namespace MELREVIO.Server.NewModel.AlneRia
{
    /// <summary>
    /// One row per date range of an order, joined to the order through zhOrderId.
    /// </summary>
    public class ZhOrderDetails
    {
        /// <summary>
        /// 主键ID
        /// </summary>
        public long id { get; set; }
        /// <summary>
        /// 中软订单ID
        /// </summary>
        public string zhOrderId { get; set; }
        /// <summary>
        /// 日期明细--开始时间
        /// </summary>
        public DateTime start { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime end { get; set; }
        /// <summary>
        /// 含税总价
        /// </summary>
        public decimal amountAfterTax { get; set; }
        /// <summary>
        /// 币种
        /// </summary>
        public string currencyCode { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime createTime { get; set; }
    }
}

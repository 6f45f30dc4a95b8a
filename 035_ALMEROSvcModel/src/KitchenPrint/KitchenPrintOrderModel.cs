using System;
using System.Collections.Generic;

namespace ALMERO.SvcModel.KitchenPrint
{
    /// <summary>
    /// 厨打菜品信息
    /// </summary>
    public class KitchenPrintOrderModel
    {
        /// <summary>
        /// 账单编号
        /// </summary>
        public string OrderNo { get; set; }
        /// <summary>
        /// 就餐人数
        /// </summary>
        public int? DinerNum { get; set; }
        /// <summary>
        /// 下单人姓名
        /// </summary>
        public string WaiterName { get; set; }
        /// <summary>
        /// 门店编码
        /// </summary>
        public string SiteCode { get; set; }
        /// <summary>
        /// 集团编码
        /// </summary>
        public string HotelCode { get; set; }
        /// <summary>
        /// 账单备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 桌位名称
        /// </summary>
        public string TableName { get; set; }
        /// <summary>
        /// 桌位编码
        /// </summary>
        public string TableNumber { get; set; }
        /// <summary>
        /// 桌位编号
        /// </summary>
        public string TableNo { get; set; }
        /// <summary>
        /// 并台主台桌号
        /// </summary>
        public string MegerTableNo { get; set; }
        /// <summary>
        /// 包含的桌位编码
        /// </summary>
        public List<string> MegerTableList { get; set; }
        /// <summary>
        /// 账单创建时间
        /// </summary>
        public DateTime? CreateTime { get; set; }
    }
}

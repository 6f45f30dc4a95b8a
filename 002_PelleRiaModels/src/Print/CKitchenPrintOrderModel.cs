using System.Runtime.Serialization;

namespace PelleRia.Models.Print
{
    /// <summary>
    /// 打印账单数据实体
    /// </summary>
    public class CKitchenPrintOrderModel
    {
        /// <summary>
        /// 账单号
        /// </summary>
         [DataMember]
         public string OrderNo { get; set; }
        /// <summary>
        /// 用餐人数
        /// </summary>
         [DataMember]
         public string DinerNum { get; set; }
        /// <summary>
        /// 服务员名称
        /// </summary>
         [DataMember]
         public string WaiterName { get; set; }
        /// <summary>
        /// 经营点代码
        /// </summary>
         [DataMember]
        public string SiteCode { get; set; }
        /// <summary>
        /// 酒店代码
        /// </summary>
         [DataMember]
        public string HotelCode { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
         [DataMember]
        public string Remark { get; set; }
        /// <summary>
        /// 选择的餐台名称
        /// </summary>
         [DataMember]
        public string TableName { get; set; }
        /// <summary>
        /// 选择的餐桌号
        /// </summary>
         [DataMember]
        public string TableNo { get; set; }
        /// <summary>
        /// 合并前餐桌号
        /// </summary>
         [DataMember]
        public string MegerTableNo { get; set; }
          /// <summary>
        /// 合台餐桌列表
        /// </summary>
        [DataMember]
        public string[] MegerTableList { get; set; }
        /// <summary>
        /// 原餐台名称
        /// </summary>
         [DataMember]
        public string TableNumber { get; set; }
        /// <summary>
        /// 账单产生时间
        /// </summary>
        [DataMember]
        public string CreateTime { get; set; }
    }
}

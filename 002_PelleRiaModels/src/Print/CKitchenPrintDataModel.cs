using System;
using System.Runtime.Serialization;

namespace PelleRia.Models.Print
{
    /// <summary>
    /// 打印菜品数据实体
    /// </summary>
    [DataContract]
    [Serializable]
    public class CKitchenPrintDataModel
    {
        /// <summary>
        /// 订单数据
        /// </summary>
        [DataMember]
        public CKitchenPrintOrderModel OrderInfo { get; set; }
        /// <summary>
        /// 菜品信息列表
        /// </summary>
        [DataMember]
        public CKitchenPrintDishInfoModel[] DishInfoList { get; set; }
        /// <summary>
        /// 厨房单列表
        /// </summary>
        [DataMember]
        public int[] BillTypeList { get; set; }
        /// <summary>
        /// 是否重打印厨房单
        /// </summary>
        [DataMember]
        public bool IsRePrint { get; set; }
        /// <summary>
        /// 令牌
        /// </summary>
        [DataMember]
        public string Token { get; set; }
        /// <summary>
        /// 主机名
        /// </summary>
        [DataMember]
        public string HostName { get; set; }
    }
}

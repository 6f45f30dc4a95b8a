using System;
namespace ALMERO.SvcModel.KitchenPrint
{
    /// <summary>
    /// 厨打数据压制
    /// </summary>
    [Serializable]
    public class KitchenPrintDataModel
    {
        /// <summary>
        /// 账单信息
        /// </summary>
        public KitchenPrintOrderModel OrderInfo { get; set; }
        /// <summary>
        /// 账单明细信息
        /// </summary>
        public KitchenPrintDishInfoModel[] DishInfoList { get; set; }
        /// <summary>
        /// 打印账单类型
        /// </summary>
        public int[] BillTypeList { get; set; }
        /// <summary>
        /// 是否重新打印 true:重新打印， fase:打印
        /// </summary>
        public bool IsRePrint { get; set; }
        /// <summary>
        /// 调用的token值
        /// </summary>
        public string Token { get; set; }
        /// <summary>
        /// 调用的主机地址
        /// </summary>
        public string HostName { get; set; }
    }
}

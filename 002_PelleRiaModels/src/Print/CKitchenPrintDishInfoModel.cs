using System.Runtime.Serialization;

namespace PelleRia.Models.Print
{
    /// <summary>
    /// A tree structure. MenuDishDetail and CookList hold nodes of this same type, so the data must
    /// be acyclic or serialization will not terminate. IsWaiting is 0 on the first send. A value of
    /// 1 (waiting for call) is marked as a rush. A value of 2 (rush) reads the latest time and
    /// count. A value of 3 marks the dish as returned. Price and SumMoney are ints, while Amount
    /// and ViewAmount are decimals, so fractional quantities are possible but money values are
    /// whole numbers. Null-valued members are still sent, as nulls.
    /// </summary>
    [DataContract]
    public class CKitchenPrintDishInfoModel
    {
        /// <summary>
        /// 菜品代码
        /// </summary>
        [DataMember]
        public string DishCode { get; set; }
        /// <summary>
        /// 菜品类型
        /// </summary>
        [DataMember]
        public short? DishFlag { get; set; }
        /// <summary>
        /// 菜品名称
        /// </summary>
        [DataMember]
        public string DishName { get; set; }
        /// <summary>
        /// 菜品编码
        /// </summary>
        [DataMember]
        public string DishNumber { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        [DataMember]
        public decimal? Amount { get; set; }
        /// <summary>
        /// 价格
        /// </summary>
        [DataMember]
        public int? Price { get; set; }
        /// <summary>
        /// 烹调说明
        /// </summary>
        [DataMember]
        public string CookingRemark { get; set; }
        /// <summary>
        /// 是否等叫/催菜/退菜（1表示等叫->标记为催菜，2表示催菜->读取最新时间和件数，3表示退菜->标记为退菜，首次传参0）
        /// </summary>
        [DataMember]
        public short? IsWaiting { get; set; }       
        /// <summary>
        /// 菜品类型代码
        /// </summary>
        [DataMember]
        public string DishTypeCode { get; set; }
        /// <summary>
        /// 菜品类型名称
        /// </summary>
        [DataMember]
        public string DishTypeName { get; set; }
        /// <summary>
        /// 菜品单位
        /// </summary>
        [DataMember]
        public string UnitTitle { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        [DataMember]
        public int? SumMoney { get; set; }
        /// <summary>
        /// 退菜原因
        /// </summary>
        [DataMember]
        public string ReturnReason { get; set; }
        /// <summary>
        /// 可换菜品
        /// </summary>
        [DataMember]
        public CKitchenPrintDishInfoModel[] MenuDishDetail { get; set; }
        /// <summary>
        /// 做法列表
        /// </summary>
        [DataMember]
        public CKitchenPrintDishInfoModel[] CookList { get; set; }
        /// <summary>
        /// 赠菜
        /// </summary>
        [DataMember]
        public short? IsGiving { get; set; }
        /// <summary>
        /// 显示数量
        /// </summary>
        [DataMember]
        public decimal? ViewAmount { get; set; }
        /// <summary>
        /// 赠菜剩余
        /// </summary>
        [DataMember]
        public decimal? SurplusAmount { get; set; }
    }
}

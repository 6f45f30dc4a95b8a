using System;

namespace ALMERO.SvcModel.Marketing
{
    /// <summary>
    /// 礼品发放日志/兑换日志
    /// </summary>
    public class YMGiftDeliveryLog
    {
        /// <summary>
        /// 业务来源：1积分商城积分商品 2积分商城现金积分兑换商品 3积分商城商品
        /// </summary>
        public Nullable<short> BusinessSource;

        /// <summary>
        /// id
        /// 1 
        /// Nullable`1 - 等价于开发工具类型:long? sqlType:bigint
        /// 主键，自增
        /// </summary>
        public Nullable<System.Int64> ID { get; set; }
        
        /// <summary>
        /// giftCode
        /// 20 
        /// String - 等价于开发工具类型:string sqlType:varchar
        /// 礼品编号
        /// </summary>
        public String GiftCode { get; set; }
        /// <summary>
        /// giftName
        /// 200 
        /// String - 等价于开发工具类型:string sqlType:varchar
        /// 礼品名称
        /// </summary>
        public String GiftName { get; set; }
        /// <summary>
        /// 礼品面额（分）
        /// 10 
        /// Nullable`1 - 等价于开发工具类型:int? sqlType:int
        /// 礼品面额（分）
        /// </summary>
        public Nullable<System.Int32> GiftValue { get; set; }

        /// <summary>
        /// 获得的优惠卷的实际面值
        /// </summary>
        public decimal GiftValueDecimal
        {
            // Derived on each read; setting GiftValue is the only way to change it.
            get
            {
                // GiftValue is held in fen; dividing by 100m gives yuan as a decimal without
                // integer truncation, so 1050 becomes 10.50. A null value reads as 0, which cannot
                // be told apart from a real zero face value.
                return this.GiftValue == null ? 0 : (this.GiftValue.Value / 100m);
            }
        }

        /// <summary>
        /// deliveryMode
        /// 20 
        /// String - 等价于开发工具类型:string sqlType:varchar
        /// 交付方式[redeem 兑换发放\delivery 发放]
        /// </summary>
        public String DeliveryMode { get; set; }
        /// <summary>
        /// 发放数量
        /// 10 
        /// Nullable`1 - 等价于开发工具类型:int? sqlType:int
        /// 发放数量
        /// </summary>
        public Nullable<System.Int32> Amount { get; set; }
        /// <summary>
        /// batchNo
        /// 20 
        /// String - 等价于开发工具类型:string sqlType:varchar
        /// 同步编码
        /// </summary>
        public String BatchNo { get; set; }
        /// <summary>
        /// 兑换所需积分
        /// 10 
        /// Nullable`1 - 等价于开发工具类型:int? sqlType:int
        /// 兑换所需积分
        /// </summary>
        public Nullable<System.Int32> Points { get; set; }
        /// <summary>
        /// 会员编号
        /// 20 
        /// String - 等价于开发工具类型:string sqlType:varchar
        /// 会员编号
        /// </summary>
        public String AccNo { get; set; }
        /// <summary>
        /// 会员名称
        /// 64 
        /// String - 等价于开发工具类型:string sqlType:varchar
        /// 会员名称
        /// </summary>
        public String MemberName { get; set; }
        /// <summary>
        /// 会员卡号
        /// 64 
        /// String - 等价于开发工具类型:string sqlType:varchar
        /// 会员卡号
        /// </summary>
        public String CardNo { get; set; }
        /// <summary>
        /// createTime
        /// 23 
        /// Nullable`1 - 等价于开发工具类型:DateTime? sqlType:datetime
        /// 兑换时间
        /// </summary>
        public Nullable<DateTime> CreateTime { get; set; }
        /// <summary>
        /// 操作人
        /// 64 
        /// String - 等价于开发工具类型:string sqlType:varchar
        /// 操作人
        /// </summary>
        public String Creator { get; set; }
        /// <summary>
        /// 操作人名称
        /// 64 
        /// String - 等价于开发工具类型:string sqlType:varchar
        /// 操作人名称
        /// </summary>
        public String CreatorName { get; set; }
        /// <summary>
        /// hotelCode
        /// 20 
        /// String - 等价于开发工具类型:string sqlType:varchar
        /// 酒店编号
        /// </summary>
        public String HotelCode { get; set; }
        /// <summary>
        /// siteCode
        /// 20 
        /// String - 等价于开发工具类型:string sqlType:varchar
        /// 站点编号
        /// </summary>
        public String SiteCode { get; set; }
        /// <summary>
        /// 开始时间【列表查询条件】
        /// 23
        /// Nullable`1 - 等价于开发工具类型:DateTime? sqlType:datetime
        /// 【列表查询条件】
        /// </summary>
        public Nullable<DateTime> BeginTime { get; set; }
        /// <summary>
        /// 结束时间【列表查询条件】
        /// 23
        /// Nullable`1 - 等价于开发工具类型:DateTime? sqlType:datetime
        /// 【列表查询条件】
        /// </summary>
        public Nullable<DateTime> EndTime { get; set; }
        /// <summary>
        /// id【列表查询条件】
        /// 1
        /// Nullable`1 - 等价于开发工具类型:long? sqlType:bigint
        /// 【列表查询条件】
        /// </summary>
        public Nullable<long> MemberID { get; set; }

        /// <summary>
        /// 务单号
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 账单号
        /// </summary>
        public string BillNo { get; set; }


    }
}

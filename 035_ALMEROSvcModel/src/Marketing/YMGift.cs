using System;

namespace ALMERO.SvcModel.Marketing
{
    /// <summary>
    /// 礼品
    /// </summary>
    public class YMGift
    {
        /// <summary>
        /// 业务来源：1积分商城积分商品 2积分商城现金积分兑换商品 3积分商城商品
        /// </summary>
        public Nullable<short> BusinessSource;

        /// <summary>
        /// id
        /// 1 
        /// Int64 - 等价于开发工具类型:long sqlType:bigint
        /// 主键，自增
        /// </summary>
        public Nullable<System.Int64> ID { get; set; }

        /// <summary>
        /// giftName
        /// 200 
        /// String - 等价于开发工具类型:string sqlType:varchar
        /// 礼品名称
        /// </summary>
        public String GiftName { get; set; }
        /// <summary>
        /// 礼品编号
        /// 20 
        /// String - 等价于开发工具类型:string sqlType:varchar
        /// 礼品编号
        /// </summary>
        public String GiftCode { get; set; }
        /// <summary>
        /// 礼品面额（分）
        /// 10 
        /// Int32 - 等价于开发工具类型:int sqlType:int
        /// 礼品面额（分）
        /// </summary>
        public Nullable<System.Int32> GiftValue { get; set; }
        /// <summary>
        /// batchNo
        /// 20 
        /// String - 等价于开发工具类型:string sqlType:varchar
        /// 同步编码
        /// </summary>
        public String BatchNo { get; set; }
        /// <summary>
        /// 礼品数量（登记库存） 
        /// 10
        /// Int32 - 等价于开发工具类型:int sqlType:int
        /// 礼品数量（登记库存）
        /// </summary>
        public Nullable<System.Int32> TotalAmount { get; set; }
        /// <summary>
        /// 礼品交付数量（已经出库数量）
        /// 10 
        /// Int32 - 等价于开发工具类型:int sqlType:int
        /// 礼品交付数量（已经出库数量）
        /// </summary>
        public Nullable<System.Int32> DeliveryAmount { get; set; }

        /// <summary>
        /// 礼品剩余库存数量（未使用）
        /// </summary>
        public Nullable<System.Int32> LastAmount 
        {
            // Read-only and computed on every access, so it is never stored and always follows the
            // two amounts it is built from.
            get
            {
                // Lifted nullable subtraction: if either TotalAmount or DeliveryAmount is null the
                // result is null, not zero. With 100 registered and 30 delivered this gives 70; it
                // can go negative if deliveries exceed the total, and nothing here consults
                // IsInfiniteFlag.
                return this.TotalAmount - this.DeliveryAmount;
            }
        }
        /// <summary>
        /// remark
        /// 200 
        /// String - 等价于开发工具类型:string sqlType:varchar
        /// 备注
        /// </summary>
        public String Remark { get; set; }
        /// <summary>
        /// 是否出库：0不出库，1出库[必填]
        /// 3 
        /// Int16 - 等价于开发工具类型:short sqlType:smallint
        /// 是否出库：0不出库，1出库[必填]
        /// </summary>
        public Nullable<System.Int16> IsOutwarehouse { get; set; }
        /// <summary>
        /// 商品编号[是否出库=1时必填]
        /// 50 
        /// String - 等价于开发工具类型:string sqlType:varchar
        /// 商品编号[是否出库=1时必填]
        /// </summary>
        public String GoodsCode { get; set; }
        /// <summary>
        /// 仓库编号[是否出库=1时必填]
        /// 50 
        /// String - 等价于开发工具类型:string sqlType:varchar
        /// 仓库编号[是否出库=1时必填]
        /// </summary>
        public String WarehouseCode { get; set; }
        /// <summary>
        /// 商品单位[是否出库=1时必填]
        /// 20 
        /// String - 等价于开发工具类型:string sqlType:varchar
        /// 商品单位[是否出库=1时必填]
        /// </summary>
        public String GoodsUnit { get; set; }
        /// <summary>
        /// 商品数量[是否出库=1时必填]
        /// 10 
        /// Int32 - 等价于开发工具类型:int sqlType:int
        /// 商品数量[是否出库=1时必填]
        /// </summary>
        public Nullable<System.Int32> Amount { get; set; }

        /// <summary>
        /// creator
        /// 50 
        /// String - 等价于开发工具类型:string sqlType:varchar
        /// 创建人
        /// </summary>
        public String Creator { get; set; }
        /// <summary>
        /// createTime
        /// 23 
        /// Nullable`1 - 等价于开发工具类型:DateTime? sqlType:datetime
        /// 创建时间
        /// </summary>
        public Nullable<System.DateTime> CreateTime { get; set; }
        /// <summary>
        /// createName
        /// 50 
        /// String - 等价于开发工具类型:string sqlType:varchar
        /// 创建人名称
        /// </summary>
        public String CreatorName { get; set; }
        /// <summary>
        /// modifier
        /// 50 
        /// String - 等价于开发工具类型:string sqlType:varchar
        /// 修改人
        /// </summary>
        public String Modifier { get; set; }
        /// <summary>
        /// updateTime
        /// 23 
        /// Nullable`1 - 等价于开发工具类型:DateTime? sqlType:datetime
        /// 修改时间
        /// </summary>
        public Nullable<System.DateTime> UpdateTime { get; set; }
        /// <summary>
        /// isDelete
        /// 3 
        /// Nullable`1 - 等价于开发工具类型:short? sqlType:smallint
        /// 删除标志
        /// </summary>
        public Nullable<System.Int16> IsDelete { get; set; }
        /// <summary>
        /// deleteTime
        /// 23 
        /// Nullable`1 - 等价于开发工具类型:DateTime? sqlType:datetime
        /// 删除时间
        /// </summary>
        public Nullable<System.DateTime> DeleteTime { get; set; }
        /// <summary>
        /// hotelCode
        /// 20 
        /// String - 等价于开发工具类型:string sqlType:varchar
        /// 酒店编号
        /// </summary>
        public String HotelCode { get; set; }

        /// <summary>
        /// 是否可编辑
        /// </summary>
        public Nullable<int> CanEdit { get; set; }

        /// <summary>
        /// 是否无限制：0：否 1：是
        /// </summary>
        public Nullable<int> IsInfiniteFlag { get; set; }
    }
}

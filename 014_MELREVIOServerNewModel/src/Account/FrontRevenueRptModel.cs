namespace MELREVIO.Server.NewModel.Account
{
    using System;


    /// <summary>
    /// One row of the front desk revenue report. Money is a non-nullable decimal, so a row with no
    /// amount reads as 0.
    /// </summary>
    public class FrontRevenueRptModel
    {
        /// <summary>
        /// 时间
        /// </summary>
        public Nullable<DateTime> Time { get; set; }

        /// <summary>
        /// 账单号
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 账号
        /// </summary>
        public string RealOrderNo { get; set; }

        /// <summary>
        /// 房号
        /// </summary>
        public string RoomNo { get; set; }

        /// <summary>
        /// 宾客姓名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 消费项目
        /// </summary>
        public string BusinessName { get; set; }

        /// <summary>
        /// 消费类型
        /// </summary>
        public string BusinessType { get; set; }

        /// <summary>
        /// 具体消费
        /// </summary>
        public string BusinessDetails { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal Money { get; set; }

        /// <summary>
        /// 账单描述
        /// </summary>
        public string OrderRemark { get; set; }

        /// <summary>
        /// OTA订单号
        /// </summary>
        public string OTANo { get; set; }

        /// <summary>
        /// 账单备注
        /// </summary>
        public string BillRemark { get; set; }

        /// <summary>
        /// 单据号
        /// </summary>
        public string ClassNo { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public string CreaterName { get; set; }

        /// <summary>
        /// 操作员Id
        /// </summary>
        public string CreaterId { get; set; }

        /// <summary>
        /// 酒店代码
        /// </summary>
        public string HotelCode { get; set; }

        /// <summary>
        /// 账单开始时间
        /// </summary>
        public Nullable<DateTime> StartTime { get; set; }

        /// <summary>
        /// 账单结束时间
        /// </summary>
        public Nullable<DateTime> EndTime { get; set; }

        /// <summary>
        /// There is no description for these shift fields. They only ever hold what the caller
        /// assigns.
        /// </summary>
        public string BeginShift { get; set; }
        public string EndShift { get; set; }
        /// <summary>
        /// 客源市场
        /// </summary>
        public string GuestSource { get; set; }

        /// <summary>
        /// 入住状态
        /// </summary>
        public string CheckoutState { get; set; }  
    }

}

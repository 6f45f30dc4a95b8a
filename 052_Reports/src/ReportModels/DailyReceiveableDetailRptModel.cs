using System;

namespace Reports.ReportModels
{
    /// <summary>
    /// One row per room stay for the daily receivable detail; StartTime and EndTime are the query
    /// range, while CheckinTime and CheckoutTime belong to the stay.
    /// </summary>
    class DailyReceiveableDetailRptModel
    {
        /// <summary>
        /// 房号
        /// </summary>
        public String Roomno { get; set; }
        /// <summary>
        /// 客人姓名
        /// </summary>
        public String Name { get; set; }
        /// <summary>
        /// 客人ID
        /// </summary>
        public String Id { get; set; }
        /// <summary>
        /// 代理商
        /// </summary>
        public String Customer { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartTime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime { get; set; }
        /// <summary>
        /// 入住时间
        /// </summary>
        public DateTime CheckinTime { get; set; }
        /// <summary>
        /// 退房时间
        /// </summary>
        public DateTime CheckoutTime { get; set; }

        /// <summary>
        /// 状态：在住、已结帐
        /// </summary>
        public String State { get; set; }
        /// <summary>
        /// 预订房价
        /// </summary>
        public Decimal Price { get; set; }
        /// <summary>
        /// 房费
        /// </summary>
        public Decimal Charge { get; set; }
        /// <summary>
        /// 价格方案
        /// </summary>
        public String HousingScheme { get; set; }
        /// <summary>
        /// 小计消费
        /// </summary>
        public Decimal TotalPrice { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public Decimal Total { get; set; }
        /// <summary>
        /// 小计挂账
        /// </summary>
        public Decimal TotalOther { get; set; }

        /// <summary>
        /// other has no summary and sits next to TotalOther; the two are separate fields and
        /// nothing here keeps them equal.
        /// </summary>
        public Decimal other { get; set; }
        /// <summary>
        /// 小计房费
        /// </summary>
        public Decimal Totalff { get; set; }

        /// <summary>
        /// 房型
        /// </summary>
        public String RoomTitle { get; set; }

    }
}

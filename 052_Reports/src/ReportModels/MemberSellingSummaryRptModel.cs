using System;

namespace Reports.ReportModels
{
    /// <summary>
    /// One row per salesperson for the member-card sales summary; the Sum-suffixed fields are
    /// totals across salespeople.
    /// </summary>
    public class MemberSellingSummaryRptModel
    {
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartTime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime { get; set; }
        /// <summary>
        /// 销售人
        /// </summary>
        public String Sales { get; set; }
        /// <summary>
        /// 销售会员卡数
        /// </summary>
        public Int32 CardNum { get; set; }
        /// <summary>
        /// 第三方间夜
        /// </summary>
        public Single Nights { get; set; }
        /// <summary>
        /// 房费
        /// </summary>
        public Single RoomFee { get; set; }
        /// <summary>
        /// 其它
        /// </summary>
        public Single OtherFee { get; set; }
        /// <summary>
        /// 小计
        /// </summary>
        public Single SmallTotal { get; set; }


        /// <summary>
        /// CardSum totals CardNum but is typed Single while CardNum is Int32.
        /// </summary>
        public Single CardSum{get;set;}

        public Single NightsSum{ get; set; }

        public Single RoomFeeSum { get; set; }

        public Single OtherFeeSum { get; set; }

        /// <summary>
        /// TotalSum is the total of SmallTotal over all rows.
        /// </summary>
        public Single TotalSum { get; set; }


    }
}

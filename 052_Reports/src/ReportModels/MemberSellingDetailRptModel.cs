using System;

namespace Reports.ReportModels
{
    /// <summary>
    /// 会员卡销售明细报表
    /// </summary>
    public class MemberSellingDetailRptModel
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
        /// 卡号
        /// </summary>
        public String CardNo { get; set; }
        /// <summary>
        /// 间夜
        /// </summary>
        public Single Nights { get; set; }
        /// <summary>
        /// 房费
        /// </summary>
        public Single RoomFee { get; set; }
        /// <summary>
        /// 其他
        /// </summary>
        public Single Other { get; set; }
        /// <summary>
        /// 小计
        /// </summary>
        public Single SmallTotal { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        public String Name { get; set; }
        /// <summary>
        /// 电话
        /// </summary>
        public String Tel { get; set; }
        /// <summary>
        /// 卡名称
        /// </summary>
        public String CardType { get; set; }
        /// <summary>
        /// 售卡日期
        /// </summary>
        public DateTime SellDate { get; set; }
        /// <summary>
        /// 售卡地点
        /// </summary>
        public String SellPlace { get; set; }


        /// <summary>
        /// Totals across all cards, repeated on every row for the footer; TotalOfCard is the only
        /// Int32 among them.
        /// </summary>
        public Int32 TotalOfCard { get; set; }

        public Single TotalOfNights { get; set; }

        public Single TotalOfRoomfee { get; set; }

        public Single TotalOfOther { get; set; }

        /// <summary>
        /// Sum is the total of SmallTotal over all rows.
        /// </summary>
        public Single Sum { get; set; }


    }
}

using System;

namespace Reports.ReportModels
{
    /// <summary>
    /// 根据客源分析入住情况model
    /// </summary>
    public class CheckinAnalysisByGuestSourceModel
    {
        /// <summary>
        /// 记录时间
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime  SatrtTime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime{ get; set; }

        /// <summary>
        /// 当天房数
        /// </summary>
        public Int32 DayFS { get; set; }

        /// <summary>
        /// 当月房数
        /// </summary>
        public Int32 MonthFS { get; set; }

        #region 散客在住统计
        /// <summary>
        /// 散客夜数
        /// </summary>
        public Single SKNights { get; set; }
        /// <summary>
        /// 散客出租率
        /// </summary>
        public Single SKRentRate { get; set; }
        /// <summary>
        /// 散客收入
        /// </summary>
        public Decimal SKRevenues { get; set; }
        /// <summary>
        /// 散客平均房价
        /// </summary>
        public Decimal SKAverageFJ { get; set; }

        /// <summary>
        /// 散客当天夜数
        /// </summary>
        public Single SKNightsDY { get; set; }
        /// <summary>
        /// 散客当天出租率
        /// </summary>
        public Single SKRentRateDY { get; set; }
        /// <summary>
        /// 散客当天收入
        /// </summary>
        public Decimal SKRevenuesDY { get; set; }
        /// <summary>
        /// 散客当天平均房价
        /// </summary>
        public Decimal SKAverageFJDY { get; set; }

        /// <summary>
        /// 会议夜数
        /// </summary>
        public Single HYNights { get; set; }
        /// <summary>
        /// 会议出租率
        /// </summary>
        public Single HYRentRate { get; set; }
        /// <summary>
        /// 会议收入
        /// </summary>
        public Decimal HYRevenues { get; set; }
        /// <summary>
        /// 会议平均房价
        /// </summary>
        public Decimal HYAverageFJ { get; set; }

        /// <summary>
        /// 会议当天夜数
        /// </summary>
        public Single HYNightsDY { get; set; }
        /// <summary>
        /// 会议当天出租率
        /// </summary>
        public Single HYRentRateDY { get; set; }
        /// <summary>
        /// 会议当天收入
        /// </summary>
        public Decimal HYRevenuesDY { get; set; }
        /// <summary>
        /// 会议当天平均房价
        /// </summary>
        public Decimal HYAverageFJDY { get; set; }

        /// <summary>
        /// 中介夜数
        /// </summary>
        public Single ZJNights { get; set; }
        /// <summary>
        /// 中介出租率
        /// </summary>
        public Single ZJRentRate { get; set; }
        /// <summary>
        /// 中介收入
        /// </summary>
        public Decimal ZJRevenues { get; set; }
        /// <summary>
        /// 中介平均房价
        /// </summary>
        public Decimal ZJAverageFJ { get; set; }

        /// <summary>
        /// 中介当天夜数
        /// </summary>
        public Single ZJNightsDY { get; set; }
        /// <summary>
        /// 中介当天出租率
        /// </summary>
        public Single ZJRentRateDY { get; set; }
        /// <summary>
        /// 中介当天收入
        /// </summary>
        public Decimal ZJRevenuesDY { get; set; }
        /// <summary>
        /// 中介当天平均房价
        /// </summary>
        public Decimal ZJAverageFJDY { get; set; }

        /// <summary>
        /// 单位夜数
        /// </summary>
        public Single DWNights { get; set; }
        /// <summary>
        /// 单位出租率
        /// </summary>
        public Single DWRentRate { get; set; }
        /// <summary>
        /// 单位收入
        /// </summary>
        public Decimal DWRevenues { get; set; }
        /// <summary>
        /// 单位平均房价
        /// </summary>
        public Decimal DWAverageFJ { get; set; }

        /// <summary>
        /// 单位当天夜数
        /// </summary>
        public Single DWNightsDY { get; set; }
        /// <summary>
        /// 单位当天出租率
        /// </summary>
        public Single DWRentRateDY { get; set; }
        /// <summary>
        /// 单位当天收入
        /// </summary>
        public Decimal DWRevenuesDY { get; set; }
        /// <summary>
        /// 单位当天平均房价
        /// </summary>
        public Decimal DWAverageFJDY { get; set; }

        /// <summary>
        /// 团队夜数
        /// </summary>
        public Single TNights { get; set; }
        /// <summary>
        /// 团队出租率
        /// </summary>
        public Single TRentRate { get; set; }
        /// <summary>
        /// 团队收入
        /// </summary>
        public Decimal TRevenues { get; set; }
        /// <summary>
        /// 团队平均房价
        /// </summary>
        public Decimal TAverageFJ { get; set; }

        /// <summary>
        /// 团队当天夜数
        /// </summary>
        public Single TNightsDY { get; set; }
        /// <summary>
        /// 团队当天出租率
        /// </summary>
        public Single TRentRateDY { get; set; }
        /// <summary>
        /// 团队当天收入
        /// </summary>
        public Decimal TRevenuesDY { get; set; }
        /// <summary>
        /// 团队当天平均房价
        /// </summary>
        public Decimal TAverageFJDY { get; set; }
        #endregion

    }
}

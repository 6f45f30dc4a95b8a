using System;
using MELREVIO.Server.Models.Hotel;

namespace Reports.ReportModels
{
    /// <summary>
    /// 客房经营分析detail
    /// </summary>
    class ChamberBusinessAnalysisRptModel
    {
        /// <summary>
        /// 时间
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// 房型
        /// </summary>
        public String HouseType { get; set; }

        /// <summary>
        /// 房间数量
        /// </summary>
        public Single TotalRoom { get; set; }

        /// <summary>
        ///  房间数量
        /// </summary>
        public Single SumTotalRoom { get; set; }

        #region 当日
        /// <summary>
        /// 当日入住间夜数
        /// </summary>
        public Single DailyNights { get; set; }

        /// <summary>
        /// 当日客房出租率
        /// </summary>
        public Single DRentalRate { get; set; }

        /// <summary>
        /// 当日房费收入
        /// </summary>
        public Decimal DRoomCharge { get; set; }

        /// <summary>
        /// 当日平均房价
        /// </summary>
        public Decimal DAveragePrice { get; set; }

        #endregion

        #region 本月
        /// <summary>
        /// 本月入住间夜数
        /// </summary>
        public Single MonthlyNights { get; set; }

        /// <summary>
        /// 本月客房出租率
        /// </summary>
        public Single MRentalRate { get; set; }

        /// <summary>
        /// 本月房费收入
        /// </summary>
        public Decimal MRoomCharge { get; set; }

        /// <summary>
        /// 本月平均房价
        /// </summary>
        public Decimal MAveragePrice { get; set; }

        #endregion

        #region 年至今
        /// <summary>
        /// 年至今入住间夜数
        /// </summary>
        public Single YearlyNights { get; set; }

        /// <summary>
        /// 年至今客房出租率
        /// </summary>
        public Single YRentalRate { get; set; }

        /// <summary>
        /// 年至今房费收入
        /// </summary>
        public Decimal YRoomCharge { get; set; }

        /// <summary>
        /// 年至今平均房价
        /// </summary>
        public Decimal YAveragePrice { get; set; }

        #endregion

        #region 当日合计

        /// <summary>
        /// 当日合计入住间夜数
        /// </summary>
        public Single DTotalNights { get; set; }

        /// <summary>
        /// 当日合计客房出租率
        /// </summary>
        public Single DTotalRate { get; set; }

        /// <summary>
        /// 当日合计房费收入
        /// </summary>
        public Decimal DTotalCharge { get; set; }

        /// <summary>
        /// 当日合计平均房价
        /// </summary>
        public Decimal DTotalPrice { get; set; }

        #endregion

        #region 本月合计
        /// <summary>
        /// 本月合计入住间夜数
        /// </summary>
        public Single MTotalNights { get; set; }

        /// <summary>
        /// 本月合计客房出租率
        /// </summary>
        public Single MTotalRate { get; set; }

        /// <summary>
        /// 本月合计房费收入
        /// </summary>
        public Decimal MTotalCharge { get; set; }

        /// <summary>
        /// 本月合计平均房价
        /// </summary>
        public Decimal MTotalPrice { get; set; }

        #endregion

        #region 年至今合计
        /// <summary>
        ///年至今合计入住间夜数
        /// </summary>
        public Single YTotalNights { get; set; }

        /// <summary>
        /// 年至今合计客房出租率
        /// </summary>
        public Single YTotalRate { get; set; }

        /// <summary>
        /// 年至今合计房费收入
        /// </summary>
        public Decimal YTotalCharge { get; set; }

        /// <summary>
        /// 年至今合计平均房价
        /// </summary>
        public Decimal YTotalPrice { get; set; }

        #endregion

    }
}

using System;

namespace MELREVIO.Server.NewModel.Hotel
{
    /// <summary>
    /// One row per business date. All amounts are nullable, so a missing category stays null
    /// instead of 0.
    /// </summary>
    public class AnalysisIncomeRptModel
    {
        /// <summary>
        /// 营业日期
        /// </summary>
        public DateTime? BusinessDate { set; get; }
        /// <summary>
        /// 周
        /// </summary>
        public string BusinessWeek { set; get; }
        /// <summary>
        /// 房费收入
        /// </summary>
        public decimal? FF { set; get; }

        /// <summary>
        /// 客房餐饮
        /// </summary>
        public decimal? KFB { set; get; }

        /// <summary>
        /// 康乐
        /// </summary>
        public decimal? PC { set; get; }

        /// <summary>
        /// 会议收入
        /// </summary>
        public decimal? HY { set; get; }

        /// <summary>
        /// 洗衣收入
        /// </summary>
        public decimal? DH { set; get; }

        /// <summary>
        /// 粤厨收入
        /// </summary>
        public decimal? YC { set; get; }

        /// <summary>
        /// 快乐收入
        /// </summary>
        public decimal? KL { set; get; }

        /// <summary>
        /// 其它收入
        /// </summary>
        public decimal? QT { set; get; }

        /// <summary>
        /// 综合收入
        /// </summary>
        public decimal? ZSR { set; get; }
    }
}

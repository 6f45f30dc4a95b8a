using System;

namespace MELREVIO.Server.NewModel.Hotel
{
    /// <summary>
    /// 客栈会员入住分析-会员分析
    /// </summary>
    public class CheckinAnalysisByMemberModel
    {
        /// <summary>
        /// 统计日期
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// 入住日期上限
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// 入住日期下限
        /// </summary>
        public DateTime EndTime { get; set; }

        /// <summary>
        /// 入住人数
        /// </summary>
        public int? ZFS { get; set; }

        /// <summary>
        /// 入住天数
        /// </summary>
        public float Nights { get; set; }

        /// <summary>
        /// 开房率
        /// </summary>
        public float RentRate { get; set; }

        /// <summary>
        /// 总营收
        /// </summary>
        public decimal Revenues { get; set; }

        /// <summary>
        /// 平均房价
        /// </summary>
        public decimal? AverageFJ { get; set; }

        /// <summary>
        /// 会员等级
        /// </summary>
        public string MemberLevel { get; set; }

        /// <summary>
        /// 会员号
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 销售员
        /// </summary>
        public string SaleMan { get; set; }

        /// <summary>
        /// 所属分类
        /// </summary>
        public string ClassifyName { get; set; }

    }

}

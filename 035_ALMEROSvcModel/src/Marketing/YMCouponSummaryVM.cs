using System;

namespace ALMERO.SvcModel.Marketing
{
    /// <summary>
    /// Marked serializable so summaries can be copied or sent whole; nullable CouponType and dates
    /// mean a batch may have no type or validity window, while counts and Worth default to zero.
    /// </summary>
    [Serializable]
    public class YMCouponSummaryVM
    {
        /// <summary>
        /// 优惠券编号
        /// </summary>
        public string CouponBatchNo { get; set; }
        /// <summary>
        /// 优惠券名称
        /// </summary>
        public string CouponName { get; set; }
        /// <summary>
        /// 优惠券类型
        /// </summary>
        public System.Nullable<short> CouponType { get; set; }
        /// <summary>
        /// 优惠券类型名称
        /// </summary>
        public string CouponTypeName { get; set; }
        /// <summary>
        /// 面值
        /// </summary>
        public int Worth { get; set; }
        /// <summary>
        /// 总数
        /// </summary>
        public int TotalCount { get; set; }
        /// <summary>
        /// 已下发数量
        /// </summary>
        public int SendCount { get; set; }
        /// <summary>
        /// 已使用数量
        /// </summary>
        public int VerificationCount { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public Nullable<DateTime> BeginTime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public Nullable<DateTime> EndTime { get; set; }

        /// <summary>
        /// 酒店编号
        /// </summary>
        public string HotelCode { get; set; }

    }
}

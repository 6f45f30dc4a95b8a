using System;

namespace MELREVIO.Server.NewModel.Member
{
    /// <summary>
    /// 会员升级记录查询（报表）
    /// </summary>
    public class PromotLogDetailRpt
    {
        /// <summary>
        /// 卡号
        /// </summary>
        public string CardNo { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 原会员类型
        /// </summary>
        public string CardTypeOld { get; set; }
        /// <summary>
        /// 新会员类型
        /// </summary>
        public string CardTypeNew { get; set; }
        /// <summary>
        /// 积分
        /// </summary>
        public int? Point { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public decimal? Money { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 升级日期
        /// </summary>
        public DateTime? PromotionTime { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string Operator { get; set; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string SiteName { get; set; }
    }
}

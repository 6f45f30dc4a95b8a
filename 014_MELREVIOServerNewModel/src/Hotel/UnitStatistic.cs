namespace MELREVIO.Server.NewModel.Hotel
{
    /// <summary>
    /// 单位统计
    /// </summary>
    public class UnitStatistic
    {
        /// <summary>
        /// 客户类型
        /// </summary>
        public string CustomType {get; set;}

        /// <summary>
        /// 住房数
        /// </summary>
        public decimal Zjs { get; set; }

        /// <summary>
        /// 住用数
        /// </summary>
        public decimal Zysk { get; set; }

        /// <summary>
        /// 结算现金
        /// </summary>
        public decimal Jsxj { get; set; }

        /// <summary>
        /// 结算银行卡
        /// </summary>
        public decimal Jsyhk { get; set; }

        /// <summary>
        /// 结算支付宝
        /// </summary>
        public decimal Jsali { get; set; }

        /// <summary>
        /// 结算微信
        /// </summary>
        public decimal Jswx { get; set; }

        /// <summary>
        /// 结算会员卡
        /// </summary>
        public decimal Jshyk { get; set; }

        /// <summary>
        /// 结算应收卡
        /// </summary>
        public decimal Jsysk { get; set; }

        /// <summary>
        /// 结算预计
        /// </summary>
        public decimal Jsyj { get; set; }

        /// <summary>
        /// 结算免单
        /// </summary>
        public decimal Jsmd { get; set; }

        /// <summary>
        /// 结算其它
        /// </summary>
        public decimal Jsqt { get; set; }

        /// <summary>
        /// 预收卡现金
        /// </summary>
        public decimal Yskxj { get; set; }

        /// <summary>
        /// 预收卡银行卡
        /// </summary>
        public decimal Yskyhk { get; set; }

        /// <summary>
        /// 预收卡支付宝
        /// </summary>
        public decimal Yskali { get; set; }

        /// <summary>
        /// 预收卡微信
        /// </summary>
        public decimal Yskwx { get; set; }

        /// <summary>
        /// 预收卡支票
        /// </summary>
        public decimal Yskzp { get; set; }
    }
}

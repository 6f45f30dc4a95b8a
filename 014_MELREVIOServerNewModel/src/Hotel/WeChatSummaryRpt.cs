/*
 * Summary row of totals for one hotel: money and order counts for the Wechat and Member groups, a
 * card count and card amount, and stored-value counts and amounts. It also holds the time range
 * and the hotel and site codes the totals belong to. Every numeric field starts at 0, so a row
 * with no activity reports zeros instead of null, while the string and date fields start null. The
 * properties only pass values through, and none computes a total from the others.
 */
using System;

namespace MELREVIO.Server.NewModel.Hotel
{
    public class WeChatSummaryRpt
    {

        private string hotelname;
        public string HotelName
        {
            get { return this.hotelname; }
            set { this.hotelname = value; }
        }

        private decimal? wechatMoney = 0;

        /// <summary>
        /// 微信业务
        /// </summary>
        public decimal? WechatMoney
        {
            get { return this.wechatMoney; }
            set { this.wechatMoney = value; }
        }

        /// <summary>
        /// The counts use long? rather than int?, so they can hold values above int.MaxValue
        /// (2,147,483,647).
        /// </summary>
        private long? wechatOrderCounts = 0;

        /// <summary>
        /// 线上订单量
        /// </summary>
        public long? WechatOrderCounts
        {
            get { return this.wechatOrderCounts; }
            set { this.wechatOrderCounts = value; }
        }

        private decimal? memberMoney=0;

        /// <summary>
        /// 会员销售
        /// </summary>
        public decimal? MemberMoney
        {
            get { return this.memberMoney; }
            set { this.memberMoney = value; }
        }

        private long? memberOrderCounts=0;

        /// <summary>
        /// 会员次数
        /// </summary>
        public long? MemberOrderCounts
        {
            get { return this.memberOrderCounts; }
            set { this.memberOrderCounts = value; }
        }
        /// <summary>
        /// 发卡数量
        /// </summary>
        private long? cardNum=0;

        /// <summary>
        /// The summary text above is attached to the private cardNum field, not to this property,
        /// so tools that read XML docs show nothing for CardNum.
        /// </summary>
        public long? CardNum
        {
            get { return this.cardNum; }
            set { this.cardNum = value; }
        }

        private decimal? totalcardmonney=0;

        /// <summary>
        /// 销卡总金额
        /// </summary>
        public decimal? Totalcardmonney
        {
            get { return this.totalcardmonney; }
            set { this.totalcardmonney = value; }
        }
        /// <summary>
        /// This field backs the Counts property declared below the divider comment. Counts, Czmoney
        /// and Present form the stored-value group, kept apart from the card fields above.
        /// </summary>
        private long? counts=0;


        //------------------------------------对外后加字段--------------------
        /// <summary>
        /// 储值记录数量
        /// </summary>
        public long? Counts
        {
            get { return this.counts; }
            set { this.counts = value; }
        }

        private decimal? czmoney = 0;
        /// <summary>
        /// 储值总金额
        /// </summary>
        public decimal? Czmoney
        {
            get { return this.czmoney; }
            set { this.czmoney = value; }
        }
        private decimal? present = 0;
        /// <summary>
        /// 赠送总金额
        /// </summary>
        public decimal? Present
        {
            get { return this.present; }
            set { this.present = value; }
        }
        /// <summary>
        /// begintime and endTime have no initializer, so both stay null until set, and nothing here
        /// checks their order.
        /// </summary>
        private DateTime? begintime;
        public DateTime? BeginTime
        {
            get { return this.begintime; }
            set { this.begintime = value; }
        }

        private DateTime? endTime;
        public DateTime? EndTime
        {
            get { return this.endTime; }
            set { this.endTime = value; }
        }

        private string hotelCode;
        public string HotelCode
        {
            get { return this.hotelCode; }
            set { this.hotelCode = value; }
        }

        private string siteCode;
        public string SiteCode
        {
            get { return this.siteCode; }
            set { this.siteCode = value; }
        }

    }
}

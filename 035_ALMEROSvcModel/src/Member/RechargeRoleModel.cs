// 补写：首次提交缺少此类（ALMERO.SvcModel.Member.RechargeRoleModel），按调用方（009 SysConnect，022 IMemberService，027 SelfHelpToolForPayVM，035 MemberRechargeActionModel，042 RechargeActionViewModel、MemberConnect 等）写出。
using System;
using System.Collections.Generic;
using ALMERO.SvcModel.Marketing;

namespace ALMERO.SvcModel.Member
{
    /// <summary>
    /// 充值赠送方案（补写：原工程缺此类；按充值金额和卡类型向服务端查得的赠送金额、积分、
    /// 优惠券和礼品，只含调用方用到的成员）
    /// </summary>
    [Serializable]
    public class RechargeRoleModel
    {
        /// <summary>
        /// 充值金额（查询条件）
        /// </summary>
        public decimal? RechargeMoney { get; set; }

        /// <summary>
        /// 会员卡类型Id（查询条件）
        /// </summary>
        public int? CardTypeid { get; set; }

        public string HotelCode { get; set; }

        public string SiteCode { get; set; }

        public short? BusinessSource { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public string Operator { get; set; }

        /// <summary>
        /// 充值的会员
        /// </summary>
        public MemberModel Member { get; set; }

        /// <summary>
        /// 赠送金额
        /// </summary>
        public decimal? GiftMoney { get; set; }

        /// <summary>
        /// 赠送积分
        /// </summary>
        public int? GiftPoint { get; set; }

        private List<YMCouponManagement> _couponList;
        /// <summary>
        /// 赠送的优惠券（批次及张数），读时不为 null
        /// </summary>
        public List<YMCouponManagement> CouponList
        {
            get { return _couponList ?? (_couponList = new List<YMCouponManagement>()); }
            set { _couponList = value; }
        }

        private List<YMStockGift> _giftMList;
        /// <summary>
        /// 赠送的礼品，读时不为 null
        /// </summary>
        public List<YMStockGift> GiftMList
        {
            get { return _giftMList ?? (_giftMList = new List<YMStockGift>()); }
            set { _giftMList = value; }
        }
    }
}

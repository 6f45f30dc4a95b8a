using System;
using System.Collections.Generic;

namespace MELREVIO.Server.NewModel.Hotel
{
    /// <summary>
    /// This holds the three result sets of the combined report side by side. Each list starts as
    /// null and is never created here, so readers must handle null as well as empty.
    /// </summary>
    public class QueryComprehensinRpt
    {
        /// <summary>
        /// These are hotel rows. Their fields use the H prefix, the same names as the H fields of
        /// ComprehensiveRpt, except that the name field here is hotel_name and there it is
        /// hotelname.
        /// </summary>
        public List<HotelBusinessRpt> HotelBusinessRpt {get;set;}
        /// <summary>
        /// These are restaurant rows. Their fields use the C prefix, the same names as the C fields
        /// and ThirdSiteName of ComprehensiveRpt.
        /// </summary>
        public List<RestaurantBusinessRpt> RestaurantBusinessRpt {get;set;}
        /// <summary>
        /// These are merged rows that carry both the hotel (H) and restaurant (C) amounts in one
        /// object.
        /// </summary>
        public List<ComprehensiveRpt> ComprehensiveRpt { get; set; }
    }

    /// <summary>
    /// 综合
    /// </summary>
    public class ComprehensiveRpt
    {
        /// <summary>
        /// The overall range sits beside separate hotel (H) and restaurant (C) ranges, so the two
        /// halves of one row may cover different periods. All six are non-nullable DateTime and
        /// default to DateTime.MinValue when unset.
        /// </summary>
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        /// <summary>
        /// The hotel range goes with the H-prefixed amounts below.
        /// </summary>
        public DateTime HStartTime { get; set; }
        public DateTime HEndTime { get; set; }
        /// <summary>
        /// The restaurant range goes with the C-prefixed amounts below.
        /// </summary>
        public DateTime CStartTime { get; set; }
        public DateTime CEndTime { get; set; }

        #region 酒店

        /// <summary>
        /// 酒店名称
        /// </summary>
        public string hotelname { get; set; }

        /// <summary>
        /// 总收入
        /// </summary>
        public decimal? HincomeTotal { get; set; }

        /// <summary>
        /// 消费总计
        /// </summary>
        public decimal? HincomeCusume { get; set; }

        /// <summary>
        /// 优惠总计
        /// </summary>
        public decimal? HDiscounttotal { get; set; }

        /// <summary>
        /// 收款统计总计
        /// </summary>
        public decimal? HCollectionStatisticsTotal { get; set; }

        /// <summary>
        /// 现金
        /// </summary>
        public decimal? HCollectionStatisticCash { get; set; }

        /// <summary>
        /// 银行卡
        /// </summary>
        public decimal? HCollectionStatisticBank { get; set; }

        /// <summary>
        /// 支付宝
        /// </summary>
        public decimal? HCollectionStatisticAlipay { get; set; }

        /// <summary>
        /// 微信
        /// </summary>
        public decimal? HCollectionStatisticWeChat { get; set; }

        /// <summary>
        /// 支票
        /// </summary>
        public decimal? HCollectionStatisticCheck { get; set; }

        /// <summary>
        /// 会员
        /// </summary>
        public decimal? HCollectionStatisticMember { get; set; }

        /// <summary>
        /// 挂账单
        /// </summary>
        public decimal? HCollectionStatisticGuaAccount { get; set; }

        /// <summary>
        /// 免结
        /// </summary>
        public decimal? HCollectionStatisticFreeSingle { get; set; }

        /// <summary>
        /// 代金券
        /// </summary>
        public decimal? HCollectionStatisticCashcoupon { get; set; }

        /// <summary>
        /// 其它
        /// </summary>
        public decimal? HCollectionStatisticOther { get; set; }

        /// <summary>
        /// 第三方
        /// </summary>
        public decimal? HCollectionStatisticThird { get; set; }

        /// <summary>
        /// 会员消费
        /// </summary>
        public decimal? HMemberCosume { get; set; }

        /// <summary>
        /// 会员卡发行
        /// </summary>
        public decimal? HMemberCardNum { get; set; }

        /// <summary>
        /// 会员储值合计
        /// </summary>
        public decimal? HMemberStoreTotal { get; set; }

        /// <summary>
        /// 会员储值现金
        /// </summary>
        public decimal? HMemberStoreCash { get; set; }

        /// <summary>
        /// 会员储值支付宝
        /// </summary>
        public decimal? HMemberStoreAlipay { get; set; }

        /// <summary>
        /// 会员储值微信
        /// </summary>
        public decimal? HMemberStoreWechat { get; set; }

        /// <summary>
        /// 会员储值其它
        /// </summary>
        public decimal? HMemberStoreOther { get; set; }

        /// <summary>
        /// 会员储值积分
        /// </summary>
        public decimal? HMemberStoreGift { get; set; }

        /// <summary>
        /// 会员储值银行卡
        /// </summary>
        public decimal? HMemberStoreBank { get; set; }

        /// <summary>
        /// 单位结算收款合计
        /// </summary>
        public decimal? HUnitReceiptTotal { get; set; }

        /// <summary>
        /// 单位结算收款现金
        /// </summary>
        public decimal? HUnitCash { get; set; }

        /// <summary>
        /// 单位结算收款银行卡
        /// </summary>
        public decimal? HUnitBank { get; set; }

        /// <summary>
        /// 单位结算收款支票
        /// </summary>
        public decimal? HUnitcheck { get; set; }

        /// <summary>
        /// 单位结算收款支付宝
        /// </summary>
        public decimal? HUnitAlipay { get; set; }

        /// <summary>
        /// 单位结算收款微信
        /// </summary>
        public decimal? HUnitWeixin { get; set; }

        /// <summary>
        /// 单位结算收款其它
        /// </summary>
        public decimal? HUnitOther { get; set; }

        /// <summary>
        /// 转入应收合计
        /// </summary>
        public decimal? HTurnReceivableTotal { get; set; }

        /// <summary>
        /// 转入应收对内单位
        /// </summary>
        public decimal? HTurnReceivableUnit { get; set; }

        /// <summary>
        /// 转入应收协议单位
        /// </summary>
        public decimal? HTurnReceivableMedi { get; set; }

        /// <summary>
        /// 冲回收款合计
        /// </summary>
        public decimal? HReceiveRturnTotal { get; set; }

        /// <summary>
        /// 冲回收款现金
        /// </summary>
        public decimal? HCash { get; set; }

        /// <summary>
        /// 冲回收款银行卡
        /// </summary>
        public decimal? HBankcard { get; set; }

        /// <summary>
        /// 冲回收款支付宝
        /// </summary>
        public decimal? HAlipay { get; set; }

        /// <summary>
        /// 冲回收款微信
        /// </summary>
        public decimal? HWeixin { get; set; }

        /// <summary>
        /// 冲回收款支票
        /// </summary>
        public decimal? HCheck { get; set; }

        /// <summary>
        /// 预订金应收
        /// </summary>
        public decimal? HDestineReceivable { get; set; }

        /// <summary>
        /// 冲回收款其它
        /// </summary>
        public decimal? HOther { get; set; }

        #endregion

        #region 餐厅

        /// <summary>
        /// 餐厅名称
        /// </summary>
        public string restaurantname { get; set; }

        /// <summary>
        /// 总收入
        /// </summary>
        public decimal? CincomeTotal { get; set; }

        /// <summary>
        /// 消费总计
        /// </summary>
        public decimal? CincomeCusume { get; set; }

        /// <summary>
        /// 优惠总计
        /// </summary>
        public decimal? CDiscounttotal { get; set; }

        /// <summary>
        /// 收款统计总计
        /// </summary>
        public decimal? CCollectionStatisticsTotal { get; set; }

        /// <summary>
        /// 现金
        /// </summary>
        public decimal? CCollectionStatisticCash { get; set; }

        /// <summary>
        /// 银行卡
        /// </summary>
        public decimal? CCollectionStatisticBank { get; set; }

        /// <summary>
        /// 支付宝
        /// </summary>
        public decimal? CCollectionStatisticAlipay { get; set; }

        /// <summary>
        /// 微信
        /// </summary>
        public decimal? CCollectionStatisticWeChat { get; set; }

        /// <summary>
        /// 支票
        /// </summary>
        public decimal? CCollectionStatisticCheck { get; set; }

        /// <summary>
        /// 会员
        /// </summary>
        public decimal? CCollectionStatisticMember { get; set; }

        /// <summary>
        /// 挂账单
        /// </summary>
        public decimal? CCollectionStatisticGuaAccount { get; set; }

        /// <summary>
        /// 免结
        /// </summary>
        public decimal? CCollectionStatisticFreeSingle { get; set; }

        /// <summary>
        /// 代金券
        /// </summary>
        public decimal? CCollectionStatisticCashcoupon { get; set; }

        /// <summary>
        /// 其它
        /// </summary>
        public decimal? CCollectionStatisticOther { get; set; }

        /// <summary>
        /// 第三方
        /// </summary>
        public decimal? CCollectionStatisticThird { get; set; }

        /// <summary>
        /// 会员消费
        /// </summary>
        public decimal? CMemberCosume { get; set; }

        /// <summary>
        /// 会员卡发行
        /// </summary>
        public decimal? CMemberCardNum { get; set; }

        /// <summary>
        /// 会员储值合计
        /// </summary>
        public decimal? CMemberStoreTotal { get; set; }

        /// <summary>
        /// 会员储值现金
        /// </summary>
        public decimal? CMemberStoreCash { get; set; }

        /// <summary>
        /// 会员储值支付宝
        /// </summary>
        public decimal? CMemberStoreAlipay { get; set; }

        /// <summary>
        /// 会员储值微信
        /// </summary>
        public decimal? CMemberStoreWechat { get; set; }

        /// <summary>
        /// 会员储值其它
        /// </summary>
        public decimal? CMemberStoreOther { get; set; }

        /// <summary>
        /// 会员储值积分
        /// </summary>
        public decimal? CMemberStoreGift { get; set; }

        /// <summary>
        /// 会员储值银行卡
        /// </summary>
        public decimal? CMemberStoreBank { get; set; }

        /// <summary>
        /// 单位结算收款合计
        /// </summary>
        public decimal? CUnitReceiptTotal { get; set; }

        /// <summary>
        /// 单位结算收款现金
        /// </summary>
        public decimal? CUnitCash { get; set; }

        /// <summary>
        /// 单位结算收款银行卡
        /// </summary>
        public decimal? CUnitBank { get; set; }

        /// <summary>
        /// 单位结算收款支票
        /// </summary>
        public decimal? CUnitcheck { get; set; }

        /// <summary>
        /// 单位结算收款支付宝
        /// </summary>
        public decimal? CUnitAlipay { get; set; }

        /// <summary>
        /// 单位结算收款微信
        /// </summary>
        public decimal? CUnitWeixin { get; set; }

        /// <summary>
        /// 单位结算收款其它
        /// </summary>
        public decimal? CUnitOther { get; set; }

        /// <summary>
        /// 转入应收合计
        /// </summary>
        public decimal? CTurnReceivableTotal { get; set; }

        /// <summary>
        /// 转入应收对内单位
        /// </summary>
        public decimal? CTurnReceivableUnit { get; set; }

        /// <summary>
        /// 转入应收协议单位
        /// </summary>
        public decimal? CTurnReceivableMedi { get; set; }

        /// <summary>
        /// 冲回收款合计
        /// </summary>
        public decimal? CReceiveRturnTotal { get; set; }

        /// <summary>
        /// 冲回收款现金
        /// </summary>
        public decimal? CCash { get; set; }

        /// <summary>
        /// 冲回收款银行卡
        /// </summary>
        public decimal? CBankcard { get; set; }

        /// <summary>
        /// 冲回收款支付宝
        /// </summary>
        public decimal? CAlipay { get; set; }

        /// <summary>
        /// 冲回收款微信
        /// </summary>
        public decimal? CWeixin { get; set; }

        /// <summary>
        /// 冲回收款支票
        /// </summary>
        public decimal? CCheck { get; set; }

        /// <summary>
        /// 预订金应收
        /// </summary>
        public decimal? CDestineReceivable { get; set; }

        /// <summary>
        /// 冲回收款其它
        /// </summary>
        public decimal? COther { get; set; }
        #endregion

        /// <summary>
        /// 第三方来源
        /// </summary>
        public string ThirdSiteName { get; set; }

        /// <summary>
        /// This is a plain flag with no notification. It defaults to false, so rows are shown
        /// unless it is set.
        /// </summary>
        public bool IsHide { get; set; }
    }

    /// <summary>
    /// 酒店
    /// </summary>
    public class HotelBusinessRpt
    {
        /// <summary>
        /// 酒店名称
        /// </summary>
        public string hotel_name { get; set; }

        /// <summary>
        /// 总收入
        /// </summary>
        public decimal? HincomeTotal { get; set; }

        /// <summary>
        /// 消费总计
        /// </summary>
        public decimal? HincomeCusume { get; set; }

        /// <summary>
        /// 优惠总计
        /// </summary>
        public decimal? HDiscounttotal { get; set; }

        /// <summary>
        /// 收款统计总计
        /// </summary>
        public decimal? HCollectionStatisticsTotal { get; set; }

        /// <summary>
        /// 现金
        /// </summary>
        public decimal? HCollectionStatisticCash { get; set; }

        /// <summary>
        /// 银行卡
        /// </summary>
        public decimal? HCollectionStatisticBank { get; set; }

        /// <summary>
        /// 支付宝
        /// </summary>
        public decimal? HCollectionStatisticAlipay { get; set; }

        /// <summary>
        /// 微信
        /// </summary>
        public decimal? HCollectionStatisticWeChat { get; set; }

        /// <summary>
        /// 支票
        /// </summary>
        public decimal? HCollectionStatisticCheck { get; set; }

        /// <summary>
        /// 会员
        /// </summary>
        public decimal? HCollectionStatisticMember { get; set; }

        /// <summary>
        /// 挂账单
        /// </summary>
        public decimal? HCollectionStatisticGuaAccount { get; set; }

        /// <summary>
        /// 免结
        /// </summary>
        public decimal? HCollectionStatisticFreeSingle { get; set; }

        /// <summary>
        /// 代金券
        /// </summary>
        public decimal? HCollectionStatisticCashcoupon { get; set; }

        /// <summary>
        /// 其它
        /// </summary>
        public decimal? HCollectionStatisticOther { get; set; }

        /// <summary>
        /// 第三方
        /// </summary>
        public decimal? HCollectionStatisticThird { get; set; }

        /// <summary>
        /// 会员消费
        /// </summary>
        public decimal? HMemberCosume { get; set; }

        /// <summary>
        /// 会员卡发行
        /// </summary>
        public decimal? HMemberCardNum { get; set; }

        /// <summary>
        /// 会员储值合计
        /// </summary>
        public decimal? HMemberStoreTotal { get; set; }

        /// <summary>
        /// 会员储值现金
        /// </summary>
        public decimal? HMemberStoreCash { get; set; }

        /// <summary>
        /// 会员储值支付宝
        /// </summary>
        public decimal? HMemberStoreAlipay { get; set; }

        /// <summary>
        /// 会员储值微信
        /// </summary>
        public decimal? HMemberStoreWechat { get; set; }

        /// <summary>
        /// 会员储值其它
        /// </summary>
        public decimal? HMemberStoreOther { get; set; }

        /// <summary>
        /// 会员储值积分
        /// </summary>
        public decimal? HMemberStoreGift { get; set; }

        /// <summary>
        /// 会员储值银行卡
        /// </summary>
        public decimal? HMemberStoreBank { get; set; }

        /// <summary>
        /// 单位结算收款合计
        /// </summary>
        public decimal? HUnitReceiptTotal { get; set; }

        /// <summary>
        /// 单位结算收款现金
        /// </summary>
        public decimal? HUnitCash { get; set; }

        /// <summary>
        /// 单位结算收款银行卡
        /// </summary>
        public decimal? HUnitBank { get; set; }

        /// <summary>
        /// 单位结算收款支票
        /// </summary>
        public decimal? HUnitcheck { get; set; }

        /// <summary>
        /// 单位结算收款支付宝
        /// </summary>
        public decimal? HUnitAlipay { get; set; }

        /// <summary>
        /// 单位结算收款微信
        /// </summary>
        public decimal? HUnitWeixin { get; set; }

        /// <summary>
        /// 单位结算收款其它
        /// </summary>
        public decimal? HUnitOther { get; set; }

        /// <summary>
        /// 转入应收合计
        /// </summary>
        public decimal? HTurnReceivableTotal { get; set; }

        /// <summary>
        /// 转入应收对内单位
        /// </summary>
        public decimal? HTurnReceivableUnit { get; set; }

        /// <summary>
        /// 转入应收协议单位
        /// </summary>
        public decimal? HTurnReceivableMedi { get; set; }

        /// <summary>
        /// 冲回收款合计
        /// </summary>
        public decimal? HReceiveRturnTotal { get; set; }

        /// <summary>
        /// 冲回收款现金
        /// </summary>
        public decimal? HCash { get; set; }

        /// <summary>
        /// 冲回收款银行卡
        /// </summary>
        public decimal? HBankcard { get; set; }

        /// <summary>
        /// 冲回收款支付宝
        /// </summary>
        public decimal? HAlipay { get; set; }

        /// <summary>
        /// 冲回收款微信
        /// </summary>
        public decimal? HWeixin { get; set; }

        /// <summary>
        /// 冲回收款支票
        /// </summary>
        public decimal? HCheck { get; set; }

        /// <summary>
        /// 预订金应收
        /// </summary>
        public decimal? HDestineReceivable { get; set; }

        /// <summary>
        /// 冲回收款其它
        /// </summary>
        public decimal? HOther { get; set; }
    }

    /// <summary>
    /// 餐厅
    /// </summary>
    public class RestaurantBusinessRpt
    {
        /// <summary>
        /// 餐厅名称
        /// </summary>
        public string restaurantname { get; set; }

        /// <summary>
        /// 总收入
        /// </summary>
        public decimal? CincomeTotal { get; set; }

        /// <summary>
        /// 消费总计
        /// </summary>
        public decimal? CincomeCusume { get; set; }

        /// <summary>
        /// 优惠总计
        /// </summary>
        public decimal? CDiscounttotal { get; set; }

        /// <summary>
        /// 收款统计总计
        /// </summary>
        public decimal? CCollectionStatisticsTotal { get; set; }

        /// <summary>
        /// 现金
        /// </summary>
        public decimal? CCollectionStatisticCash { get; set; }

        /// <summary>
        /// 银行卡
        /// </summary>
        public decimal? CCollectionStatisticBank { get; set; }

        /// <summary>
        /// 支付宝
        /// </summary>
        public decimal? CCollectionStatisticAlipay { get; set; }

        /// <summary>
        /// 微信
        /// </summary>
        public decimal? CCollectionStatisticWeChat { get; set; }

        /// <summary>
        /// 支票
        /// </summary>
        public decimal? CCollectionStatisticCheck { get; set; }

        /// <summary>
        /// 会员
        /// </summary>
        public decimal? CCollectionStatisticMember { get; set; }

        /// <summary>
        /// 挂账单
        /// </summary>
        public decimal? CCollectionStatisticGuaAccount { get; set; }

        /// <summary>
        /// 免结
        /// </summary>
        public decimal? CCollectionStatisticFreeSingle { get; set; }

        /// <summary>
        /// 代金券
        /// </summary>
        public decimal? CCollectionStatisticCashcoupon { get; set; }

        /// <summary>
        /// 其它
        /// </summary>
        public decimal? CCollectionStatisticOther { get; set; }

        /// <summary>
        /// 第三方
        /// </summary>
        public decimal? CCollectionStatisticThird { get; set; }

        /// <summary>
        /// 会员消费
        /// </summary>
        public decimal? CMemberCosume { get; set; }

        /// <summary>
        /// 会员卡发行
        /// </summary>
        public decimal? CMemberCardNum { get; set; }

        /// <summary>
        /// 会员储值合计
        /// </summary>
        public decimal? CMemberStoreTotal { get; set; }

        /// <summary>
        /// 会员储值现金
        /// </summary>
        public decimal? CMemberStoreCash { get; set; }

        /// <summary>
        /// 会员储值支付宝
        /// </summary>
        public decimal? CMemberStoreAlipay { get; set; }

        /// <summary>
        /// 会员储值微信
        /// </summary>
        public decimal? CMemberStoreWechat { get; set; }

        /// <summary>
        /// 会员储值其它
        /// </summary>
        public decimal? CMemberStoreOther { get; set; }

        /// <summary>
        /// 会员储值积分
        /// </summary>
        public decimal? CMemberStoreGift { get; set; }

        /// <summary>
        /// 会员储值银行卡
        /// </summary>
        public decimal? CMemberStoreBank { get; set; }

        /// <summary>
        /// 单位结算收款合计
        /// </summary>
        public decimal? CUnitReceiptTotal { get; set; }

        /// <summary>
        /// 单位结算收款现金
        /// </summary>
        public decimal? CUnitCash { get; set; }

        /// <summary>
        /// 单位结算收款银行卡
        /// </summary>
        public decimal? CUnitBank { get; set; }

        /// <summary>
        /// 单位结算收款支票
        /// </summary>
        public decimal? CUnitcheck { get; set; }

        /// <summary>
        /// 单位结算收款支付宝
        /// </summary>
        public decimal? CUnitAlipay { get; set; }

        /// <summary>
        /// 单位结算收款微信
        /// </summary>
        public decimal? CUnitWeixin { get; set; }

        /// <summary>
        /// 单位结算收款其它
        /// </summary>
        public decimal? CUnitOther { get; set; }

        /// <summary>
        /// 转入应收合计
        /// </summary>
        public decimal? CTurnReceivableTotal { get; set; }

        /// <summary>
        /// 转入应收对内单位
        /// </summary>
        public decimal? CTurnReceivableUnit { get; set; }

        /// <summary>
        /// 转入应收协议单位
        /// </summary>
        public decimal? CTurnReceivableMedi { get; set; }

        /// <summary>
        /// 冲回收款合计
        /// </summary>
        public decimal? CReceiveRturnTotal { get; set; }

        /// <summary>
        /// 冲回收款现金
        /// </summary>
        public decimal? CCash { get; set; }

        /// <summary>
        /// 冲回收款银行卡
        /// </summary>
        public decimal? CBankcard { get; set; }

        /// <summary>
        /// 冲回收款支付宝
        /// </summary>
        public decimal? CAlipay { get; set; }

        /// <summary>
        /// 冲回收款微信
        /// </summary>
        public decimal? CWeixin { get; set; }

        /// <summary>
        /// 冲回收款支票
        /// </summary>
        public decimal? CCheck { get; set; }

        /// <summary>
        /// 预订金应收
        /// </summary>
        public decimal? CDestineReceivable { get; set; }

        /// <summary>
        /// 冲回收款其它
        /// </summary>
        public decimal? COther { get; set; }

        /// <summary>
        /// 第三方来源
        /// </summary>
        public string ThirdSiteName { get; set; }
    }
}

/*
 * Gives each report screen of the main client a fixed integer code and a Chinese display label.
 * Every member has an explicit value, and the values run without gaps from 1 to 132. Most members
 * have a System.ComponentModel Description attribute holding the label, which reflection-based
 * code can read. Values 1 to 3 are navigation and status bar slots and have no label.
 */
using System.ComponentModel;

namespace MELREVIO.Client.Main
{
    /// <summary>
    /// Every value is written out, so reordering members keeps their codes. A new member without a
    /// value takes the previous value plus one: appended after 132 it gets 133, but inserted
    /// mid-list it would share a code with the next member.
    /// </summary>
    public enum ReportViews
    {
        /// <summary>
        /// These three layout slots have no Description, so a label lookup on them finds no
        /// attribute.
        /// </summary>
        LS_TopNavReport = 1, LS_TopTwoNavReport = 2, LS_BottomStatusBarReport = 3,

        /// <summary>
        /// Entry for group-level reports (label means group reports).
        /// </summary>
        [Description("集团报表")]
        LS_GroupReportCenter = 4,

        /// <summary>
        /// Entry for store-level reports. RoomsViews declares a member with the same name and value
        /// 14, so converting between the two enums by integer does not map ReportCenter to
        /// ReportCenter.
        /// </summary>
        [Description("门店报表")]
        ReportCenter = 5,

        /// <summary>
        /// Composite report entry. Values 7 to 20 have labels starting with the composite prefix,
        /// and several have a store twin without it further down, such as 8 and 99 for the
        /// breakfast voucher daily report.
        /// </summary>
        [Description("综合报表")]
        SynthesisReportView=6,

        [Description("综合-综合日报")]
        GenerateComprechensiveDayRpt = 7,

        [Description("综合-早餐券发放日报")]
        SynthesisBreakFastDayReport=8,

        [Description("综合-早餐券发放明细表")]
        SynthesisBreakFastSendReport=9,

        [Description("综合-早餐券回收明细表")]
        SynthesisBreakFastRecycleRpt=10,

        [Description("综合-会员消费汇总表")]
        MemberConsumeSummary=11,

        [Description("综合-会员消费明细表")]
        MemberConsumeDetail=12,

        /// <summary>
        /// This is the store version of value 14 just below, which has the same label plus the
        /// composite prefix.
        /// </summary>
        [Description("会员换卡明细表")]
        MemberChangeCardDetailRptView=13,

        [Description("综合-会员换卡明细表")]
        MemberChangeCardDetailComRptView=14,

        [Description("综合-会员卡充值明细表")]
        MemberChargeDetailComRptView=15,

        [Description("综合-会员卡支付汇总表")]
        MemberCardPaySummary=16,

        [Description("综合-会员卡支付明细表")]
        MemberCardPayDetail=17,

        [Description("综合-单位挂账明细表")]
        UnitGuaDetailRptView=18,
        [Description("综合-单位挂账汇总表")]
        UnitGuaRptView = 19,

        [Description("综合-单位收款汇总表")]
        UnitCollectionRptView=20,

        /// <summary>
        /// Values 21 to 24 cover change, reversal adjustment, free-of-charge bill and room-rate
        /// discount reports.
        /// </summary>
        [Description("异动报表")]
        AnomalyReport=21,

       [Description("冲调报表")]
        AccountRedReport=22,

        [Description("免单报表")]
        AccountMDReport=23,

        [Description("房租折扣报表")]
        AccountFFZKReport=24,

        [Description("商品销售汇总")]
        GoodsSelaReport=25,

        [Description("商品销售明细")]
        GoodSealDetailReport=26,

        /// <summary>
        /// Values 27 to 33 share the salesperson prefix and split member, unit, unit goods and
        /// agency performance into detail and summary reports.
        /// </summary>
        [Description("销售员-会员业绩明细表")]
        MemberSellingDetailReport=27,

        [Description("销售员-会员业绩汇总表")]
        MemberSellingSummaryReport=28,

        [Description("销售员-单位业绩明细表")]
        UnitSalesDetailReport=29,

        [Description("销售员-单位业绩汇总表")]
        UnitSalesSummaryReport=30,

        [Description("销售员-单位商品业绩汇总表")]
        UnitCommoditySalesSummaryRpt=31,

        [Description("销售员-中介业绩明细表")]
        MediFeatDetailReport=32,
        [Description("销售员-中介业绩汇总表")]
        MediFeatSummaryReport = 33,

        [Description("前台业绩明细表")]
        CheckinFeatDetailReport=34,

        [Description("前台业绩汇总表")]
        CheckinFeatSummaryReport=35,

        /// <summary>
        /// Check-in analysis reports sit at 36 to 40 and again at 58 to 60, 63, 64 and 78, so a
        /// range check on values would not collect all of them.
        /// </summary>
        [Description("入住分析表(按客源)")]
        CheckinAnalysisByGuestSourceReport=36,

        [Description("入住时间段分析表(客源)")]
        CheckinAnalysisByGuestSourcePeriodReport=37,

        [Description("入住时间段分析表(房型)")]
        CheckinAnalysisByRoomtypePeriodRpt=38,

        [Description("入住时间段分析表(房间)")]
        CheckinAnalysisByRoomReport=39,

        [Description("入住分析表(按房型)")]
        CheckinAnalysisByRoomtypeReport=40,

        [Description("结账明细表")]
        AccountDetailReport=41,

        [Description("结账汇总表")]
        AccountSummaryReport=42,

        [Description("结账日报定制表")]
        AccountSummaryCustomizedReport=43,

        [Description("结账汇总表-自定义类明细")]
        OtherAccountDetailReport = 44,

        [Description("应收日报")]
        DailyReceiveableDetailReport=45,

        [Description("房型营业分析")]
        ChamberBusinessAnalysisReport=46,


        /// <summary>
        /// Values 47 to 49 are the daily, monthly and yearly business reports, and 51 is the
        /// business report for a chosen period.
        /// </summary>
        [Description("营业日报")]
        BusinessByDay=47,
        [Description("营业月报")]
        BusinessByMonth=48,
        [Description("营业年报")]
        BusinessReportByYear=49,

        [Description("总台营业收入明细报表")]
        CustomBusinessDetailRpt=50,

        [Description("营业时间段报表")]
        BusinessPeriodReport=51,

        /// <summary>
        /// Values 52 to 55 are shift handover details, combining settled or incurred amounts with
        /// grouping by item or by order.
        /// </summary>
        [Description("交班明细表(已结-按项目)")]
        CashReceiveDetailByShiftReport=52,

        [Description("交班明细表(发生-按项目)")]
        RightsAndResponseDetailByShiftReport=53,

        [Description("交班明细表(已结-按订单)")]
        ShiftSchedueByOrderReport=54,

        [Description("交班明细表(发生-按订单)")]
        CheckoutShiftSchedueByOrderReport = 55,

        [Description("房扫业绩明细表")]
        RoomCleanDetailReport=56,

        [Description("房扫业绩汇总表")]
        RoomCleanSummaryReport=57,

        [Description("入住分析表(按入住标准)")]
        CheckinAnalysisByCheckinStandand=58,

        [Description("入住时间段分析表(入住标准)")]
        CheckinAnalysisByCheckinStandandPeriodRpt=59,
        [Description("会员入住分析表")]
        CheckinAnalysisByMember=60,
        [Description("经理日报")]
        ManagerDaily=61,
        [Description("经理时间段报表")]
        ManagerPeriodRpt=62,
        [Description("单位入住分析表")]
        CheckinAnalysisByUnitReport=63,
        [Description("中介入住分析表")]
        CheckinAnalysisByMediReport=64,
        [Description("会员入住消费排行表")]
        MemberConsumptionRanking=65,
        [Description("客人入住消费排行表")]
        GuestConsumptionRanking=66,

        [Description("前台结算明细表")]
        FrontSettlementDetailReport=67,

        [Description("现金流明细表")]
        CashFlowDetailsReport=68,

        [Description("单位业绩汇总表")]
        UnitPerformanceTotalReport=69,

        [Description("销售员业绩汇总表")]
        SalesStaffPerformanceReport=70,

        [Description("单位挂账汇总表")]
        UnitBillSummaryReport=71,
        [Description("中介挂账汇总表")]
        MediBillSummaryReport=72,
        [Description("单位消费汇总表")]
        UnitConsumeSummaryReport=73,
        [Description("中介消费汇总表")]
        MediConsumeSummaryReport=74,
        [Description("会员结算月报")]
        MemberSettlementMonthReport=75,
        [Description("单位挂账明细表")]
        UnitGuaDetailReport=76,
        [Description("中介挂账明细表")]
        MediGuaDetailReport=77,
        [Description("入住分析表-按渠道")]
        CheckinAnalysisByChannel=78,

        [Description("微网站预订汇总表")]
        WechatReserverSummaryReport=79,

        [Description("官网预订汇总表")]
        WebsiteReserverSummaryReport=80,

        [Description("中央预订汇总表")]
        CentralReserverSummaryReport=81,

        [Description("接单员业绩汇总表")]
        ReceptionistReport=82,
        [Description("全天房订单明细表")]
        OrderByCheckinAlldayReport=83,
        [Description("钟点房订单明细表")]
        OrderByCheckinHourReport=84,
        [Description("特殊房订单明细表")]
        OrderByCheckinSpecialReport=85,
        [Description("免费房订单明细表")]
        OrderByCheckinFreeReport = 86,
        [Description("反结订单明细表")]
        FjOrderReport = 87,

        [Description("入住订单汇总表")]
        CheckInOrderTotalReport = 88,

        /// <summary>
        /// Values 89 to 92 carry the group prefix and mirror store reports such as the business
        /// daily report at 47.
        /// </summary>
        [Description("集团营业日报")]
        BusinessByLinkDay = 89,
        [Description("集团营业月报")]
        BusinessByLinkMonth = 90,
        [Description("集团营业时间段报表")]
        BusinessByLinkPeriodReport = 91,

        [Description("集团入住分析表(按客源)")]
        LinkAnalysisByGuestSourceReport = 92,

        [Description("会员卡销售明细表")]
        MemberCardSalesReprot = 93,

        [Description("会员卡支付明细表")]
        MemberCardConsumptionDetailsReport = 94,
        [Description("会员卡充值明细表")]
        MemberChargeDetailRptView = 95,

        [Description("会员积分明细表")]
        PointDetailRpt = 96,

        [Description("班结汇总表")]
        ShiftSummarizeReport = 97,

        [Description("接单员业绩明细表")]
        ReceivingReprot=98,

        /// <summary>
        /// Values 99 to 101 are the store versions of the composite breakfast voucher reports at 8
        /// to 10.
        /// </summary>
        [Description("早餐券发放日报")]
        BreakFastDayReport = 99,
        [Description("早餐券发放明细表")]
        BreakFastSendReport = 100,
        [Description("早餐券回收明细表")]
        BreakFastRecycleRpt = 101,

        [Description("会员卡消费统计表")]
         MemberConsumeTotal = 102,

        [Description("今日预离订单明细表")]
        TodayYLOrder = 103,

        /// <summary>
        /// This is the group version of the member card consumption statistics at 102.
        /// </summary>
        [Description("集团会员卡消费统计表")]
        LinkMemberConsumeTotal = 104,

        [Description("微订房支付汇总表")]
        WeChatSummaryByReport = 105,

        [Description("转账账务明细表")]
        AccountsTransferDetailReport = 106,

        [Description("拆分账务明细表")]
        SplitAccDetailsReport = 107,

        [Description("合并账务明细表")]
        MergeAccDetailsReport = 108,

        [Description("走结已结报表")]
        SettledAfterLeaveReport = 109,

        [Description("微订房支付统计明细表")]
        WeChatPayByDetailReport = 110,

        [Description("中介收款汇总表")]
        MediCollectionReport = 111,
        [Description("会员升级明细表")]
        MemPromDetailReport= 112,
        [Description("综合-会员升级明细表")]
        MemPromDetailComReport = 113,
        [Description("前台财务营收明细表")]
        FrontRevenueDetailRpt = 114,

        [Description("电话计费明细")]
        TelFeeDetailReport=115,

        [Description("今日预订明细表")]
        DetailsOfTodayReserveRpt=116,

        [Description("房态明细表")]
        RoomStateDetailRpt=117,

        [Description("第三方应收明细表")]
        AccountByThirdReport=118,

        [Description("团队账务汇总表")]
        TeamSummarizeRpt=119,
        /// <summary>
        /// The labels at 120 to 122 use full-width parentheses, unlike the ASCII parentheses in
        /// labels such as 36, so matching on label text must use the exact characters.
        /// </summary>
        [Description("团队账务统计表（按订单）")]
        TeamSummarizeByOrderRpt=120,
        [Description("团队账务统计表（按消费）")]
        TeamSummarizeByConsumeRpt=121,

        [Description("结账明细表（按营业项目）")]
        InvoicDetailAccountRpt=122,

        [Description("会员积分换房明细表")]
        PointExchRoomRpt=123,

        [Description("会员积分兑换明细表")]
        PointExchGiftRpt=124,
        [Description("会员卡支付年报")]
        MemberCardYearReport=125,

        [Description("中介挂账年报")]
        MediGuaYearReport = 126,

        [Description("单位挂账年报")]
        UnitGuaYearReport = 127,

        [Description("业主盈利分成报表")]
        CustomOwnerRoomDivideReport = 128,

        [Description("交班明细--本班权责表")]
        CustomShiftByReceiveDetailReport = 129,

        /// <summary>
        /// Values 130 and 131 form another composite and store pair, and RoomsViews declares the
        /// same names as 139 and 140.
        /// </summary>
        [Description("综合-前台结算分类汇总表")]
        FrontSettlementSummaryComReport = 130,

        [Description("前台结算分类汇总表")]
        FrontSettlementSummaryReport = 131,

        /// <summary>
        /// This is the highest value, 132. RoomsViews pairs this member with a composite
        /// counterpart at 141, but this enum has no such member.
        /// </summary>
        [Description("会员卡提现明细表")]
        MemberCashOutReport = 132,
    }
}

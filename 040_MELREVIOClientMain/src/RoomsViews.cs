using System.ComponentModel;

namespace MELREVIO.Client.Main
{
    /// <summary>
    /// 房务
    /// </summary>
    public enum RoomsViews
    {
        /// <summary>
        /// 二级导航
        /// </summary>
        TopNavFW = 1,
        /// <summary>
        /// 二级导航
        /// </summary>
        TopTwoNavFW = 2,
        /// <summary>
        /// 状态栏
        /// </summary>
        BottomStatusBarFW = 3,
        /// <summary>
        /// 房态
        /// </summary>
        [Description("房态")]
        RoomStateViewFW = 4,
        /// <summary>
        /// 房间信息
        /// </summary>
        [Description("房间管理")]
        RoomManageView = 5,
        /// <summary>
        /// 维修记录
        /// </summary>
         [Description("维修记录")]
        RepairRecordView = 6,
        /// <summary>
        /// 房态打印视图
        /// </summary>
         [Description("房态打印")]
        RoomStatePrintView = 7,
        /// <summary>
        /// 房态日志视图
        /// </summary>
         [Description("房态日志")]
        RoomLogView = 8,
        /// <summary>
        /// 房扫查询视图
        /// </summary>
         [Description("房扫查询")]
         RoomCleanQueryView = 9,
         /// <summary>
         /// 查房日志
         /// </summary>
         [Description("查房日志")]
         RoomCkLogView = 10,
        /// <summary>
        /// 客人物品管理
        /// </summary>
        [Description("客人物品管理")]
         GuestGoodsManagement = 11,
        /// <summary>
        /// 客人入住信息
        /// </summary>
        [Description("客人入住信息")]
         GuestCheckInfo = 12,
        /// <summary>
        /// 营业报表
        /// </summary>
        [Description("营业报表")]
        BusinessReports = 13,
        /// <summary>
        /// 报表中心
        /// </summary>
        [Description("报表中心")]
        ReportCenter=14,

        /// <summary>
        /// 综合报表
        /// </summary>
        [Description("综合报表")]
        SynthesisReportView = 15,
        /// <summary>
        /// 综合报表-综合日报
        /// </summary>
        [Description("综合-综合日报")] GenerateComprechensiveDayRpt = 16,
        /// <summary>
        /// 综合报表-早餐券发放日报
        /// </summary>
        [Description("综合-早餐券发放日报")]
        SynthesisBreakFastDayReport = 17,
        /// <summary>
        /// 综合报表-早餐券发放明细表
        /// </summary>
        [Description("综合-早餐券发放明细表")]
        SynthesisBreakFastSendReport=18,
        /// <summary>
        /// 综合报表-早餐券回收明细表
        /// </summary>
        [Description("综合-早餐券回收明细表")]
        SynthesisBreakFastRecycleRpt=19,
        /// <summary>
        /// 综合报表-会员消费汇总表
        /// </summary>
        [Description("综合-会员消费汇总表")]
        MemberConsumeSummary=20,
        /// <summary>
        /// 综合报表-会员消费明细表
        /// </summary>
        [Description("综合-会员消费明细表")]
        MemberConsumeDetail=21,
        /// <summary>
        /// 会员换卡明细表
        /// </summary>
        [Description("会员换卡明细表")]
        MemberChangeCardDetailRptView=22,
        /// <summary>
        /// 综合报表-会员换卡明细表
        /// </summary>
        [Description("综合-会员换卡明细表")]
        MemberChangeCardDetailComRptView=23,
        /// <summary>
        /// 综合报表-会员卡充值明细表
        /// </summary>
        [Description("综合-会员卡充值明细表")]
        MemberChargeDetailComRptView=24,
        /// <summary>
        /// 综合报表-会员卡支付汇总表
        /// </summary>
        [Description("综合-会员卡支付汇总表")]
        MemberCardPaySummary=25,
        /// <summary>
        /// 综合报表-会员卡支付明细表
        /// </summary>
        [Description("综合-会员卡支付明细表")]
        MemberCardPayDetail=26,
        /// <summary>
        /// 综合-单位挂账明细表
        /// </summary>
        [Description("综合-单位挂账明细表")]
        UnitGuaDetailRptView=27,
        /// <summary>
        /// 综合-单位挂账汇总表
        /// </summary>
        [Description("综合-单位挂账汇总表")]
        UnitGuaRptView=28,
        /// <summary>
        /// 综合-单位收款汇总表
        /// </summary>
        [Description("综合-单位收款汇总表")]
        UnitCollectionRptView=29,
        /// <summary>
        /// 异动报表
        /// </summary>
        [Description("异动报表")]
        AnomalyReport=30,
        /// <summary>
        /// 冲调报表
        /// </summary>
        [Description("冲调报表")]
        AccountRedReport=31,
        /// <summary>
        /// 免单报表
        /// </summary>
        [Description("免单报表")]
        AccountMDReport=32,
        /// <summary>
        /// 房租折扣报表
        /// </summary>
        [Description("房租折扣报表")]
        AccountFFZKReport=33,
        /// <summary>
        /// 商品销售汇总表
        /// </summary>
        [Description("商品销售汇总")]
        GoodsSelaReport=34,
        /// <summary>
        /// 商品销售明细表
        /// </summary>
        [Description("商品销售明细")]
        GoodSealDetailReport=35,
        /// <summary>
        /// 会员业绩明细表
        /// </summary>
        [Description("销售员-会员业绩明细表")]
        MemberSellingDetailReport=36,
        /// <summary>
        /// 会员业绩汇总表
        /// </summary>
        [Description("销售员-会员业绩汇总表")]
        MemberSellingSummaryReport=37,
        /// <summary>
        /// 单位业绩明细表
        /// </summary>
        [Description("销售员-单位业绩明细表")]
        UnitSalesDetailReport=38,
        /// <summary>
        /// 单位业绩汇总表
        /// </summary>
        [Description("销售员-单位业绩汇总表")]
        UnitSalesSummaryReport=39,
        /// <summary>
        /// 单位商品业绩汇总表
        /// </summary>
        [Description("销售员-单位商品业绩汇总表")]
        UnitCommoditySalesSummaryRpt=40,
        /// <summary>
        /// 中介业绩明细表
        /// </summary>
        [Description("销售员-中介业绩明细表")]
        MediFeatDetailReport=41,
        /// <summary>
        /// 中介业绩汇总表
        /// </summary>
        [Description("销售员-中介业绩汇总表")]
        MediFeatSummaryReport=42,
        /// <summary>
        /// 前台业绩明细表
        /// </summary>
        [Description("前台业绩明细表")]
        CheckinFeatDetailReport=43,
        /// <summary>
        /// 前台业绩汇总表
        /// </summary>
        [Description("前台业绩汇总表")]
        CheckinFeatSummaryReport=44,
        /// <summary>
        /// 入住分析表(按客源)
        /// </summary>
        [Description("入住分析表(按客源)")]
        CheckinAnalysisByGuestSourceReport=45,
        /// <summary>
        /// 入住时间段分析表(客源)
        /// </summary>
        [Description("入住时间段分析表(客源)")]
        CheckinAnalysisByGuestSourcePeriodReport=46,
        /// <summary>
        /// 入住时间段分析表(房型)
        /// </summary>
        [Description("入住时间段分析表(房型)")]
        CheckinAnalysisByRoomtypePeriodRpt=47,
        /// <summary>
        /// 入住时间段分析表(房间)
        /// </summary>
        [Description("入住时间段分析表(房间)")]
        CheckinAnalysisByRoomReport=48,
        /// <summary>
        /// 入住分析表(按房型)
        /// </summary>
        [Description("入住分析表(按房型)")]
        CheckinAnalysisByRoomtypeReport=49,
        /// <summary>
        /// 结账明细表
        /// </summary>
        [Description("结账明细表")]
        AccountDetailReport=50,
        /// <summary>
        /// 结账汇总表
        /// </summary>
        [Description("结账汇总表")]
        AccountSummaryReport=51,
        /// <summary>
        /// 结账日报定制表
        /// </summary>
        [Description("结账日报定制表")]
        AccountSummaryCustomizedReport=52,
        /// <summary>
        /// 结账汇总表正价类自定义明细
        /// </summary>
        [Description("结账汇总表-自定义类明细")]
        OtherAccountDetailReport=53,
        /// <summary>
        /// 应收日报
        /// </summary>
        [Description("应收日报")]
        DailyReceiveableDetailReport=54,
        /// <summary>
        /// 房型营业分析
        /// </summary>
        [Description("房型营业分析")]
        ChamberBusinessAnalysisReport=55,


        /// <summary>
        /// 营业日报
        /// </summary>
        [Description("营业日报")]
        BusinessByDay=56,
        /// <summary>
        /// 营业月报
        /// </summary>
        [Description("营业月报")]
        BusinessByMonth=57,
        /// <summary>
        /// 营业年报
        /// </summary>
        [Description("营业年报")]
        BusinessReportByYear=58,
        /// <summary>
        /// 总台营业收入明细报表
        /// </summary>
        [Description("总台营业收入明细报表")]
        CustomBusinessDetailRpt=59,
        /// <summary>
        /// 营业时间段报表
        /// </summary>
        [Description("营业时间段报表")]
        BusinessPeriodReport=60,
        /// <summary>
        /// 交班明细表(已结-按项目)
        /// </summary>
        [Description("交班明细表(已结-按项目)")]
        CashReceiveDetailByShiftReport=61,
        /// <summary>
        /// 交班明细表(发生-按项目)
        /// </summary>
        [Description("交班明细表(发生-按项目)")]
        RightsAndResponseDetailByShiftReport=62,
        /// <summary>
        /// 交班明细表(已结-按订单)
        /// </summary>
        [Description("交班明细表(已结-按订单)")]
        ShiftSchedueByOrderReport=63,
        /// <summary>
        /// 交班明细表(发生-按订单)
        /// </summary>
        [Description("交班明细表(发生-按订单)")]
        CheckoutShiftSchedueByOrderReport=64,
        /// <summary>
        /// 房扫业绩明细表
        /// </summary>
        [Description("房扫业绩明细表")]
        RoomCleanDetailReport=65,
        /// <summary>
        /// 房扫业绩汇总表
        /// </summary>
        [Description("房扫业绩汇总表")]
        RoomCleanSummaryReport=66,
        /// <summary>
        /// 入住分析表(按入住标准)
        /// </summary>
        [Description("入住分析表(按入住标准)")]
        CheckinAnalysisByCheckinStandand=67,
        /// <summary>
        /// 入住时间段分析表(入住标准)
        /// </summary>
        [Description("入住时间段分析表(入住标准)")]
        CheckinAnalysisByCheckinStandandPeriodRpt=68,
        /// <summary>
        /// This member has only a Description and no summary. Its value 69 is still given
        /// explicitly, as with its neighbours.
        /// </summary>
        [Description("会员入住分析表")]
        CheckinAnalysisByMember=69,
        /// <summary>
        /// 经理日报
        /// </summary>
        [Description("经理日报")]
        ManagerDaily=70,
        /// <summary>
        /// 经理时间段报表
        /// </summary>
        [Description("经理时间段报表")]
        ManagerPeriodRpt=71,
        /// <summary>
        /// 单位入住分析表
        /// </summary>
        [Description("单位入住分析表")]
        CheckinAnalysisByUnitReport=72,
        /// <summary>
        /// 中介入住分析表
        /// </summary>
        [Description("中介入住分析表")]
        CheckinAnalysisByMediReport=73,
        /// <summary>
        /// 前台结算明细表
        /// </summary>
        [Description("前台结算明细表")]
        FrontSettlementDetailReport=74,
        /// <summary>
        /// 单位业绩汇总表
        /// </summary>
        [Description("单位业绩汇总表")]
        UnitPerformanceTotalReport=75,
        /// <summary>
        /// 现金流明细表
        /// </summary>
        [Description("现金流明细表")]
        CashFlowDetailsReport=76,
        /// <summary>
        /// 会员入住消费排行表
        /// </summary>
        [Description("会员入住消费排行表")]
        MemberConsumptionRanking=77,
        /// <summary>
        /// 客人入住消费排行表
        /// </summary>
        [Description("客人入住消费排行表")]
        GuestConsumptionRanking=78,
        /// <summary>
        /// 销售员业绩汇总表
        /// </summary>
        [Description("销售员业绩汇总表")]
        SalesStaffPerformanceReport=79,
        /// <summary>
        /// 单位挂账明细表
        /// </summary>
        [Description("单位挂账明细表")]
        UnitGuaDetailReport=80,
        /// <summary>
        /// 中介挂账明细表
        /// </summary>
        [Description("中介挂账明细表")]
        MediGuaDetailReport=81,
        /// <summary>
        /// 单位挂账汇总表
        /// </summary>
        [Description("单位挂账汇总表")]
        UnitBillSummaryReport=82,
        /// <summary>
        /// 中介挂账汇总表
        /// </summary>
        [Description("中介挂账汇总表")]
        MediBillSummaryReport=83,
        /// <summary>
        /// 单位消费汇总表
        /// </summary>
        [Description("单位消费汇总表")]
        UnitConsumeSummaryReport=84,
        /// <summary>
        /// 中介消费汇总表
        /// </summary>
        [Description("中介消费汇总表")]
        MediConsumeSummaryReport=85,
        /// <summary>
        /// 会员结算月报
        /// </summary>
        [Description("会员结算月报")]
        MemberSettlementMonthReport=86,
        /// <summary>
        /// 入住分析表-按渠道
        /// </summary>
        [Description("入住分析表-按渠道")]
        CheckinAnalysisByChannel=87,
        /// <summary>
        /// 接单员业绩汇总表
        /// </summary>
        [Description("接单员业绩汇总表")]
        ReceptionistReport=88,
        /// <summary>
        /// 全天房订单明细表
        /// </summary>
        [Description("全天房订单明细表")]
        OrderByCheckinAlldayReport=89,
        /// <summary>
        /// 钟点房订单明细表
        /// </summary>
        [Description("钟点房订单明细表")]
        OrderByCheckinHourReport=90,
        /// <summary>
        /// 特殊房订单明细表
        /// </summary>
        [Description("特殊房订单明细表")]
        OrderByCheckinSpecialReport=91,
        /// <summary>
        /// 免费房订单明细表
        /// </summary>
        [Description("免费房订单明细表")]
        OrderByCheckinFreeReport=92,

        /// <summary>
        /// 今日预离订单明细表
        /// </summary>
        [Description("今日预离订单明细表")]
        TodayYLOrder=93,


        /// <summary>
        /// 反结订单明细表
        /// </summary>
        [Description("反结订单明细表")]
        FjOrderReport=94,

        /// <summary>
        /// 入住订单汇总表
        /// </summary>
        [Description("入住订单汇总表")]
        CheckInOrderTotalReport=95,

        /// <summary>
        /// 第三方应收明细表
        /// </summary>
        [Description("第三方应收明细表")]
        AccountByThirdReport=96,

        /// <summary>
        /// 会员卡销售明细表
        /// </summary>
        [Description("会员卡销售明细表")]
        MemberCardSalesReprot=97,
        /// <summary>
        /// 会员卡支付明细表
        /// </summary>
        [Description("会员卡支付明细表")]
        MemberCardConsumptionDetailsReport=98,


        /// <summary>
        /// 会员卡充值明细表
        /// </summary>
        [Description("会员卡充值明细表")]
        MemberChargeDetailRptView=99,
        /// <summary>
        /// 会员积分明细表
        /// </summary>
        [Description("会员积分明细表")]
        PointDetailRpt=100,
        /// <summary>
        /// 班结汇总表
        /// </summary>
        [Description("班结汇总表")]
        ShiftSummarizeReport=101,

        /// <summary>
        /// 接单员业绩明细表
        /// </summary>
        [Description("接单员业绩明细表")]
         ReceivingReprot=102,
        /// <summary>
        /// 早餐券发放日报
        /// </summary>
        [Description("早餐券发放日报")]
        BreakFastDayReport = 103,
        /// <summary>
        /// 早餐券发放明细表
        /// </summary>
        [Description("早餐券发放明细表")]
        BreakFastSendReport = 104,
        /// <summary>
        /// 早餐券回收明细表
        /// </summary>
        [Description("早餐券回收明细表")]
        BreakFastRecycleRpt = 105,

        /// <summary>
        ///  会员卡消费统计表
        /// </summary>
        [Description("会员卡消费统计表")]
         MemberConsumeTotal = 106,


        /// <summary>
        /// 预订金查询
        /// </summary>
        [Description("预订金查询")]
        QueryDepositWindow=107,

        /// <summary>
        /// 预授权查询
        /// </summary>
        [Description("预授权查询")]
        QueryPreAuthorizationWindow=108,

        /// <summary>
        /// 微订房汇总表
        /// </summary>
        [Description("微订房支付汇总表")]
        WeChatSummaryBySingleReport = 109,

        /// <summary>
        ///  转账账务明细表
        /// </summary>
        [Description("转账账务明细表")]
        AccountsTransferDetailReport = 110,

        /// <summary>
        /// 拆分账务明细表
        /// </summary>
        [Description("拆分账务明细表")]
        SplitAccDetailsReport = 111,

        /// <summary>
        ///合并账务明细表
        /// </summary>
        [Description("合并账务明细表")]
        MergeAccDetailsReport = 112,

        /// <summary>
        ///走结已结报表
        /// </summary>
        [Description("走结已结报表")]
        SettledAfterLeaveReport = 113,

        /// <summary>
        ///微订房支付统计明细表
        /// </summary>
        [Description("微订房支付统计明细表")]
        WeChatPayByDetailBySingleReport = 114,

        /// <summary>
        /// 会员积分换房明细表
        /// </summary>
        [Description("会员积分换房明细表")]
        PointExchRoomRpt=115,

        /// <summary>
        /// 结账明细表
        /// </summary>
        [Description("结账明细表（按营业项目）")]
        InvoicDetailAccountRpt=116,

        /// <summary>
        /// 会员积分兑换明细表
        /// </summary>
        [Description("会员积分兑换明细表")]
        PointExchGiftRpt=117,
        /// <summary>
        /// 团队账务汇总表
        /// </summary>
        [Description("团队账务汇总表")]
        TeamSummarizeRpt=118,
        /// <summary>
        /// 团队账务统计表(按订单)
        /// </summary>
        [Description("团队账务统计表（按订单）")]
        TeamSummarizeByOrderRpt=119,
        /// <summary>
        ///  团队账务统计表(按消费)
        /// </summary>
        [Description("团队账务统计表（按消费）")]
        TeamSummarizeByConsumeRpt=120,

        /// <summary>
        ///  房态明细表(按日期)
        /// </summary>
        [Description("房态明细表")]
        RoomStateDetailRpt=121,
        /// <summary>
        /// 远期房态报表
        /// </summary>
        [Description("远期房态报表")]
        RoomStateForwardReport=122,

        /// <summary>
        /// 中介收款汇总表
        /// </summary>
        [Description("中介收款汇总表")]
        MediCollectionReport=123,
        /// <summary>
        /// No value is given here, so this member takes 124, one more than MediCollectionReport at
        /// 123. If that earlier value changes or a member is inserted before this one, the number
        /// shifts and can collide with the explicit 126 below.
        /// </summary>
        [Description("会员升级明细表")]
        MemPromDetailReport,
        /// <summary>
        /// This member implicitly takes 125, which fills the gap before MemberCardYearReport at
        /// 126. Any shift in the preceding values would make it clash with 126.
        /// </summary>
        [Description("综合-会员升级明细表")]
        MemPromDetailComReport,
        /// <summary>
        /// 会员卡支付年报
        /// </summary>
        [Description("会员卡支付年报")]
        MemberCardYearReport=126,
        /// <summary>
        /// 综合-会员卡支付年报
        /// </summary>
        [Description("综合-会员卡支付年报")]
        MemberCardYearComReport=127,
        /// <summary>
        /// 单位挂账年报
        /// </summary>
        [Description("单位挂账年报")]
        UnitGuaYearReport=128,
        /// <summary>
        /// 综合-单位挂账年报
        /// </summary>
        [Description("综合-单位挂账年报")]
        UnitGuaYearComReport=129,
        /// <summary>
        /// 中介挂账挂账年报
        /// </summary>
        [Description("中介挂账年报")]
        MediGuaYearReport=130,

        /// <summary>
        /// 综合-优惠券汇总表
        /// </summary>
        [Description("综合-优惠券汇总表")]
        CouponSummaryRptView=131,

        /// <summary>
        ///综合-单位消费汇总表
        /// </summary>
        [Description("综合-单位消费汇总表")]
        UnitConsumeCollectComRptView=132,

        /// <summary>
        ///综合-单位消费年报
        /// </summary>
        [Description("综合-单位消费年报")]
        UnitConsumeYearComReport=133,

        /// <summary>
        ///交班明细--本班权责表
        /// </summary>
        [Description("交班明细--本班权责表")]
        CustomShiftByReceiveDetailReport=134,

        /// <summary>
        /// 前台财务营收明细表
        /// </summary>
        [Description("前台财务营收明细表")]
        FrontRevenueDetailRpt=135,
        /// <summary>
        /// 业主盈利分成报表
        /// </summary>
        [Description("业主盈利分成报表")]
        CustomOwnerRoomDivideReport=136,

        /// <summary>
        /// 电话计费明细
        /// </summary>
        [Description("电话计费明细")]
        TelFeeDetailReport=137,

        /// <summary>
        /// 今日预订明细表
        /// </summary>
        [Description("今日预订明细表")]
        DetailsOfTodayReserveRpt=138,

        /// <summary>
        /// 综合-前台结算分类汇总表
        /// </summary>
        [Description("综合-前台结算分类汇总表")]
        FrontSettlementSummaryComReport=139,
        /// <summary>
        /// 前台结算分类汇总表
        /// </summary>
        [Description("前台结算分类汇总表")]
        FrontSettlementSummaryReport=140,
        /// <summary>
        /// 综合-会员卡提现明细表
        /// </summary>
        [Description("综合-会员卡提现明细表")]
        MemberCashOutComReport=141,
        /// <summary>
        /// 会员卡提现明细表
        /// </summary>
        [Description("会员卡提现明细表")]
        MemberCashOutReport=142
    }
}

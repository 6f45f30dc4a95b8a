using System.ComponentModel;

namespace MELREVIO.Client.Main
{

    /// <summary>
    /// 营销菜单权限
    /// </summary>
    public enum MarketViews
    {
        /// <summary>
        /// 前厅顶部
        /// </summary>
        TopNavYX = 1,
        /// <summary>
        /// 前厅二级菜单
        /// </summary>
        TopTwoNavYX = 2,
        /// <summary>
        /// 前厅状态栏
        /// </summary>
        BottomStatusBarYX = 3,

        /// <summary>
        /// 营销首页
        /// </summary>
        [Description("首页")]
        MarketingMain = 4,

        /// <summary>
        /// 预订管理
        /// </summary>
        [Description("预订管理")]
        DestineOrderManagementView = 5,

        /// <summary>
        /// 排房查询
        /// </summary>
        [Description("排房查询")]
        DestineRoomView = 6,

        /// <summary>
        /// 远期房态
        /// </summary>
        [Description("远期房态")]
        ForwardRoomStateNew = 7,

        /// <summary>
        /// 积分规则
        /// </summary>
        [Description("积分规则")]
        AccruleView = 8,

        /// <summary>
        ///积分兑换规则
        /// </summary>
        [Description("积分兑换规则")]
        PointExchangeRuleView = 9,

        /// <summary>
        /// 充值赠送规则
        /// </summary>
        [Description("会员充值赠送")]
        RechargeRuleView = 10,

        /// <summary>
        /// 促销活动管理
        /// </summary>
        [Description("促销活动管理")]
        SalesActivityView = 11,

        /// <summary>
        /// 优惠券管理
        /// </summary>
        [Description("优惠券管理")]
        CouponManagementView = 12,

        /// <summary>
        /// 发放日志
        /// </summary>
        [Description("发放日志")]
        SendLogView = 13,

        /// <summary>
        /// 核销日志
        /// </summary>
        [Description("核销日志")]
        VerificateLogView = 14,

        /// <summary>
        /// 礼品管理
        /// </summary>
        [Description("礼品管理")]
        GiftManageView = 15,

        /// <summary>
        /// 礼品发放日志
        /// </summary>
        [Description("礼品发放日志")]
        GiftDistributionLogView = 16,

        /// <summary>
        /// 会员升级规则
        /// </summary>
        [Description("会员升级规则")]
        MemPromotionRuleView = 17,

        /// <summary>
        /// 会员积分活动
        /// </summary>
        [Description("会员积分活动")]
        MemberPointActivity = 18,

        /// <summary>
        /// 会员信息管理
        /// </summary>
        [Description("会员信息管理")]
        MemberInfoManageView = 19,

        /// <summary>
        /// 会员健康状况
        /// </summary>
        [Description("会员健康状况")]
        MemberHealthManage = 20,

        /// <summary>
        /// 会员消费查询
        /// </summary>
        [Description("会员消费查询")]
        MemberConsume = 21,

        /// <summary>
        /// 卡消费查询
        /// </summary>
        [Description("卡消费查询")]
        CardConsumeView = 22,

        /// <summary>
        /// 单位信息维护
        /// </summary>
        [Description("单位信息维护")]
        GuaUnitManageView = 23,

        /// <summary>
        /// 单位账务处理
        /// </summary>
        [Description("单位账务处理")]
        UnitAccHandleView = 24,

        /// <summary>
        /// 单位账务查询
        /// </summary>
        [Description("单位账务查询")]
        QueryGuaView = 25,

        /// <summary>
        /// 单位收款查询
        /// </summary>
        [Description("单位收款查询")]
        QueryUnitReceiptsView = 26,

        /// <summary>
        /// 中介信息维护
        /// </summary>
        [Description("中介信息维护")]
        IntermediaryView = 27,

        /// <summary>
        /// 中介账务处理
        /// </summary>
        [Description("中介账务处理")]
        IntermediarAccountProcessView = 28,

        /// <summary>
        /// 中介账务查询
        /// </summary>
        [Description("中介账务查询")]
        IntermediaryAccountQueryView = 29,

        /// <summary>
        /// 中介返佣管理
        /// </summary>
        [Description("中介返佣管理")]
        IntermediaryRakeBackView = 30,

        /// <summary>
        /// 中介收款查询
        /// </summary>
        [Description("中介收款查询")]
        IntermediarReceivablesQuery = 31,

        /// <summary>
        /// OTA账务处理
        /// </summary>
        [Description("OTA账务处理")]
        OTAAccountPrcessView = 32,

        /// <summary>
        /// 营业报表
        /// </summary>
        [Description("营业报表")]
        BusinessReports = 33,

        /// <summary>
        /// 报表中心
        /// </summary>
        [Description("报表中心")]
        ReportCenter = 34,

        /// <summary>
        /// 综合报表
        /// </summary>
        [Description("综合报表")]
        SynthesisReportView = 35,

        /// <summary>
        /// 综合-综合日报
        /// </summary>
        [Description("综合-综合日报")]
        GenerateComprechensiveDayRpt = 36,

        /// <summary>
        /// 综合-早餐券发放日报
        /// </summary>
        [Description("综合-早餐券发放日报")]
        SynthesisBreakFastDayReport = 37,

        /// <summary>
        /// 综合-早餐券发放明细表
        /// </summary>
        [Description("综合-早餐券发放明细表")]
        SynthesisBreakFastSendReport = 38,

        /// <summary>
        /// 综合-早餐券回收明细表
        /// </summary>
        [Description("综合-早餐券回收明细表")]
        SynthesisBreakFastRecycleRpt = 39,

        /// <summary>
        /// 综合-会员消费汇总表
        /// </summary>
        [Description("综合-会员消费汇总表")]
        MemberConsumeSummary = 40,

        /// <summary>
        /// 综合-会员消费明细表
        /// </summary>
        [Description("综合-会员消费明细表")]
        MemberConsumeDetail = 41,

        /// <summary>
        /// 会员换卡明细表
        /// </summary>
        [Description("会员换卡明细表")]
        MemberChangeCardDetailRptView = 42,

        /// <summary>
        /// 综合-会员换卡明细表
        /// </summary>
        [Description("综合-会员换卡明细表")]
        MemberChangeCardDetailComRptView = 43,

        /// <summary>
        /// 综合-会员卡充值明细表
        /// </summary>
        [Description("综合-会员卡充值明细表")]
        MemberChargeDetailComRptView = 44,

        /// <summary>
        /// 综合-会员卡支付汇总表
        /// </summary>
        [Description("综合-会员卡支付汇总表")]
        MemberCardPaySummary = 45,

        /// <summary>
        /// 综合-会员卡支付明细表
        /// </summary>
        [Description("综合-会员卡支付明细表")]
        MemberCardPayDetail = 46,


        /// <summary>
        /// 综合-单位挂账明细表
        /// </summary>
        [Description("综合-单位挂账明细表")]
        UnitGuaDetailRptView = 47,

        /// <summary>
        /// 综合-单位挂账汇总表
        /// </summary>
        [Description("综合-单位挂账汇总表")]
        UnitGuaRptView = 48,

        /// <summary>
        /// 综合-单位收款汇总表
        /// </summary>
        [Description("综合-单位收款汇总表")]
        UnitCollectionRptView = 49,



        /// <summary>
        /// 异动报表
        /// </summary>
        [Description("异动报表")]
        AnomalyReport = 50,

        /// <summary>
        /// 冲调报表
        /// </summary>
        [Description("冲调报表")]
        AccountRedReport = 51,

        /// <summary>
        /// 免单报表
        /// </summary>
        [Description("免单报表")]
        AccountMDReport = 52,

        /// <summary>
        /// 房租折扣报表
        /// </summary>
        [Description("房租折扣报表")]
        AccountFFZKReport = 53,

        /// <summary>
        /// 商品销售汇总
        /// </summary>
        [Description("商品销售汇总")]
        GoodsSelaReport = 54,

        /// <summary>
        /// 商品销售明细
        /// </summary>
        [Description("商品销售明细")]
        GoodSealDetailReport = 55,

        /// <summary>
        /// 销售员-会员业绩明细表
        /// </summary>
        [Description("销售员-会员业绩明细表")]
        MemberSellingDetailReport = 56,

        /// <summary>
        /// 销售员-会员业绩汇总表
        /// </summary>
        [Description("销售员-会员业绩汇总表")]
        MemberSellingSummaryReport = 57,

        /// <summary>
        /// 销售员-单位业绩明细表
        /// </summary>
        [Description("销售员-单位业绩明细表")]
        UnitSalesDetailReport = 58,

        /// <summary>
        /// 销售员-单位业绩汇总表
        /// </summary>
        [Description("销售员-单位业绩汇总表")]
        UnitSalesSummaryReport = 59,

        /// <summary>
        /// 销售员-单位商品业绩汇总表
        /// </summary>
        [Description("销售员-单位商品业绩汇总表")]
        UnitCommoditySalesSummaryRpt = 60,

        /// <summary>
        /// 销售员-中介业绩明细表
        /// </summary>
        [Description("销售员-中介业绩明细表")]
        MediFeatDetailReport = 61,

        /// <summary>
        /// 销售员-中介业绩汇总表
        /// </summary>
        [Description("销售员-中介业绩汇总表")]
        MediFeatSummaryReport = 62,

        /// <summary>
        /// 前台业绩明细表
        /// </summary>
        [Description("前台业绩明细表")]
        CheckinFeatDetailReport = 63,

        /// <summary>
        /// 前台业绩汇总表
        /// </summary>
        [Description("前台业绩汇总表")]
        CheckinFeatSummaryReport = 64,

        /// <summary>
        /// 入住分析表(按客源) 
        /// </summary>
        [Description("入住分析表(按客源)")]
        CheckinAnalysisByGuestSourceReport = 65,

        /// <summary>
        /// 入住时间段分析表(客源)
        /// </summary>
        [Description("入住时间段分析表(客源)")]
        CheckinAnalysisByGuestSourcePeriodReport = 66,

        /// <summary>
        /// 入住时间段分析表(房型)
        /// </summary>
        [Description("入住时间段分析表(房型)")]
        CheckinAnalysisByRoomtypePeriodRpt = 67,

        /// <summary>
        /// 入住时间段分析表(房间)
        /// </summary>
        [Description("入住时间段分析表(房间)")]
        CheckinAnalysisByRoomReport = 68,

        /// <summary>
        /// 入住分析表(按房型) 
        /// </summary>
        [Description("入住分析表(按房型)")]
        CheckinAnalysisByRoomtypeReport = 69,

        /// <summary>
        /// 结账明细表
        /// </summary>
        [Description("结账明细表")]
        AccountDetailReport = 70,

        /// <summary>
        /// 结账汇总表
        /// </summary>
        [Description("结账汇总表")]
        AccountSummaryReport = 71,

        /// <summary>
        /// 结账日报定制表
        /// </summary>
        [Description("结账日报定制表")]
        AccountSummaryCustomizedReport = 72,

        /// <summary>
        /// 结账汇总表-自定义类明细
        /// </summary>
        [Description("结账汇总表-自定义类明细")]
        OtherAccountDetailReport = 73,

        /// <summary>
        /// 应收日报
        /// </summary>
        [Description("应收日报")]
        DailyReceiveableDetailReport = 74,

        /// <summary>
        /// 房型营业分析
        /// </summary>
        [Description("房型营业分析")]
        ChamberBusinessAnalysisReport = 75,

        /// <summary>
        /// 营业日报
        /// </summary>
        [Description("营业日报")]
        BusinessByDay = 76,

        /// <summary>
        /// 营业月报
        /// </summary>
        [Description("营业月报")]
        BusinessByMonth = 77,

        /// <summary>
        /// 营业年报
        /// </summary>
        [Description("营业年报")]
        BusinessReportByYear = 78,

        /// <summary>
        /// 总台营业收入明细报表
        /// </summary>
        [Description("总台营业收入明细报表")]
        CustomBusinessDetailRpt = 79,

        /// <summary>
        /// 营业时间段报表
        /// </summary>
        [Description("营业时间段报表")]
        BusinessPeriodReport = 80,

        /// <summary>
        /// 交班明细表(已结-按项目)
        /// </summary>
        [Description("交班明细表(已结-按项目)")]
        CashReceiveDetailByShiftReport = 81,

        /// <summary>
        /// 交班明细表(发生-按项目)
        /// </summary>
        [Description("交班明细表(发生-按项目)")]
        RightsAndResponseDetailByShiftReport = 82,

        /// <summary>
        /// 交班明细表(已结-按订单)
        /// </summary>
        [Description("交班明细表(已结-按订单)")]
        ShiftSchedueByOrderReport = 83,

        /// <summary>
        /// 交班明细表(发生-按订单)
        /// </summary>
        [Description("交班明细表(发生-按订单)")]
        CheckoutShiftSchedueByOrderReport = 84,

        /// <summary>
        /// 房扫业绩明细表
        /// </summary>
        [Description("房扫业绩明细表")]
        RoomCleanDetailReport = 85,

        /// <summary>
        /// 房扫业绩汇总表
        /// </summary>
        [Description("房扫业绩汇总表")]
        RoomCleanSummaryReport = 86,

        /// <summary>
        /// 积分换房活动
        /// </summary>
        [Description("积分换房活动")]
        PointsExchRoomsEvent = 87,

        /// <summary>
        /// 入住分析表(按入住标准) 
        /// </summary>
        [Description("入住分析表(按入住标准)")]
        CheckinAnalysisByCheckinStandand = 88,

        /// <summary>
        /// 入住时间段分析表(入住标准)
        /// </summary>
        [Description("入住时间段分析表(入住标准)")]
        CheckinAnalysisByCheckinStandandPeriodRpt = 89,

        /// <summary>
        /// 会员入住分析表
        /// </summary>
        [Description("会员入住分析表")]
        CheckinAnalysisByMember = 90,

        /// <summary>
        /// 经理日报
        /// </summary>
        [Description("经理日报")]
        ManagerDaily = 91,

        /// <summary>
        /// 经理时间段报表
        /// </summary>
        [Description("经理时间段报表")]
        ManagerPeriodRpt = 92,

        /// <summary>
        /// 单位入住分析表
        /// </summary>
        [Description("单位入住分析表")]
        CheckinAnalysisByUnitReport = 93,

        /// <summary>
        /// 中介入住分析表
        /// </summary>
        [Description("中介入住分析表")]
        CheckinAnalysisByMediReport = 94,

        /// <summary>
        /// 前台结算明细表
        /// </summary>
        [Description("前台结算明细表")]
        FrontSettlementDetailReport = 95,

        /// <summary>
        /// 单位业绩汇总表
        /// </summary>
        [Description("单位业绩汇总表")]
        UnitPerformanceTotalReport = 96,

        /// <summary>
        /// 现金流明细表
        /// </summary>
        [Description("现金流明细表")]
        CashFlowDetailsReport = 97,

        /// <summary>
        /// 会员入住消费排行表
        /// </summary>
        [Description("会员入住消费排行表")]
        MemberConsumptionRanking = 98,

        /// <summary>
        /// 客人入住消费排行表
        /// </summary>
        [Description("客人入住消费排行表")]
        GuestConsumptionRanking = 99,

        /// <summary>
        /// 销售员业绩汇总表
        /// </summary>
        [Description("销售员业绩汇总表")]
        SalesStaffPerformanceReport = 100,

        /// <summary>
        /// 单位挂账明细表
        /// </summary>
        [Description("单位挂账明细表")]
        UnitGuaDetailReport = 101,

        /// <summary>
        /// 中介挂账明细表
        /// </summary>
        [Description("中介挂账明细表")]
        MediGuaDetailReport = 102,

        /// <summary>
        /// 单位挂账汇总表
        /// </summary>
        [Description("单位挂账汇总表")]
        UnitBillSummaryReport = 103,

        /// <summary>
        /// 中介挂账汇总表
        /// </summary>
        [Description("中介挂账汇总表")]
        MediBillSummaryReport = 104,

        /// <summary>
        /// 单位消费汇总表
        /// </summary>
        [Description("单位消费汇总表")]
        UnitConsumeSummaryReport = 105,

        /// <summary>
        /// 中介消费汇总表
        /// </summary>
        [Description("中介消费汇总表")]
        MediConsumeSummaryReport = 106,

        /// <summary>
        /// 会员结算月报
        /// </summary>
        [Description("会员结算月报")]
        MemberSettlementMonthReport = 107,

        /// <summary>
        /// 入住分析表-按渠道
        /// </summary>
        [Description("入住分析表-按渠道")]
        CheckinAnalysisByChannel = 108,

        /// <summary>
        /// 接单员业绩汇总表
        /// </summary>
        [Description("接单员业绩汇总表")]
        ReceptionistReport = 109,

        /// <summary>
        /// 全天房订单明细表
        /// </summary>
        [Description("全天房订单明细表")]
        OrderByCheckinAlldayReport = 110,

        /// <summary>
        /// 钟点房订单明细表
        /// </summary>
        [Description("钟点房订单明细表")]
        OrderByCheckinHourReport = 111,

        /// <summary>
        /// 特殊房订单明细表
        /// </summary>
        [Description("特殊房订单明细表")]
        OrderByCheckinSpecialReport = 112,

        /// <summary>
        /// 免费房订单明细表
        /// </summary>
        [Description("免费房订单明细表")]
        OrderByCheckinFreeReport = 113,

        /// <summary>
        /// 今日预离订单明细表
        /// </summary>
        [Description("今日预离订单明细表")]
        TodayYLOrder = 114,

        /// <summary>
        /// 反结订单明细表
        /// </summary>
        [Description("反结订单明细表")]
        FjOrderReport = 115,

        /// <summary>
        /// 入住订单汇总表
        /// </summary>
        [Description("入住订单汇总表")]
        CheckInOrderTotalReport = 116,

        /// <summary>
        /// 第三方应收明细表
        /// </summary>
        [Description("第三方应收明细表")]
        AccountByThirdReport = 117,

        /// <summary>
        /// 会员卡销售明细表
        /// </summary>
        [Description("会员卡销售明细表")]
        MemberCardSalesReprot = 118,

        /// <summary>
        /// 会员卡支付明细表
        /// </summary>
        [Description("会员卡支付明细表")]
        MemberCardConsumptionDetailsReport = 119,

        /// <summary>
        /// 会员卡充值明细表
        /// </summary>
        [Description("会员卡充值明细表")]
        MemberChargeDetailRptView = 120,

        /// <summary>
        /// 会员积分明细表
        /// </summary>
        [Description("会员积分明细表")]
        PointDetailRpt = 121,

        /// <summary>
        /// 班结汇总表
        /// </summary>
        [Description("班结汇总表")]
        ShiftSummarizeReport = 122,

        /// <summary>
        /// 接单员业绩明细表
        /// </summary>
        [Description("接单员业绩明细表")]
        ReceivingReprot = 123,

        /// <summary>
        /// 早餐券发放日报
        /// </summary>
        [Description("早餐券发放日报")]
        BreakFastDayReport = 124,

        /// <summary>
        /// 早餐券发放明细表
        /// </summary>
        [Description("早餐券发放明细表")]
        BreakFastSendReport = 125,

        /// <summary>
        /// 早餐券回收明细表
        /// </summary>
        [Description("早餐券回收明细表")]
        BreakFastRecycleRpt = 126,

        /// <summary>
        /// 会员卡消费统计表
        /// </summary>
        [Description("会员卡消费统计表")]
        MemberConsumeTotal = 127,

        /// <summary>
        /// 预订金查询
        /// </summary>
        [Description("预订金查询")]
        QueryDepositWindow = 128,

        /// <summary>
        /// 预授权查询
        /// </summary>
        [Description("预授权查询")]
        QueryPreAuthorizationWindow = 129,

        /// <summary>
        /// 微订房支付汇总表
        /// </summary>
        [Description("微订房支付汇总表")]
        WeChatSummaryBySingleReport = 130,
        /// <summary>
        /// 转账账务明细表
        /// </summary>
        [Description("转账账务明细表")]
        AccountsTransferDetailReport = 131,
        /// <summary>
        /// 拆分账务明细表
        /// </summary>
        [Description("拆分账务明细表")]
        SplitAccDetailsReport = 132,
        /// <summary>
        /// 合并账务明细表
        /// </summary>
        [Description("合并账务明细表")]
        MergeAccDetailsReport = 133,
        /// <summary>
        /// 走结已结报表
        /// </summary>
        [Description("走结已结报表")]
        SettledAfterLeaveReport = 134,
        /// <summary>
        /// 微订房支付统计明细表
        /// </summary>
        [Description("微订房支付统计明细表")]
        WeChatPayByDetailBySingleReport = 135,

        /// <summary>
        /// 会员积分换房明细表
        /// </summary>
        [Description("会员积分换房明细表")]
        PointExchRoomRpt = 136,

        /// <summary>
        /// 结账明细表（按营业项目）
        /// </summary>
        [Description("结账明细表（按营业项目）")]
        InvoicDetailAccountRpt = 137,

        /// <summary>
        /// 会员积分兑换明细表
        /// </summary>
        [Description("会员积分兑换明细表")]
        PointExchGiftRpt = 138,

        /// <summary>
        /// 团队账务汇总表
        /// </summary>
        [Description("团队账务汇总表")]
        TeamSummarizeRpt = 139,

        /// <summary>
        /// 团队账务统计表（按订单）
        /// </summary>
        [Description("团队账务统计表（按订单）")]
        TeamSummarizeByOrderRpt = 140,

        /// <summary>
        /// 团队账务统计表（按消费）
        /// </summary>
        [Description("团队账务统计表（按消费）")]
        TeamSummarizeByConsumeRpt = 141,

        /// <summary>
        /// 房态明细表
        /// </summary>
        [Description("房态明细表")]
        RoomStateDetailRpt = 142,

        /// <summary>
        /// 远期房态报表
        /// </summary>
        [Description("远期房态报表")]
        RoomStateForwardReport = 143,

        /// <summary>
        /// 中介收款汇总表
        /// </summary>
        [Description("中介收款汇总表")]
        MediCollectionReport = 144,

        /// <summary>
        /// 会员升级明细表
        /// </summary>
        [Description("会员升级明细表")]
        MemPromDetailReport = 145,

        /// <summary>
        /// 综合-会员升级明细表
        /// </summary>
        [Description("综合-会员升级明细表")]
        MemPromDetailComReport = 146,

        /// <summary>
        /// 会员卡支付年报
        /// </summary>
        [Description("会员卡支付年报")]
        MemberCardYearReport = 147,

        /// <summary>
        /// 综合-会员卡支付年报
        /// </summary>
        [Description("综合-会员卡支付年报")]
        MemberCardYearComReport = 148,

        /// <summary>
        /// 单位挂账年报
        /// </summary>
        [Description("单位挂账年报")]
        UnitGuaYearReport = 149,

        /// <summary>
        /// 综合-单位挂账年报
        /// </summary>
        [Description("综合-单位挂账年报")]
        UnitGuaYearComReport = 150,

        /// <summary>
        /// 中介挂账年报
        /// </summary>
        [Description("中介挂账年报")]
        MediGuaYearReport = 151,

        /// <summary>
        /// 综合-优惠券汇总表
        /// </summary>
        [Description("综合-优惠券汇总表")]
        CouponSummaryRptView = 152,

        /// <summary>
        /// 综合-单位消费汇总表
        /// </summary>
        [Description("综合-单位消费汇总表")]
        UnitConsumeCollectComRptView = 153,


        /// <summary>
        /// 综合-单位消费年报
        /// </summary>
        [Description("综合-单位消费年报")]
        UnitConsumeYearComReport = 154,

        /// <summary>
        /// 交班明细--本班权责表
        /// </summary>
        [Description("交班明细--本班权责表")]
        CustomShiftByReceiveDetailReport = 155,

        /// <summary>
        /// 前台财务营收明细表
        /// </summary>
        [Description("前台财务营收明细表")]
        FrontRevenueDetailRpt = 156,

        /// <summary>
        /// 电话计费明细
        /// </summary>
        [Description("电话计费明细")]
        TelFeeDetailReport = 157,

        /// <summary>
        /// 今日预订明细表
        /// </summary>
        [Description("今日预订明细表")]
        DetailsOfTodayReserveRpt = 158,

        /// <summary>
        /// 综合-前台结算分类汇总表
        /// </summary>
        [Description("综合-前台结算分类汇总表")]
        FrontSettlementSummaryComReport = 159,

        /// <summary>
        /// 前台结算分类汇总表
        /// </summary>
        [Description("前台结算分类汇总表")]
        FrontSettlementSummaryReport = 160,
        /// <summary>
        /// 会议预订
        /// </summary>
        [Description("会议预订")]
        DestineConferenceManagementView = 161,

        /// <summary>
        /// 远期管理
        /// </summary>
        [Description("远期管理")]
        ConferenceForwardView = 162,

        /// <summary>
        /// 综合-会员卡提现明细表
        /// </summary>
        [Description("综合-会员卡提现明细表")]
        MemberCashOutComReport = 163,

        /// <summary>
        /// 会员卡提现明细表
        /// </summary>
        [Description("会员卡提现明细表")]
        MemberCashOutReport = 164
    }
}

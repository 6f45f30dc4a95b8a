using System.ComponentModel;

namespace MELREVIO.Client.Main
{
    /// <summary>
    ///  主界面导航菜单视图枚举
    /// </summary>
    public enum GuestViews
    {
        #region 导航菜单视图

        /// <summary>
        /// 顶部导航视图
        /// </summary>
        LS_TopNavKR = 1,

        /// <summary>
        /// 第二层导航视图
        /// 说明：工作台显示时则隐藏该层 
        /// </summary>
        LS_TopTwoNavKR = 2,
        
        /// <summary>
        /// 底部状态条视图
        /// </summary>
        LS_BottomStatusBarKR = 3,

        #endregion

        #region 主界面内容显示区域（客人）
        /// <summary>
        /// 客人档案
        /// </summary>
        [Description("客人档案")]
        LS_MainGuest = 4,
        #endregion
    }


    /// <summary>
    /// 主界面导航菜单视图枚举(财务)
    /// </summary>
    public enum FinanceViews
    {
        #region 导航菜单视图

        /// <summary>
        /// 顶部导航视图
        /// </summary>
        TopNavFin = 1,

        /// <summary>
        /// 第二层导航视图
        /// 说明：工作台显示时则隐藏该层
        /// </summary>
        TopTwoNavFin = 2,

        /// <summary>
        /// 底部状态条视图
        /// </summary>
        BottomStatusBarFin = 3,

        #endregion

        #region 主界面内容显示区域（财务）

        /// <summary>
        /// 工作台主界面
        /// </summary>
        [Description("首页")]
        FinanceMain = 4,

        /// <summary>
        /// 团队管理视图
        /// </summary>
        [Description("团队管理")]
        TeamManagerView = 5,

        /// <summary>
        /// 订单查询视图
        /// </summary>
        [Description("订单查询")]
        OrderInquiry = 6,

        /// <summary>
        /// 营业日志视图
        /// </summary>
        [Description("营业日志")]
        BusinessLog = 7,

        /// <summary>
        /// 客账账户查询视图
        /// </summary>
        [Description("客账查询")]
        GuestAccInquiry = 8,

        /// <summary>
        /// 走结账户视图
        /// </summary>
        [Description("走结客人账务")]
        GoNodesGuestFolio = 9,

        /// <summary>
        /// 临时类账户视图
        /// </summary>
        [Description("非在住客账务")]
        TemporaryAcc = 10,

        /// <summary>
        /// 发票查询视图
        /// </summary>
        [Description("发票查询")]
        InvoiceManagement = 11,

        #endregion

        #region 会员管理
        /// <summary>
        /// 会员信息管理
        /// </summary>
        [Description("会员信息管理")]
        MemberInfoManageView = 12,

        /// <summary>
        /// 会员健康状况
        /// </summary>
        [Description("会员健康状况")]
        MemberHealthManage = 13,

        /// <summary>
        /// 会员消费查询
        /// </summary>
        [Description("会员消费查询")]
        MemberConsume = 14,

        /// <summary>
        /// 卡消费查询
        /// </summary>
        [Description("卡消费查询")]
        CardConsumeView = 15,
        #endregion

        #region  单位挂账
        /// <summary>
        /// 单位信息维护
        /// </summary>
        [Description("单位信息维护")]
        GuaUnitManageView = 16,

        /// <summary>
        /// 单位账务处理
        /// </summary>
        [Description("单位账务处理")]
        UnitAccHandleView = 17,

        /// <summary>
        /// 单位账套管理
        /// </summary>
        [Description("单位账套管理")]
        AccBookManageView = 18,

        /// <summary>
        /// 单位账务查询
        /// </summary>
        [Description("单位账务查询")]
        QueryGuaView = 19,

        /// <summary>
        /// 收款查询
        /// </summary>
        [Description("单位收款查询")]
        QueryUnitReceiptsView = 20, 
        #endregion

        #region  中介挂账

        /// <summary>
        /// 中介信息维护
        /// </summary>
        [Description("中介信息维护")]
        IntermediaryView = 21, //中介
        /// <summary>
        /// 中介账务处理
        /// </summary>
        [Description("中介账务处理")]
        IntermediarAccountProcessView = 22, //中介

        /// <summary>
        /// 中介账套管理
        /// </summary>
        [Description("中介账套管理")]
        MediAccountBookView = 23, //中介

        /// <summary>
        /// 中介账务查询
        /// </summary>
        [Description("中介账务查询")]
        IntermediaryAccountQueryView = 24, //中介

        /// <summary>
        /// 中介返佣
        /// </summary>
        [Description("中介返佣管理")]
        IntermediaryRakeBackView = 25, //中介

        /// <summary>
        /// 中介收款查询
        /// </summary>
        [Description("中介收款查询")]
        IntermediarReceivablesQuery = 26, //中介


        #endregion

        #region  OTA挂账

        /// <summary>
        ///  OTA挂账管理
        /// </summary>
        [Description("OTA账务处理")]
        OTAAccountPrcessView = 27, // OTA挂账管理
        #endregion

        #region 交班管理
        /// <summary>
        /// 交班数据查询
        /// </summary>
        [Description("交班数据查询")]
        ShiftDateQuery = 28,

        /// <summary>
        /// 交班账务查询
        /// </summary>
        [Description("交班账务查询")]
        ShiftAccountsQuery = 29,
        #endregion

        #region 报表中心
        /// <summary>
        /// 报表中心
        /// </summary>
        [Description("报表中心")]
        ReportCenter = 30,
        /// <summary>
        /// 综合报表
        /// </summary>
        [Description("综合报表")]
        SynthesisReportView = 31,
        /// <summary>
        /// 综合-综合日报
        /// </summary>
        [Description("综合-综合日报")]
        GenerateComprechensiveDayRpt = 32,
        /// <summary>
        /// 早餐券发放日报
        /// </summary>
        [Description("综合-早餐券发放日报")]
        SynthesisBreakFastDayReport = 33,
        /// <summary>
        /// 综合-早餐券发放明细表
        /// </summary>
        [Description("综合-早餐券发放明细表")]
        SynthesisBreakFastSendReport = 34,
        /// <summary>
        /// 综合-早餐券回收明细表
        /// </summary>
        [Description("综合-早餐券回收明细表")]
        SynthesisBreakFastRecycleRpt = 35,
        /// <summary>
        /// 会员消费汇总表
        /// </summary>
        [Description("综合-会员消费汇总表")]
        MemberConsumeSummary = 36,
        /// <summary>
        /// 综合-会员消费明细表
        /// </summary>
        [Description("综合-会员消费明细表")]
        MemberConsumeDetail = 37,
        /// <summary>
        /// 会员换卡明细表
        /// </summary>
        [Description("会员换卡明细表")]
        MemberChangeCardDetailRptView = 38,
        /// <summary>
        /// 综合-会员换卡明细表
        /// </summary>
        [Description("综合-会员换卡明细表")]
        MemberChangeCardDetailComRptView = 39,
        /// <summary>
        /// 综合-会员卡充值明细表
        /// </summary>
        [Description("综合-会员卡充值明细表")]
        MemberChargeDetailComRptView = 40,
        /// <summary>
        /// 综合-会员卡支付汇总表
        /// </summary>
        [Description("综合-会员卡支付汇总表")]
        MemberCardPaySummary = 41,
        /// <summary>
        /// 综合-会员卡支付明细表
        /// </summary>
        [Description("综合-会员卡支付明细表")]
        MemberCardPayDetail = 42,
        /// <summary>
        /// 综合-单位挂账明细表
        /// </summary>
        [Description("综合-单位挂账明细表")]
        UnitGuaDetailRptView = 43,
        /// <summary>
        /// 综合-单位挂账汇总表
        /// </summary>
        [Description("综合-单位挂账汇总表")]
        UnitGuaRptView = 44,
        /// <summary>
        /// 综合-单位收款汇总表
        /// </summary>
        [Description("综合-单位收款汇总表")]
        UnitCollectionRptView = 45,

        #region 营业报表
        /// <summary>
        /// 营业报表
        /// </summary>
        [Description("营业报表")]
        BusinessReports = 46,
        /// <summary>
        /// 异动报表
        /// </summary>
        [Description("异动报表")]
        AnomalyReport = 47,
        /// <summary>
        /// 冲调报表
        /// </summary>
        [Description("冲调报表")]
        AccountRedReport = 48,
        /// <summary>
        /// 免单报表
        /// </summary>
        [Description("免单报表")]
        AccountMDReport = 49,
        /// <summary>
        /// 房租折扣报表
        /// </summary>
        [Description("房租折扣报表")]
        AccountFFZKReport = 50,
        /// <summary>
        /// 商品销售汇总
        /// </summary>
        [Description("商品销售汇总")]
        GoodsSelaReport = 51,
        /// <summary>
        /// 商品销售明细
        /// </summary>
        [Description("商品销售明细")]
        GoodSealDetailReport = 52,
        /// <summary>
        /// 销售员-会员业绩明细表
        /// </summary>
        [Description("销售员-会员业绩明细表")]
        MemberSellingDetailReport = 53,
        /// <summary>
        /// 销售员-会员业绩汇总表
        /// </summary>
        [Description("销售员-会员业绩汇总表")]
        MemberSellingSummaryReport = 54,
        /// <summary>
        /// 销售员-单位业绩明细表
        /// </summary>
        [Description("销售员-单位业绩明细表")]
        UnitSalesDetailReport = 55,
        /// <summary>
        /// 销售员-单位业绩汇总表
        /// </summary>
        [Description("销售员-单位业绩汇总表")]
        UnitSalesSummaryReport = 56,
        /// <summary>
        /// 销售员-单位商品业绩汇总表
        /// </summary>
        [Description("销售员-单位商品业绩汇总表")]
        UnitCommoditySalesSummaryRpt = 57,
        /// <summary>
        /// 销售员-中介业绩明细表
        /// </summary>
        [Description("销售员-中介业绩明细表")]
        MediFeatDetailReport = 58,
        /// <summary>
        /// 销售员-中介业绩汇总表
        /// </summary>
        [Description("销售员-中介业绩汇总表")]
        MediFeatSummaryReport = 59,
        /// <summary>
        /// 前台业绩明细表
        /// </summary>
        [Description("前台业绩明细表")]
        CheckinFeatDetailReport = 60,
        /// <summary>
        /// 前台业绩汇总表
        /// </summary>
        [Description("前台业绩汇总表")]
        CheckinFeatSummaryReport = 61,
        /// <summary>
        /// 入住分析表(按客源)
        /// </summary>
        [Description("入住分析表(按客源)")]
        CheckinAnalysisByGuestSourceReport = 62,
        /// <summary>
        /// 入住时间段分析表(客源)
        /// </summary>
        [Description("入住时间段分析表(客源)")]
        CheckinAnalysisByGuestSourcePeriodReport = 63,
        /// <summary>
        /// 入住时间段分析表(房型)
        /// </summary>
        [Description("入住时间段分析表(房型)")]
        CheckinAnalysisByRoomtypePeriodRpt = 64,
        /// <summary>
        /// 入住时间段分析表(房间)
        /// </summary>
        [Description("入住时间段分析表(房间)")]
        CheckinAnalysisByRoomReport = 65,
        /// <summary>
        /// 入住分析表(按房型)
        /// </summary>
        [Description("入住分析表(按房型)")]
        CheckinAnalysisByRoomtypeReport = 66,
        /// <summary>
        /// 结账明细表
        /// </summary>
        [Description("结账明细表")]
        AccountDetailReport = 67,
        /// <summary>
        /// 结账汇总表
        /// </summary>
        [Description("结账汇总表")]
        AccountSummaryReport = 68,
        /// <summary>
        /// 结账日报定制表
        /// </summary>
        [Description("结账日报定制表")]
        AccountSummaryCustomizedReport = 69,
        /// <summary>
        /// 结账汇总表--自定义详细项目报表
        /// </summary>
        [Description("结账汇总表-自定义类明细")]
        OtherAccountDetailReport = 70,
        /// <summary>
        /// 应收日报
        /// </summary>
        [Description("应收日报")]
        DailyReceiveableDetailReport = 71,
        /// <summary>
        /// 房型营业分析
        /// </summary>
        [Description("房型营业分析")]
        ChamberBusinessAnalysisReport = 72,
        /// <summary>
        /// 营业日报
        /// </summary>
        [Description("营业日报")]
        BusinessByDay = 73,
        /// <summary>
        /// 营业月报
        /// </summary>
        [Description("营业月报")]
        BusinessByMonth = 74,
        /// <summary>
        /// 营业年报
        /// </summary>
        [Description("营业年报")]
        BusinessReportByYear = 75,
        /// <summary>
        /// 总台营业收入明细报表（自定义）
        /// </summary>
        [Description("总台营业收入明细报表")]
        CustomBusinessDetailRpt = 76,
        /// <summary>
        /// 营业时间段报表
        /// </summary>
        [Description("营业时间段报表")]
        BusinessPeriodReport = 77,
        /// <summary>
        /// 交班明细表
        /// </summary>
        [Description("交班明细表(已结-按项目)")]
        CashReceiveDetailByShiftReport = 78,
        /// <summary>
        /// 交班明细表
        /// </summary>
        [Description("交班明细表(发生-按项目)")]
        RightsAndResponseDetailByShiftReport = 79,
        /// <summary>
        /// 交班明细表(已结)
        /// </summary>
        [Description("交班明细表(已结-按订单)")]
        ShiftSchedueByOrderReport = 80,
        /// <summary>
        /// 交班明细表(发生)
        /// </summary>
        [Description("交班明细表(发生-按订单)")]
        CheckoutShiftSchedueByOrderReport = 81,
        /// <summary>
        /// 房扫业绩明细表
        /// </summary>
        [Description("房扫业绩明细表")]
        RoomCleanDetailReport = 82,
        /// <summary>
        /// 房扫业绩汇总表
        /// </summary>
        [Description("房扫业绩汇总表")]
        RoomCleanSummaryReport = 83,
        /// <summary>
        /// 入住分析表(按入住标准)
        /// </summary>
        [Description("入住分析表(按入住标准)")]
        CheckinAnalysisByCheckinStandand = 84,
        /// <summary>
        /// 入住时间段分析表(入住标准)
        /// </summary>
        [Description("入住时间段分析表(入住标准)")]
        CheckinAnalysisByCheckinStandandPeriodRpt = 85,
        /// <summary>
        /// 会员入住分析表
        /// </summary>
        [Description("会员入住分析表")]
        CheckinAnalysisByMember = 86,
        /// <summary>
        /// 经理日报
        /// </summary>
        [Description("经理日报")]
        ManagerDaily = 87,
        /// <summary>
        /// 经理时间段报表
        /// </summary>
        [Description("经理时间段报表")]
        ManagerPeriodRpt = 88,
        /// <summary>
        /// 入住分析表(单位)
        /// </summary>
        [Description("单位入住分析表")]
        CheckinAnalysisByUnitReport = 89,
        /// <summary>
        /// 入住分析表(中介)
        /// </summary>
        [Description("中介入住分析表")]
        CheckinAnalysisByMediReport = 90,
        /// <summary>
        /// 前台结算明细表
        /// </summary>
        [Description("前台结算明细表")]
        FrontSettlementDetailReport = 91,
        /// <summary>
        /// 单位业绩汇总表
        /// </summary>
        [Description("单位业绩汇总表")]
        UnitPerformanceTotalReport = 92,
        /// <summary>
        /// 销售员业绩汇总表
        /// </summary>
        [Description("销售员业绩汇总表")]
        SalesStaffPerformanceReport = 93,
        /// <summary>
        /// 现金流明细表
        /// </summary>
        [Description("现金流明细表")]
        CashFlowDetailsReport = 94,
        /// <summary>
        /// 会员入住消费排行表
        /// </summary>
        [Description("会员入住消费排行表")]
        MemberConsumptionRanking = 95,
        /// <summary>
        /// 客人入住消费排行表
        /// </summary>
        [Description("客人入住消费排行表")]
        GuestConsumptionRanking = 96,
        /// <summary>
        /// 单位挂账明细表
        /// </summary>
        [Description("单位挂账明细表")]
        UnitGuaDetailReport = 97,
        /// <summary>
        /// 中介挂账明细表
        /// </summary>
        [Description("中介挂账明细表")]
        MediGuaDetailReport = 98,
        /// <summary>
        /// 单位挂账汇总表
        /// </summary>
        [Description("单位挂账汇总表")]
        UnitBillSummaryReport = 99,
        /// <summary>
        /// 中介挂账汇总表
        /// </summary>
        [Description("中介挂账汇总表")]
        MediBillSummaryReport = 100,
        /// <summary>
        /// 单位消费汇总表
        /// </summary>
        [Description("单位消费汇总表")]
        UnitConsumeSummaryReport=101,
        /// <summary>
        /// 中介消费汇总表
        /// </summary>
        [Description("中介消费汇总表")]
        MediConsumeSummaryReport=102,
        /// <summary>
        /// 会员结算月报
        /// </summary>
        [Description("会员结算月报")]
        MemberSettlementMonthReport=103,
        /// <summary>
        /// 接单员业绩汇总表
        /// </summary>
        [Description("接单员业绩汇总表")]
        ReceptionistReport = 104,

        /// <summary>
        /// Every member from here on has an explicit value, so moving a member within the file
        /// leaves its number unchanged. A new view should take the next free number after the
        /// highest one in use rather than renumbering others, because two members with the same
        /// value would be indistinguishable as enum values.
        /// </summary>
        [Description("入住分析表-按渠道")]
        CheckinAnalysisByChannel = 105,
        /// <summary>
        /// The Description text is the display caption shown for this view. It need not be unique
        /// in principle, but several captions here differ only by a "综合-" prefix, so a copied entry
        /// should have its caption checked as well as its number.
        /// </summary>
        [Description("全天房订单明细表")]
        OrderByCheckinAlldayReport = 106,
        /// <summary>
        /// 钟点房入住明细
        /// </summary>
        [Description("钟点房订单明细表")]
        OrderByCheckinHourReport = 107,

        /// <summary>
        /// No summary block here, unlike most neighbours; the Description attribute is the only
        /// caption text for this member.
        /// </summary>
        [Description("特殊房订单明细表")]
        OrderByCheckinSpecialReport = 108,
        /// <summary>
        /// 免费房入住明细
        /// </summary>
        [Description("免费房订单明细表")]
        OrderByCheckinFreeReport = 109,

        /// <summary>
        /// The member name is used as it stands; the caption in the Description attribute is the
        /// readable label for this view.
        /// </summary>
        [Description("今日预离订单明细表")]
        TodayYLOrder = 110,
        /// <summary>
        /// 反结订单明细表
        /// </summary>
        [Description("反结订单明细表")]
        FjOrderReport = 111,

        /// <summary>
        /// Numbers in this region rise by one with no gaps so far; keeping that pattern makes a
        /// duplicated value easy to spot when adding members.
        /// </summary>
        [Description("入住订单汇总表")]
        CheckInOrderTotalReport = 112,

        /// <summary>
        /// Caption only, with no summary block; the member is identified in code by its name and
        /// value, the caption serves display.
        /// </summary>
        [Description("第三方应收明细表")]
        AccountByThirdReport = 113,
        /// <summary>
        /// The member name spelling is kept as is; renaming it would break every place that refers
        /// to the member by name, even though its value would stay 114.
        /// </summary>
        [Description("会员卡销售明细表")]
        MemberCardSalesReprot = 114,
        /// <summary>
        /// This caption is close to the "综合-会员卡支付明细表" entry at value 42; the two are separate
        /// members with different values, so choosing the wrong one opens a different view.
        /// </summary>
        [Description("会员卡支付明细表")]
        MemberCardConsumptionDetailsReport = 115,
        /// <summary>
        /// Pairs with the "综合-" variant at value 40; the prefixed and unprefixed captions belong to
        /// distinct members and must both stay.
        /// </summary>
        [Description("会员卡充值明细表")]
        MemberChargeDetailRptView = 116,
        /// <summary>
        /// Caption only, with no summary block; the Description text is what identifies this view
        /// in display.
        /// </summary>
        [Description("会员积分明细表")]
        PointDetailRpt = 117,
        /// <summary>
        /// Sits inside the report region even though shift handover also has its own region
        /// earlier, at values 28 and 29; the region directive only groups source text and does not
        /// affect the value.
        /// </summary>
        [Description("班结汇总表")]
        ShiftSummarizeReport = 118,
        /// <summary>
        /// 接单员业绩明细表
        /// </summary>
        [Description("接单员业绩明细表")]
        ReceivingReprot = 119,
        /// <summary>
        /// 早餐券发放日报
        /// </summary>
        [Description("早餐券发放日报")]
        BreakFastDayReport = 120,
        /// <summary>
        /// 早餐券发放明细表
        /// </summary>
        [Description("早餐券发放明细表")]
        BreakFastSendReport = 121,
        /// <summary>
        /// 早餐券回收明细表
        /// </summary>
        [Description("早餐券回收明细表")]
        BreakFastRecycleRpt = 122,
        /// <summary>
        /// 会员卡消费统计表
        /// </summary>
        [Description("会员卡消费统计表")]
        MemberConsumeTotal = 123,

        /// <summary>
        /// Although it is named as a window, it is listed in this enum with its own value and
        /// caption like the report views around it.
        /// </summary>
        [Description("预订金查询")]
        QueryDepositWindow = 124,
        /// <summary>
        /// Caption only, with no summary block; the value 125 continues the sequence without gaps.
        /// </summary>
        [Description("预授权查询")]
        QueryPreAuthorizationWindow = 125,
        /// <summary>
        /// 微订房支付汇总表
        /// </summary>
        [Description("微订房支付汇总表")]
        WeChatSummaryBySingleReport = 126,
        /// <summary>
        /// 转账账务明细表
        /// </summary>
        [Description("转账账务明细表")]
        AccountsTransferDetailReport = 127,
        /// <summary>
        /// 拆分账务明细表
        /// </summary>
        [Description("拆分账务明细表")]
        SplitAccDetailsReport = 128,
        /// <summary>
        /// 合并账务明细表
        /// </summary>
        [Description("合并账务明细表")]
        MergeAccDetailsReport = 129,
        /// <summary>
        /// 走结已结报表
        /// </summary>
        [Description("走结已结报表")]
        SettledAfterLeaveReport = 130,
        /// <summary>
        /// 微订房支付统计明细表
        /// </summary>
        [Description("微订房支付统计明细表")]
        WeChatPayByDetailBySingleReport = 131,
        /// <summary>
        /// 会员积分换房
        /// </summary>
        [Description("会员积分换房明细表")]
        PointExchRoomRpt = 132,
        /// <summary>
        /// 结账明细表（按营业项目）
        /// </summary>
        [Description("结账明细表（按营业项目）")]
        InvoicDetailAccountRpt = 133,
        /// <summary>
        /// 会员积分兑换
        /// </summary>
        [Description("会员积分兑换明细表")]
        PointExchGiftRpt = 134,
        /// <summary>
        /// 团队账务汇总表
        /// </summary>
        [Description("团队账务汇总表")]
        TeamSummarizeRpt = 135,
        /// <summary>
        /// 团队账务统计表（按订单）
        /// </summary>
        [Description("团队账务统计表（按订单）")]
        TeamSummarizeByOrderRpt = 136,
        /// <summary>
        /// 团队账务统计表（按消费）
        /// </summary>
        [Description("团队账务统计表（按消费）")]
        TeamSummarizeByConsumeRpt = 137,
        /// <summary>
        /// 房态明细表
        /// </summary>
        [Description("房态明细表")]
        RoomStateDetailRpt = 138,
        /// <summary>
        /// 远期房态报表
        /// </summary>
        [Description("远期房态报表")]
        RoomStateForwardReport = 139,
        /// <summary>
        /// 中介收款汇总表
        /// </summary>
        [Description("中介收款汇总表")]
        MediCollectionReport = 140,
        /// <summary>
        /// 会员升级明细表
        /// </summary>
        [Description("会员升级明细表")]
        MemPromDetailReport = 141,
        /// <summary>
        /// 综合-会员升级明细表
        /// </summary>
        [Description("综合-会员升级明细表")]
        MemPromDetailComReport = 142,
        /// <summary>
        /// 会员卡支付年报
        /// </summary>
        [Description("会员卡支付年报")]
        MemberCardYearReport = 143,
        /// <summary>
        /// 综合-会员卡支付年报
        /// </summary>
        [Description("综合-会员卡支付年报")]
        MemberCardYearComReport = 144,
        /// <summary>
        /// 单位挂账年报
        /// </summary>
        [Description("单位挂账年报")]
        UnitGuaYearReport = 145,
        /// <summary>
        /// 综合-单位挂账年报
        /// </summary>
        [Description("综合-单位挂账年报")]
        UnitGuaYearComReport = 146,
        /// <summary>
        /// 中介挂账年报
        /// </summary>
        [Description("中介挂账年报")]
        MediGuaYearReport = 147,
        /// <summary>
        /// 综合-优惠券汇总表
        /// </summary>
        [Description("综合-优惠券汇总表")]
        CouponSummaryRptView = 148,
        /// <summary>
        /// 综合-单位消费汇总表
        /// </summary>
        [Description("综合-单位消费汇总表")]
        UnitConsumeCollectComRptView = 149,
        /// <summary>
        /// 综合-单位消费年报
        /// </summary>
        [Description("综合-单位消费年报")]
        UnitConsumeYearComReport = 150,
        /// <summary>
        /// 交班明细表（本班权责）
        /// </summary>
        [Description("交班明细--本班权责表")]
        CustomShiftByReceiveDetailReport = 151,
        /// <summary>
        /// 前台财务营收明细表
        /// </summary>
        [Description("前台财务营收明细表")]
        FrontRevenueDetailRpt = 152,
        /// <summary>
        /// 业主盈利分成报表
        /// </summary>
        [Description("业主盈利分成报表")]
        CustomOwnerRoomDivideReport = 153,
        /// <summary>
        /// 电话计费明细
        /// </summary>
        [Description("电话计费明细")]
        TelFeeDetailReport = 154,
        /// <summary>
        /// 今日预订明细表
        /// </summary>
        [Description("今日预订明细表")]
        DetailsOfTodayReserveRpt = 155,
        /// <summary>
        /// "综合-" captions come paired with an unprefixed caption for the same report name; here 156
        /// is the prefixed one and 157 the plain one, so keep both when editing either.
        /// </summary>
        [Description("综合-前台结算分类汇总表")]
        FrontSettlementSummaryComReport = 156,
        /// <summary>
        /// Unprefixed counterpart of value 156; a separate member with its own number and caption.
        /// </summary>
        [Description("前台结算分类汇总表")]
        FrontSettlementSummaryReport = 157,
        /// <summary>
        /// Prefixed counterpart of value 159; the pair follows the same pattern as 156 and 157.
        /// </summary>
        [Description("综合-会员卡提现明细表")]
        MemberCashOutComReport = 158,
        /// <summary>
        /// Highest value currently defined; a new member should use 160 or above so that no
        /// existing value is reused.
        /// </summary>
        [Description("会员卡提现明细表")]
        MemberCashOutReport = 159,
        #endregion
        #endregion
    }
}

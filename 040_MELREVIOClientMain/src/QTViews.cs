/*
 * Gives each screen, query window and report of the client a fixed integer identity, and from
 * RoomStateView onward a Chinese caption held in a System.ComponentModel.DescriptionAttribute.
 * Every value is written out, and together they run from 1 to 194 with no gap and no repeat, so
 * casting any int from 1 to 194 yields a named member, while 0, negatives or 195 and above yield
 * unnamed values. The #region blocks group members for reading only and change neither values nor
 * order. A caption is not part of the value itself: it has to be read by reflection from the enum
 * field that carries the attribute.
 */
namespace MELREVIO.Client.Main
{
   /// <summary>
   /// The underlying type is int. The enum has no [Flags], so members are single identifiers rather
   /// than combinable bits: QTViews.TopNavQT | QTViews.TopTwoNavQT gives 1|2 = 3, which is
   /// BottomStatusBarQT rather than a pair of views.
   /// </summary>
   public enum QTViews
    {   
       /// <summary>
       /// Numbering starts at 1, so 0 is unnamed. An uninitialised field or default(QTViews)
       /// therefore matches no member, and Enum.IsDefined returns false for it. The three
       /// QT-suffixed names echo RegionsName.TopNav, TopTwoNav and BottomStatusBar, but their
       /// numbers are offset: TopNavQT is 1 while RegionsName.TopNav is implicitly 2.
       /// </summary>
       TopNavQT=1,
       /// <summary>
       /// This member and its neighbours at 1 and 3 are the only ones with no Description
       /// attribute. A reflection lookup for a caption finds no attribute on them, so any caller
       /// that shows captions has to handle these three separately.
       /// </summary>
       TopTwoNavQT = 2,
       /// <summary>
       /// RegionsName.BottomStatusBar is implicitly 4, not 3. Converting through int between the
       /// two enums lands one step off: (RegionsName)(int)QTViews.BottomStatusBarQT gives
       /// RegionsName.TopTwoNav.
       /// </summary>
       BottomStatusBarQT=3,
       /// <summary>
       /// From this value through 194, every member carries a Description. The caption 房态 means
       /// room status. The string passed to the attribute constructor is what
       /// DescriptionAttribute.Description returns.
       /// </summary>
       [System.ComponentModel.Description("房态")]
       RoomStateView=4,
       /// <summary>
       /// Caption 预订管理: reservation management. The value 5 is fixed by the explicit assignment, so
       /// moving this line would not renumber it.
       /// </summary>
       [System.ComponentModel.Description("预订管理")]
       DestineOrderManagementView = 5,
       /// <summary>
       /// Caption 排房查询: room assignment query.
       /// </summary>
       [System.ComponentModel.Description("排房查询")]
       DestineRoomView = 6,
       /// <summary>
       /// Caption 远期房态: forward room status. The report member RoomStateForwardReport = 164 has a
       /// different caption, 远期房态报表, which adds the word for report, so the two stay
       /// distinguishable by caption.
       /// </summary>
       [System.ComponentModel.Description("远期房态")]
       ForwardRoomStateNew = 7,
       /// <summary>
       /// Caption 早餐券管理: breakfast voucher management. Related report captions appear twice: once
       /// with the 综合- prefix at 57 to 59, and once without it at 145 to 147.
       /// </summary>
       [System.ComponentModel.Description("早餐券管理")]
       BreakfastManagement = 8,
       /// <summary>
       /// Caption 停车场管理: parking lot management.
       /// </summary>
       [System.ComponentModel.Description("停车场管理")]
       ParkingManagement = 9,
       /// <summary>
       /// Caption 团队管理: team management. The team account reports appear later as 160, 161 and 162.
       /// </summary>
       [System.ComponentModel.Description("团队管理")]
       TeamManagerView = 10,
       /// <summary>
       /// Caption 订单查询: order inquiry.
       /// </summary>
       [System.ComponentModel.Description("订单查询")]
       OrderInquiry = 11,
       /// <summary>
       /// Caption 营业日志: business log.
       /// </summary>
       [System.ComponentModel.Description("营业日志")]
       BusinessLog = 12,
       /// <summary>
       /// Caption 发放日志: issuance log. Its counterpart with the redemption caption follows
       /// immediately at 14.
       /// </summary>
       [System.ComponentModel.Description("发放日志")]
       SendLogView = 13,
       /// <summary>
       /// Caption 核销日志: redemption (write-off) log.
       /// </summary>
       [System.ComponentModel.Description("核销日志")]
       VerificateLogView = 14,
       /// <summary>
       /// Caption 客账查询: guest account inquiry.
       /// </summary>
       [System.ComponentModel.Description("客账查询")]
       GuestAccInquiry = 15,
       /// <summary>
       /// Caption 在住客人余额: balance of guests currently in house.
       /// </summary>
       [System.ComponentModel.Description("在住客人余额")]
       GuestBalanceInquiry = 16,
       /// <summary>
       /// Caption 走结客人账务: accounts of guests who left and settle later. A report with a related
       /// caption, 走结已结报表, is SettledAfterLeaveReport = 155.
       /// </summary>
       [System.ComponentModel.Description("走结客人账务")]
       GoNodesGuestFolio = 17,
       /// <summary>
       /// Caption 非在住客账务: accounts of guests not in house.
       /// </summary>
       [System.ComponentModel.Description("非在住客账务")]
       TemporaryAcc = 18,
       /// <summary>
       /// Caption 发票查询: invoice query. Captions and member names are written independently, so a
       /// caption search should match the attribute text, not the member name.
       /// </summary>
       [System.ComponentModel.Description("发票查询")]
       InvoiceManagement = 19,
       /// <summary>
       /// Caption 改单: order change.
       /// </summary>
       [System.ComponentModel.Description("改单")]
       ChangeOrderManage = 20,
       /// <summary>
       /// Caption 会员信息管理: member information management. This begins the member-related values that
       /// run to 26.
       /// </summary>
       [System.ComponentModel.Description("会员信息管理")]
       MemberInfoManageView=21,
       /// <summary>
       /// Caption 会员健康状况: member health status. The next two members, at 23 and 24, also carry
       /// summary comments that repeat their captions.
       /// </summary>
       [System.ComponentModel.Description("会员健康状况")]
       MemberHealthManage = 22,
       /// <summary>
       /// 会员消费查询
       /// </summary>
       [System.ComponentModel.Description("会员消费查询")]
       MemberConsume = 23,
       /// <summary>
       /// 卡消费查询
       /// </summary>
       [System.ComponentModel.Description("卡消费查询")]
       CardConsumeView = 24,
       /// <summary>
       /// Caption 会员远期价格: member forward price. The unit and intermediary versions of forward
       /// pricing are 32 and 40.
       /// </summary>
       [System.ComponentModel.Description("会员远期价格")]
       MemberForwardPriceView = 25,
       /// <summary>
       /// Caption 礼品发放日志: gift issuance log. This is the last member before the first #region, and
       /// the numbering continues at 27 without a gap.
       /// </summary>
       [System.ComponentModel.Description("礼品发放日志")]
       GiftDistributionLogView=26,

        #region 单位中介
       /// <summary>
       /// The 单位中介 region (units and intermediaries) covers values 27 to 40, which is 14 members.
       /// Units take 27 to 32 and intermediaries take 33 to 40. This member's caption is 单位信息维护:
       /// unit information maintenance.
       /// </summary>
       [System.ComponentModel.Description("单位信息维护")]
       GuaUnitManageView=27,
       /// <summary>
       /// Caption 单位账务处理: unit account processing. It parallels the intermediary member at 34.
       /// </summary>
       [System.ComponentModel.Description("单位账务处理")]
       UnitAccHandleView=28,
       /// <summary>
       /// Caption 单位账务查询: unit account query. It parallels 35 on the intermediary side.
       /// </summary>
       [System.ComponentModel.Description("单位账务查询")]
       QueryGuaView=29,
       /// <summary>
       /// Caption 单位收款查询: unit receipts query. It parallels IntermediarReceivablesQuery at 37.
       /// </summary>
       [System.ComponentModel.Description("单位收款查询")]
       QueryUnitReceiptsView=30,
       /// <summary>
       /// Caption 单位账套管理: unit account book management. The intermediary counterpart is
       /// MediAccountBookView = 39.
       /// </summary>
       [System.ComponentModel.Description("单位账套管理")]
       AccBookManageView=31,
       /// <summary>
       /// Caption 单位远期价格: unit forward price. This is the last unit member; intermediary members
       /// begin at 33.
       /// </summary>
       [System.ComponentModel.Description("单位远期价格")]
       UnitForwardPriceView = 32,
       /// <summary>
       /// Caption 中介信息维护: intermediary information maintenance. This is the first of the
       /// intermediary values 33 to 40.
       /// </summary>
       [System.ComponentModel.Description("中介信息维护")]
       IntermediaryView = 33,
       /// <summary>
       /// Caption 中介账务处理: intermediary account processing.
       /// </summary>
       [System.ComponentModel.Description("中介账务处理")]
       IntermediarAccountProcessView=34,
       /// <summary>
       /// Caption 中介账务查询: intermediary account query.
       /// </summary>
       [System.ComponentModel.Description("中介账务查询")]
       IntermediaryAccountQueryView=35,
       /// <summary>
       /// Caption 中介返佣管理: intermediary commission rebate management. It has no unit-side
       /// counterpart in the block.
       /// </summary>
       [System.ComponentModel.Description("中介返佣管理")]
       IntermediaryRakeBackView = 36,
       /// <summary>
       /// Caption 中介收款查询: intermediary receipts query. The matching summary report is
       /// MediCollectionReport = 165.
       /// </summary>
       [System.ComponentModel.Description("中介收款查询")]
       IntermediarReceivablesQuery=37,
       /// <summary>
       /// Caption OTA账务处理: OTA account processing. It sits inside the intermediary range 33 to 40
       /// and has no unit-side counterpart.
       /// </summary>
       [System.ComponentModel.Description("OTA账务处理")]
       OTAAccountPrcessView=38,
       /// <summary>
       /// Caption 中介账套管理: intermediary account book management. It pairs with 31 on the unit side.
       /// </summary>
       [System.ComponentModel.Description("中介账套管理")]
       MediAccountBookView=39,
       /// <summary>
       /// Caption 中介远期价格: intermediary forward price. At 40 it closes the 单位中介 region. The next
       /// region, 班结管理 (shift closing), holds only 41 and 42.
       /// </summary>
       [System.ComponentModel.Description("中介远期价格")]
       MediForwardPriceView=40,
       #endregion

       #region  班结管理
       /// <summary>
       /// 交班数据查询
       /// </summary>
       [System.ComponentModel.Description("交班数据查询")]
       ShiftDateQuery = 41,
       /// <summary>
       /// 交班账务查询
       /// </summary>
       [System.ComponentModel.Description("交班账务查询")]
       ShiftAccountsQuery = 42,
       #endregion

       #region  前台管理
       /// <summary>
       /// 在住客人列表
       /// </summary>
       [System.ComponentModel.Description("在住客人列表")]
       CheckInGuestInfo = 43,

       /// <summary>
       /// 客人档案查询
       /// </summary>
       [System.ComponentModel.Description("客人档案查询")]
       MainGuest = 44,
       /// <summary>
       /// 客人物品管理
       /// </summary>
       [System.ComponentModel.Description("客人物品管理")]
       GuestGoodsManagement = 45,
       /// <summary>
       /// 客人入住信息
       /// </summary>
       [System.ComponentModel.Description("客人入住信息")]
       GuestCheckInfo=46,
       /// <summary>
       /// 存时记录查询
       /// </summary>
       [System.ComponentModel.Description("存时记录查询")]
       GuestCSRecord=47,
       #endregion

       #region  客房管理
       /// <summary>
       /// 房间管理
       /// </summary>
       [System.ComponentModel.Description("房间管理")]
       RoomManageView = 48,
       /// <summary>
       /// 维修记录
       /// </summary>
       [System.ComponentModel.Description("维修记录")]
       RepairRecordView = 49,
       /// <summary>
       /// 房态打印
       /// </summary>
       [System.ComponentModel.Description("房态打印")]
       RoomStatePrintView = 50,
       /// <summary>
       /// 房态日志
       /// </summary>
       [System.ComponentModel.Description("房态日志")]
       RoomLogView = 51,
       /// <summary>
       /// 房扫查询
       /// </summary>
       [System.ComponentModel.Description("房扫查询")]
       RoomCleanQueryView = 52,
       /// <summary>
       /// Caption 查房日志: room inspection log. At 53 it closes the 客房管理 (housekeeping) region, which
       /// spans 48 to 53. The report center begins at the next value, 54.
       /// </summary>
       [System.ComponentModel.Description("查房日志")]
       RoomCkLogView = 53,
       #endregion

       #region 报表中心

       /// <summary>
       /// 营业报表
       /// </summary>
       [System.ComponentModel.Description("营业报表")]
       BusinessReports = 54,

       /// <summary>
       /// 报表中心
       /// </summary>
       [System.ComponentModel.Description("报表中心")]
       ReportCenter = 55,

       /// <summary>
       /// 综合报表
       /// </summary>
       [System.ComponentModel.Description("综合报表")]
       SynthesisReportView = 56,

       #region 综合报表
       /// <summary>
       /// 综合报表-早餐券发放日报
       /// </summary>
       [System.ComponentModel.Description("综合-早餐券发放日报")]
       SynthesisBreakFastDayReport = 57,
       /// <summary>
       /// 综合报表-早餐券发放明细表
       /// </summary>
       [System.ComponentModel.Description("综合-早餐券发放明细表")]
       SynthesisBreakFastSendReport = 58,
       /// <summary>
       /// 综合报表-早餐券回收明细表
       /// </summary>
       [System.ComponentModel.Description("综合-早餐券回收明细表")]
       SynthesisBreakFastRecycleRpt = 59,
       /// <summary>
       /// 综合报表-综合日报
       /// </summary>
       [System.ComponentModel.Description("综合-综合日报")]
       GenerateComprechensiveDayRpt = 60,


       /// <summary>
       /// 综合报表-会员消费汇总表
       /// </summary>
       [System.ComponentModel.Description("综合-会员消费汇总表")]
       MemberConsumeSummary = 61,


       /// <summary>
       /// 综合报表-会员消费明细表
       /// </summary>
       [System.ComponentModel.Description("综合-会员消费明细表")]
       MemberConsumeDetail = 62,


       /// <summary>
       /// 综合报表-会员卡支付汇总表
       /// </summary>
       [System.ComponentModel.Description("综合-会员卡支付汇总表")]
       MemberCardPaySummary = 63,


       /// <summary>
       /// 综合报表-会员卡支付明细表
       /// </summary>
       [System.ComponentModel.Description("综合-会员卡支付明细表")]
       MemberCardPayDetail = 64,

       /// <summary>
       /// 综合-单位挂账明细表
       /// </summary>
       [System.ComponentModel.Description("综合-单位挂账明细表")]
       UnitGuaDetailRptView = 65,

       /// <summary>
       /// 综合-单位挂账汇总表
       /// </summary>
       [System.ComponentModel.Description("综合-单位挂账汇总表")]
       UnitGuaRptView = 66,
       /// <summary>
       /// 综合-单位收款汇总表
       /// </summary>
       [System.ComponentModel.Description("综合-单位收款汇总表")]
       UnitCollectionRptView = 67,
       /// <summary>
       /// Caption 综合-前台结算分类汇总表. At 68 it closes the nested 综合报表 region (57 to 68, 12 members); its
       /// unprefixed twin is FrontSettlementSummaryReport = 192. The 报表中心 region spans 54 to 194,
       /// 141 members, with nested blocks at 57 to 68, 70 to 72 and 73 to 194. The 综合- prefix does
       /// not follow region placement: members 138, 139, 167, 169, 171, 173, 174, 175 and 193 carry
       /// it but sit in the 特定报表 block. So a grouping built from captions and one built from
       /// regions will differ.
       /// </summary>
       [System.ComponentModel.Description("综合-前台结算分类汇总表")]
       FrontSettlementSummaryComReport = 68,


       #endregion

       /// <summary>
       /// 异动报表
       /// </summary>
       [System.ComponentModel.Description("异动报表")]
       AnomalyReport = 69,

       #region 异动报表
       /// <summary>
       /// 异动报表-冲调报表
       /// </summary>
       [System.ComponentModel.Description("冲调报表")]
       AccountRedReport = 70,


       /// <summary>
       /// 异动报表-免单报表
       /// </summary>
       [System.ComponentModel.Description("免单报表")]
       AccountMDReport = 71,


       /// <summary>
       /// 异动报表-房租折扣报表
       /// </summary>
       [System.ComponentModel.Description("房租折扣报表")]
       AccountFFZKReport = 72,
       #endregion

       #region 特定报表
       /// <summary>
       /// 商品销售汇总
       /// </summary>
       [System.ComponentModel.Description("商品销售汇总")]
       GoodsSelaReport = 73,


       /// <summary>
       /// 商品销售明细
       /// </summary>
       [System.ComponentModel.Description("商品销售明细")]
       GoodSealDetailReport = 74,


       /// <summary>
       /// 销售员-会员业绩明细表
       /// </summary>
       [System.ComponentModel.Description("销售员-会员业绩明细表")]
       MemberSellingDetailReport = 75,


       /// <summary>
       /// 销售员-会员业绩汇总表
       /// </summary>
       [System.ComponentModel.Description("销售员-会员业绩汇总表")]
       MemberSellingSummaryReport = 76,


       /// <summary>
       /// 销售员-单位业绩明细表
       /// </summary>
       [System.ComponentModel.Description("销售员-单位业绩明细表")]
       UnitSalesDetailReport = 77,


       /// <summary>
       /// 销售员-单位业绩汇总表
       /// </summary>
       [System.ComponentModel.Description("销售员-单位业绩汇总表")]
       UnitSalesSummaryReport = 78,


       /// <summary>
       /// 销售员-单位商品业绩汇总表
       /// </summary>
       [System.ComponentModel.Description("销售员-单位商品业绩汇总表")]
       UnitCommoditySalesSummaryRpt = 79,


       /// <summary>
       /// 销售员-中介业绩明细表
       /// </summary>
       [System.ComponentModel.Description("销售员-中介业绩明细表")]
       MediFeatDetailReport = 80,


       /// <summary>
       /// 销售员-中介业绩汇总表
       /// </summary>
       [System.ComponentModel.Description("销售员-中介业绩汇总表")]
       MediFeatSummaryReport = 81,


       /// <summary>
       /// 前台业绩明细表
       /// </summary>
       [System.ComponentModel.Description("前台业绩明细表")]
       CheckinFeatDetailReport = 82,


       /// <summary>
       /// 前台业绩汇总表
       /// </summary>
       [System.ComponentModel.Description("前台业绩汇总表")]
       CheckinFeatSummaryReport = 83,


       /// <summary>
       /// 入住分析表(按客源)
       /// </summary>
       [System.ComponentModel.Description("入住分析表(按客源)")]
       CheckinAnalysisByGuestSourceReport = 84,


       /// <summary>
       /// 入住时间段分析表(客源)
       /// </summary>
       [System.ComponentModel.Description("入住时间段分析表(客源)")]
       CheckinAnalysisByGuestSourcePeriodReport = 85,


       /// <summary>
       /// 入住时间段分析表(房型)
       /// </summary>
       [System.ComponentModel.Description("入住时间段分析表(房型)")]
       CheckinAnalysisByRoomtypePeriodRpt = 86,


       /// <summary>
       /// 入住时间段分析表(房间)
       /// </summary>
       [System.ComponentModel.Description("入住时间段分析表(房间)")]
       CheckinAnalysisByRoomReport = 87,


       /// <summary>
       /// 入住分析表(按房型)
       /// </summary>
       [System.ComponentModel.Description("入住分析表(按房型)")]
       CheckinAnalysisByRoomtypeReport = 88,


       /// <summary>
       /// 结账明细表
       /// </summary>
       [System.ComponentModel.Description("结账明细表")]
       AccountDetailReport = 89,


       /// <summary>
       /// 结账汇总表
       /// </summary>
       [System.ComponentModel.Description("结账汇总表")]
       AccountSummaryReport = 90,


       /// <summary>
       /// 结账日报定制表
       /// </summary>
       [System.ComponentModel.Description("结账日报定制表")]
       AccountSummaryCustomizedReport = 91,


       /// <summary>
       /// 结账汇总表-自定义类明细
       /// </summary>
       [System.ComponentModel.Description("结账汇总表-自定义类明细")]
       OtherAccountDetailReport = 92,


       /// <summary>
       /// 应收日报
       /// </summary>
       [System.ComponentModel.Description("应收日报")]
       DailyReceiveableDetailReport = 93,


       /// <summary>
       /// 房型营业分析
       /// </summary>
       [System.ComponentModel.Description("房型营业分析")]
       ChamberBusinessAnalysisReport = 94,




       /// <summary>
       /// 营业日报
       /// </summary>
       [System.ComponentModel.Description("营业日报")]
       BusinessByDay = 95,


       /// <summary>
       /// 营业月报
       /// </summary>
       [System.ComponentModel.Description("营业月报")]
       BusinessByMonth = 96,


       /// <summary>
       /// 营业年报
       /// </summary>
       [System.ComponentModel.Description("营业年报")]
       BusinessReportByYear = 97,


       /// <summary>
       /// 总台营业收入明细报表
       /// </summary>
       [System.ComponentModel.Description("总台营业收入明细报表")]
       CustomBusinessDetailRpt = 98,


       /// <summary>
       /// 营业时间段报表
       /// </summary>
       [System.ComponentModel.Description("营业时间段报表")]
       BusinessPeriodReport = 99,

       /// <summary>
       /// 交班明细表(已结-按项目)
       /// </summary>
       [System.ComponentModel.Description("交班明细表(已结-按项目)")]
       CashReceiveDetailByShiftReport = 100,


       /// <summary>
       /// 交班明细表(发生-按项目)
       /// </summary>
       [System.ComponentModel.Description("交班明细表(发生-按项目)")]
       RightsAndResponseDetailByShiftReport = 101,


       /// <summary>
       /// 交班明细表(已结-按订单)
       /// </summary>
       [System.ComponentModel.Description("交班明细表(已结-按订单)")]
       ShiftSchedueByOrderReport = 102,


       /// <summary>
       /// 交班明细表(发生-按订单)
       /// </summary>
       [System.ComponentModel.Description("交班明细表(发生-按订单)")]
       CheckoutShiftSchedueByOrderReport = 103,


       /// <summary>
       /// 房扫业绩明细表
       /// </summary>
       [System.ComponentModel.Description("房扫业绩明细表")]
       RoomCleanDetailReport = 104,


       /// <summary>
       /// 房扫业绩汇总表
       /// </summary>
       [System.ComponentModel.Description("房扫业绩汇总表")]
       RoomCleanSummaryReport = 105,


       /// <summary>
       /// 入住分析表(按入住标准)
       /// </summary>
       [System.ComponentModel.Description("入住分析表(按入住标准)")]
       CheckinAnalysisByCheckinStandand = 106,


       /// <summary>
       /// 入住时间段分析表(入住标准)
       /// </summary>
       [System.ComponentModel.Description("入住时间段分析表(入住标准)")]
       CheckinAnalysisByCheckinStandandPeriodRpt = 107,


       /// <summary>
       /// 会员入住分析表
       /// </summary>
       [System.ComponentModel.Description("会员入住分析表")]
       CheckinAnalysisByMember = 108,


       /// <summary>
       /// 经理日报
       /// </summary>
       [System.ComponentModel.Description("经理日报")]
       ManagerDaily = 109,


       /// <summary>
       /// 经理时间段报表
       /// </summary>
       [System.ComponentModel.Description("经理时间段报表")]
       ManagerPeriodRpt = 110,


       /// <summary>
       /// 单位入住分析表
       /// </summary>
       [System.ComponentModel.Description("单位入住分析表")]
       CheckinAnalysisByUnitReport = 111,


       /// <summary>
       /// 中介入住分析表
       /// </summary>
       [System.ComponentModel.Description("中介入住分析表")]
       CheckinAnalysisByMediReport = 112,


       /// <summary>
       /// 会员入住消费排行表
       /// </summary>
       [System.ComponentModel.Description("会员入住消费排行表")]
       MemberConsumptionRanking = 113,


       /// <summary>
       /// 客人入住消费排行表
       /// </summary>
       [System.ComponentModel.Description("客人入住消费排行表")]
       GuestConsumptionRanking = 114,


       /// <summary>
       /// 前台结算明细表
       /// </summary>
       [System.ComponentModel.Description("前台结算明细表")]
       FrontSettlementDetailReport = 115,


       /// <summary>
       /// 现金流明细表
       /// </summary>
       [System.ComponentModel.Description("现金流明细表")]
       CashFlowDetailsReport = 116,


       /// <summary>
       /// 单位业绩汇总表
       /// </summary>
       [System.ComponentModel.Description("单位业绩汇总表")]
       UnitPerformanceTotalReport = 117,


       /// <summary>
       /// 销售员业绩汇总表
       /// </summary>
       [System.ComponentModel.Description("销售员业绩汇总表")]
       SalesStaffPerformanceReport = 118,


       /// <summary>
       /// 单位挂账汇总表
       /// </summary>
       [System.ComponentModel.Description("单位挂账汇总表")]
       UnitBillSummaryReport = 119,


       /// <summary>
       /// 中介挂账汇总表
       /// </summary>
       [System.ComponentModel.Description("中介挂账汇总表")]
       MediBillSummaryReport = 120,


       /// <summary>
       /// 单位消费汇总表
       /// </summary>
       [System.ComponentModel.Description("单位消费汇总表")]
       UnitConsumeSummaryReport = 121,


       /// <summary>
       /// 中介消费汇总表
       /// </summary>
       [System.ComponentModel.Description("中介消费汇总表")]
       MediConsumeSummaryReport = 122,


       /// <summary>
       /// 单位挂账明细表
       /// </summary>
       [System.ComponentModel.Description("单位挂账明细表")]
       UnitGuaDetailReport = 123,


       /// <summary>
       /// 中介挂账明细表
       /// </summary>
       [System.ComponentModel.Description("中介挂账明细表")]
       MediGuaDetailReport = 124,


       /// <summary>
       /// 会员结算月报
       /// </summary>
       [System.ComponentModel.Description("会员结算月报")]
       MemberSettlementMonthReport = 125,


       /// <summary>
       /// 入住分析表-按渠道
       /// </summary>
       [System.ComponentModel.Description("入住分析表-按渠道")]
       CheckinAnalysisByChannel = 126,


       /// <summary>
       /// 接单员业绩汇总表
       /// </summary>
       [System.ComponentModel.Description("接单员业绩汇总表")]
       ReceptionistReport = 127,


       /// <summary>
       /// 全天房订单明细表
       /// </summary>
       [System.ComponentModel.Description("全天房订单明细表")]
       OrderByCheckinAlldayReport = 128,


       /// <summary>
       /// 钟点房订单明细表
       /// </summary>
       [System.ComponentModel.Description("钟点房订单明细表")]
       OrderByCheckinHourReport = 129,


       /// <summary>
       /// 特殊房订单明细表
       /// </summary>
       [System.ComponentModel.Description("特殊房订单明细表")]
       OrderByCheckinSpecialReport = 130,


       /// <summary>
       /// 免费房订单明细表
       /// </summary>
       [System.ComponentModel.Description("免费房订单明细表")]
       OrderByCheckinFreeReport = 131,


       /// <summary>
       /// 今日预离订单明细表
       /// </summary>
       [System.ComponentModel.Description("今日预离订单明细表")]
       TodayYLOrder = 132,


       /// <summary>
       /// 反结订单明细表
       /// </summary>
       [System.ComponentModel.Description("反结订单明细表")]
       FjOrderReport = 133,


       /// <summary>
       /// 入住订单汇总表
       /// </summary>
       [System.ComponentModel.Description("入住订单汇总表")]
       CheckInOrderTotalReport = 134,


       /// <summary>
       /// 第三方应收明细表
       /// </summary>
       [System.ComponentModel.Description("第三方应收明细表")]
       AccountByThirdReport = 135,


       /// <summary>
       /// 会员卡支付明细表
       /// </summary>
       [System.ComponentModel.Description("会员卡支付明细表")]
       MemberCardConsumptionDetailsReport = 136,


       /// <summary>
       /// 会员换卡明细表
       /// </summary>
       [System.ComponentModel.Description("会员换卡明细表")]
       MemberChangeCardDetailRptView = 137,


       /// <summary>
       /// 综合-会员换卡明细表
       /// </summary>
       [System.ComponentModel.Description("综合-会员换卡明细表")]
       MemberChangeCardDetailComRptView = 138,


       /// <summary>
       /// 综合-会员卡充值明细表
       /// </summary>
       [System.ComponentModel.Description("综合-会员卡充值明细表")]
       MemberChargeDetailComRptView = 139,


       /// <summary>
       /// 会员卡充值明细表
       /// </summary>
       [System.ComponentModel.Description("会员卡充值明细表")]
       MemberChargeDetailRptView = 140,


       /// <summary>
       /// 会员积分明细表
       /// </summary>
       [System.ComponentModel.Description("会员积分明细表")]
       PointDetailRpt = 141,


       /// <summary>
       /// 班结汇总表
       /// </summary>
       [System.ComponentModel.Description("班结汇总表")]
       ShiftSummarizeReport = 142,


       /// <summary>
       /// 会员卡销售明细表
       /// </summary>
       [System.ComponentModel.Description("会员卡销售明细表")]
       MemberCardSalesReprot = 143,


       /// <summary>
       /// 接单员业绩明细表
       /// </summary>
       [System.ComponentModel.Description("接单员业绩明细表")]
       ReceivingReprot = 144,


       /// <summary>
       /// 早餐券发放日报
       /// </summary>
       [System.ComponentModel.Description("早餐券发放日报")]
       BreakFastDayReport = 145,


       /// <summary>
       /// 早餐券发放明细表
       /// </summary>
       [System.ComponentModel.Description("早餐券发放明细表")]
       BreakFastSendReport = 146,


       /// <summary>
       /// 早餐券回收明细表
       /// </summary>
       [System.ComponentModel.Description("早餐券回收明细表")]
       BreakFastRecycleRpt = 147,


       /// <summary>
       /// 会员卡消费统计表
       /// </summary>
       [System.ComponentModel.Description("会员卡消费统计表")]
       MemberConsumeTotal = 148,


       /// <summary>
       /// 预订金查询
       /// </summary>
       [System.ComponentModel.Description("预订金查询")]
       QueryDepositWindow = 149,


       /// <summary>
       /// 预授权查询
       /// </summary>
       [System.ComponentModel.Description("预授权查询")]
       QueryPreAuthorizationWindow = 150,


       /// <summary>
       /// 微订房支付汇总表
       /// </summary>
       [System.ComponentModel.Description("微订房支付汇总表")]
       WeChatSummaryBySingleReport = 151,


       /// <summary>
       /// 转账账务明细表
       /// </summary>
       [System.ComponentModel.Description("转账账务明细表")]
       AccountsTransferDetailReport = 152,


       /// <summary>
       /// 拆分账务明细表
       /// </summary>
       [System.ComponentModel.Description("拆分账务明细表")]
       SplitAccDetailsReport = 153,


       /// <summary>
       /// 合并账务明细表
       /// </summary>
       [System.ComponentModel.Description("合并账务明细表")]
       MergeAccDetailsReport = 154,


       /// <summary>
       /// 走结已结报表
       /// </summary>
       [System.ComponentModel.Description("走结已结报表")]
       SettledAfterLeaveReport = 155,


       /// <summary>
       /// 微订房支付统计明细表
       /// </summary>
       [System.ComponentModel.Description("微订房支付统计明细表")]
       WeChatPayByDetailBySingleReport = 156,


       /// <summary>
       /// 会员积分换房明细表
       /// </summary>
       [System.ComponentModel.Description("会员积分换房明细表")]
       PointExchRoomRpt = 157,


       /// <summary>
       /// 结账明细表（按营业项目）
       /// </summary>
       [System.ComponentModel.Description("结账明细表（按营业项目）")]
       InvoicDetailAccountRpt = 158,


       /// <summary>
       /// 会员积分兑换明细表
       /// </summary>
       [System.ComponentModel.Description("会员积分兑换明细表")]
       PointExchGiftRpt = 159,


       /// <summary>
       /// 团队账务汇总表
       /// </summary>
       [System.ComponentModel.Description("团队账务汇总表")]
       TeamSummarizeRpt = 160,


       /// <summary>
       /// 团队账务统计表（按订单）
       /// </summary>
       [System.ComponentModel.Description("团队账务统计表（按订单）")]
       TeamSummarizeByOrderRpt = 161,


       /// <summary>
       /// 团队账务统计表（按消费）
       /// </summary>
       [System.ComponentModel.Description("团队账务统计表（按消费）")]
       TeamSummarizeByConsumeRpt = 162,


       /// <summary>
       /// 房态明细表
       /// </summary>
       [System.ComponentModel.Description("房态明细表")]
       RoomStateDetailRpt = 163,


       /// <summary>
       /// 远期房态报表
       /// </summary>
       [System.ComponentModel.Description("远期房态报表")]
       RoomStateForwardReport = 164,


       /// <summary>
       /// 中介收款汇总表
       /// </summary>
       [System.ComponentModel.Description("中介收款汇总表")]
       MediCollectionReport = 165,


       /// <summary>
       /// 会员升级明细表
       /// </summary>
       [System.ComponentModel.Description("会员升级明细表")]
       MemPromDetailReport = 166,


       /// <summary>
       /// 综合-会员升级明细表
       /// </summary>
       [System.ComponentModel.Description("综合-会员升级明细表")]
       MemPromDetailComReport = 167,


       /// <summary>
       /// 会员卡支付年报
       /// </summary>
       [System.ComponentModel.Description("会员卡支付年报")]
       MemberCardYearReport = 168,


       /// <summary>
       /// 综合-会员卡支付年报
       /// </summary>
       [System.ComponentModel.Description("综合-会员卡支付年报")]
       MemberCardYearComReport = 169,


       /// <summary>
       /// 单位挂账年报
       /// </summary>
       [System.ComponentModel.Description("单位挂账年报")]
       UnitGuaYearReport = 170,


       /// <summary>
       /// 综合-单位挂账年报
       /// </summary>
       [System.ComponentModel.Description("综合-单位挂账年报")]
       UnitGuaYearComReport = 171,


       /// <summary>
       /// 中介挂账年报
       /// </summary>
       [System.ComponentModel.Description("中介挂账年报")]
       MediGuaYearReport = 172,


       /// <summary>
       /// 综合-优惠券汇总表
       /// </summary>
       [System.ComponentModel.Description("综合-优惠券汇总表")]
       CouponSummaryRptView = 173,


       /// <summary>
       /// 综合-单位消费汇总表
       /// </summary>
       [System.ComponentModel.Description("综合-单位消费汇总表")]
       UnitConsumeCollectComRptView = 174,


       /// <summary>
       /// 综合-单位消费年报
       /// </summary>
       [System.ComponentModel.Description("综合-单位消费年报")]
       UnitConsumeYearComReport = 175,


       /// <summary>
       /// 交班明细--本班权责表
       /// </summary>
       [System.ComponentModel.Description("交班明细--本班权责表")]
       CustomShiftByReceiveDetailReport = 176,


       /// <summary>
       /// 前台财务营收明细表
       /// </summary>
       [System.ComponentModel.Description("前台财务营收明细表")]
       FrontRevenueDetailRpt = 177,


       /// <summary>
       /// 房型出租率分析（天）
       /// </summary>
       [System.ComponentModel.Description("房型出租率分析（天）")]
       RoomTypeRetalsAnalysisByDayReport = 178,


       /// <summary>
       /// 房型出租率分析（星期）
       /// </summary>
       [System.ComponentModel.Description("房型出租率分析（星期）")]
       RoomTypeRetalsAnalysisByWeekReport = 179,


       /// <summary>
       /// 房型出租率分析（月）
       /// </summary>
       [System.ComponentModel.Description("房型出租率分析（月）")]
       RoomTypeRetalsAnalysisByMonthReport = 180,


       /// <summary>
       /// 房型平均房价分析（天）
       /// </summary>
       [System.ComponentModel.Description("房型平均房价分析（天）")]
       RoomTypePriceAnalysisByDayReport = 181,


       /// <summary>
       /// 房型平均房价分析（星期）
       /// </summary>
       [System.ComponentModel.Description("房型平均房价分析（星期）")]
       RoomTypePriceAnalysisByWeekReport = 182,


       /// <summary>
       /// 房型平均房价分析（月）
       /// </summary>
       [System.ComponentModel.Description("房型平均房价分析（月）")]
       RoomTypePriceAnalysisByMonthReport = 183,


       /// <summary>
       /// 入住时段分析表（开房数）
       /// </summary>
       [System.ComponentModel.Description("入住时段分析表（开房数）")]
       CheckinAnalysisGetRoomsCountReport = 184,


       /// <summary>
       /// 营业收入分析表（天）
       /// </summary>
       [System.ComponentModel.Description("营业收入分析表（天）")]
       AnalysisIncomeForDayReport = 185,


       /// <summary>
       /// 营业收入分析表（星期）
       /// </summary>
       [System.ComponentModel.Description("营业收入分析表（星期）")]
       AnalysisIncomeForWeekReport = 186,


       /// <summary>
       /// 营业收入分析表（月）
       /// </summary>
       [System.ComponentModel.Description("营业收入分析表（月）")]
       AnalysisIncomeForMonthReport = 187,


       /// <summary>
       /// 图形报表-房型出租率分析（天）
       /// </summary>
       [System.ComponentModel.Description("图形报表-房型出租率分析（天）")]
       ChartRoomTypeRetalsAnalysisByDayReport = 188,


       /// <summary>
       /// 业主盈利分成报表
       /// </summary>
       [System.ComponentModel.Description("业主盈利分成报表")]
       CustomOwnerRoomDivideReport = 189,


       /// <summary>
       /// 电话计费明细
       /// </summary>
       [System.ComponentModel.Description("电话计费明细")]
       TelFeeDetailReport = 190,


       /// <summary>
       /// 今日预订明细表
       /// </summary>
       [System.ComponentModel.Description("今日预订明细表")]
       DetailsOfTodayReserveRpt = 191,


       /// <summary>
       /// 前台结算分类汇总表
       /// </summary>
       [System.ComponentModel.Description("前台结算分类汇总表")]
       FrontSettlementSummaryReport = 192,


       /// <summary>
       /// 综合-会员卡提现明细表
       /// </summary>
       [System.ComponentModel.Description("综合-会员卡提现明细表")]
       MemberCashOutComReport = 193,


       /// <summary>
       /// 会员卡提现明细表
       /// </summary>
       [System.ComponentModel.Description("会员卡提现明细表")]
       MemberCashOutReport = 194     


       #endregion

       #endregion


    }
}

/*
 * Builds seven lookup tables, one for each of QTViews, HTViews, CKViews, SmsViews, RoomsViews,
 * MarketViews and FinanceViews. Each table maps an enum value to the System.Type of the view that
 * the value selects. The constructor runs Init, which calls one fill method per table, and each
 * fill method writes only to its own dictionary, through the matching public property, using
 * Dictionary.Add. The tables hold Type objects only, so nothing here creates a view: a caller
 * looks up the Type for an enum value and decides what to build from it. Because Add rejects a
 * repeated key, an enum value can be registered at most once per table, and a repeat makes the
 * constructor throw. Many view types, above all the reports, are registered in several tables,
 * each time under that table's own enum, so one view can be reached from different areas.
 */
using System;
using System.Collections.Generic;
using MELREVIO.Client.Main.View;
using MELREVIO.CommonBusiness.View;

namespace MELREVIO.Client.Main
{
    /// <summary>
    /// Holds no state beyond the seven dictionaries. Once the constructor returns they are filled,
    /// and the class itself never adds to them again, so any later change comes from a caller
    /// mutating a returned dictionary or replacing one through a setter. Each instance gets its own
    /// seven dictionaries from the field initializers, so two instances never share a table, even
    /// though their contents are the same.
    /// </summary>
    public class ViewPairList
    {
        #region 成员变量
        /// <summary>
        /// Keyed by QTViews. The field initializer runs before the constructor body, so by the time
        /// InitQT calls Add through the property the dictionary already exists. Without the
        /// initializer, the first Add would throw NullReferenceException. The same holds for the
        /// six fields below.
        /// </summary>
        Dictionary<QTViews, Type> _QTViewPairList = new Dictionary<QTViews, Type>();
        /// <summary>
        /// Keyed by HTViews and filled by InitHT. Its keys belong to a different enum from the
        /// other tables, so a member name such as AccruleView can appear here and in the marketing
        /// table without clashing. Keys only have to be unique within this one dictionary.
        /// </summary>
        Dictionary<HTViews, Type> _HTViewPairList = new Dictionary<HTViews, Type>();
        /// <summary>
        /// Keyed by CKViews and filled by InitCK. Apart from its three bar views, every type it
        /// receives comes from the ALMERO.StockManage namespaces, which no other table uses.
        /// </summary>
        Dictionary<CKViews, Type> _CKViewPairList = new Dictionary<CKViews, Type>();
        /// <summary>
        /// Keyed by SmsViews and filled by InitSms. It is the smallest table: three bar views plus
        /// five views from SmsManage.View.
        /// </summary>
        Dictionary<SmsViews, Type> _SmsViewPairList = new Dictionary<SmsViews, Type>();
        /// <summary>
        /// Keyed by RoomsViews and filled by InitRooms. Many of its entries are report views whose
        /// types are also registered, under other enums, in the front, marketing and finance
        /// tables.
        /// </summary>
        Dictionary<RoomsViews, Type> _RoomsViewPairList = new Dictionary<RoomsViews, Type>();
        /// <summary>
        /// Keyed by MarketViews and filled by InitMarket. It shares many view types with the
        /// finance table, including the member, unit, intermediary and OTA account views, but each
        /// is added here under a MarketViews key.
        /// </summary>
        Dictionary<MarketViews, Type> _MarketViewPairList = new Dictionary<MarketViews, Type>();
        /// <summary>
        /// Keyed by FinanceViews. It is filled last, because InitFinance is the final call in Init.
        /// </summary>
        Dictionary<FinanceViews, Type> _FinanceViewPairList = new Dictionary<FinanceViews, Type>();
        #endregion

        #region 构造方法
        /// <summary>
        /// Fills all seven tables before returning. If any Add inside Init throws, for example
        /// because of a repeated key, the exception leaves the constructor and no instance is
        /// produced. A single duplicate in one table therefore makes every table unavailable.
        /// </summary>
        public ViewPairList()
        {
            // Runs eagerly rather than on first access, so the first read of any property already
            // sees a complete table for that area.
            Init();
        }

        #endregion

        #region Property
        /// <summary>
        /// navItem与view对应的集合
        /// </summary>
        public Dictionary<QTViews, Type> QTViewPairList
        {
            // Returns the stored dictionary itself, not a copy. A caller that calls Add, Remove or
            // the indexer setter on the result changes what every other reader of this instance
            // sees.
            get { return _QTViewPairList; }
            // Replaces the whole table with the given value, stored as is. Assigning after
            // construction drops every entry InitQT added. Assigning null makes later reads of the
            // property return null instead of a dictionary.
            set { _QTViewPairList = value; }
        }

        /// <summary>
        /// Same behaviour as QTViewPairList: the getter hands out the live dictionary and the
        /// setter swaps it out. During construction, InitHT adds through this getter, so it fills
        /// the instance created by the field initializer.
        /// </summary>
        public Dictionary<HTViews, Type> HTViewPairList
        {
            get { return _HTViewPairList; }
            set { _HTViewPairList = value; }
        }

        /// <summary>
        /// Live reference to the stock table. Once InitCK has run it holds 32 entries, until a
        /// caller changes it.
        /// </summary>
        public Dictionary<CKViews, Type> CKViewPairList
        {
            get { return _CKViewPairList; }
            set { _CKViewPairList = value; }
        }

        /// <summary>
        /// 短信中心对应视图集合
        /// </summary>
        public Dictionary<SmsViews, Type> SmsViewPairList
        {
            // Live reference to the SMS table. A lookup such as
            // SmsViewPairList[SmsViews.SmsSearch] yields typeof(SmsManage.View.SmsSearch).
            get { return _SmsViewPairList; }
            set { _SmsViewPairList = value; }
        }

        /// <summary>
        /// Rooms 对应的视图的集合
        /// </summary>
        public Dictionary<RoomsViews, Type> RoomsViewPairList
        {
            // Live reference to the rooms table. A lookup such as
            // RoomsViewPairList[RoomsViews.RoomStateViewFW] yields
            // typeof(RoomManager.View.RoomStateViewFW).
            get { return _RoomsViewPairList; }
            set { _RoomsViewPairList = value; }
        }

        /// <summary>
        /// 销售营销 营销管理模块
        /// </summary>
        public Dictionary<MarketViews, Type> MarketViewPairList
        {
            // Live reference to the marketing table. Its setter, like the others, accepts any
            // dictionary, including an empty one, in which case every later indexer lookup throws
            // KeyNotFoundException.
            get { return _MarketViewPairList; }
            set { _MarketViewPairList = value; }
        }

        /// <summary>
        /// 财务中心模块
        /// </summary>
        public Dictionary<FinanceViews, Type> FinanceViewPairList
        {
            // Live reference to the finance table. A lookup such as
            // FinanceViewPairList[FinanceViews.ManagerDaily] yields
            // typeof(Reports.View.ManagerDaily).
            get { return _FinanceViewPairList; }
            set { _FinanceViewPairList = value; }
        }
        #endregion

        #region Private Method
        /// <summary>
        /// Calls the seven fill methods in sequence. Each method writes only to its own dictionary,
        /// so the order does not change any table's contents. It only decides which tables were
        /// already filled when one of them throws, and because that exception also escapes the
        /// constructor, the partial state is never seen by a caller.
        /// </summary>
        private void Init()
        {
            // Front table first. If InitQT throws, none of the six calls below runs.
            InitQT();
            InitHT();
            InitCK();
            InitSms();
            InitRooms();
            InitMarket();
            // Runs only after the other six methods have each finished without a repeated key.
            InitFinance();
        }

        /// <summary>
        /// Fills the finance table in one pass of Add calls. First come the three bar views, then
        /// the finance home and team views, then business, member, unit, intermediary, OTA, shift
        /// and account views, and finally a long run of report views. The regions only group lines
        /// for reading and have no effect on the dictionary. A FinanceViews value that is never
        /// added here has no entry: the indexer throws KeyNotFoundException for it and TryGetValue
        /// returns false.
        /// </summary>
        private void InitFinance() {

            #region 基础页面
            // The bar types are written without a namespace, so they resolve through the enclosing
            // namespaces and the using directives at the top. Every fill method starts with its
            // own trio of such bar views, named with that table's suffix; here the suffix is Fin.
            FinanceViewPairList.Add(FinanceViews.TopNavFin, typeof(TopNavFin));
            FinanceViewPairList.Add(FinanceViews.TopTwoNavFin, typeof(TopTwoNavFin));
            FinanceViewPairList.Add(FinanceViews.BottomStatusBarFin, typeof(BottomStatusBarFin));
            #endregion
            #region 设计与基础模块
            // FinanceManagement is found by searching outward from MELREVIO.Client.Main through
            // MELREVIO.Client and MELREVIO to the global namespace. The same rule resolves
            // RoomManager, Reception, CustomerManagement and the other partly qualified names in
            // these methods.
            FinanceViewPairList.Add(FinanceViews.FinanceMain, typeof(FinanceManagement.View.FinanceMain));
            // This is the same type that InitQT registers under QTViews.TeamManagerView, so the
            // same view is reachable from both the front and the finance areas.
            FinanceViewPairList.Add(FinanceViews.TeamManagerView, typeof(RoomManager.View.TeamManagerView));
            #endregion
            #region 财务模块
            #region 营业管理
            // Every typeof is checked at compile time. Renaming or moving any of these
            // Reception.Bussiness types breaks the build at this line rather than leaving a bad
            // entry to be found at run time.
            FinanceViewPairList.Add(FinanceViews.OrderInquiry, typeof(Reception.Bussiness.OrderInquiry));
            FinanceViewPairList.Add(FinanceViews.BusinessLog, typeof(Reception.Bussiness.BusinessLog));
            FinanceViewPairList.Add(FinanceViews.GuestAccInquiry, typeof(Reception.Bussiness.GuestAccInquiry));
            FinanceViewPairList.Add(FinanceViews.GoNodesGuestFolio, typeof(Reception.Bussiness.GoNodesGuestFolio));
            FinanceViewPairList.Add(FinanceViews.TemporaryAcc, typeof(Reception.Bussiness.TemporaryAcc));
            // Written with its full namespace, so this entry does not depend on how the short name
            // InvoiceManagement resolves among the imported namespaces.
            FinanceViewPairList.Add(FinanceViews.InvoiceManagement, typeof(MELREVIO.CommonBusiness.View.InvoiceManagement));
            #endregion
            #region 会员管理
            // The member views come from two roots. MemberInfoManageView and CardConsumeView are
            // written with MELREVIO in front, while MemberConsume and MemberHealthManage use
            // global::. The same four types are registered in InitQT and InitMarket as well, so
            // moving one of them means updating every table that names it.
            FinanceViewPairList.Add(FinanceViews.MemberInfoManageView, typeof(MELREVIO.MemberManagement.View.MemberInfoManageView));
            // The global:: prefix is needed because, inside namespace MELREVIO, a plain
            // MemberManagement would resolve to MELREVIO.MemberManagement, and these two types live
            // in the root MemberManagement namespace instead.
            FinanceViewPairList.Add(FinanceViews.MemberConsume, typeof(global::MemberManagement.View.MemberConsume));
            FinanceViewPairList.Add(FinanceViews.CardConsumeView, typeof(MELREVIO.MemberManagement.View.CardConsumeView));
            FinanceViewPairList.Add(FinanceViews.MemberHealthManage, typeof(global::MemberManagement.View.MemberHealthManage));
            #endregion
            #region 单位账务
            // All four unit views are written in full from MELREVIO.UnitManagement.View.
            // AccBookManageView from the same namespace is added further down in this method. A
            // key can sit anywhere in the method as long as it is added only once.
            FinanceViewPairList.Add(FinanceViews.GuaUnitManageView, typeof(MELREVIO.UnitManagement.View.GuaUnitManageView));
            FinanceViewPairList.Add(FinanceViews.UnitAccHandleView, typeof(MELREVIO.UnitManagement.View.UnitAccHandleView));
            FinanceViewPairList.Add(FinanceViews.QueryGuaView, typeof(MELREVIO.UnitManagement.View.QueryGuaView));
            FinanceViewPairList.Add(FinanceViews.QueryUnitReceiptsView, typeof(MELREVIO.UnitManagement.View.QueryUnitReceiptsView));

            #endregion
            #region 中介管理
            // Intermediary views from CustomerManagement.View. InitQT and InitMarket register the
            // same five types under their own enum keys.
            FinanceViewPairList.Add(FinanceViews.IntermediaryView, typeof(CustomerManagement.View.IntermediaryView));
            FinanceViewPairList.Add(FinanceViews.IntermediarAccountProcessView, typeof(CustomerManagement.View.IntermediarAccountProcessView));
            FinanceViewPairList.Add(FinanceViews.IntermediaryAccountQueryView, typeof(CustomerManagement.View.IntermediaryAccountQueryView));
            FinanceViewPairList.Add(FinanceViews.IntermediaryRakeBackView, typeof(CustomerManagement.View.IntermediaryRakeBackView));
            FinanceViewPairList.Add(FinanceViews.IntermediarReceivablesQuery, typeof(CustomerManagement.View.IntermediarReceivablesQuery));
            #endregion

            #region OTA账务

            // The enum member and the type share one name, so a search for either name finds this
            // pairing.
            FinanceViewPairList.Add(FinanceViews.OTAAccountPrcessView, typeof(CustomerManagement.View.OTAAccountPrcessView));
            #endregion

            #region 交接班
            // Shift views from Reception.Bussiness. InitQT registers the same two types under
            // QTViews keys.
            FinanceViewPairList.Add(FinanceViews.ShiftDateQuery, typeof(Reception.Bussiness.ShiftDateQuery));
            FinanceViewPairList.Add(FinanceViews.ShiftAccountsQuery, typeof(Reception.Bussiness.ShiftAccountsQuery));
            #endregion

            #region 账务管理

            // These account views come from four namespaces: UnitManagement, CustomerManagement,
            // Reception.AccountsProcessView and DestineManagement. The table does not care where a
            // type lives, only that each FinanceViews key is added once.
            FinanceViewPairList.Add(FinanceViews.AccBookManageView, typeof(MELREVIO.UnitManagement.View.AccBookManageView));
            FinanceViewPairList.Add(FinanceViews.MediAccountBookView, typeof(CustomerManagement.View.MediAccountBookView));
            FinanceViewPairList.Add(FinanceViews.QueryPreAuthorizationWindow, typeof(Reception.AccountsProcessView.QueryPreAuthorizationWindow));
            FinanceViewPairList.Add(FinanceViews.QueryDepositWindow, typeof(DestineManagement.View.QueryDepositWindow));

            #endregion

            #region 报表管理模块

            #region 物资报表
            // From here on the method registers report views, mostly from Reports.View and
            // SynthesisReport.View. The set largely repeats the report sets in InitQT, InitRooms
            // and InitMarket, but each table has its own additions and omissions. When a report is
            // added, a maintainer has to decide table by table where it belongs, and each enum
            // used must have a member for it or this code will not compile.
            FinanceViewPairList.Add(FinanceViews.InvoicDetailAccountRpt, typeof(Reports.View.InvoicDetailAccountRpt));
            #endregion

            #region 积分类报表

            // This group registers the point reports together with the shift summary report and
            // the three team summary reports.
            FinanceViewPairList.Add(FinanceViews.PointExchRoomRpt, typeof(Reports.View.PointExchRoomRpt));
            FinanceViewPairList.Add(FinanceViews.PointDetailRpt, typeof(Reports.View.PointDetailRpt));
            FinanceViewPairList.Add(FinanceViews.ShiftSummarizeReport, typeof(Reports.View.ShiftSummarizeReport));
            FinanceViewPairList.Add(FinanceViews.PointExchGiftRpt, typeof(Reports.View.PointExchGiftRpt));
            FinanceViewPairList.Add(FinanceViews.TeamSummarizeRpt, typeof(Reports.View.TeamSummarizeRpt));
            FinanceViewPairList.Add(FinanceViews.TeamSummarizeByOrderRpt, typeof(Reports.View.TeamSummarizeByOrderRpt));
            FinanceViewPairList.Add(FinanceViews.TeamSummarizeByConsumeRpt, typeof(Reports.View.TeamSummarizeByConsumeRpt));
            #endregion

            #region 业务报表
            // ReportCenter comes from Reception.Bussiness, unlike the report views that follow. It
            // is registered in all four tables that carry report views: the front, rooms,
            // marketing and finance tables.
            FinanceViewPairList.Add(FinanceViews.ReportCenter, typeof(Reception.Bussiness.ReportCenter));
            // SynthesisReport.View entries and Reports.View entries are interleaved throughout
            // this run. The dictionary keeps no grouping, so their position here only matters to a
            // reader.
            FinanceViewPairList.Add(FinanceViews.SynthesisReportView, typeof(SynthesisReport.View.SynthesisReportView));
            FinanceViewPairList.Add(FinanceViews.MemberConsumeSummary, typeof(SynthesisReport.View.MemberConsumeSummary));
            FinanceViewPairList.Add(FinanceViews.MemberConsumeDetail, typeof(SynthesisReport.View.MemberConsumeDetail));
            FinanceViewPairList.Add(FinanceViews.MemberCardPaySummary, typeof(SynthesisReport.View.MemberCardPaySummary));
            FinanceViewPairList.Add(FinanceViews.MemberCardPayDetail, typeof(SynthesisReport.View.MemberCardPayDetail));
            FinanceViewPairList.Add(FinanceViews.UnitGuaDetailRptView, typeof(SynthesisReport.View.UnitGuaDetailRptView));
            FinanceViewPairList.Add(FinanceViews.UnitGuaRptView, typeof(SynthesisReport.View.UnitGuaRptView));
            FinanceViewPairList.Add(FinanceViews.GenerateComprechensiveDayRpt, typeof(SynthesisReport.View.GenerateComprechensiveDayRpt));
            FinanceViewPairList.Add(FinanceViews.MemberChangeCardDetailRptView, typeof(SynthesisReport.View.MemberChangeCardDetailRptView));
            FinanceViewPairList.Add(FinanceViews.MemberChangeCardDetailComRptView, typeof(SynthesisReport.View.MemberChangeCardDetailComRptView));
            FinanceViewPairList.Add(FinanceViews.MemberChargeDetailComRptView, typeof(SynthesisReport.View.MemberChargeDetailComRptView));            
            FinanceViewPairList.Add(FinanceViews.SynthesisBreakFastDayReport, typeof(SynthesisReport.View.SynthesisBreakFastDayReport));
            FinanceViewPairList.Add(FinanceViews.SynthesisBreakFastSendReport, typeof(SynthesisReport.View.SynthesisBreakFastSendReport));
            FinanceViewPairList.Add(FinanceViews.SynthesisBreakFastRecycleRpt, typeof(SynthesisReport.View.SynthesisBreakFastRecycleRpt));
            FinanceViewPairList.Add(FinanceViews.UnitCollectionRptView, typeof(SynthesisReport.View.UnitCollectionRptView));
            // The Reports.View run starts here. Several types in it have a close relative in
            // SynthesisReport.View with a Synthesis prefix; for example, BreakFastDayReport is
            // added further down and SynthesisBreakFastDayReport was added above. They are
            // separate types and need separate keys.
            FinanceViewPairList.Add(FinanceViews.AnomalyReport, typeof(Reports.View.AnomalyReport));
            FinanceViewPairList.Add(FinanceViews.AccountRedReport, typeof(Reports.View.AccountRedReport));
            FinanceViewPairList.Add(FinanceViews.GoodsSelaReport, typeof(Reports.View.GoodsSelaReport));
            FinanceViewPairList.Add(FinanceViews.GoodSealDetailReport, typeof(Reports.View.GoodSealDetailReport));
            FinanceViewPairList.Add(FinanceViews.MemberSellingDetailReport, typeof(Reports.View.MemberSellingDetailReport));
            FinanceViewPairList.Add(FinanceViews.MemberSellingSummaryReport, typeof(Reports.View.MemberSellingSummaryReport));
            FinanceViewPairList.Add(FinanceViews.UnitSalesDetailReport, typeof(Reports.View.UnitSalesDetailReport));
            FinanceViewPairList.Add(FinanceViews.UnitSalesSummaryReport, typeof(Reports.View.UnitSalesSummaryReport));
            FinanceViewPairList.Add(FinanceViews.MediFeatDetailReport, typeof(Reports.View.MediFeatDetailReport));
            FinanceViewPairList.Add(FinanceViews.MediFeatSummaryReport, typeof(Reports.View.MediFeatSummaryReport));
            FinanceViewPairList.Add(FinanceViews.CheckinFeatDetailReport, typeof(Reports.View.CheckinFeatDetailReport));
            FinanceViewPairList.Add(FinanceViews.CheckinFeatSummaryReport, typeof(Reports.View.CheckinFeatSummaryReport));
            FinanceViewPairList.Add(FinanceViews.CheckinAnalysisByGuestSourceReport, typeof(Reports.View.CheckinAnalysisByGuestSourceReport));
            FinanceViewPairList.Add(FinanceViews.AccountDetailReport, typeof(Reports.View.AccountDetailReport));
            FinanceViewPairList.Add(FinanceViews.AccountSummaryReport, typeof(Reports.View.AccountSummaryReport));
            FinanceViewPairList.Add(FinanceViews.AccountSummaryCustomizedReport, typeof(Reports.View.AccountSummaryCustomizedReport));
            FinanceViewPairList.Add(FinanceViews.OtherAccountDetailReport, typeof(Reports.View.OtherAccountDetailReport));
            FinanceViewPairList.Add(FinanceViews.DailyReceiveableDetailReport, typeof(Reports.View.DailyReceiveableDetailReport));
            // Day, month and year business reports are three distinct types under three distinct
            // keys. The indexer returns exactly the type registered for the key asked for.
            FinanceViewPairList.Add(FinanceViews.BusinessByDay, typeof(Reports.View.BusinessByDay));
            FinanceViewPairList.Add(FinanceViews.BusinessByMonth, typeof(Reports.View.BusinessByMonth));
            FinanceViewPairList.Add(FinanceViews.BusinessReportByYear, typeof(Reports.View.BusinessReportByYear));
            FinanceViewPairList.Add(FinanceViews.CustomBusinessDetailRpt, typeof(Reports.View.CustomBusinessDetailRpt));
            FinanceViewPairList.Add(FinanceViews.BusinessPeriodReport, typeof(Reports.View.BusinessPeriodReport));
            FinanceViewPairList.Add(FinanceViews.CashReceiveDetailByShiftReport, typeof(Reports.View.CashReceiveDetailByShiftReport));
            FinanceViewPairList.Add(FinanceViews.RightsAndResponseDetailByShiftReport, typeof(Reports.View.RightsAndResponseDetailByShiftReport));
            FinanceViewPairList.Add(FinanceViews.ShiftSchedueByOrderReport, typeof(Reports.View.ShiftSchedueByOrderReport));
            FinanceViewPairList.Add(FinanceViews.CheckoutShiftSchedueByOrderReport, typeof(Reports.View.CheckoutShiftSchedueByOrderReport));
            FinanceViewPairList.Add(FinanceViews.RoomCleanDetailReport, typeof(Reports.View.RoomCleanDetailReport));
            FinanceViewPairList.Add(FinanceViews.RoomCleanSummaryReport, typeof(Reports.View.RoomCleanSummaryReport));
            // The check-in analysis reports are split by room type, check-in standard, unit,
            // intermediary, member, channel and guest source, each as its own type and key. Their
            // period variants are registered later in the run.
            FinanceViewPairList.Add(FinanceViews.CheckinAnalysisByRoomtypeReport, typeof(Reports.View.CheckinAnalysisByRoomtypeReport));
            FinanceViewPairList.Add(FinanceViews.CheckinAnalysisByCheckinStandand, typeof(Reports.View.CheckinAnalysisByCheckinStandand));
            FinanceViewPairList.Add(FinanceViews.ManagerDaily, typeof(Reports.View.ManagerDaily));
            FinanceViewPairList.Add(FinanceViews.ManagerPeriodRpt, typeof(Reports.View.ManagerPeriodRpt));
            FinanceViewPairList.Add(FinanceViews.CheckinAnalysisByUnitReport, typeof(Reports.View.CheckinAnalysisByUnitReport));
            FinanceViewPairList.Add(FinanceViews.CheckinAnalysisByMediReport, typeof(Reports.View.CheckinAnalysisByMediReport));
            FinanceViewPairList.Add(FinanceViews.CheckinAnalysisByMember, typeof(Reports.View.CheckinAnalysisByMember));
            // FrontSettlementDetailReport comes from Reports.View. The summary counterparts added
            // near the end of this method come from SynthesisReport.View, so the namespace has to
            // be checked entry by entry when copying lines between tables.
            FinanceViewPairList.Add(FinanceViews.FrontSettlementDetailReport, typeof(Reports.View.FrontSettlementDetailReport));
            FinanceViewPairList.Add(FinanceViews.UnitPerformanceTotalReport, typeof(Reports.View.UnitPerformanceTotalReport));
            FinanceViewPairList.Add(FinanceViews.SalesStaffPerformanceReport, typeof(Reports.View.SalesStaffPerformanceReport));
            FinanceViewPairList.Add(FinanceViews.CashFlowDetailsReport, typeof(Reports.View.CashFlowDetailsReport));
            FinanceViewPairList.Add(FinanceViews.MemberConsumptionRanking, typeof(Reports.View.MemberConsumptionRanking));
            FinanceViewPairList.Add(FinanceViews.GuestConsumptionRanking, typeof(Reports.View.GuestConsumptionRanking));
            FinanceViewPairList.Add(FinanceViews.UnitGuaDetailReport, typeof(Reports.View.UnitGuaDetailReport));
            FinanceViewPairList.Add(FinanceViews.MediGuaDetailReport, typeof(Reports.View.MediGuaDetailReport));
            FinanceViewPairList.Add(FinanceViews.UnitBillSummaryReport, typeof(Reports.View.UnitBillSummaryReport));
            FinanceViewPairList.Add(FinanceViews.MediBillSummaryReport, typeof(Reports.View.MediBillSummaryReport));
            FinanceViewPairList.Add(FinanceViews.UnitConsumeSummaryReport, typeof(Reports.View.UnitConsumeSummaryReport));
            FinanceViewPairList.Add(FinanceViews.MediConsumeSummaryReport, typeof(Reports.View.MediConsumeSummaryReport));
            // The unit and intermediary guarantee, bill and consume reports come in pairs, one
            // type per kind of account, and each pair needs both keys.
            FinanceViewPairList.Add(FinanceViews.MemberSettlementMonthReport, typeof(Reports.View.MemberSettlementMonthReport));
            FinanceViewPairList.Add(FinanceViews.CheckinAnalysisByChannel, typeof(Reports.View.CheckinAnalysisByChannel));
            FinanceViewPairList.Add(FinanceViews.ReceptionistReport, typeof(Reports.View.ReceptionistReport));
            FinanceViewPairList.Add(FinanceViews.OrderByCheckinAlldayReport, typeof(Reports.View.OrderByCheckinAlldayReport));
            FinanceViewPairList.Add(FinanceViews.OrderByCheckinFreeReport, typeof(Reports.View.OrderByCheckinFreeReport));
            FinanceViewPairList.Add(FinanceViews.OrderByCheckinHourReport, typeof(Reports.View.OrderByCheckinHourReport));
            FinanceViewPairList.Add(FinanceViews.OrderByCheckinSpecialReport, typeof(Reports.View.OrderByCheckinSpecialReport));
            // TodayYLOrder and FjOrderReport use the member names as they stand. The key and the
            // type must match the spelling declared in the enum and in Reports.View respectively.
            FinanceViewPairList.Add(FinanceViews.TodayYLOrder, typeof(Reports.View.TodayYLOrder));
            FinanceViewPairList.Add(FinanceViews.FjOrderReport, typeof(Reports.View.FjOrderReport));
            FinanceViewPairList.Add(FinanceViews.CheckInOrderTotalReport, typeof(Reports.View.CheckInOrderTotalReport));
            FinanceViewPairList.Add(FinanceViews.AccountByThirdReport, typeof(Reports.View.AccountByThirdReport));
            FinanceViewPairList.Add(FinanceViews.MemberCardConsumptionDetailsReport, typeof(Reports.View.MemberCardConsumptionDetailsReport));
            // Comes from SynthesisReport.View, in the middle of Reports.View entries. Its Com
            // counterpart was added earlier in the run.
            FinanceViewPairList.Add(FinanceViews.MemberChargeDetailRptView, typeof(SynthesisReport.View.MemberChargeDetailRptView));
            FinanceViewPairList.Add(FinanceViews.MemberCardSalesReprot, typeof(Reports.View.MemberCardSalesReprot));
            FinanceViewPairList.Add(FinanceViews.ReceivingReprot, typeof(Reports.View.ReceivingReprot));
            FinanceViewPairList.Add(FinanceViews.BreakFastDayReport, typeof(Reports.View.BreakFastDayReport));
            FinanceViewPairList.Add(FinanceViews.BreakFastSendReport, typeof(Reports.View.BreakFastSendReport));
            FinanceViewPairList.Add(FinanceViews.BreakFastRecycleRpt, typeof(Reports.View.BreakFastRecycleRpt));
            FinanceViewPairList.Add(FinanceViews.MemberConsumeTotal, typeof(Reports.View.MemberConsumeTotal));
            FinanceViewPairList.Add(FinanceViews.WeChatSummaryBySingleReport, typeof(Reports.View.WeChatSummaryBySingleReport));
            FinanceViewPairList.Add(FinanceViews.AccountsTransferDetailReport, typeof(Reports.View.AccountsTransferDetailReport));
            FinanceViewPairList.Add(FinanceViews.SplitAccDetailsReport, typeof(Reports.View.SplitAccDetailsReport));
            FinanceViewPairList.Add(FinanceViews.MergeAccDetailsReport, typeof(Reports.View.MergeAccDetailsReport));
            FinanceViewPairList.Add(FinanceViews.SettledAfterLeaveReport, typeof(Reports.View.SettledAfterLeaveReport));
            FinanceViewPairList.Add(FinanceViews.WeChatPayByDetailBySingleReport, typeof(Reports.View.WeChatPayByDetailBySingleReport));
            // Room state detail and forward reports. The same two types are also registered in the
            // front, rooms and marketing tables.
            FinanceViewPairList.Add(FinanceViews.RoomStateDetailRpt, typeof(Reports.View.RoomStateDetailRpt));
            FinanceViewPairList.Add(FinanceViews.RoomStateForwardReport, typeof(Reports.View.RoomStateForwardReport));
            FinanceViewPairList.Add(FinanceViews.CheckinAnalysisByCheckinStandandPeriodRpt, typeof(Reports.View.CheckinAnalysisByCheckinStandandPeriodRpt));
            FinanceViewPairList.Add(FinanceViews.CheckinAnalysisByGuestSourcePeriodReport, typeof(Reports.View.CheckinAnalysisByGuestSourcePeriodReport));
            FinanceViewPairList.Add(FinanceViews.CheckinAnalysisByRoomtypePeriodRpt, typeof(Reports.View.CheckinAnalysisByRoomtypePeriodRpt));
            FinanceViewPairList.Add(FinanceViews.UnitCommoditySalesSummaryRpt, typeof(Reports.View.UnitCommoditySalesSummaryRpt));
            FinanceViewPairList.Add(FinanceViews.MediCollectionReport, typeof(Reports.View.MediCollectionReport));
            // Member promotion, member card year and unit guarantee year reports from
            // SynthesisReport.View, each as a plain and a Com variant under separate keys.
            FinanceViewPairList.Add(FinanceViews.MemPromDetailReport, typeof(SynthesisReport.View.MemPromDetailReport));
            FinanceViewPairList.Add(FinanceViews.MemPromDetailComReport, typeof(SynthesisReport.View.MemPromDetailComReport));
            FinanceViewPairList.Add(FinanceViews.MemberCardYearReport, typeof(SynthesisReport.View.MemberCardYearReport));
            FinanceViewPairList.Add(FinanceViews.MemberCardYearComReport, typeof(SynthesisReport.View.MemberCardYearComReport));
            FinanceViewPairList.Add(FinanceViews.UnitGuaYearReport, typeof(SynthesisReport.View.UnitGuaYearReport));
            FinanceViewPairList.Add(FinanceViews.UnitGuaYearComReport, typeof(SynthesisReport.View.UnitGuaYearComReport));
            // MediGuaYearReport comes from Reports.View, while the neighbouring year reports come
            // from SynthesisReport.View.
            FinanceViewPairList.Add(FinanceViews.MediGuaYearReport, typeof(Reports.View.MediGuaYearReport));
            FinanceViewPairList.Add(FinanceViews.CouponSummaryRptView, typeof(SynthesisReport.View.CouponSummaryRptView));
            FinanceViewPairList.Add(FinanceViews.UnitConsumeCollectComRptView, typeof(SynthesisReport.View.UnitConsumeCollectComRptView));
            FinanceViewPairList.Add(FinanceViews.UnitConsumeYearComReport, typeof(SynthesisReport.View.UnitConsumeYearComReport));
            FinanceViewPairList.Add(FinanceViews.CustomShiftByReceiveDetailReport, typeof(Reports.View.CustomShiftByReceiveDetailReport));
            FinanceViewPairList.Add(FinanceViews.CheckinAnalysisByRoomReport, typeof(Reports.View.CheckinAnalysisByRoomReport));
            FinanceViewPairList.Add(FinanceViews.FrontRevenueDetailRpt, typeof(Reports.View.FrontRevenueDetailRpt));
            FinanceViewPairList.Add(FinanceViews.AccountMDReport, typeof(Reports.View.AccountMDReport));
            FinanceViewPairList.Add(FinanceViews.AccountFFZKReport, typeof(Reports.View.AccountFFZKReport));
            // CustomOwnerRoomDivideReport is registered here, in InitRooms and in InitQT, but not
            // in InitMarket, so the marketing table has no entry for it.
            FinanceViewPairList.Add(FinanceViews.CustomOwnerRoomDivideReport, typeof(Reports.View.CustomOwnerRoomDivideReport));
            FinanceViewPairList.Add(FinanceViews.TelFeeDetailReport, typeof(Reports.View.TelFeeDetailReport));
            FinanceViewPairList.Add(FinanceViews.DetailsOfTodayReserveRpt, typeof(Reports.View.DetailsOfTodayReserveRpt));
            FinanceViewPairList.Add(FinanceViews.FrontSettlementSummaryReport, typeof(SynthesisReport.View.FrontSettlementSummaryReport));
            FinanceViewPairList.Add(FinanceViews.FrontSettlementSummaryComReport, typeof(SynthesisReport.View.FrontSettlementSummaryComReport));
            // The two cash-out reports close this method, as they also close InitMarket, InitRooms
            // and InitQT.
            FinanceViewPairList.Add(FinanceViews.MemberCashOutComReport, typeof(SynthesisReport.View.MemberCashOutComReport));
            FinanceViewPairList.Add(FinanceViews.MemberCashOutReport, typeof(SynthesisReport.View.MemberCashOutReport));
            #endregion
            #endregion
            #endregion
        }

        /// <summary>
        /// Fills the marketing table. It adds bar views, the marketing home view, booking views,
        /// member, unit, intermediary and OTA account views, a report group, member rule and point
        /// views, further reports, marketing activity views and conference views. It registers many
        /// of the same types as InitFinance, but under MarketViews keys and with a different
        /// selection. The two methods are kept in step by hand; neither derives its list from the
        /// other.
        /// </summary>
        private void InitMarket() {
            #region 基础页面
            // Bar views for this table, with the YX suffix and no namespace.
            MarketViewPairList.Add(MarketViews.TopNavYX, typeof(TopNavYX));
            MarketViewPairList.Add(MarketViews.TopTwoNavYX, typeof(TopTwoNavYX));
            MarketViewPairList.Add(MarketViews.BottomStatusBarYX, typeof(BottomStatusBarYX));
            #endregion

            #region 设计与基础模块
            // The global:: prefix picks the root MarketingManagement namespace. Without it, the
            // name would resolve to MELREVIO.MarketingManagement, which holds the activity and
            // coupon views used further down.
            MarketViewPairList.Add(MarketViews.MarketingMain, typeof(global::MarketingManagement.View.MarketingMain));
            #endregion

            #region 预订模块
            // The same three booking types that InitQT registers under QTViews keys.
            // DestineManagement resolves as a partly qualified namespace, like the others.
            MarketViewPairList.Add(MarketViews.DestineOrderManagementView, typeof(DestineManagement.View.DestineOrderManagementView));
            MarketViewPairList.Add(MarketViews.DestineRoomView, typeof(DestineManagement.View.DestineRoomView));
            MarketViewPairList.Add(MarketViews.ForwardRoomStateNew, typeof(DestineManagement.View.ForwardRoomStateNew));
            #endregion

            #region 财务模块
            #region 营销管理

            // AccruleView comes from MarketManager.View, which is a different namespace from the
            // MarketingManagement roots used elsewhere in this method. InitHT registers the same
            // type under HTViews.AccruleView.
            MarketViewPairList.Add(MarketViews.AccruleView, typeof(MarketManager.View.AccruleView));
            // These are the same four member pairings as in InitFinance and InitQT. The key names
            // match across the three enums, but the enums are distinct types, so each table needs
            // its own Add.
            MarketViewPairList.Add(MarketViews.MemberInfoManageView, typeof(MELREVIO.MemberManagement.View.MemberInfoManageView));
            MarketViewPairList.Add(MarketViews.MemberConsume, typeof(global::MemberManagement.View.MemberConsume));
            MarketViewPairList.Add(MarketViews.CardConsumeView, typeof(MELREVIO.MemberManagement.View.CardConsumeView));
            MarketViewPairList.Add(MarketViews.MemberHealthManage, typeof(global::MemberManagement.View.MemberHealthManage));
            #endregion
            #region 单位账务
            // Unit account views. The finance and front tables register the same four types.
            MarketViewPairList.Add(MarketViews.GuaUnitManageView, typeof(MELREVIO.UnitManagement.View.GuaUnitManageView));
            MarketViewPairList.Add(MarketViews.UnitAccHandleView, typeof(MELREVIO.UnitManagement.View.UnitAccHandleView));
            MarketViewPairList.Add(MarketViews.QueryGuaView, typeof(MELREVIO.UnitManagement.View.QueryGuaView));
            MarketViewPairList.Add(MarketViews.QueryUnitReceiptsView, typeof(MELREVIO.UnitManagement.View.QueryUnitReceiptsView));

            #endregion
            #region 中介管理
            // Intermediary views, also registered in the finance and front tables.
            MarketViewPairList.Add(MarketViews.IntermediaryView, typeof(CustomerManagement.View.IntermediaryView));
            MarketViewPairList.Add(MarketViews.IntermediarAccountProcessView, typeof(CustomerManagement.View.IntermediarAccountProcessView));
            MarketViewPairList.Add(MarketViews.IntermediaryAccountQueryView, typeof(CustomerManagement.View.IntermediaryAccountQueryView));
            MarketViewPairList.Add(MarketViews.IntermediaryRakeBackView, typeof(CustomerManagement.View.IntermediaryRakeBackView));
            MarketViewPairList.Add(MarketViews.IntermediarReceivablesQuery, typeof(CustomerManagement.View.IntermediarReceivablesQuery));
            #endregion
            #region OTA账务
            MarketViewPairList.Add(MarketViews.OTAAccountPrcessView, typeof(CustomerManagement.View.OTAAccountPrcessView));
            #endregion
            #region 报表管理模块
            // The first of several separate report runs in this method. ReportCenter and the
            // SynthesisReport.View summaries come first; more report groups follow after the rule
            // and point views.
            MarketViewPairList.Add(MarketViews.ReportCenter, typeof(Reception.Bussiness.ReportCenter));
            MarketViewPairList.Add(MarketViews.SynthesisReportView, typeof(SynthesisReport.View.SynthesisReportView));
            MarketViewPairList.Add(MarketViews.MemberConsumeSummary, typeof(SynthesisReport.View.MemberConsumeSummary));
            MarketViewPairList.Add(MarketViews.MemberConsumeDetail, typeof(SynthesisReport.View.MemberConsumeDetail));
            MarketViewPairList.Add(MarketViews.MemberCardPaySummary, typeof(SynthesisReport.View.MemberCardPaySummary));            
            MarketViewPairList.Add(MarketViews.MemberCardPayDetail, typeof(SynthesisReport.View.MemberCardPayDetail));
            MarketViewPairList.Add(MarketViews.UnitGuaDetailRptView, typeof(SynthesisReport.View.UnitGuaDetailRptView));
            MarketViewPairList.Add(MarketViews.UnitGuaRptView, typeof(SynthesisReport.View.UnitGuaRptView));
            MarketViewPairList.Add(MarketViews.GenerateComprechensiveDayRpt, typeof(SynthesisReport.View.GenerateComprechensiveDayRpt));
            MarketViewPairList.Add(MarketViews.MemberChangeCardDetailRptView, typeof(SynthesisReport.View.MemberChangeCardDetailRptView));
            MarketViewPairList.Add(MarketViews.MemberChangeCardDetailComRptView, typeof(SynthesisReport.View.MemberChangeCardDetailComRptView));
            MarketViewPairList.Add(MarketViews.MemberChargeDetailComRptView, typeof(SynthesisReport.View.MemberChargeDetailComRptView));            
            MarketViewPairList.Add(MarketViews.SynthesisBreakFastDayReport, typeof(SynthesisReport.View.SynthesisBreakFastDayReport));
            MarketViewPairList.Add(MarketViews.SynthesisBreakFastSendReport, typeof(SynthesisReport.View.SynthesisBreakFastSendReport));
            MarketViewPairList.Add(MarketViews.SynthesisBreakFastRecycleRpt, typeof(SynthesisReport.View.SynthesisBreakFastRecycleRpt));
            MarketViewPairList.Add(MarketViews.UnitCollectionRptView, typeof(SynthesisReport.View.UnitCollectionRptView));

            #endregion
            #region 房价码
            // RechargeRuleView and the four point and promotion views below are the same five
            // types that InitHT registers in its member region. Changing one of them affects both
            // the marketing and the back-office tables.
            MarketViewPairList.Add(MarketViews.RechargeRuleView, typeof(MELREVIO.MemberManagement.View.RechargeRuleView));
            #endregion

            #region 积分设置
            MarketViewPairList.Add(MarketViews.PointExchangeRuleView, typeof(MELREVIO.MemberManagement.View.PointExchangeRuleView));
            MarketViewPairList.Add(MarketViews.MemPromotionRuleView, typeof(MELREVIO.MemberManagement.View.MemPromotionRuleView));
            // This line uses global:: for the root MarketingManagement namespace, and the next
            // line uses it for the root MemberManagement namespace.
            MarketViewPairList.Add(MarketViews.PointsExchRoomsEvent, typeof(global::MarketingManagement.View.PointsExchRoomsEvent));
            MarketViewPairList.Add(MarketViews.MemberPointActivity, typeof(global::MemberManagement.View.MemberPointActivity));
            #endregion

            #region 物资报表
            // The invoice detail report is registered on its own here. InitFinance registers it at
            // the start of its report run.
            MarketViewPairList.Add(MarketViews.InvoicDetailAccountRpt, typeof(Reports.View.InvoicDetailAccountRpt));
            #endregion

            #region 预定
            // The deposit query view from DestineManagement.View, also present in the finance and
            // front tables.
            MarketViewPairList.Add(MarketViews.QueryDepositWindow, typeof(DestineManagement.View.QueryDepositWindow));
            #endregion

            #region 积分类报表
            // The point reports plus the shift and team summaries, matching the group that
            // InitFinance and InitQT register under their own keys.
            MarketViewPairList.Add(MarketViews.PointExchRoomRpt, typeof(Reports.View.PointExchRoomRpt));
            MarketViewPairList.Add(MarketViews.PointDetailRpt, typeof(Reports.View.PointDetailRpt));
            MarketViewPairList.Add(MarketViews.ShiftSummarizeReport, typeof(Reports.View.ShiftSummarizeReport));
            MarketViewPairList.Add(MarketViews.PointExchGiftRpt, typeof(Reports.View.PointExchGiftRpt));       
            MarketViewPairList.Add(MarketViews.TeamSummarizeRpt, typeof(Reports.View.TeamSummarizeRpt));
            MarketViewPairList.Add(MarketViews.TeamSummarizeByOrderRpt, typeof(Reports.View.TeamSummarizeByOrderRpt));
            MarketViewPairList.Add(MarketViews.TeamSummarizeByConsumeRpt, typeof(Reports.View.TeamSummarizeByConsumeRpt));
            #endregion

            #region 授权
            // The pre-authorization query comes from Reception.AccountsProcessView and is also
            // registered in the finance and front tables.
            MarketViewPairList.Add(MarketViews.QueryPreAuthorizationWindow, typeof(Reception.AccountsProcessView.QueryPreAuthorizationWindow));
            #endregion

            #region 财务报表
            // This financial report run starts with AccountByThirdReport, which InitFinance and
            // InitQT add further into their runs. Where a key sits in the run has no effect on
            // lookups.
            MarketViewPairList.Add(MarketViews.AccountByThirdReport, typeof(Reports.View.AccountByThirdReport));
            MarketViewPairList.Add(MarketViews.AnomalyReport, typeof(Reports.View.AnomalyReport));
            MarketViewPairList.Add(MarketViews.AccountRedReport, typeof(Reports.View.AccountRedReport));
            MarketViewPairList.Add(MarketViews.GoodsSelaReport, typeof(Reports.View.GoodsSelaReport));
            MarketViewPairList.Add(MarketViews.GoodSealDetailReport, typeof(Reports.View.GoodSealDetailReport));
            MarketViewPairList.Add(MarketViews.MemberSellingDetailReport, typeof(Reports.View.MemberSellingDetailReport));
            MarketViewPairList.Add(MarketViews.MemberSellingSummaryReport, typeof(Reports.View.MemberSellingSummaryReport));
            MarketViewPairList.Add(MarketViews.UnitSalesDetailReport, typeof(Reports.View.UnitSalesDetailReport));
            MarketViewPairList.Add(MarketViews.UnitSalesSummaryReport, typeof(Reports.View.UnitSalesSummaryReport));
            MarketViewPairList.Add(MarketViews.MediFeatDetailReport, typeof(Reports.View.MediFeatDetailReport));
            MarketViewPairList.Add(MarketViews.MediFeatSummaryReport, typeof(Reports.View.MediFeatSummaryReport));
            MarketViewPairList.Add(MarketViews.CheckinFeatDetailReport, typeof(Reports.View.CheckinFeatDetailReport));
            MarketViewPairList.Add(MarketViews.CheckinFeatSummaryReport, typeof(Reports.View.CheckinFeatSummaryReport));
            MarketViewPairList.Add(MarketViews.CheckinAnalysisByGuestSourceReport, typeof(Reports.View.CheckinAnalysisByGuestSourceReport));
            MarketViewPairList.Add(MarketViews.AccountDetailReport, typeof(Reports.View.AccountDetailReport));
            MarketViewPairList.Add(MarketViews.AccountSummaryReport, typeof(Reports.View.AccountSummaryReport));
            MarketViewPairList.Add(MarketViews.AccountSummaryCustomizedReport, typeof(Reports.View.AccountSummaryCustomizedReport));
            MarketViewPairList.Add(MarketViews.OtherAccountDetailReport, typeof(Reports.View.OtherAccountDetailReport));
            MarketViewPairList.Add(MarketViews.DailyReceiveableDetailReport, typeof(Reports.View.DailyReceiveableDetailReport));
            MarketViewPairList.Add(MarketViews.BusinessByDay, typeof(Reports.View.BusinessByDay));
            MarketViewPairList.Add(MarketViews.BusinessByMonth, typeof(Reports.View.BusinessByMonth));
            MarketViewPairList.Add(MarketViews.BusinessReportByYear, typeof(Reports.View.BusinessReportByYear));
            MarketViewPairList.Add(MarketViews.CustomBusinessDetailRpt, typeof(Reports.View.CustomBusinessDetailRpt));
            MarketViewPairList.Add(MarketViews.BusinessPeriodReport, typeof(Reports.View.BusinessPeriodReport));
            MarketViewPairList.Add(MarketViews.CashReceiveDetailByShiftReport, typeof(Reports.View.CashReceiveDetailByShiftReport));
            MarketViewPairList.Add(MarketViews.RightsAndResponseDetailByShiftReport, typeof(Reports.View.RightsAndResponseDetailByShiftReport));
            MarketViewPairList.Add(MarketViews.ShiftSchedueByOrderReport, typeof(Reports.View.ShiftSchedueByOrderReport));
            MarketViewPairList.Add(MarketViews.CheckoutShiftSchedueByOrderReport, typeof(Reports.View.CheckoutShiftSchedueByOrderReport));
            MarketViewPairList.Add(MarketViews.RoomCleanDetailReport, typeof(Reports.View.RoomCleanDetailReport));
            MarketViewPairList.Add(MarketViews.RoomCleanSummaryReport, typeof(Reports.View.RoomCleanSummaryReport));
            MarketViewPairList.Add(MarketViews.CheckinAnalysisByRoomtypeReport, typeof(Reports.View.CheckinAnalysisByRoomtypeReport));
            MarketViewPairList.Add(MarketViews.CheckinAnalysisByCheckinStandand, typeof(Reports.View.CheckinAnalysisByCheckinStandand));
            // CheckinAnalysisByMember comes before ManagerDaily here but after it in InitFinance.
            // Order is irrelevant; only the presence of each key matters.
            MarketViewPairList.Add(MarketViews.CheckinAnalysisByMember, typeof(Reports.View.CheckinAnalysisByMember));
            MarketViewPairList.Add(MarketViews.ManagerDaily, typeof(Reports.View.ManagerDaily));
            MarketViewPairList.Add(MarketViews.ManagerPeriodRpt, typeof(Reports.View.ManagerPeriodRpt));
            MarketViewPairList.Add(MarketViews.CheckinAnalysisByUnitReport, typeof(Reports.View.CheckinAnalysisByUnitReport));
            MarketViewPairList.Add(MarketViews.CheckinAnalysisByMediReport, typeof(Reports.View.CheckinAnalysisByMediReport));
            MarketViewPairList.Add(MarketViews.FrontSettlementDetailReport, typeof(Reports.View.FrontSettlementDetailReport));
            MarketViewPairList.Add(MarketViews.UnitPerformanceTotalReport, typeof(Reports.View.UnitPerformanceTotalReport));
            MarketViewPairList.Add(MarketViews.CashFlowDetailsReport, typeof(Reports.View.CashFlowDetailsReport));
            MarketViewPairList.Add(MarketViews.MemberConsumptionRanking, typeof(Reports.View.MemberConsumptionRanking));
            MarketViewPairList.Add(MarketViews.GuestConsumptionRanking, typeof(Reports.View.GuestConsumptionRanking));
            MarketViewPairList.Add(MarketViews.SalesStaffPerformanceReport, typeof(Reports.View.SalesStaffPerformanceReport));
            MarketViewPairList.Add(MarketViews.UnitGuaDetailReport, typeof(Reports.View.UnitGuaDetailReport));
            MarketViewPairList.Add(MarketViews.MediGuaDetailReport, typeof(Reports.View.MediGuaDetailReport));
            MarketViewPairList.Add(MarketViews.UnitBillSummaryReport, typeof(Reports.View.UnitBillSummaryReport));
            MarketViewPairList.Add(MarketViews.MediBillSummaryReport, typeof(Reports.View.MediBillSummaryReport));
            MarketViewPairList.Add(MarketViews.UnitConsumeSummaryReport, typeof(Reports.View.UnitConsumeSummaryReport));
            MarketViewPairList.Add(MarketViews.MediConsumeSummaryReport, typeof(Reports.View.MediConsumeSummaryReport));
            MarketViewPairList.Add(MarketViews.MemberSettlementMonthReport, typeof(Reports.View.MemberSettlementMonthReport));
            MarketViewPairList.Add(MarketViews.CheckinAnalysisByChannel, typeof(Reports.View.CheckinAnalysisByChannel));
            MarketViewPairList.Add(MarketViews.ReceptionistReport, typeof(Reports.View.ReceptionistReport));
            MarketViewPairList.Add(MarketViews.OrderByCheckinAlldayReport, typeof(Reports.View.OrderByCheckinAlldayReport));
            MarketViewPairList.Add(MarketViews.OrderByCheckinFreeReport, typeof(Reports.View.OrderByCheckinFreeReport));
            MarketViewPairList.Add(MarketViews.OrderByCheckinHourReport, typeof(Reports.View.OrderByCheckinHourReport));
            MarketViewPairList.Add(MarketViews.OrderByCheckinSpecialReport, typeof(Reports.View.OrderByCheckinSpecialReport));
            MarketViewPairList.Add(MarketViews.TodayYLOrder, typeof(Reports.View.TodayYLOrder));
            MarketViewPairList.Add(MarketViews.FjOrderReport, typeof(Reports.View.FjOrderReport));
            MarketViewPairList.Add(MarketViews.CheckInOrderTotalReport, typeof(Reports.View.CheckInOrderTotalReport));
            MarketViewPairList.Add(MarketViews.MemberCardConsumptionDetailsReport, typeof(Reports.View.MemberCardConsumptionDetailsReport));
            MarketViewPairList.Add(MarketViews.MemberChargeDetailRptView, typeof(SynthesisReport.View.MemberChargeDetailRptView));
            MarketViewPairList.Add(MarketViews.MemberCardSalesReprot, typeof(Reports.View.MemberCardSalesReprot));
            MarketViewPairList.Add(MarketViews.ReceivingReprot, typeof(Reports.View.ReceivingReprot));
            MarketViewPairList.Add(MarketViews.BreakFastDayReport, typeof(Reports.View.BreakFastDayReport));
            MarketViewPairList.Add(MarketViews.BreakFastSendReport, typeof(Reports.View.BreakFastSendReport));
            MarketViewPairList.Add(MarketViews.BreakFastRecycleRpt, typeof(Reports.View.BreakFastRecycleRpt));
            MarketViewPairList.Add(MarketViews.MemberConsumeTotal, typeof(Reports.View.MemberConsumeTotal));
            MarketViewPairList.Add(MarketViews.WeChatSummaryBySingleReport, typeof(Reports.View.WeChatSummaryBySingleReport));
            MarketViewPairList.Add(MarketViews.AccountsTransferDetailReport, typeof(Reports.View.AccountsTransferDetailReport));
            MarketViewPairList.Add(MarketViews.SplitAccDetailsReport, typeof(Reports.View.SplitAccDetailsReport));
            MarketViewPairList.Add(MarketViews.MergeAccDetailsReport, typeof(Reports.View.MergeAccDetailsReport));
            MarketViewPairList.Add(MarketViews.SettledAfterLeaveReport, typeof(Reports.View.SettledAfterLeaveReport));
            MarketViewPairList.Add(MarketViews.WeChatPayByDetailBySingleReport, typeof(Reports.View.WeChatPayByDetailBySingleReport));
            MarketViewPairList.Add(MarketViews.RoomStateDetailRpt, typeof(Reports.View.RoomStateDetailRpt));
            MarketViewPairList.Add(MarketViews.RoomStateForwardReport, typeof(Reports.View.RoomStateForwardReport));
            MarketViewPairList.Add(MarketViews.CheckinAnalysisByCheckinStandandPeriodRpt, typeof(Reports.View.CheckinAnalysisByCheckinStandandPeriodRpt));
            MarketViewPairList.Add(MarketViews.CheckinAnalysisByGuestSourcePeriodReport, typeof(Reports.View.CheckinAnalysisByGuestSourcePeriodReport));
            MarketViewPairList.Add(MarketViews.CheckinAnalysisByRoomtypePeriodRpt, typeof(Reports.View.CheckinAnalysisByRoomtypePeriodRpt));
            MarketViewPairList.Add(MarketViews.UnitCommoditySalesSummaryRpt, typeof(Reports.View.UnitCommoditySalesSummaryRpt));
            MarketViewPairList.Add(MarketViews.MediCollectionReport, typeof(Reports.View.MediCollectionReport));
            MarketViewPairList.Add(MarketViews.MemPromDetailReport, typeof(SynthesisReport.View.MemPromDetailReport));
            MarketViewPairList.Add(MarketViews.MemPromDetailComReport, typeof(SynthesisReport.View.MemPromDetailComReport));
            MarketViewPairList.Add(MarketViews.MemberCardYearReport, typeof(SynthesisReport.View.MemberCardYearReport));
            MarketViewPairList.Add(MarketViews.MemberCardYearComReport, typeof(SynthesisReport.View.MemberCardYearComReport));
            MarketViewPairList.Add(MarketViews.UnitGuaYearReport, typeof(SynthesisReport.View.UnitGuaYearReport));
            MarketViewPairList.Add(MarketViews.UnitGuaYearComReport, typeof(SynthesisReport.View.UnitGuaYearComReport));
            // MediGuaYearReport comes from Reports.View, while the unit year reports above come
            // from SynthesisReport.View.
            MarketViewPairList.Add(MarketViews.MediGuaYearReport, typeof(Reports.View.MediGuaYearReport));
            #endregion

            #region 营销活动
            // The activity, coupon and gift views come from MELREVIO.MarketingManagement.View,
            // written with the MELREVIO prefix to keep them apart from the root
            // MarketingManagement namespace. InitQT registers only the three log views from this
            // namespace, not the management views.
            MarketViewPairList.Add(MarketViews.SalesActivityView, typeof(MELREVIO.MarketingManagement.View.SalesActivityView));
            MarketViewPairList.Add(MarketViews.CouponManagementView, typeof(MELREVIO.MarketingManagement.View.CouponManagementView));
            MarketViewPairList.Add(MarketViews.SendLogView, typeof(MELREVIO.MarketingManagement.View.SendLogView));
            MarketViewPairList.Add(MarketViews.VerificateLogView, typeof(MELREVIO.MarketingManagement.View.VerificateLogView));
            MarketViewPairList.Add(MarketViews.GiftManageView, typeof(MELREVIO.MarketingManagement.View.GiftManageView));
            MarketViewPairList.Add(MarketViews.GiftDistributionLogView, typeof(MELREVIO.MarketingManagement.View.GiftDistributionLogView));
            // The same region continues with report views. CouponSummaryRptView and the entries
            // after it in this region are also registered in the other tables that carry report
            // views.
            MarketViewPairList.Add(MarketViews.CouponSummaryRptView, typeof(SynthesisReport.View.CouponSummaryRptView));
            MarketViewPairList.Add(MarketViews.UnitConsumeCollectComRptView, typeof(SynthesisReport.View.UnitConsumeCollectComRptView));
            MarketViewPairList.Add(MarketViews.UnitConsumeYearComReport, typeof(SynthesisReport.View.UnitConsumeYearComReport));
            MarketViewPairList.Add(MarketViews.CustomShiftByReceiveDetailReport, typeof(Reports.View.CustomShiftByReceiveDetailReport));
            MarketViewPairList.Add(MarketViews.CheckinAnalysisByRoomReport, typeof(Reports.View.CheckinAnalysisByRoomReport));
            MarketViewPairList.Add(MarketViews.FrontRevenueDetailRpt, typeof(Reports.View.FrontRevenueDetailRpt));
            MarketViewPairList.Add(MarketViews.AccountMDReport, typeof(Reports.View.AccountMDReport));
            MarketViewPairList.Add(MarketViews.AccountFFZKReport, typeof(Reports.View.AccountFFZKReport));
            MarketViewPairList.Add(MarketViews.TelFeeDetailReport, typeof(Reports.View.TelFeeDetailReport));
            MarketViewPairList.Add(MarketViews.DetailsOfTodayReserveRpt, typeof(Reports.View.DetailsOfTodayReserveRpt));
            MarketViewPairList.Add(MarketViews.FrontSettlementSummaryReport, typeof(SynthesisReport.View.FrontSettlementSummaryReport));
            MarketViewPairList.Add(MarketViews.FrontSettlementSummaryComReport, typeof(SynthesisReport.View.FrontSettlementSummaryComReport));
            

            #region 营销会议

            // The conference booking and forward views from ConferenceManage.View appear in this
            // table only. InitHT registers the conference setting and time views from the same
            // namespace.
            MarketViewPairList.Add(MarketViews.DestineConferenceManagementView, typeof(ConferenceManage.View.DestineConferenceManagementView));
            MarketViewPairList.Add(MarketViews.ConferenceForwardView, typeof(ConferenceManage.View.ConferenceForwardView));


            #endregion
            // The two cash-out reports are the last entries, after the nested conference group.
            // The nesting of regions has no effect on the dictionary.
            MarketViewPairList.Add(MarketViews.MemberCashOutComReport, typeof(SynthesisReport.View.MemberCashOutComReport));
            MarketViewPairList.Add(MarketViews.MemberCashOutReport, typeof(SynthesisReport.View.MemberCashOutReport));

            #endregion

            #endregion
        }

        /// <summary>
        /// Fills the rooms table: bar views, the rooms-side room state view, room management and
        /// log views, two guest information views, the room check log, and then one long run of
        /// report views. Apart from the bar views and RoomStateViewFW, the non-report views here
        /// are also registered in InitQT under QTViews keys.
        /// </summary>
        private void InitRooms()
        {
            #region 基础页面
            // Bar views for the rooms table, with the FW suffix and no namespace.
            RoomsViewPairList.Add(RoomsViews.TopNavFW, typeof(TopNavFW));
            RoomsViewPairList.Add(RoomsViews.TopTwoNavFW, typeof(TopTwoNavFW));
            RoomsViewPairList.Add(RoomsViews.BottomStatusBarFW, typeof(BottomStatusBarFW));
            #endregion

            #region 设计与基础模块
            // RoomStateViewFW is a different type from the RoomStateView that InitQT registers,
            // though both come from RoomManager.View.
            RoomsViewPairList.Add(RoomsViews.RoomStateViewFW, typeof(RoomManager.View.RoomStateViewFW));
            #endregion

            #region 房态模块
            // Room management, repair, print, log and cleaning query views. InitQT registers the
            // same five types.
            RoomsViewPairList.Add(RoomsViews.RoomManageView, typeof(RoomManager.View.RoomManageView));
            RoomsViewPairList.Add(RoomsViews.RepairRecordView, typeof(RoomManager.View.RepairRecordView));
            RoomsViewPairList.Add(RoomsViews.RoomStatePrintView, typeof(RoomManager.View.RoomStatePrintView));
            RoomsViewPairList.Add(RoomsViews.RoomLogView, typeof(RoomManager.View.RoomLogView));
            RoomsViewPairList.Add(RoomsViews.RoomCleanQueryView, typeof(RoomManager.View.RoomCleanQueryView));            
            #endregion

            #region 宾客信息
            // Two guest information views. InitQT registers both, together with two more from
            // GuestInformation.View.
            RoomsViewPairList.Add(RoomsViews.GuestGoodsManagement, typeof(GuestInformation.View.GuestGoodsManagement));
            RoomsViewPairList.Add(RoomsViews.GuestCheckInfo, typeof(GuestInformation.View.GuestCheckInfo));
            #endregion

            #region  财务模块
            // The room check log view is also registered in the front table.
            RoomsViewPairList.Add(RoomsViews.RoomCkLogView, typeof(RoomManager.View.RoomCkLogView));
            #endregion

            #region 报表管理模块
            #region 积分类报表
            // The report run opens with ReportCenter and the SynthesisReport.View summaries,
            // followed by Reports.View types with a few SynthesisReport.View entries mixed in.
            RoomsViewPairList.Add(RoomsViews.ReportCenter, typeof(Reception.Bussiness.ReportCenter));
            RoomsViewPairList.Add(RoomsViews.SynthesisReportView, typeof(SynthesisReport.View.SynthesisReportView));
            RoomsViewPairList.Add(RoomsViews.MemberConsumeSummary, typeof(SynthesisReport.View.MemberConsumeSummary));
            RoomsViewPairList.Add(RoomsViews.MemberConsumeDetail, typeof(SynthesisReport.View.MemberConsumeDetail));
            RoomsViewPairList.Add(RoomsViews.MemberCardPaySummary, typeof(SynthesisReport.View.MemberCardPaySummary));            
            RoomsViewPairList.Add(RoomsViews.MemberCardPayDetail, typeof(SynthesisReport.View.MemberCardPayDetail));
            RoomsViewPairList.Add(RoomsViews.UnitGuaDetailRptView, typeof(SynthesisReport.View.UnitGuaDetailRptView));
            RoomsViewPairList.Add(RoomsViews.UnitGuaRptView, typeof(SynthesisReport.View.UnitGuaRptView));
            RoomsViewPairList.Add(RoomsViews.GenerateComprechensiveDayRpt, typeof(SynthesisReport.View.GenerateComprechensiveDayRpt));
            RoomsViewPairList.Add(RoomsViews.MemberChangeCardDetailRptView, typeof(SynthesisReport.View.MemberChangeCardDetailRptView));
            RoomsViewPairList.Add(RoomsViews.MemberChangeCardDetailComRptView, typeof(SynthesisReport.View.MemberChangeCardDetailComRptView));
            RoomsViewPairList.Add(RoomsViews.MemberChargeDetailComRptView, typeof(SynthesisReport.View.MemberChargeDetailComRptView));            
            RoomsViewPairList.Add(RoomsViews.SynthesisBreakFastDayReport, typeof(SynthesisReport.View.SynthesisBreakFastDayReport));
            RoomsViewPairList.Add(RoomsViews.SynthesisBreakFastSendReport, typeof(SynthesisReport.View.SynthesisBreakFastSendReport));
            RoomsViewPairList.Add(RoomsViews.SynthesisBreakFastRecycleRpt, typeof(SynthesisReport.View.SynthesisBreakFastRecycleRpt));
            RoomsViewPairList.Add(RoomsViews.UnitCollectionRptView, typeof(SynthesisReport.View.UnitCollectionRptView));

            // From here the Reports.View entries roughly follow the order used in InitFinance, but
            // not exactly: the point and invoice reports come later in this run. Tables are best
            // compared key by key rather than line by line.
            RoomsViewPairList.Add(RoomsViews.AnomalyReport, typeof(Reports.View.AnomalyReport));
            RoomsViewPairList.Add(RoomsViews.AccountRedReport, typeof(Reports.View.AccountRedReport));
            RoomsViewPairList.Add(RoomsViews.GoodsSelaReport, typeof(Reports.View.GoodsSelaReport));
            RoomsViewPairList.Add(RoomsViews.GoodSealDetailReport, typeof(Reports.View.GoodSealDetailReport));
            RoomsViewPairList.Add(RoomsViews.MemberSellingDetailReport, typeof(Reports.View.MemberSellingDetailReport));
            RoomsViewPairList.Add(RoomsViews.MemberSellingSummaryReport, typeof(Reports.View.MemberSellingSummaryReport));
            RoomsViewPairList.Add(RoomsViews.UnitSalesDetailReport, typeof(Reports.View.UnitSalesDetailReport));
            RoomsViewPairList.Add(RoomsViews.UnitSalesSummaryReport, typeof(Reports.View.UnitSalesSummaryReport));
            RoomsViewPairList.Add(RoomsViews.MediFeatDetailReport, typeof(Reports.View.MediFeatDetailReport));
            RoomsViewPairList.Add(RoomsViews.MediFeatSummaryReport, typeof(Reports.View.MediFeatSummaryReport));
            RoomsViewPairList.Add(RoomsViews.CheckinFeatDetailReport, typeof(Reports.View.CheckinFeatDetailReport));
            RoomsViewPairList.Add(RoomsViews.CheckinFeatSummaryReport, typeof(Reports.View.CheckinFeatSummaryReport));
            RoomsViewPairList.Add(RoomsViews.CheckinAnalysisByGuestSourceReport, typeof(Reports.View.CheckinAnalysisByGuestSourceReport));
            RoomsViewPairList.Add(RoomsViews.AccountDetailReport, typeof(Reports.View.AccountDetailReport));
            RoomsViewPairList.Add(RoomsViews.AccountSummaryReport, typeof(Reports.View.AccountSummaryReport));
            RoomsViewPairList.Add(RoomsViews.AccountSummaryCustomizedReport, typeof(Reports.View.AccountSummaryCustomizedReport));
            RoomsViewPairList.Add(RoomsViews.OtherAccountDetailReport, typeof(Reports.View.OtherAccountDetailReport));            
            RoomsViewPairList.Add(RoomsViews.DailyReceiveableDetailReport, typeof(Reports.View.DailyReceiveableDetailReport));
            RoomsViewPairList.Add(RoomsViews.BusinessByDay, typeof(Reports.View.BusinessByDay));
            RoomsViewPairList.Add(RoomsViews.BusinessByMonth, typeof(Reports.View.BusinessByMonth));
            RoomsViewPairList.Add(RoomsViews.BusinessReportByYear, typeof(Reports.View.BusinessReportByYear));
            RoomsViewPairList.Add(RoomsViews.CustomBusinessDetailRpt, typeof(Reports.View.CustomBusinessDetailRpt));
            RoomsViewPairList.Add(RoomsViews.BusinessPeriodReport, typeof(Reports.View.BusinessPeriodReport));
            RoomsViewPairList.Add(RoomsViews.CashReceiveDetailByShiftReport, typeof(Reports.View.CashReceiveDetailByShiftReport));
            RoomsViewPairList.Add(RoomsViews.RightsAndResponseDetailByShiftReport, typeof(Reports.View.RightsAndResponseDetailByShiftReport));
            RoomsViewPairList.Add(RoomsViews.ShiftSchedueByOrderReport, typeof(Reports.View.ShiftSchedueByOrderReport));
            RoomsViewPairList.Add(RoomsViews.CheckoutShiftSchedueByOrderReport, typeof(Reports.View.CheckoutShiftSchedueByOrderReport));
            RoomsViewPairList.Add(RoomsViews.RoomCleanDetailReport, typeof(Reports.View.RoomCleanDetailReport));
            RoomsViewPairList.Add(RoomsViews.RoomCleanSummaryReport, typeof(Reports.View.RoomCleanSummaryReport));
            RoomsViewPairList.Add(RoomsViews.CheckinAnalysisByRoomtypeReport, typeof(Reports.View.CheckinAnalysisByRoomtypeReport));
            RoomsViewPairList.Add(RoomsViews.CheckinAnalysisByCheckinStandand, typeof(Reports.View.CheckinAnalysisByCheckinStandand));
            RoomsViewPairList.Add(RoomsViews.ManagerDaily, typeof(Reports.View.ManagerDaily));
            RoomsViewPairList.Add(RoomsViews.ManagerPeriodRpt, typeof(Reports.View.ManagerPeriodRpt));
            RoomsViewPairList.Add(RoomsViews.CheckinAnalysisByUnitReport, typeof(Reports.View.CheckinAnalysisByUnitReport));
            RoomsViewPairList.Add(RoomsViews.CheckinAnalysisByMediReport, typeof(Reports.View.CheckinAnalysisByMediReport));
            RoomsViewPairList.Add(RoomsViews.CheckinAnalysisByMember, typeof(Reports.View.CheckinAnalysisByMember));
            RoomsViewPairList.Add(RoomsViews.FrontSettlementDetailReport, typeof(Reports.View.FrontSettlementDetailReport));
            RoomsViewPairList.Add(RoomsViews.MemberConsumptionRanking, typeof(Reports.View.MemberConsumptionRanking));
            RoomsViewPairList.Add(RoomsViews.GuestConsumptionRanking, typeof(Reports.View.GuestConsumptionRanking));
            RoomsViewPairList.Add(RoomsViews.UnitPerformanceTotalReport, typeof(Reports.View.UnitPerformanceTotalReport));
            RoomsViewPairList.Add(RoomsViews.CashFlowDetailsReport, typeof(Reports.View.CashFlowDetailsReport));
            RoomsViewPairList.Add(RoomsViews.SalesStaffPerformanceReport, typeof(Reports.View.SalesStaffPerformanceReport));
            RoomsViewPairList.Add(RoomsViews.UnitGuaDetailReport, typeof(Reports.View.UnitGuaDetailReport));
            RoomsViewPairList.Add(RoomsViews.MediGuaDetailReport, typeof(Reports.View.MediGuaDetailReport));
            RoomsViewPairList.Add(RoomsViews.UnitBillSummaryReport, typeof(Reports.View.UnitBillSummaryReport));
            RoomsViewPairList.Add(RoomsViews.MediBillSummaryReport, typeof(Reports.View.MediBillSummaryReport));
            RoomsViewPairList.Add(RoomsViews.UnitConsumeSummaryReport, typeof(Reports.View.UnitConsumeSummaryReport));
            RoomsViewPairList.Add(RoomsViews.MediConsumeSummaryReport, typeof(Reports.View.MediConsumeSummaryReport));
            RoomsViewPairList.Add(RoomsViews.MemberSettlementMonthReport, typeof(Reports.View.MemberSettlementMonthReport));
            RoomsViewPairList.Add(RoomsViews.CheckinAnalysisByChannel, typeof(Reports.View.CheckinAnalysisByChannel));
            RoomsViewPairList.Add(RoomsViews.ReceptionistReport, typeof(Reports.View.ReceptionistReport));
            RoomsViewPairList.Add(RoomsViews.OrderByCheckinAlldayReport, typeof(Reports.View.OrderByCheckinAlldayReport));
            RoomsViewPairList.Add(RoomsViews.OrderByCheckinFreeReport, typeof(Reports.View.OrderByCheckinFreeReport));
            RoomsViewPairList.Add(RoomsViews.OrderByCheckinHourReport, typeof(Reports.View.OrderByCheckinHourReport));
            RoomsViewPairList.Add(RoomsViews.OrderByCheckinSpecialReport, typeof(Reports.View.OrderByCheckinSpecialReport));
            RoomsViewPairList.Add(RoomsViews.TodayYLOrder, typeof(Reports.View.TodayYLOrder));
            RoomsViewPairList.Add(RoomsViews.FjOrderReport, typeof(Reports.View.FjOrderReport));
            RoomsViewPairList.Add(RoomsViews.CheckInOrderTotalReport, typeof(Reports.View.CheckInOrderTotalReport));
            RoomsViewPairList.Add(RoomsViews.AccountByThirdReport, typeof(Reports.View.AccountByThirdReport));
            RoomsViewPairList.Add(RoomsViews.MemberCardConsumptionDetailsReport, typeof(Reports.View.MemberCardConsumptionDetailsReport));
            RoomsViewPairList.Add(RoomsViews.MemberChargeDetailRptView, typeof(SynthesisReport.View.MemberChargeDetailRptView));
            RoomsViewPairList.Add(RoomsViews.MemberCardSalesReprot, typeof(Reports.View.MemberCardSalesReprot));
            RoomsViewPairList.Add(RoomsViews.ReceivingReprot, typeof(Reports.View.ReceivingReprot));
            RoomsViewPairList.Add(RoomsViews.BreakFastDayReport, typeof(Reports.View.BreakFastDayReport));
            RoomsViewPairList.Add(RoomsViews.BreakFastSendReport, typeof(Reports.View.BreakFastSendReport));
            RoomsViewPairList.Add(RoomsViews.BreakFastRecycleRpt, typeof(Reports.View.BreakFastRecycleRpt));
            RoomsViewPairList.Add(RoomsViews.MemberConsumeTotal, typeof(Reports.View.MemberConsumeTotal));
            RoomsViewPairList.Add(RoomsViews.WeChatSummaryBySingleReport, typeof(Reports.View.WeChatSummaryBySingleReport));            
            // The team summary reports are placed here, after the WeChat summary. InitFinance
            // places them with its point reports.
            RoomsViewPairList.Add(RoomsViews.TeamSummarizeRpt, typeof(Reports.View.TeamSummarizeRpt));
            RoomsViewPairList.Add(RoomsViews.TeamSummarizeByOrderRpt, typeof(Reports.View.TeamSummarizeByOrderRpt));
            RoomsViewPairList.Add(RoomsViews.TeamSummarizeByConsumeRpt, typeof(Reports.View.TeamSummarizeByConsumeRpt));
            RoomsViewPairList.Add(RoomsViews.AccountsTransferDetailReport, typeof(Reports.View.AccountsTransferDetailReport));
            RoomsViewPairList.Add(RoomsViews.SplitAccDetailsReport, typeof(Reports.View.SplitAccDetailsReport));
            RoomsViewPairList.Add(RoomsViews.MergeAccDetailsReport, typeof(Reports.View.MergeAccDetailsReport));
            RoomsViewPairList.Add(RoomsViews.SettledAfterLeaveReport, typeof(Reports.View.SettledAfterLeaveReport));
            RoomsViewPairList.Add(RoomsViews.WeChatPayByDetailBySingleReport, typeof(Reports.View.WeChatPayByDetailBySingleReport));
            RoomsViewPairList.Add(RoomsViews.PointDetailRpt, typeof(Reports.View.PointDetailRpt));
            RoomsViewPairList.Add(RoomsViews.ShiftSummarizeReport, typeof(Reports.View.ShiftSummarizeReport));
            RoomsViewPairList.Add(RoomsViews.PointExchGiftRpt, typeof(Reports.View.PointExchGiftRpt));
            RoomsViewPairList.Add(RoomsViews.PointExchRoomRpt, typeof(Reports.View.PointExchRoomRpt));
            // The invoice detail report sits in the middle of this run, whereas InitFinance and
            // InitMarket give it a group of its own.
            RoomsViewPairList.Add(RoomsViews.InvoicDetailAccountRpt, typeof(Reports.View.InvoicDetailAccountRpt));
            RoomsViewPairList.Add(RoomsViews.RoomStateDetailRpt, typeof(Reports.View.RoomStateDetailRpt));
            RoomsViewPairList.Add(RoomsViews.RoomStateForwardReport, typeof(Reports.View.RoomStateForwardReport));
            RoomsViewPairList.Add(RoomsViews.CheckinAnalysisByCheckinStandandPeriodRpt, typeof(Reports.View.CheckinAnalysisByCheckinStandandPeriodRpt));
            RoomsViewPairList.Add(RoomsViews.CheckinAnalysisByGuestSourcePeriodReport, typeof(Reports.View.CheckinAnalysisByGuestSourcePeriodReport));
            RoomsViewPairList.Add(RoomsViews.CheckinAnalysisByRoomtypePeriodRpt, typeof(Reports.View.CheckinAnalysisByRoomtypePeriodRpt));
            RoomsViewPairList.Add(RoomsViews.UnitCommoditySalesSummaryRpt, typeof(Reports.View.UnitCommoditySalesSummaryRpt));
            RoomsViewPairList.Add(RoomsViews.MediCollectionReport, typeof(Reports.View.MediCollectionReport));
            RoomsViewPairList.Add(RoomsViews.MemPromDetailReport, typeof(SynthesisReport.View.MemPromDetailReport));
            RoomsViewPairList.Add(RoomsViews.MemPromDetailComReport, typeof(SynthesisReport.View.MemPromDetailComReport));
            RoomsViewPairList.Add(RoomsViews.MemberCardYearReport, typeof(SynthesisReport.View.MemberCardYearReport));
            RoomsViewPairList.Add(RoomsViews.MemberCardYearComReport, typeof(SynthesisReport.View.MemberCardYearComReport));
            RoomsViewPairList.Add(RoomsViews.UnitGuaYearReport, typeof(SynthesisReport.View.UnitGuaYearReport));
            RoomsViewPairList.Add(RoomsViews.UnitGuaYearComReport, typeof(SynthesisReport.View.UnitGuaYearComReport));
            RoomsViewPairList.Add(RoomsViews.MediGuaYearReport, typeof(Reports.View.MediGuaYearReport));
            RoomsViewPairList.Add(RoomsViews.CouponSummaryRptView, typeof(SynthesisReport.View.CouponSummaryRptView));
            RoomsViewPairList.Add(RoomsViews.UnitConsumeCollectComRptView, typeof(SynthesisReport.View.UnitConsumeCollectComRptView));
            RoomsViewPairList.Add(RoomsViews.UnitConsumeYearComReport, typeof(SynthesisReport.View.UnitConsumeYearComReport));
            RoomsViewPairList.Add(RoomsViews.CustomShiftByReceiveDetailReport, typeof(Reports.View.CustomShiftByReceiveDetailReport));
            RoomsViewPairList.Add(RoomsViews.CheckinAnalysisByRoomReport, typeof(Reports.View.CheckinAnalysisByRoomReport));
            RoomsViewPairList.Add(RoomsViews.FrontRevenueDetailRpt, typeof(Reports.View.FrontRevenueDetailRpt));
            RoomsViewPairList.Add(RoomsViews.AccountMDReport, typeof(Reports.View.AccountMDReport));
            RoomsViewPairList.Add(RoomsViews.AccountFFZKReport, typeof(Reports.View.AccountFFZKReport));
            RoomsViewPairList.Add(RoomsViews.CustomOwnerRoomDivideReport, typeof(Reports.View.CustomOwnerRoomDivideReport));
            RoomsViewPairList.Add(RoomsViews.TelFeeDetailReport, typeof(Reports.View.TelFeeDetailReport));
            RoomsViewPairList.Add(RoomsViews.DetailsOfTodayReserveRpt, typeof(Reports.View.DetailsOfTodayReserveRpt));
            RoomsViewPairList.Add(RoomsViews.FrontSettlementSummaryReport, typeof(SynthesisReport.View.FrontSettlementSummaryReport));
            RoomsViewPairList.Add(RoomsViews.FrontSettlementSummaryComReport, typeof(SynthesisReport.View.FrontSettlementSummaryComReport));
            RoomsViewPairList.Add(RoomsViews.MemberCashOutComReport, typeof(SynthesisReport.View.MemberCashOutComReport));
            RoomsViewPairList.Add(RoomsViews.MemberCashOutReport, typeof(SynthesisReport.View.MemberCashOutReport));
            #endregion
            #endregion
        }


        /// <summary>
        /// Fills the SMS table with eight entries: the Sms bar views, the SMS home page, and four
        /// further SMS views, one per region. TemplateManagement and TemplateManage are two
        /// distinct types with two distinct keys, so both Adds are needed.
        /// </summary>
        private void InitSms()
        {
            #region 基础页面
            SmsViewPairList.Add(SmsViews.TopNavSms, typeof(TopNavSms));
            SmsViewPairList.Add(SmsViews.TopTwoNavSms, typeof(TopTwoNavSms));
            SmsViewPairList.Add(SmsViews.BottomStatusBarSms, typeof(BottomStatusBarSms));
            #endregion

            #region 设计与基础模块
            // The SMS home page from SmsManage.View. All five non-bar SMS views come from this one
            // namespace.
            SmsViewPairList.Add(SmsViews.SmsMainPage, typeof(SmsManage.View.SmsMainPage));
            #endregion
            #region 短信记录
            SmsViewPairList.Add(SmsViews.SmsSearch, typeof(SmsManage.View.SmsSearch));
            #endregion
            #region 短信模板
            SmsViewPairList.Add(SmsViews.TemplateManagement, typeof(SmsManage.View.TemplateManagement));
            #endregion
            #region 短信设置
            SmsViewPairList.Add(SmsViews.SmsBussinessSet, typeof(SmsManage.View.SmsBussinessSet));
            #endregion
            #region 模板维护
            SmsViewPairList.Add(SmsViews.TemplateManage, typeof(SmsManage.View.TemplateManage));

            #endregion
        }

        /// <summary>
        /// Fills the stock table with 32 entries. Apart from its three bar views, every type comes
        /// from ALMERO.StockManage, a root separate from the MELREVIO namespaces. ALMERO is
        /// resolved by the same outward search, ending at the global namespace if nothing closer
        /// matches.
        /// </summary>
        private void InitCK()
        {
            #region 基础页面
            // Bar views for the stock table, with the CK suffix.
            CKViewPairList.Add(CKViews.TopNavCK, typeof(TopNavCK));
            CKViewPairList.Add(CKViews.TopTwoNavCK, typeof(TopTwoNavCK));
            CKViewPairList.Add(CKViews.BottomStatusBarCK, typeof(BottomStatusBarCK));
            #endregion

            #region 仓库设置
            // Warehouse and supplier setup views.
            CKViewPairList.Add(CKViews.WarehouseView, typeof(ALMERO.StockManage.View.WarehouseView));
            CKViewPairList.Add(CKViews.SupplierManagementView, typeof(ALMERO.StockManage.View.SupplierManagementView));
            #endregion
            #region 商品管理
            CKViewPairList.Add(CKViews.GoodsManageView, typeof(ALMERO.StockManage.View.GoodsManageView));
            #endregion
            #region 仓库管理
            // Stock in, return, transfer and sale-out views, each under its own key.
            CKViewPairList.Add(CKViews.EnterWarehouseView, typeof(ALMERO.StockManage.View.EnterWarehouseView));
            CKViewPairList.Add(CKViews.ReturnGoodsView, typeof(ALMERO.StockManage.View.ReturnGoodsView));
            CKViewPairList.Add(CKViews.AllotView, typeof(ALMERO.StockManage.View.AllotView));
            CKViewPairList.Add(CKViews.SaleOutWarehouseView, typeof(ALMERO.StockManage.View.SaleOutWarehouseView));
            #endregion
            #region 库存管理
            // Stock query, change record, adjustment and check views.
            CKViewPairList.Add(CKViews.StockSearchView, typeof(ALMERO.StockManage.View.StockSearchView));
            CKViewPairList.Add(CKViews.StockChangeRecordView, typeof(ALMERO.StockManage.View.StockChangeRecordView));
            CKViewPairList.Add(CKViews.StockAdjustView, typeof(ALMERO.StockManage.View.StockAdjustView));
            CKViewPairList.Add(CKViews.CheckManageView, typeof(ALMERO.StockManage.View.CheckManageView));
            #endregion

            #region 报表管理
            // The stock report views. WSystemParameterView is added in this same group; its
            // position has no effect on lookup.
            CKViewPairList.Add(CKViews.StockRptView, typeof(ALMERO.StockManage.View.StockRptView));
            CKViewPairList.Add(CKViews.InWarhouseDetailRptView, typeof(ALMERO.StockManage.View.InWarhouseDetailRptView));
            CKViewPairList.Add(CKViews.InWarehouseSumRptView, typeof(ALMERO.StockManage.View.InWarehouseSumRptView));
            CKViewPairList.Add(CKViews.StoreHouseDetailedRptView, typeof(ALMERO.StockManage.View.StoreHouseDetailedRptView));
            CKViewPairList.Add(CKViews.StoreHouseSummaryRptView, typeof(ALMERO.StockManage.View.StoreHouseSummaryRptView));
            CKViewPairList.Add(CKViews.WSystemParameterView, typeof(ALMERO.StockManage.View.WSystemParameterView));
            #endregion

            #region 系统参数设置

            // OutWarehouseSettingView and the two Adds after it come from ALMERO.StockManage.View.
            CKViewPairList.Add(CKViews.OutWarehouseSettingView, typeof(ALMERO.StockManage.View.OutWarehouseSettingView));            
            CKViewPairList.Add(CKViews.DrawingOutWarehouseView, typeof(ALMERO.StockManage.View.DrawingOutWarehouseView));
            CKViewPairList.Add(CKViews.OpentingStockView, typeof(ALMERO.StockManage.View.OpentingStockView));
            // These two warning views come from the ChildWindow namespace instead of View. The
            // dictionary stores any Type, with no base-class constraint, so nothing here requires
            // the registered types to share a base.
            CKViewPairList.Add(CKViews.InventoryWarningView, typeof(ALMERO.StockManage.ChildWindow.InventoryWarningView));
            CKViewPairList.Add(CKViews.ExpirationWarningView, typeof(ALMERO.StockManage.ChildWindow.ExpirationWarningView));
            CKViewPairList.Add(CKViews.GoodsStockInOutSumRptView, typeof(ALMERO.StockManage.View.GoodsStockInOutSumRptView));
            CKViewPairList.Add(CKViews.GoodsSaleCostAnalyzeRptView, typeof(ALMERO.StockManage.View.GoodsSaleCostAnalyzeRptView));
            CKViewPairList.Add(CKViews.GoodsInPriceChangeRptView, typeof(ALMERO.StockManage.View.GoodsInPriceChangeRptView));
            #endregion
            #region 物资交接
            // Payment, payables and opening balance views, plus the payables balance report, all
            // from ALMERO.StockManage.View.
            CKViewPairList.Add(CKViews.PaymentRegistrationManagementView, typeof(ALMERO.StockManage.View.PaymentRegistrationManagementView));
            CKViewPairList.Add(CKViews.PayablesStatisticsManagementView, typeof(ALMERO.StockManage.View.PayablesStatisticsManagementView));
            CKViewPairList.Add(CKViews.OpenningBalanceManagementView, typeof(ALMERO.StockManage.View.OpenningBalanceManagementView));
            CKViewPairList.Add(CKViews.PayablesBalanceRptView, typeof(ALMERO.StockManage.View.PayablesBalanceRptView));
            #endregion
        }


        /// <summary>
        /// Fills the front-desk table, the broadest one. It adds bar views, the main room state
        /// view, booking, breakfast and parking, team, business, member, unit, intermediary, OTA,
        /// shift, guest, room, deposit and authorization views, then reports and marketing logs. It
        /// is the only table with the room-type rental, price and income analysis reports and the
        /// chart report from Reports.ChartView.
        /// </summary>
        private void InitQT()
        {
            #region 基础页面
            // Bar views for the front table, with the QT suffix.
            QTViewPairList.Add(QTViews.TopNavQT, typeof(TopNavQT));
            QTViewPairList.Add(QTViews.TopTwoNavQT, typeof(TopTwoNavQT));
            QTViewPairList.Add(QTViews.BottomStatusBarQT, typeof(BottomStatusBarQT));
            #endregion

            #region 设计与基础模块
            // The main room state view. InitRooms registers the separate RoomStateViewFW type
            // instead.
            QTViewPairList.Add(QTViews.RoomStateView, typeof(RoomManager.View.RoomStateView));
            #endregion
            #region 预订模块
            // The booking views, shared with the marketing table.
            QTViewPairList.Add(QTViews.DestineOrderManagementView, typeof(DestineManagement.View.DestineOrderManagementView));
            QTViewPairList.Add(QTViews.DestineRoomView, typeof(DestineManagement.View.DestineRoomView));
            QTViewPairList.Add(QTViews.ForwardRoomStateNew, typeof(DestineManagement.View.ForwardRoomStateNew));
            #endregion
            #region 前台模块
            #region 前台
            // Breakfast and parking views from CheckIn.View appear in this table only.
            QTViewPairList.Add(QTViews.BreakfastManagement, typeof(CheckIn.View.BreakfastManagement));
            QTViewPairList.Add(QTViews.ParkingManagement, typeof(CheckIn.View.ParkingManagement));
            #endregion
            #region 设计与基础模块
            // Team view, shared with the finance table.
            QTViewPairList.Add(QTViews.TeamManagerView, typeof(RoomManager.View.TeamManagerView));
            #endregion
            #region 业务管理
            // Business views from Reception.Bussiness. This group is shared with the finance table
            // except GuestBalanceInquiry and ChangeOrderManage, which appear only here.
            QTViewPairList.Add(QTViews.OrderInquiry, typeof(Reception.Bussiness.OrderInquiry));
            QTViewPairList.Add(QTViews.BusinessLog, typeof(Reception.Bussiness.BusinessLog));
            QTViewPairList.Add(QTViews.GuestAccInquiry, typeof(Reception.Bussiness.GuestAccInquiry));
            QTViewPairList.Add(QTViews.GuestBalanceInquiry, typeof(Reception.Bussiness.GuestBalanceInquiry));
            QTViewPairList.Add(QTViews.GoNodesGuestFolio, typeof(Reception.Bussiness.GoNodesGuestFolio));
            QTViewPairList.Add(QTViews.TemporaryAcc, typeof(Reception.Bussiness.TemporaryAcc));
            // Unqualified, so it resolves through the using directive for
            // MELREVIO.CommonBusiness.View. A second type named InvoiceManagement in another
            // imported namespace would make this line ambiguous.
            QTViewPairList.Add(QTViews.InvoiceManagement, typeof(InvoiceManagement));
            // ChangeOrderManage comes from Reception.ChangeOrderView, a namespace no other table
            // uses.
            QTViewPairList.Add(QTViews.ChangeOrderManage, typeof(Reception.ChangeOrderView.ChangeOrderManage));
            #endregion
            #region 会员管理
            // The four member views shared with the finance and marketing tables. Here
            // MemberHealthManage is added before MemberConsume, which makes no difference to
            // lookups.
            QTViewPairList.Add(QTViews.MemberInfoManageView, typeof(MELREVIO.MemberManagement.View.MemberInfoManageView));
            QTViewPairList.Add(QTViews.MemberHealthManage, typeof(global::MemberManagement.View.MemberHealthManage));
            QTViewPairList.Add(QTViews.MemberConsume, typeof(global::MemberManagement.View.MemberConsume));
            QTViewPairList.Add(QTViews.CardConsumeView, typeof(MELREVIO.MemberManagement.View.CardConsumeView));
            // MemberForwardPriceView is registered only here. InitHT registers the distinct
            // MemberForwardPriceSetting type under HTViews.
            QTViewPairList.Add(QTViews.MemberForwardPriceView, typeof(CustomerManagement.View.MemberForwardPriceView));
            #endregion
            #region 单位账务
            // Unit views, plus AccBookManageView in this same group and the unit forward price
            // view right after it.
            QTViewPairList.Add(QTViews.GuaUnitManageView, typeof(MELREVIO.UnitManagement.View.GuaUnitManageView));
            QTViewPairList.Add(QTViews.UnitAccHandleView, typeof(MELREVIO.UnitManagement.View.UnitAccHandleView));
            QTViewPairList.Add(QTViews.QueryGuaView, typeof(MELREVIO.UnitManagement.View.QueryGuaView));
            QTViewPairList.Add(QTViews.QueryUnitReceiptsView, typeof(MELREVIO.UnitManagement.View.QueryUnitReceiptsView));
            // AccBookManageView is grouped with the unit views here, while InitFinance adds it
            // with its account views. Either way it is one Add per table.
            QTViewPairList.Add(QTViews.AccBookManageView, typeof(MELREVIO.UnitManagement.View.AccBookManageView));
            //单位前台协议价格
            QTViewPairList.Add(QTViews.UnitForwardPriceView, typeof(CustomerManagement.View.UnitForwardPriceView));
            #endregion
            #region 中介管理
            // Intermediary views, shared with the finance and marketing tables.
            QTViewPairList.Add(QTViews.IntermediaryView, typeof(CustomerManagement.View.IntermediaryView));
            QTViewPairList.Add(QTViews.IntermediarAccountProcessView, typeof(CustomerManagement.View.IntermediarAccountProcessView));
            QTViewPairList.Add(QTViews.IntermediaryAccountQueryView, typeof(CustomerManagement.View.IntermediaryAccountQueryView));
            QTViewPairList.Add(QTViews.IntermediaryRakeBackView, typeof(CustomerManagement.View.IntermediaryRakeBackView));
            QTViewPairList.Add(QTViews.IntermediarReceivablesQuery, typeof(CustomerManagement.View.IntermediarReceivablesQuery));
            #endregion
            #region OTA账务
            // OTA account view, shared with the finance and marketing tables.
            QTViewPairList.Add(QTViews.OTAAccountPrcessView, typeof(CustomerManagement.View.OTAAccountPrcessView));
            #endregion
            #region 账务管理
            // Intermediary account book view, also in the finance table.
            QTViewPairList.Add(QTViews.MediAccountBookView, typeof(CustomerManagement.View.MediAccountBookView));
            #region 中介协议价
            // MediForwardPriceView appears only here. InitHT registers the separate
            // MediForwardPriceSetting type.
            QTViewPairList.Add(QTViews.MediForwardPriceView, typeof(CustomerManagement.View.MediForwardPriceView));
            #endregion
            #endregion
            #region 交接班
            // Shift views, shared with the finance table.
            QTViewPairList.Add(QTViews.ShiftDateQuery, typeof(Reception.Bussiness.ShiftDateQuery));
            QTViewPairList.Add(QTViews.ShiftAccountsQuery, typeof(Reception.Bussiness.ShiftAccountsQuery));
            #endregion

            #region 宾客信息            
            // MainGuest and CheckInGuestInfo appear only in this table; the two guest views after
            // them are shared with the rooms table.
            QTViewPairList.Add(QTViews.MainGuest, typeof(GuestInformation.View.MainGuest));
            QTViewPairList.Add(QTViews.CheckInGuestInfo, typeof(GuestInformation.View.CheckInGuestInfo));
            QTViewPairList.Add(QTViews.GuestGoodsManagement, typeof(GuestInformation.View.GuestGoodsManagement));
            QTViewPairList.Add(QTViews.GuestCheckInfo, typeof(GuestInformation.View.GuestCheckInfo));
            #endregion
            #endregion
            #region 房态模块
            // Room views, shared with the rooms table.
            QTViewPairList.Add(QTViews.RoomManageView, typeof(RoomManager.View.RoomManageView));
            QTViewPairList.Add(QTViews.RepairRecordView, typeof(RoomManager.View.RepairRecordView));
            QTViewPairList.Add(QTViews.RoomStatePrintView, typeof(RoomManager.View.RoomStatePrintView));
            QTViewPairList.Add(QTViews.RoomLogView, typeof(RoomManager.View.RoomLogView));
            QTViewPairList.Add(QTViews.RoomCleanQueryView, typeof(RoomManager.View.RoomCleanQueryView));

            #endregion

            #region 预定
            // Deposit query view, shared with the finance and marketing tables.
            QTViewPairList.Add(QTViews.QueryDepositWindow, typeof(DestineManagement.View.QueryDepositWindow));
            #endregion

            #region  财务管理模块
            // Room check log view, shared with the rooms table.
            QTViewPairList.Add(QTViews.RoomCkLogView, typeof(RoomManager.View.RoomCkLogView));

            #region 积分类报表
            // Point, invoice, shift and team reports. The same types are registered in the
            // finance, marketing and rooms tables under their own keys.
            QTViewPairList.Add(QTViews.PointExchRoomRpt, typeof(Reports.View.PointExchRoomRpt));
            QTViewPairList.Add(QTViews.InvoicDetailAccountRpt, typeof(Reports.View.InvoicDetailAccountRpt));
            QTViewPairList.Add(QTViews.PointDetailRpt, typeof(Reports.View.PointDetailRpt));
            QTViewPairList.Add(QTViews.ShiftSummarizeReport, typeof(Reports.View.ShiftSummarizeReport));
            QTViewPairList.Add(QTViews.PointExchGiftRpt, typeof(Reports.View.PointExchGiftRpt));
            QTViewPairList.Add(QTViews.TeamSummarizeRpt, typeof(Reports.View.TeamSummarizeRpt));
            QTViewPairList.Add(QTViews.TeamSummarizeByOrderRpt, typeof(Reports.View.TeamSummarizeByOrderRpt));
            QTViewPairList.Add(QTViews.TeamSummarizeByConsumeRpt, typeof(Reports.View.TeamSummarizeByConsumeRpt));
            #endregion

            #region 授权
            // Pre-authorization query view, shared with the finance and marketing tables.
            QTViewPairList.Add(QTViews.QueryPreAuthorizationWindow, typeof(Reception.AccountsProcessView.QueryPreAuthorizationWindow));
            #endregion
            #region 宾客矫正
            // GuestCSRecord from GuestInformation.View appears in this table only.
            QTViewPairList.Add(QTViews.GuestCSRecord, typeof(GuestInformation.View.GuestCSRecord));
            #endregion
            #region 报表管理模块
            // The main report run starts with ReportCenter and the SynthesisReport.View summaries,
            // as in InitRooms.
            QTViewPairList.Add(QTViews.ReportCenter, typeof(Reception.Bussiness.ReportCenter));
            QTViewPairList.Add(QTViews.SynthesisReportView, typeof(SynthesisReport.View.SynthesisReportView));
            QTViewPairList.Add(QTViews.MemberConsumeSummary, typeof(SynthesisReport.View.MemberConsumeSummary));
            QTViewPairList.Add(QTViews.MemberConsumeDetail, typeof(SynthesisReport.View.MemberConsumeDetail));
            QTViewPairList.Add(QTViews.MemberCardPaySummary, typeof(SynthesisReport.View.MemberCardPaySummary));            
            QTViewPairList.Add(QTViews.MemberCardPayDetail, typeof(SynthesisReport.View.MemberCardPayDetail));
            QTViewPairList.Add(QTViews.UnitGuaDetailRptView, typeof(SynthesisReport.View.UnitGuaDetailRptView));
            QTViewPairList.Add(QTViews.UnitGuaRptView, typeof(SynthesisReport.View.UnitGuaRptView));
            QTViewPairList.Add(QTViews.GenerateComprechensiveDayRpt, typeof(SynthesisReport.View.GenerateComprechensiveDayRpt));
            QTViewPairList.Add(QTViews.MemberChangeCardDetailRptView, typeof(SynthesisReport.View.MemberChangeCardDetailRptView));
            QTViewPairList.Add(QTViews.MemberChangeCardDetailComRptView, typeof(SynthesisReport.View.MemberChangeCardDetailComRptView));
            QTViewPairList.Add(QTViews.MemberChargeDetailComRptView, typeof(SynthesisReport.View.MemberChargeDetailComRptView));
            QTViewPairList.Add(QTViews.SynthesisBreakFastDayReport, typeof(SynthesisReport.View.SynthesisBreakFastDayReport));

            // The synthesis breakfast reports. Their Reports.View counterparts without the
            // Synthesis prefix are added later in this run.
            QTViewPairList.Add(QTViews.SynthesisBreakFastSendReport, typeof(SynthesisReport.View.SynthesisBreakFastSendReport));
            QTViewPairList.Add(QTViews.SynthesisBreakFastRecycleRpt, typeof(SynthesisReport.View.SynthesisBreakFastRecycleRpt));
            QTViewPairList.Add(QTViews.UnitCollectionRptView, typeof(SynthesisReport.View.UnitCollectionRptView));
            // The Reports.View run. Its entries broadly match those in InitRooms, InitMarket and
            // InitFinance, but their order differs.
            QTViewPairList.Add(QTViews.AnomalyReport, typeof(Reports.View.AnomalyReport));
            QTViewPairList.Add(QTViews.AccountRedReport, typeof(Reports.View.AccountRedReport));
            QTViewPairList.Add(QTViews.GoodsSelaReport, typeof(Reports.View.GoodsSelaReport));
            QTViewPairList.Add(QTViews.GoodSealDetailReport, typeof(Reports.View.GoodSealDetailReport));
            QTViewPairList.Add(QTViews.MemberSellingDetailReport, typeof(Reports.View.MemberSellingDetailReport));
            QTViewPairList.Add(QTViews.MemberSellingSummaryReport, typeof(Reports.View.MemberSellingSummaryReport));
            QTViewPairList.Add(QTViews.UnitSalesDetailReport, typeof(Reports.View.UnitSalesDetailReport));
            QTViewPairList.Add(QTViews.UnitSalesSummaryReport, typeof(Reports.View.UnitSalesSummaryReport));
            QTViewPairList.Add(QTViews.MediFeatDetailReport, typeof(Reports.View.MediFeatDetailReport));
            QTViewPairList.Add(QTViews.MediFeatSummaryReport, typeof(Reports.View.MediFeatSummaryReport));
            QTViewPairList.Add(QTViews.CheckinFeatDetailReport, typeof(Reports.View.CheckinFeatDetailReport));
            QTViewPairList.Add(QTViews.CheckinFeatSummaryReport, typeof(Reports.View.CheckinFeatSummaryReport));
            QTViewPairList.Add(QTViews.CheckinAnalysisByGuestSourceReport, typeof(Reports.View.CheckinAnalysisByGuestSourceReport));
            QTViewPairList.Add(QTViews.AccountDetailReport, typeof(Reports.View.AccountDetailReport));
            QTViewPairList.Add(QTViews.AccountSummaryReport, typeof(Reports.View.AccountSummaryReport));
            QTViewPairList.Add(QTViews.AccountSummaryCustomizedReport, typeof(Reports.View.AccountSummaryCustomizedReport));
            QTViewPairList.Add(QTViews.OtherAccountDetailReport, typeof(Reports.View.OtherAccountDetailReport));            
            QTViewPairList.Add(QTViews.DailyReceiveableDetailReport, typeof(Reports.View.DailyReceiveableDetailReport));
            QTViewPairList.Add(QTViews.BusinessByDay, typeof(Reports.View.BusinessByDay));
            QTViewPairList.Add(QTViews.BusinessByMonth, typeof(Reports.View.BusinessByMonth));
            QTViewPairList.Add(QTViews.BusinessReportByYear, typeof(Reports.View.BusinessReportByYear));
            QTViewPairList.Add(QTViews.CustomBusinessDetailRpt, typeof(Reports.View.CustomBusinessDetailRpt));
            QTViewPairList.Add(QTViews.BusinessPeriodReport, typeof(Reports.View.BusinessPeriodReport));
            QTViewPairList.Add(QTViews.CashReceiveDetailByShiftReport, typeof(Reports.View.CashReceiveDetailByShiftReport));
            QTViewPairList.Add(QTViews.RightsAndResponseDetailByShiftReport, typeof(Reports.View.RightsAndResponseDetailByShiftReport));
            QTViewPairList.Add(QTViews.ShiftSchedueByOrderReport, typeof(Reports.View.ShiftSchedueByOrderReport));
            QTViewPairList.Add(QTViews.CheckoutShiftSchedueByOrderReport, typeof(Reports.View.CheckoutShiftSchedueByOrderReport));
            QTViewPairList.Add(QTViews.RoomCleanDetailReport, typeof(Reports.View.RoomCleanDetailReport));
            QTViewPairList.Add(QTViews.RoomCleanSummaryReport, typeof(Reports.View.RoomCleanSummaryReport));
            QTViewPairList.Add(QTViews.CheckinAnalysisByCheckinStandand, typeof(Reports.View.CheckinAnalysisByCheckinStandand));
            QTViewPairList.Add(QTViews.CheckinAnalysisByRoomtypeReport, typeof(Reports.View.CheckinAnalysisByRoomtypeReport));
            QTViewPairList.Add(QTViews.ManagerDaily, typeof(Reports.View.ManagerDaily));
            QTViewPairList.Add(QTViews.ManagerPeriodRpt, typeof(Reports.View.ManagerPeriodRpt));
            QTViewPairList.Add(QTViews.CheckinAnalysisByMember, typeof(Reports.View.CheckinAnalysisByMember));
            QTViewPairList.Add(QTViews.CheckinAnalysisByUnitReport, typeof(Reports.View.CheckinAnalysisByUnitReport));
            QTViewPairList.Add(QTViews.CheckinAnalysisByMediReport, typeof(Reports.View.CheckinAnalysisByMediReport));
            QTViewPairList.Add(QTViews.MemberConsumptionRanking, typeof(Reports.View.MemberConsumptionRanking));
            QTViewPairList.Add(QTViews.GuestConsumptionRanking, typeof(Reports.View.GuestConsumptionRanking));
            QTViewPairList.Add(QTViews.FrontSettlementDetailReport, typeof(Reports.View.FrontSettlementDetailReport));
            QTViewPairList.Add(QTViews.CashFlowDetailsReport, typeof(Reports.View.CashFlowDetailsReport));
            QTViewPairList.Add(QTViews.SalesStaffPerformanceReport, typeof(Reports.View.SalesStaffPerformanceReport));
            QTViewPairList.Add(QTViews.UnitPerformanceTotalReport, typeof(Reports.View.UnitPerformanceTotalReport));
            QTViewPairList.Add(QTViews.UnitBillSummaryReport, typeof(Reports.View.UnitBillSummaryReport));
            QTViewPairList.Add(QTViews.MediBillSummaryReport, typeof(Reports.View.MediBillSummaryReport));
            QTViewPairList.Add(QTViews.UnitGuaDetailReport, typeof(Reports.View.UnitGuaDetailReport));
            QTViewPairList.Add(QTViews.MediGuaDetailReport, typeof(Reports.View.MediGuaDetailReport));
            QTViewPairList.Add(QTViews.UnitConsumeSummaryReport, typeof(Reports.View.UnitConsumeSummaryReport));
            QTViewPairList.Add(QTViews.MediConsumeSummaryReport, typeof(Reports.View.MediConsumeSummaryReport));
            QTViewPairList.Add(QTViews.MemberSettlementMonthReport, typeof(Reports.View.MemberSettlementMonthReport));
            QTViewPairList.Add(QTViews.CheckinAnalysisByChannel, typeof(Reports.View.CheckinAnalysisByChannel));
            QTViewPairList.Add(QTViews.ReceptionistReport, typeof(Reports.View.ReceptionistReport));
            QTViewPairList.Add(QTViews.OrderByCheckinAlldayReport, typeof(Reports.View.OrderByCheckinAlldayReport));
            QTViewPairList.Add(QTViews.OrderByCheckinFreeReport, typeof(Reports.View.OrderByCheckinFreeReport));
            QTViewPairList.Add(QTViews.OrderByCheckinHourReport, typeof(Reports.View.OrderByCheckinHourReport));
            QTViewPairList.Add(QTViews.OrderByCheckinSpecialReport, typeof(Reports.View.OrderByCheckinSpecialReport));
            QTViewPairList.Add(QTViews.TodayYLOrder, typeof(Reports.View.TodayYLOrder));
            QTViewPairList.Add(QTViews.FjOrderReport, typeof(Reports.View.FjOrderReport));
            QTViewPairList.Add(QTViews.CheckInOrderTotalReport, typeof(Reports.View.CheckInOrderTotalReport));
            QTViewPairList.Add(QTViews.AccountByThirdReport, typeof(Reports.View.AccountByThirdReport));
            QTViewPairList.Add(QTViews.MemberCardConsumptionDetailsReport, typeof(Reports.View.MemberCardConsumptionDetailsReport));
            QTViewPairList.Add(QTViews.MemberChargeDetailRptView, typeof(SynthesisReport.View.MemberChargeDetailRptView));
            QTViewPairList.Add(QTViews.MemberCardSalesReprot, typeof(Reports.View.MemberCardSalesReprot));
            QTViewPairList.Add(QTViews.ReceivingReprot, typeof(Reports.View.ReceivingReprot));
            QTViewPairList.Add(QTViews.BreakFastDayReport, typeof(Reports.View.BreakFastDayReport));
            QTViewPairList.Add(QTViews.BreakFastSendReport, typeof(Reports.View.BreakFastSendReport));
            QTViewPairList.Add(QTViews.BreakFastRecycleRpt, typeof(Reports.View.BreakFastRecycleRpt));
            QTViewPairList.Add(QTViews.MemberConsumeTotal, typeof(Reports.View.MemberConsumeTotal));
            QTViewPairList.Add(QTViews.WeChatSummaryBySingleReport, typeof(Reports.View.WeChatSummaryBySingleReport));            
            QTViewPairList.Add(QTViews.AccountsTransferDetailReport, typeof(Reports.View.AccountsTransferDetailReport));
            QTViewPairList.Add(QTViews.SplitAccDetailsReport, typeof(Reports.View.SplitAccDetailsReport));
            QTViewPairList.Add(QTViews.MergeAccDetailsReport, typeof(Reports.View.MergeAccDetailsReport));
            QTViewPairList.Add(QTViews.SettledAfterLeaveReport, typeof(Reports.View.SettledAfterLeaveReport));
            QTViewPairList.Add(QTViews.WeChatPayByDetailBySingleReport, typeof(Reports.View.WeChatPayByDetailBySingleReport));
            QTViewPairList.Add(QTViews.RoomStateDetailRpt, typeof(Reports.View.RoomStateDetailRpt));
            QTViewPairList.Add(QTViews.RoomStateForwardReport, typeof(Reports.View.RoomStateForwardReport));
            QTViewPairList.Add(QTViews.CheckinAnalysisByCheckinStandandPeriodRpt, typeof(Reports.View.CheckinAnalysisByCheckinStandandPeriodRpt));
            QTViewPairList.Add(QTViews.CheckinAnalysisByGuestSourcePeriodReport, typeof(Reports.View.CheckinAnalysisByGuestSourcePeriodReport));
            QTViewPairList.Add(QTViews.CheckinAnalysisByRoomtypePeriodRpt, typeof(Reports.View.CheckinAnalysisByRoomtypePeriodRpt));
            QTViewPairList.Add(QTViews.UnitCommoditySalesSummaryRpt, typeof(Reports.View.UnitCommoditySalesSummaryRpt));
            QTViewPairList.Add(QTViews.MediCollectionReport, typeof(Reports.View.MediCollectionReport));
            QTViewPairList.Add(QTViews.MemPromDetailReport, typeof(SynthesisReport.View.MemPromDetailReport));
            QTViewPairList.Add(QTViews.MemPromDetailComReport, typeof(SynthesisReport.View.MemPromDetailComReport));
            QTViewPairList.Add(QTViews.MemberCardYearReport, typeof(SynthesisReport.View.MemberCardYearReport));
            QTViewPairList.Add(QTViews.MemberCardYearComReport, typeof(SynthesisReport.View.MemberCardYearComReport));
            QTViewPairList.Add(QTViews.UnitGuaYearReport, typeof(SynthesisReport.View.UnitGuaYearReport));
            QTViewPairList.Add(QTViews.UnitGuaYearComReport, typeof(SynthesisReport.View.UnitGuaYearComReport));
            QTViewPairList.Add(QTViews.MediGuaYearReport, typeof(Reports.View.MediGuaYearReport));
            #endregion
            #region 营销活动
            // The three marketing log views from MELREVIO.MarketingManagement.View. The activity,
            // coupon and gift management views of that namespace are only in the marketing table.
            QTViewPairList.Add(QTViews.SendLogView, typeof(MELREVIO.MarketingManagement.View.SendLogView));
            QTViewPairList.Add(QTViews.VerificateLogView, typeof(MELREVIO.MarketingManagement.View.VerificateLogView));
            QTViewPairList.Add(QTViews.GiftDistributionLogView, typeof(MELREVIO.MarketingManagement.View.GiftDistributionLogView));
            QTViewPairList.Add(QTViews.CouponSummaryRptView, typeof(SynthesisReport.View.CouponSummaryRptView));
            QTViewPairList.Add(QTViews.UnitConsumeCollectComRptView, typeof(SynthesisReport.View.UnitConsumeCollectComRptView));
            QTViewPairList.Add(QTViews.UnitConsumeYearComReport, typeof(SynthesisReport.View.UnitConsumeYearComReport));
            QTViewPairList.Add(QTViews.CustomShiftByReceiveDetailReport, typeof(Reports.View.CustomShiftByReceiveDetailReport));
            QTViewPairList.Add(QTViews.CheckinAnalysisByRoomReport, typeof(Reports.View.CheckinAnalysisByRoomReport));
            QTViewPairList.Add(QTViews.FrontRevenueDetailRpt, typeof(Reports.View.FrontRevenueDetailRpt));
            // The room-type rental and price analysis reports by day, week and month are six
            // separate types that appear in this table only.
            QTViewPairList.Add(QTViews.RoomTypeRetalsAnalysisByDayReport, typeof(Reports.View.RoomTypeRetalsAnalysisByDayReport));
            QTViewPairList.Add(QTViews.RoomTypeRetalsAnalysisByWeekReport, typeof(Reports.View.RoomTypeRetalsAnalysisByWeekReport));
            QTViewPairList.Add(QTViews.RoomTypeRetalsAnalysisByMonthReport, typeof(Reports.View.RoomTypeRetalsAnalysisByMonthReport));
            QTViewPairList.Add(QTViews.RoomTypePriceAnalysisByDayReport, typeof(Reports.View.RoomTypePriceAnalysisByDayReport));
            QTViewPairList.Add(QTViews.RoomTypePriceAnalysisByWeekReport, typeof(Reports.View.RoomTypePriceAnalysisByWeekReport));
            QTViewPairList.Add(QTViews.RoomTypePriceAnalysisByMonthReport, typeof(Reports.View.RoomTypePriceAnalysisByMonthReport));
            // The rooms count report and the day, week and month income analysis reports also
            // appear in this table only.
            QTViewPairList.Add(QTViews.CheckinAnalysisGetRoomsCountReport, typeof(Reports.View.CheckinAnalysisGetRoomsCountReport));
            QTViewPairList.Add(QTViews.AnalysisIncomeForDayReport, typeof(Reports.View.AnalysisIncomeForDayReport));
            QTViewPairList.Add(QTViews.AnalysisIncomeForWeekReport, typeof(Reports.View.AnalysisIncomeForWeekReport));
            QTViewPairList.Add(QTViews.AnalysisIncomeForMonthReport, typeof(Reports.View.AnalysisIncomeForMonthReport));
             // The only entry whose type comes from Reports.ChartView. It shares its name root
             // with the day rental report above but is a different type under a different key.
             QTViewPairList.Add(QTViews.ChartRoomTypeRetalsAnalysisByDayReport, typeof(Reports.ChartView.ChartRoomTypeRetalsAnalysisByDayReport));
            QTViewPairList.Add(QTViews.AccountMDReport, typeof(Reports.View.AccountMDReport));
            QTViewPairList.Add(QTViews.AccountFFZKReport, typeof(Reports.View.AccountFFZKReport));
            QTViewPairList.Add(QTViews.CustomOwnerRoomDivideReport, typeof(Reports.View.CustomOwnerRoomDivideReport));
            QTViewPairList.Add(QTViews.TelFeeDetailReport, typeof(Reports.View.TelFeeDetailReport));
            QTViewPairList.Add(QTViews.DetailsOfTodayReserveRpt, typeof(Reports.View.DetailsOfTodayReserveRpt));
            QTViewPairList.Add(QTViews.FrontSettlementSummaryReport, typeof(SynthesisReport.View.FrontSettlementSummaryReport));
            QTViewPairList.Add(QTViews.FrontSettlementSummaryComReport, typeof(SynthesisReport.View.FrontSettlementSummaryComReport));

            // The two cash-out reports close the method, as in the other report-bearing tables.
            QTViewPairList.Add(QTViews.MemberCashOutComReport, typeof(SynthesisReport.View.MemberCashOutComReport));
            QTViewPairList.Add(QTViews.MemberCashOutReport, typeof(SynthesisReport.View.MemberCashOutReport));
            #endregion
            #endregion
        }


        /// <summary>
        /// Fills the back-office table with 45 entries. It adds bar views, the back-office home
        /// page, hotel, user, data, room, conference, check-in standard and member type settings,
        /// member rule views, system settings, third-party and data settings, price and unit
        /// category settings, goods, telephone, home owner and room price code views. Unlike the
        /// front, rooms, marketing and finance tables, it registers no types from Reports.View or
        /// SynthesisReport.View.
        /// </summary>
        private void InitHT()
        {
            #region 基础页面
            // Bar views for the back-office table, with the HT suffix.
            HTViewPairList.Add(HTViews.TopNavHT, typeof(TopNavHT));
            HTViewPairList.Add(HTViews.TopTwoNavHT, typeof(TopTwoNavHT));
            HTViewPairList.Add(HTViews.BottomStatusBarHT, typeof(BottomStatusBarHT));
            #endregion

            #region 设计与基础模块
            // The back-office home page from Backstage.View, the namespace that supplies several
            // of the setting views below.
            HTViewPairList.Add(HTViews.BackGroundHomePage, typeof(Backstage.View.BackGroundHomePage));
            #endregion

            #region 基础信息
            // Hotel, user, data, room, lock, conference, check-in standard and member type
            // settings, taken from several namespaces.
            HTViewPairList.Add(HTViews.HotelInfoMaintenance, typeof(Backstage.View.HotelInfoMaintenance));
            // UserMainView comes from MELREVIO.UserManagement.View, while MemberTypeView further
            // down comes from UserManager.View. These are different namespaces, each resolved on
            // its own.
            HTViewPairList.Add(HTViews.UserMainView, typeof(MELREVIO.UserManagement.View.UserMainView));
            HTViewPairList.Add(HTViews.DataInitView, typeof(Backstage.View.DataInitView));
            HTViewPairList.Add(HTViews.RoomTypeView, typeof(RoomManager.View.RoomTypeView));
            HTViewPairList.Add(HTViews.RoomAndLockView, typeof(RoomManager.View.RoomAndLockView));
            // Conference setting and time views, from the same ConferenceManage.View namespace
            // that supplies the marketing table's conference views.
            HTViewPairList.Add(HTViews.ConferenceSettingView, typeof(ConferenceManage.View.ConferenceSettingView));
            HTViewPairList.Add(HTViews.ConferenceTimeView, typeof(ConferenceManage.View.ConferenceTimeView));
            HTViewPairList.Add(HTViews.SpecialLockSettingView, typeof(RoomManager.View.SpecialLockSettingView));
            // Three check-in standard views from CheckInStandard.View, each under its own key.
            HTViewPairList.Add(HTViews.CheckInStandardView, typeof(CheckInStandard.View.CheckInStandardView));
            HTViewPairList.Add(HTViews.SpecialStandardView, typeof(CheckInStandard.View.SpecialStandardView));
            HTViewPairList.Add(HTViews.HourStandardView, typeof(CheckInStandard.View.HourStandardView));
            HTViewPairList.Add(HTViews.MemberTypeView, typeof(UserManager.View.MemberTypeView));
            // The same AccruleView type that InitMarket registers under MarketViews.
            HTViewPairList.Add(HTViews.AccruleView, typeof(MarketManager.View.AccruleView));
            #endregion

            #region 会员管理
            // The five member rule and point views, shared with the marketing table and written
            // with the same mix of MELREVIO and global:: prefixes.
            HTViewPairList.Add(HTViews.RechargeRuleView, typeof(MELREVIO.MemberManagement.View.RechargeRuleView));
            HTViewPairList.Add(HTViews.PointExchangeRuleView, typeof(MELREVIO.MemberManagement.View.PointExchangeRuleView));
            HTViewPairList.Add(HTViews.MemPromotionRuleView, typeof(MELREVIO.MemberManagement.View.MemPromotionRuleView));
            HTViewPairList.Add(HTViews.PointsExchRoomsEvent, typeof(global::MarketingManagement.View.PointsExchRoomsEvent));
            HTViewPairList.Add(HTViews.MemberPointActivity, typeof(global::MemberManagement.View.MemberPointActivity));
            #endregion

            #region 系统设置
            // System settings, including GuaUnitManageView and IntermediaryView, which the front,
            // marketing and finance tables also register.
            HTViewPairList.Add(HTViews.UCGlobalSetting, typeof(GlobalParametersSetting.View.UCGlobalSetting));
            HTViewPairList.Add(HTViews.LeaseMangerView, typeof(RoomManager.View.LeaseMangerView));
            HTViewPairList.Add(HTViews.PayMethodMaintenance, typeof(Backstage.View.PayMethodMaintenance));
            HTViewPairList.Add(HTViews.GuaUnitManageView, typeof(MELREVIO.UnitManagement.View.GuaUnitManageView));
            HTViewPairList.Add(HTViews.IntermediaryView, typeof(CustomerManagement.View.IntermediaryView));
            HTViewPairList.Add(HTViews.WisdomWulian, typeof(Backstage.View.WisdomWulian));
            HTViewPairList.Add(HTViews.GuestControlSetting, typeof(Backstage.View.GuestControlSetting));
            // RoleMainView comes from MELREVIO.UserManagement.View, the same namespace as
            // UserMainView above.
            HTViewPairList.Add(HTViews.RoleMainView, typeof(MELREVIO.UserManagement.View.RoleMainView));

            #endregion


            #region 第三方对接
            // A single third-party setting view from Backstage.View.
            HTViewPairList.Add(HTViews.ThirdCofig, typeof(Backstage.View.ThirdCofig));

            #endregion

            #region 综合设置

            // A single setting view from Backstage.View in its own region.
            HTViewPairList.Add(HTViews.DataPercent, typeof(Backstage.View.DataPercent));

            #endregion

            #region  协议价格
            // Member, unit and intermediary price setting views, plus UnitClassifyMaintenance from
            // MELREVIO.CommonWindows.View.
            HTViewPairList.Add(HTViews.MemberForwardPriceSetting, typeof(CustomerManagement.View.MemberForwardPriceSetting));
            //单位协议价格
            HTViewPairList.Add(HTViews.UnitForwardPriceSetting, typeof(CustomerManagement.View.UnitForwardPriceSetting));
            //单位类别
            HTViewPairList.Add(HTViews.UnitClassifyMaintenance, typeof(MELREVIO.CommonWindows.View.UnitClassifyMaintenance));
            // MediForwardPriceSetting is a different type from the MediForwardPriceView in the
            // front table.
            HTViewPairList.Add(HTViews.MediForwardPriceSetting, typeof(CustomerManagement.View.MediForwardPriceSetting));
            #endregion
            
            #region 用品管理
            // Goods category and goods setting views from DepotManagement.View.
            HTViewPairList.Add(HTViews.GoodsCategorySetting, typeof(DepotManagement.View.GoodsCategorySetting));
            HTViewPairList.Add(HTViews.GoodsSetting, typeof(DepotManagement.View.GoodsSetting));
            #endregion

            #region 电话管理

            // Telephone fee query, area and interface views from Common.TelephoneFee.View. Common
            // resolves by the same outward namespace search as the other partly qualified names.
            HTViewPairList.Add(HTViews.TelephoneFeeQuery, typeof(Common.TelephoneFee.View.TelephoneFeeQuery));
            HTViewPairList.Add(HTViews.AreaSetting, typeof(Common.TelephoneFee.View.AreaSetting));
            HTViewPairList.Add(HTViews.InterfaceSetting, typeof(Common.TelephoneFee.View.InterfaceSetting));
            #endregion

            #region  房间业主
            // Home owner, utility info and virtual room type views from RoomManager.View.
            HTViewPairList.Add(HTViews.HomeOwnerView, typeof(RoomManager.View.HomeOwnerView));
            HTViewPairList.Add(HTViews.WaterElectricGasInfoView, typeof(RoomManager.View.WaterElectricGasInfoView));
            HTViewPairList.Add(HTViews.VirtualRoomTypeView, typeof(RoomManager.View.VirtualRoomTypeView));
            #endregion        
            #region 房价码设置
            // The last entry added by Init overall. When it is reached, every table has been
            // filled without a repeated key and the constructor can return.
            HTViewPairList.Add(HTViews.RoomPriceCodeList, typeof(Common.RoomPriceCode.View.RoomPriceCodeList));           
            #endregion          
        }

        #endregion
    }
}

/*
 * Builds lookup tables that map each module's view enum value to the .NET Type of the view class
 * that shows it, with one Dictionary per module keyed by that module's own enum. The field
 * initializers create every dictionary empty, then the constructor runs Init, which calls one
 * filler method per module to add the back-office, member, unit, report, reservation and
 * front-desk entries. Only Type objects are stored and no view is created here; turning a Type
 * into a view is left to the code that reads these maps. The properties hand out the live
 * dictionaries, so an edit made through one is seen by every holder of the instance.
 */
using MELREVIO.Client.Main;
using MELREVIO.CommonWindows;
using System;
using System.Collections.Generic;

namespace MELREVIO.Client.Main
{
    public class LinkViewPairList
    {
        /// <summary>
        /// Each field is created empty by its initializer, which runs before the constructor body,
        /// so the Init methods can call Add on them straight away without a null check. A value is
        /// a Type, not an instance, so every lookup of the same key returns the same Type object.
        /// </summary>
        private Dictionary<HotelViews, Type> _HotelViewPairList = new Dictionary<HotelViews, Type>(); 
        private Dictionary<VipViews, Type> _VipViewPairList = new Dictionary<VipViews, Type>();
        private Dictionary<UnitViews, Type> _UnitViewPairList = new Dictionary<UnitViews, Type>();
        private Dictionary<ReportViews, Type> _ReportViewPairList = new Dictionary<ReportViews, Type>();
        private Dictionary<ReserveViews, Type> _ReserveViewPairList = new Dictionary<ReserveViews, Type>();
        private Dictionary<GuestViews, Type> _GuestViewPairList = new Dictionary<GuestViews, Type>();
        private Dictionary<MarketingViews, Type> _MarketingViewPairList = new Dictionary<MarketingViews, Type>();
        /// <summary>
        /// All registration work happens during construction; by the time the constructor returns,
        /// every Add call in the filler methods below has run.
        /// </summary>
        public LinkViewPairList()
        {
            // Init is only reached from here. Running it a second time on the same instance would
            // throw, because Dictionary.Add rejects a key that is already present instead of
            // overwriting it.
            this.Init();
        }

        /// <summary>
        /// Each filler writes only to its own dictionary, so the order of these calls does not
        /// change the final contents. The order does decide how far construction gets on failure:
        /// if InitHotel met a duplicate key, the ArgumentException from Add would skip the
        /// remaining fillers and the constructor would throw, so no half-filled instance is
        /// returned.
        /// </summary>
        private void Init()
        {
            this.InitHotel();
            this.InitVip();
            this.InitUnit();
            this.InitReport();
            this.InitReserve();
            this.InitGuest();
        }

        /// <summary>
        /// 前厅
        /// </summary>
        private void InitGuest()
        {
            // The first three entries of each module follow one pattern: a top navigation bar, a
            // second-level navigation bar and a bottom status bar, all from
            // MELREVIO.Client.Main.View. They carry a module suffix here (KR) so each module's
            // chrome is its own type.
            GuestViewPairList.Add(GuestViews.LS_TopNavKR, typeof(MELREVIO.Client.Main.View.LS_TopNavKR));
            GuestViewPairList.Add(GuestViews.LS_TopTwoNavKR, typeof(MELREVIO.Client.Main.View.LS_TopTwoNavKR));
            GuestViewPairList.Add(GuestViews.LS_BottomStatusBarKR, typeof(MELREVIO.Client.Main.View.LS_BottomStatusBarKR));
            // LS_MainGuest is the module's content view. Unlike the three bars above it, its class
            // lives in LinkManagement.View, so the enum member name matches the class name but
            // says nothing about its namespace.
            GuestViewPairList.Add(GuestViews.LS_MainGuest, typeof(LinkManagement.View.LS_MainGuest));
        }

        /// <summary>
        /// 客房预订
        /// </summary>
        private void InitReserve()
        {
            // Reservation chrome uses the YD suffix. Because the keys are ReserveViews members, a
            // ReserveViews value can only be looked up in this map; the compiler stops it from
            // being used against another module's dictionary.
            ReserveViewPairList.Add(ReserveViews.LS_TopNavYD, typeof(MELREVIO.Client.Main.View.LS_TopNavYD));
            ReserveViewPairList.Add(ReserveViews.LS_TopTwoNavYD, typeof(MELREVIO.Client.Main.View.LS_TopTwoNavYD));
            ReserveViewPairList.Add(ReserveViews.LS_BottomStatusBarYD, typeof(MELREVIO.Client.Main.View.LS_BottomStatusBarYD));
            // DestineOrderManagementView and LinkForwardRoomStateNew come from two different view
            // namespaces. A lookup returns whichever Type is registered for the key, whatever
            // namespace it is in.
            ReserveViewPairList.Add(ReserveViews.DestineOrderManagementView, typeof(DestineManagement.View.DestineOrderManagementView));
            ReserveViewPairList.Add(ReserveViews.LinkForwardRoomStateNew, typeof(LinkManagement.View.LinkForwardRoomStateNew));
        }

        /// <summary>
        /// 报表分析
        /// </summary>
        private void InitReport()
        {
            // The report map is by far the largest. Its chrome types use a Report suffix, not a
            // short code. These calls go through this.ReportViewPairList, which reads the same
            // backing field as the bare property calls used in the other fillers.
            this.ReportViewPairList.Add(ReportViews.LS_TopNavReport, typeof(MELREVIO.Client.Main.View.LS_TopNavReport));
            this.ReportViewPairList.Add(ReportViews.LS_TopTwoNavReport, typeof(MELREVIO.Client.Main.View.LS_TopTwoNavReport));
            this.ReportViewPairList.Add(ReportViews.LS_BottomStatusBarReport, typeof(MELREVIO.Client.Main.View.LS_BottomStatusBarReport));
            // ReportCenter is the only entry whose Type comes from Reception.Bussiness.
            this.ReportViewPairList.Add(ReportViews.ReportCenter, typeof(Reception.Bussiness.ReportCenter));
            // From here on, SynthesisReport.View and Reports.View types are interleaved.
            // Similar-looking pairs, such as SynthesisBreakFastDayReport here and
            // BreakFastDayReport further down, are separate enum keys bound to separate classes,
            // so choosing the key is what chooses the class.
            this.ReportViewPairList.Add(ReportViews.SynthesisReportView, typeof(SynthesisReport.View.SynthesisReportView));
            this.ReportViewPairList.Add(ReportViews.MemberConsumeSummary, typeof(SynthesisReport.View.MemberConsumeSummary));
            this.ReportViewPairList.Add(ReportViews.MemberConsumeDetail, typeof(SynthesisReport.View.MemberConsumeDetail));
            this.ReportViewPairList.Add(ReportViews.MemberCardPaySummary, typeof(SynthesisReport.View.MemberCardPaySummary));
            this.ReportViewPairList.Add(ReportViews.MemberCardPayDetail, typeof(SynthesisReport.View.MemberCardPayDetail));
            // UnitGuaDetailRptView and, further down, UnitGuaDetailReport are likewise two keys
            // for two classes in different namespaces. Swapping one key for the other at a call
            // site opens a different view.
            this.ReportViewPairList.Add(ReportViews.UnitGuaDetailRptView, typeof(SynthesisReport.View.UnitGuaDetailRptView));
            this.ReportViewPairList.Add(ReportViews.UnitGuaRptView, typeof(SynthesisReport.View.UnitGuaRptView));
            this.ReportViewPairList.Add(ReportViews.GenerateComprechensiveDayRpt, typeof(SynthesisReport.View.GenerateComprechensiveDayRpt));
            this.ReportViewPairList.Add(ReportViews.UnitCollectionRptView, typeof(SynthesisReport.View.UnitCollectionRptView));
            this.ReportViewPairList.Add(ReportViews.SynthesisBreakFastDayReport, typeof(SynthesisReport.View.SynthesisBreakFastDayReport));
            this.ReportViewPairList.Add(ReportViews.SynthesisBreakFastSendReport, typeof(SynthesisReport.View.SynthesisBreakFastSendReport));
            this.ReportViewPairList.Add(ReportViews.SynthesisBreakFastRecycleRpt, typeof(SynthesisReport.View.SynthesisBreakFastRecycleRpt));
            // LS_GroupReportCenter is taken from LinkManagement.LS_VipView, the same namespace
            // that supplies several back-office and member views.
            this.ReportViewPairList.Add(ReportViews.LS_GroupReportCenter, typeof(LinkManagement.LS_VipView.LS_GroupReportCenter));
            // Every key in this method must be a distinct ReportViews member. If two lines used
            // the same key, Add would throw during construction rather than silently replacing the
            // earlier Type, which is what an indexer assignment would do.
            this.ReportViewPairList.Add(ReportViews.AnomalyReport, typeof(Reports.View.AnomalyReport));
            this.ReportViewPairList.Add(ReportViews.AccountRedReport, typeof(Reports.View.AccountRedReport));
            this.ReportViewPairList.Add(ReportViews.MediGuaDetailReport, typeof(Reports.View.MediGuaDetailReport));
            this.ReportViewPairList.Add(ReportViews.UnitGuaDetailReport, typeof(Reports.View.UnitGuaDetailReport));
            this.ReportViewPairList.Add(ReportViews.GoodsSelaReport, typeof(Reports.View.GoodsSelaReport));
            this.ReportViewPairList.Add(ReportViews.GoodSealDetailReport, typeof(Reports.View.GoodSealDetailReport));
            this.ReportViewPairList.Add(ReportViews.MemberSellingDetailReport, typeof(Reports.View.MemberSellingDetailReport));
            this.ReportViewPairList.Add(ReportViews.MemberSellingSummaryReport, typeof(Reports.View.MemberSellingSummaryReport));
            this.ReportViewPairList.Add(ReportViews.UnitSalesDetailReport, typeof(Reports.View.UnitSalesDetailReport));
            this.ReportViewPairList.Add(ReportViews.UnitSalesSummaryReport, typeof(Reports.View.UnitSalesSummaryReport));
            this.ReportViewPairList.Add(ReportViews.MediFeatDetailReport, typeof(Reports.View.MediFeatDetailReport));
            this.ReportViewPairList.Add(ReportViews.MediFeatSummaryReport, typeof(Reports.View.MediFeatSummaryReport));
            this.ReportViewPairList.Add(ReportViews.CheckinFeatDetailReport, typeof(Reports.View.CheckinFeatDetailReport));
            this.ReportViewPairList.Add(ReportViews.CheckinFeatSummaryReport, typeof(Reports.View.CheckinFeatSummaryReport));
            this.ReportViewPairList.Add(ReportViews.CheckinAnalysisByGuestSourceReport, typeof(Reports.View.CheckinAnalysisByGuestSourceReport));
            this.ReportViewPairList.Add(ReportViews.AccountDetailReport, typeof(Reports.View.AccountDetailReport));
            this.ReportViewPairList.Add(ReportViews.AccountSummaryReport, typeof(Reports.View.AccountSummaryReport));
            this.ReportViewPairList.Add(ReportViews.AccountSummaryCustomizedReport, typeof(Reports.View.AccountSummaryCustomizedReport));
            this.ReportViewPairList.Add(ReportViews.OtherAccountDetailReport, typeof(Reports.View.OtherAccountDetailReport));
            this.ReportViewPairList.Add(ReportViews.DailyReceiveableDetailReport, typeof(Reports.View.DailyReceiveableDetailReport));
            this.ReportViewPairList.Add(ReportViews.BusinessByDay, typeof(Reports.View.BusinessByDay));
            this.ReportViewPairList.Add(ReportViews.BusinessByMonth, typeof(Reports.View.BusinessByMonth));
            this.ReportViewPairList.Add(ReportViews.BusinessReportByYear, typeof(Reports.View.BusinessReportByYear));
            this.ReportViewPairList.Add(ReportViews.BusinessPeriodReport, typeof(Reports.View.BusinessPeriodReport));
            this.ReportViewPairList.Add(ReportViews.CashReceiveDetailByShiftReport, typeof(Reports.View.CashReceiveDetailByShiftReport));
            this.ReportViewPairList.Add(ReportViews.RightsAndResponseDetailByShiftReport, typeof(Reports.View.RightsAndResponseDetailByShiftReport));
            this.ReportViewPairList.Add(ReportViews.ShiftSchedueByOrderReport, typeof(Reports.View.ShiftSchedueByOrderReport));
            this.ReportViewPairList.Add(ReportViews.CheckoutShiftSchedueByOrderReport, typeof(Reports.View.CheckoutShiftSchedueByOrderReport));
            this.ReportViewPairList.Add(ReportViews.RoomCleanDetailReport, typeof(Reports.View.RoomCleanDetailReport));
            this.ReportViewPairList.Add(ReportViews.RoomCleanSummaryReport, typeof(Reports.View.RoomCleanSummaryReport));
            this.ReportViewPairList.Add(ReportViews.CheckinAnalysisByRoomtypeReport, typeof(Reports.View.CheckinAnalysisByRoomtypeReport));
            this.ReportViewPairList.Add(ReportViews.CheckinAnalysisByCheckinStandand, typeof(Reports.View.CheckinAnalysisByCheckinStandand));
            this.ReportViewPairList.Add(ReportViews.ManagerDaily, typeof(Reports.View.ManagerDaily));
            this.ReportViewPairList.Add(ReportViews.ManagerPeriodRpt, typeof(Reports.View.ManagerPeriodRpt));
            this.ReportViewPairList.Add(ReportViews.CheckinAnalysisByUnitReport, typeof(Reports.View.CheckinAnalysisByUnitReport));
            this.ReportViewPairList.Add(ReportViews.CheckinAnalysisByMediReport, typeof(Reports.View.CheckinAnalysisByMediReport));
            this.ReportViewPairList.Add(ReportViews.CheckinAnalysisByMember, typeof(Reports.View.CheckinAnalysisByMember));
            this.ReportViewPairList.Add(ReportViews.FrontSettlementDetailReport, typeof(Reports.View.FrontSettlementDetailReport));
            this.ReportViewPairList.Add(ReportViews.CashFlowDetailsReport, typeof(Reports.View.CashFlowDetailsReport));
            this.ReportViewPairList.Add(ReportViews.MemberConsumptionRanking, typeof(Reports.View.MemberConsumptionRanking));
            this.ReportViewPairList.Add(ReportViews.MemberCardConsumptionDetailsReport, typeof(Reports.View.MemberCardConsumptionDetailsReport));
            // MemberChargeDetailRptView sits among Reports.View entries but binds to
            // SynthesisReport.View. The namespace written in each typeof, not the line's position
            // in the list, decides which class is bound.
            this.ReportViewPairList.Add(ReportViews.MemberChargeDetailRptView, typeof(SynthesisReport.View.MemberChargeDetailRptView));
            this.ReportViewPairList.Add(ReportViews.UnitPerformanceTotalReport, typeof(Reports.View.UnitPerformanceTotalReport));
            this.ReportViewPairList.Add(ReportViews.SalesStaffPerformanceReport, typeof(Reports.View.SalesStaffPerformanceReport));
            this.ReportViewPairList.Add(ReportViews.UnitBillSummaryReport, typeof(Reports.View.UnitBillSummaryReport));
            this.ReportViewPairList.Add(ReportViews.MediBillSummaryReport, typeof(Reports.View.MediBillSummaryReport));
            this.ReportViewPairList.Add(ReportViews.UnitConsumeSummaryReport, typeof(Reports.View.UnitConsumeSummaryReport));
            this.ReportViewPairList.Add(ReportViews.MediConsumeSummaryReport, typeof(Reports.View.MediConsumeSummaryReport));
            this.ReportViewPairList.Add(ReportViews.MemberSettlementMonthReport, typeof(Reports.View.MemberSettlementMonthReport));
            this.ReportViewPairList.Add(ReportViews.CheckinAnalysisByChannel, typeof(Reports.View.CheckinAnalysisByChannel));
            this.ReportViewPairList.Add(ReportViews.WechatReserverSummaryReport, typeof(Reports.View.WechatReserverSummaryReport));
            this.ReportViewPairList.Add(ReportViews.WebsiteReserverSummaryReport, typeof(Reports.View.WebsiteReserverSummaryReport));
            this.ReportViewPairList.Add(ReportViews.CentralReserverSummaryReport, typeof(Reports.View.CentralReserverSummaryReport));
            this.ReportViewPairList.Add(ReportViews.ReceptionistReport, typeof(Reports.View.ReceptionistReport));
            this.ReportViewPairList.Add(ReportViews.OrderByCheckinAlldayReport, typeof(Reports.View.OrderByCheckinAlldayReport));
            this.ReportViewPairList.Add(ReportViews.OrderByCheckinFreeReport, typeof(Reports.View.OrderByCheckinFreeReport));
            this.ReportViewPairList.Add(ReportViews.OrderByCheckinHourReport, typeof(Reports.View.OrderByCheckinHourReport));
            this.ReportViewPairList.Add(ReportViews.OrderByCheckinSpecialReport, typeof(Reports.View.OrderByCheckinSpecialReport));
            this.ReportViewPairList.Add(ReportViews.BusinessByLinkDay, typeof(Reports.View.BusinessByLinkDay));
            this.ReportViewPairList.Add(ReportViews.BusinessByLinkMonth, typeof(Reports.View.BusinessByLinkMonth));
            this.ReportViewPairList.Add(ReportViews.BusinessByLinkPeriodReport, typeof(Reports.View.BusinessByLinkPeriodReport));
            // Key names are repeated as class names throughout, but the enum member and the class
            // are linked only by this Add line. Renaming a view class therefore needs just the
            // typeof changed here, and the enum member can stay as it is.
            this.ReportViewPairList.Add(ReportViews.MemberCardSalesReprot, typeof(Reports.View.MemberCardSalesReprot));
            this.ReportViewPairList.Add(ReportViews.ReceivingReprot, typeof(Reports.View.ReceivingReprot));
            this.ReportViewPairList.Add(ReportViews.BreakFastDayReport, typeof(Reports.View.BreakFastDayReport));
            this.ReportViewPairList.Add(ReportViews.BreakFastSendReport, typeof(Reports.View.BreakFastSendReport));
            this.ReportViewPairList.Add(ReportViews.BreakFastRecycleRpt, typeof(Reports.View.BreakFastRecycleRpt));
            this.ReportViewPairList.Add(ReportViews.FjOrderReport, typeof(Reports.View.FjOrderReport));
            this.ReportViewPairList.Add(ReportViews.CheckInOrderTotalReport, typeof(Reports.View.CheckInOrderTotalReport));
            this.ReportViewPairList.Add(ReportViews.TodayYLOrder, typeof(Reports.View.TodayYLOrder));
            this.ReportViewPairList.Add(ReportViews.MemberConsumeTotal, typeof(Reports.View.MemberConsumeTotal));
            this.ReportViewPairList.Add(ReportViews.LinkMemberConsumeTotal, typeof(Reports.View.LinkMemberConsumeTotal));
            this.ReportViewPairList.Add(ReportViews.WeChatSummaryByReport, typeof(Reports.View.WeChatSummaryByReport));
            this.ReportViewPairList.Add(ReportViews.AccountsTransferDetailReport, typeof(Reports.View.AccountsTransferDetailReport));
            this.ReportViewPairList.Add(ReportViews.SplitAccDetailsReport, typeof(Reports.View.SplitAccDetailsReport));
            this.ReportViewPairList.Add(ReportViews.MergeAccDetailsReport, typeof(Reports.View.MergeAccDetailsReport));
            this.ReportViewPairList.Add(ReportViews.SettledAfterLeaveReport, typeof(Reports.View.SettledAfterLeaveReport));
            this.ReportViewPairList.Add(ReportViews.WeChatPayByDetailReport, typeof(Reports.View.WeChatPayByDetailReport));
            this.ReportViewPairList.Add(ReportViews.LinkAnalysisByGuestSourceReport, typeof(Reports.View.LinkAnalysisByGuestSourceReport));
            this.ReportViewPairList.Add(ReportViews.UnitCommoditySalesSummaryRpt, typeof(Reports.View.UnitCommoditySalesSummaryRpt));
            this.ReportViewPairList.Add(ReportViews.MediCollectionReport, typeof(Reports.View.MediCollectionReport));
            this.ReportViewPairList.Add(ReportViews.MemPromDetailReport, typeof(SynthesisReport.View.MemPromDetailReport));
            this.ReportViewPairList.Add(ReportViews.MemPromDetailComReport, typeof(SynthesisReport.View.MemPromDetailComReport));
            this.ReportViewPairList.Add(ReportViews.FrontRevenueDetailRpt, typeof(Reports.View.FrontRevenueDetailRpt));
            this.ReportViewPairList.Add(ReportViews.AccountMDReport, typeof(Reports.View.AccountMDReport));
            this.ReportViewPairList.Add(ReportViews.AccountFFZKReport, typeof(Reports.View.AccountFFZKReport));
            this.ReportViewPairList.Add(ReportViews.TelFeeDetailReport, typeof(Reports.View.TelFeeDetailReport));
            this.ReportViewPairList.Add(ReportViews.CustomBusinessDetailRpt, typeof(Reports.View.CustomBusinessDetailRpt));
            this.ReportViewPairList.Add(ReportViews.RoomStateDetailRpt, typeof(Reports.View.RoomStateDetailRpt));
            this.ReportViewPairList.Add(ReportViews.AccountByThirdReport, typeof(Reports.View.AccountByThirdReport));
            this.ReportViewPairList.Add(ReportViews.TeamSummarizeRpt, typeof(Reports.View.TeamSummarizeRpt));
            this.ReportViewPairList.Add(ReportViews.TeamSummarizeByOrderRpt, typeof(Reports.View.TeamSummarizeByOrderRpt));
            this.ReportViewPairList.Add(ReportViews.TeamSummarizeByConsumeRpt, typeof(Reports.View.TeamSummarizeByConsumeRpt));
            this.ReportViewPairList.Add(ReportViews.InvoicDetailAccountRpt, typeof(Reports.View.InvoicDetailAccountRpt));
            this.ReportViewPairList.Add(ReportViews.PointExchRoomRpt, typeof(Reports.View.PointExchRoomRpt));
            this.ReportViewPairList.Add(ReportViews.PointExchGiftRpt, typeof(Reports.View.PointExchGiftRpt));
            // The year reports are split across namespaces: MemberCardYearReport and
            // UnitGuaYearReport come from SynthesisReport.View, while MediGuaYearReport comes from
            // Reports.View.
            this.ReportViewPairList.Add(ReportViews.MemberCardYearReport, typeof(SynthesisReport.View.MemberCardYearReport));
            this.ReportViewPairList.Add(ReportViews.MediGuaYearReport, typeof(Reports.View.MediGuaYearReport));
            this.ReportViewPairList.Add(ReportViews.UnitGuaYearReport, typeof(SynthesisReport.View.UnitGuaYearReport));
            this.ReportViewPairList.Add(ReportViews.CustomOwnerRoomDivideReport, typeof(Reports.View.CustomOwnerRoomDivideReport));
            this.ReportViewPairList.Add(ReportViews.CustomShiftByReceiveDetailReport, typeof(Reports.View.CustomShiftByReceiveDetailReport));
            this.ReportViewPairList.Add(ReportViews.ShiftSummarizeReport, typeof(Reports.View.ShiftSummarizeReport));
            this.ReportViewPairList.Add(ReportViews.CheckinAnalysisByGuestSourcePeriodReport, typeof(Reports.View.CheckinAnalysisByGuestSourcePeriodReport));
            this.ReportViewPairList.Add(ReportViews.CheckinAnalysisByRoomtypePeriodRpt, typeof(Reports.View.CheckinAnalysisByRoomtypePeriodRpt));
            this.ReportViewPairList.Add(ReportViews.CheckinAnalysisByRoomReport, typeof(Reports.View.CheckinAnalysisByRoomReport));
            this.ReportViewPairList.Add(ReportViews.PointDetailRpt, typeof(Reports.View.PointDetailRpt));
            this.ReportViewPairList.Add(ReportViews.MemberChangeCardDetailRptView, typeof(SynthesisReport.View.MemberChangeCardDetailRptView));
            this.ReportViewPairList.Add(ReportViews.CheckinAnalysisByCheckinStandandPeriodRpt, typeof(Reports.View.CheckinAnalysisByCheckinStandandPeriodRpt));
            this.ReportViewPairList.Add(ReportViews.FrontSettlementSummaryReport, typeof(SynthesisReport.View.FrontSettlementSummaryReport));
            this.ReportViewPairList.Add(ReportViews.FrontSettlementSummaryComReport, typeof(SynthesisReport.View.FrontSettlementSummaryComReport));
            this.ReportViewPairList.Add(ReportViews.GuestConsumptionRanking, typeof(Reports.View.GuestConsumptionRanking));
            this.ReportViewPairList.Add(ReportViews.MemberCashOutReport, typeof(SynthesisReport.View.MemberCashOutReport));
            // Insertion order has no bearing on lookups by key. A new report needs only a new
            // ReportViews member and one Add line anywhere in this method.
            this.ReportViewPairList.Add(ReportViews.DetailsOfTodayReserveRpt, typeof(Reports.View.DetailsOfTodayReserveRpt));
        }

        /// <summary>
        /// 单位
        /// </summary>
        private void InitUnit()
        {
            // Unit module chrome uses the DW suffix. It is followed by three unit management
            // views, all from MELREVIO.UnitManagement.View.
            UnitViewPairList.Add(UnitViews.LS_TopNavDW, typeof(MELREVIO.Client.Main.View.LS_TopNavDW));
            UnitViewPairList.Add(UnitViews.LS_TopTwoNavDW, typeof(MELREVIO.Client.Main.View.LS_TopTwoNavDW));
            UnitViewPairList.Add(UnitViews.LS_BottomStatusBarDW, typeof(MELREVIO.Client.Main.View.LS_BottomStatusBarDW));
            UnitViewPairList.Add(UnitViews.GuaUnitManageView, typeof(MELREVIO.UnitManagement.View.GuaUnitManageView));
            UnitViewPairList.Add(UnitViews.QueryGuaView, typeof(MELREVIO.UnitManagement.View.QueryGuaView));
            UnitViewPairList.Add(UnitViews.QueryUnitReceiptsView, typeof(MELREVIO.UnitManagement.View.QueryUnitReceiptsView));
        }

        /// <summary>
        /// 会员
        /// </summary>
        private void InitVip()
        {
            // The member module's chrome types drop the LS_ prefix and end in ChainHY, and the
            // VipViews members carry exactly the same names.
            VipViewPairList.Add(VipViews.TopNavChainHY, typeof(MELREVIO.Client.Main.View.TopNavChainHY));
            VipViewPairList.Add(VipViews.TopTwoNavChainHY, typeof(MELREVIO.Client.Main.View.TopTwoNavChainHY));
            VipViewPairList.Add(VipViews.BottomStatusBarChainHY, typeof(MELREVIO.Client.Main.View.BottomStatusBarChainHY));
            VipViewPairList.Add(VipViews.MemberInfoManageView, typeof(MELREVIO.MemberManagement.View.MemberInfoManageView));
            // MemberTypeView and AccruleView are registered under VipViews although their classes
            // live in UserManager.View and MarketManager.View. The map groups views by module, not
            // by the namespace that defines them.
            VipViewPairList.Add(VipViews.MemberTypeView, typeof(UserManager.View.MemberTypeView));            
            VipViewPairList.Add(VipViews.AccruleView, typeof(MarketManager.View.AccruleView));            
            VipViewPairList.Add(VipViews.RechargeRuleView, typeof(MELREVIO.MemberManagement.View.RechargeRuleView));
            VipViewPairList.Add(VipViews.PointExchangeRuleView, typeof(MELREVIO.MemberManagement.View.PointExchangeRuleView));
            VipViewPairList.Add(VipViews.MemPromotionRuleView, typeof(MELREVIO.MemberManagement.View.MemPromotionRuleView));
            // LS_MemberConsume and CardConsumeView are separate keys for separate classes from
            // different namespaces.
            VipViewPairList.Add(VipViews.LS_MemberConsume, typeof(LinkManagement.LS_VipView.LS_MemberConsume));
            VipViewPairList.Add(VipViews.CardConsumeView, typeof(MELREVIO.MemberManagement.View.CardConsumeView));
        }

        /// <summary>
        /// 后台
        /// </summary>
        private void InitHotel()
        {
            // Back-office chrome ends in LS. It is followed by management views drawn from the
            // LinkManagement and MELREVIO.UserManagement namespaces.
            HotelViewPairList.Add(HotelViews.TopNavLS, typeof(MELREVIO.Client.Main.View.TopNavLS));
            HotelViewPairList.Add(HotelViews.TopTwoNavLS, typeof(MELREVIO.Client.Main.View.TopTwoNavLS));
            HotelViewPairList.Add(HotelViews.BottomStatusBarLS, typeof(MELREVIO.Client.Main.View.BottomStatusBarLS));
            HotelViewPairList.Add(HotelViews.LS_HotelManagement, typeof(LinkManagement.LS_VipView.LS_HotelManagement));
            HotelViewPairList.Add(HotelViews.UserMainView, typeof(MELREVIO.UserManagement.View.UserMainView));
            HotelViewPairList.Add(HotelViews.LinkInfoManagement, typeof(LinkManagement.View.LinkInfoManagement));
            HotelViewPairList.Add(HotelViews.RoleMainView, typeof(MELREVIO.UserManagement.View.RoleMainView));
            HotelViewPairList.Add(HotelViews.LS_UCGlobalSetting, typeof(LinkManagement.LS_VipView.LS_UCGlobalSetting));
            HotelViewPairList.Add(HotelViews.LS_OperatingConditions, typeof(LinkManagement.LS_VipView.LS_OperatingConditions));
            // This is the last back-office entry. Indexing the map with any HotelViews value not
            // added in this method throws KeyNotFoundException, whereas TryGetValue returns false
            // instead.
            HotelViewPairList.Add(HotelViews.LS_DataInit, typeof(LinkManagement.View.LS_DataInit));
        }

        /// <summary>
        /// 视图枚举与类型列表的映射
        /// </summary>
        public Dictionary<HotelViews, Type> HotelViewPairList
        {
            // The getter returns the dictionary itself, not a copy. An Add or Remove made by a
            // caller therefore changes the map for everyone using this instance.
            get { return _HotelViewPairList; }
            // Assigning a value replaces the whole map and drops every entry InitHotel added. The
            // setter stores any value it is given, including null; after that, reads through this
            // property return null.
            set { _HotelViewPairList = value; }
        }

        public Dictionary<VipViews, Type> VipViewPairList
        {
            // Returns the live member map. Changes made through it are visible through this
            // instance from then on.
            get { return _VipViewPairList; }
            // Replacing the map discards the member entries added in InitVip, because they live
            // only in the old dictionary.
            set { _VipViewPairList = value; }
        }

        public Dictionary<UnitViews, Type> UnitViewPairList
        {
            // Returns the live unit map filled by InitUnit.
            get { return _UnitViewPairList; }
            // A new dictionary assigned here takes the place of the one filled at construction,
            // and the old entries are lost.
            set { _UnitViewPairList = value; }
        }

        public Dictionary<ReportViews, Type> ReportViewPairList
        {
            // Returns the same dictionary that InitReport filled through this property during
            // construction.
            get { return _ReportViewPairList; }
            // Assigning after construction drops every report registration; nothing repopulates
            // the new dictionary.
            set { _ReportViewPairList = value; }
        }

        public Dictionary<ReserveViews, Type> ReserveViewPairList
        {
            // Returns the live reservation map filled by InitReserve.
            get { return _ReserveViewPairList; }
            // Replacing the map loses the reservation entries unless the new dictionary holds its
            // own copies.
            set { _ReserveViewPairList = value; }
        }

        public Dictionary<GuestViews, Type> GuestViewPairList
        {
            // Returns the live front-desk map filled by InitGuest.
            get { return _GuestViewPairList; }
            // As with the other setters, the stored reference is simply swapped, and the guest
            // entries added at construction are no longer reachable through this instance.
            set { _GuestViewPairList = value; }
        }

        public Dictionary<MarketingViews, Type> MarketingViewPairList
        {
            // Returns the live marketing map held in the field. Like the other getters, it hands
            // out the dictionary itself, so callers share one instance.
            get { return _MarketingViewPairList; }
            set { _MarketingViewPairList = value; }
        }
    }
}

/*
 * Shows a period business report for the hotel selected by ReportHotelCode in an ActiveReports
 * viewer, and opens drill-down child reports from its hyperlinks. On creation the date pickers are
 * set to yesterday and today and the main report is rendered. CommReport then calls back through
 * OnLoadData, and load_data builds a single row holding the period figures beside a second set
 * from HBusinessReportPeriodLastYear. A hyperlink click parses the link's query-style text, loads
 * the named child report definition and fills one of four result lists. The child document then
 * pulls that list through getDataSource, keyed by the childrenRptName field set just before.
 * Export hands the rendered report back to CommReport.
 */
using CustomerManagement.Bussiness;
using ALMERO.Common.Report;
using ALMERO.SvcModel;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.Viewer.Win;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Member;
using MELREVIO.Server.NewModel.Hotel;
using Model.HotelModels;
using Reports.ReportCommon;
using Reports.ReportModels;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MELREVIO.Server.NewModel.Account;
using Telerik.Windows.Controls;
using MELREVIO.Server.Models.Hotel;

namespace Reports.View
{
    /// <summary>
    /// BusinessPeriodReport.xaml 的交互逻辑
    /// </summary>
    public partial class BusinessPeriodReport : UserControl
    {
        /// <summary>
        /// Report helper shared by the main report's display, its data callback and export. Its
        /// OnLoadData event is wired in the constructor, so load_data answers the viewer's data
        /// requests.
        /// </summary>
        CommReport crp = new CommReport();
        /// <summary>
        /// Rows for the four drill-down child reports. ReportViewer_HyperLink clears all four and
        /// fills at most one, chosen by childrenRptName. getDataSource later hands that same list
        /// to the child document, so it has to stay filled until the dialog has rendered.
        /// </summary>
        List<AClearingModel> unitResult = new List<AClearingModel>();
        List<CommChildReport> yskResult = new List<CommChildReport>();
        private string hotelName = string.Empty;
        /// <summary>
        /// Name of the child report last opened from a hyperlink. It is both the .rdlx file name
        /// and the key getDataSource uses to pick which list to return.
        /// </summary>
        private String childrenRptName = string.Empty;
        List<BusinessModelToRpt> newresult = new List<BusinessModelToRpt>();
        List<BusinessModelToRpt> roomNight = new List<BusinessModelToRpt>();
        public BusinessPeriodReport()
        {
            InitializeComponent();
            // Subscribed before Init runs, because Init displays the report at once and the viewer
            // asks for DataSet1 through this event while rendering.
            crp.OnLoadData += Crp_OnLoadData;
            // Looked up once per control and used only as a title parameter. First() needs the
            // search to return at least one hotel for the report code.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel { HotelCode = Common.CommonEnums.ReportHotelCode }).First().Name;
            Init();
        }
        /// <summary>
        /// A field initializer, so it is evaluated before the constructor body. When the customized
        /// config is on, both room-charge income columns leave out the hour-room fee: room revenue
        /// 10,000 with an hour-room fee of 800 reports 9,200 instead of 10,000.
        /// </summary>
        bool flag =ServiceConnect.HotelConnect.ChkCustomizedConfig("ReportDataByZD");
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // Re-renders with whatever the pickers hold now, since load_data reads the dates only
            // at render time.
            Load_Reprot();
        }
        private void Load_Reprot()
        {
            // Title parameters for the report: the hotel name followed by a fixed period label.
            List<string> paramtrersTitle = new List<string>() { hotelName, "时间段" };
            // The definition path is relative. The null argument and the title list go straight to
            // CommReport.DisplayReport, which raises OnLoadData when the report needs its data.
            crp.DisplayReport(ReportViewer, "Reports\\AR\\BusinessDayRpt.rdlx", null, paramtrersTitle);
        }

        private object Crp_OnLoadData(ReportDataSet rds)
        {
            // Only DataSet1 of DataSource1 is served. Any other dataset the definition declares
            // gets null from here.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();

            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Builds the one-row data source for the main report, filling the two halves of the row
        /// independently. If BusinessByCompute yields no last-year figures, the Old* properties
        /// keep their defaults. If it yields no current figures, StartTime, EndTime and the current
        /// columns stay unset, and the row is still returned with only its table title.
        /// </summary>
        private object load_data()
        {
            DateTime startDate = DateTime.Now.Date.AddDays(-1);//开始日期
            DateTime endDate = DateTime.Now.Date;//结束日期
            // The pickers are read through their Dispatcher so the controls are touched on their
            // owning thread, whichever thread raises the data callback. Invoke waits, so both
            // dates are settled before the computation starts. An empty picker leaves the
            // yesterday-to-today default in place.
            BeginDate.Dispatcher.Invoke(new Action(delegate
            {
                if (BeginDate.SelectedDate.HasValue)
                {
                    startDate = BeginDate.SelectedDate.Value;
                }
            }));
            EndDate.Dispatcher.Invoke(new Action(delegate
            {
                if (EndDate.SelectedDate.HasValue)
                {
                    endDate = EndDate.SelectedDate.Value;
                }
            }));
            // The report binds to a list, so the single row is wrapped in one.
            List<BusinessByRptModels> result = new List<BusinessByRptModels>();
            var Business_rpt = new BusinessByRptModels();
            Business_rpt.TableTitle = "当前时间段发生";
            BusinessByCompute BByCompute = new BusinessByCompute();
            // Computes both sets of figures for the chosen range. Either result property may be
            // null, and each is checked before use.
            BByCompute.RefsherPeriod(startDate, endDate);
            if (BByCompute.HBusinessReportPeriodLastYear != null)
            {
                var HsbReport_old = BByCompute.HBusinessReportPeriodLastYear;
                // A null source value converts to 0 here, so a missing amount shows as zero rather
                // than failing the load.
                Business_rpt.OldBusinissHandin = Convert.ToDecimal(HsbReport_old.Revenues);
                Business_rpt.OldRoomRecharge = Convert.ToDecimal(HsbReport_old.RoomRevenue);
                Business_rpt.OldRoomAllRecharge = Convert.ToDecimal(HsbReport_old.ThSumBusiness.FullRoomFee);
                Business_rpt.OldRoomHalfRecharge = Convert.ToDecimal(HsbReport_old.ThSumBusiness.HalfRoomFee);
                Business_rpt.OldHourRoom = Convert.ToDecimal(HsbReport_old.ThSumBusiness.HourRoomFee);
                Business_rpt.OldRentDiscount = Convert.ToDecimal(HsbReport_old.ThSumBusiness.DiscountRoomFee);
                Business_rpt.OldExtraBedFee = Convert.ToDecimal(HsbReport_old.ThSumBusiness.ExtraRoomFee);
                Business_rpt.OldRoomBar = Convert.ToDecimal(HsbReport_old.GuestRoomBar);
                Business_rpt.OldMiniBar = Convert.ToDecimal(HsbReport_old.ThSumBusiness.MinbarFee);
                Business_rpt.OldCateringfee = Convert.ToDecimal(HsbReport_old.ThSumBusiness.CateringFee);
                Business_rpt.OldBathroomItem = Convert.ToDecimal(HsbReport_old.ThSumBusiness.BathroomFee);
                Business_rpt.OldCompensation = Convert.ToDecimal(HsbReport_old.ThSumBusiness.DamagesFee);
                Business_rpt.OldMeeting = Convert.ToDecimal(HsbReport_old.ThSumBusiness.MeetingFee);
                Business_rpt.OldPhone = Convert.ToDecimal(HsbReport_old.ThSumBusiness.TelFee);
                Business_rpt.OldOthera = Convert.ToDecimal(HsbReport_old.ThSumBusiness.OthersFee);
                Business_rpt.OldGuestAccount = Convert.ToDecimal(HsbReport_old.FrontGathering);
                Business_rpt.OldCash = Convert.ToDecimal(HsbReport_old.ThSumBusiness.StageCash);
                Business_rpt.OldBankCard = Convert.ToDecimal(HsbReport_old.ThSumBusiness.StageCard);
                Business_rpt.OldCheck = Convert.ToDecimal(HsbReport_old.ThSumBusiness.StageCheque);
                Business_rpt.OldMemberCard = Convert.ToDecimal(HsbReport_old.ThSumBusiness.StageMemberCard);
                Business_rpt.OldBill = Convert.ToDecimal(HsbReport_old.ThSumBusiness.StageLedge);
                Business_rpt.OldFreeOrder = Convert.ToDecimal(HsbReport_old.ThSumBusiness.StageFree);
                Business_rpt.OldVoucher = Convert.ToDecimal(HsbReport_old.ThSumBusiness.StageVoucher);
                Business_rpt.OldOtherb = Convert.ToDecimal(HsbReport_old.ThSumBusiness.StageOthers);
                Business_rpt.OldThirdPartyCollection = Convert.ToDecimal(HsbReport_old.ThSumBusiness.ThirdConsume);
                Business_rpt.OldReceptionBanlance = Convert.ToDecimal(HsbReport_old.GuestAccount);
                Business_rpt.OldCurrentPeriod = Convert.ToDecimal(HsbReport_old.GuestAccountCurr);
                Business_rpt.OldOldBanlance = Convert.ToDecimal(HsbReport_old.ThSumBusiness.StageOldBalance);
                Business_rpt.OldMemberValue = Convert.ToDecimal(HsbReport_old.MembershipValue);
                Business_rpt.OldCashValue = Convert.ToDecimal(HsbReport_old.ThSumBusiness.MemberCash);
                Business_rpt.OldSwipeValue = Convert.ToDecimal(HsbReport_old.ThSumBusiness.MemberCard);
                Business_rpt.OldQTValue = Convert.ToDecimal(HsbReport_old.ThSumBusiness.MemberOthers);
                Business_rpt.OldAliValue = Convert.ToDecimal(HsbReport_old.ThSumBusiness.MemberAli);
                Business_rpt.OldWXinValue = Convert.ToDecimal(HsbReport_old.ThSumBusiness.MemberWXin);
                Business_rpt.OldGivingValue = Convert.ToDecimal(HsbReport_old.ThSumBusiness.MemberPresent);
                Business_rpt.OldMemberSavingComsumption = Convert.ToDecimal(HsbReport_old.MemberPrepaidConsumption);
                // The member card count is the only integer conversion in this block. Room counts
                // and rates below are converted to single precision.
                Business_rpt.OldMemberCardNum = Convert.ToInt32(HsbReport_old.ThSumBusiness.MemberCount);
                Business_rpt.OldUnitAdvanceRecption = Convert.ToDecimal(HsbReport_old.UnitMediAdvances);
                Business_rpt.OldUCash = Convert.ToDecimal(HsbReport_old.ThSumBusiness.UnitMediCash);
                Business_rpt.OldUBankCard = Convert.ToDecimal(HsbReport_old.ThSumBusiness.UnitMediCard);
                Business_rpt.OldUCheck = Convert.ToDecimal(HsbReport_old.ThSumBusiness.UnitMediCheque);
                Business_rpt.OldUAli = Convert.ToDecimal(HsbReport_old.ThSumBusiness.UnitMediAli);
                Business_rpt.OldUWXin = Convert.ToDecimal(HsbReport_old.ThSumBusiness.UnitMediWXin);
                Business_rpt.OldTransferReceivable = Convert.ToDecimal(HsbReport_old.TurnReceivable);
                Business_rpt.OldUnitBill = Convert.ToDecimal(HsbReport_old.ThSumBusiness.TurnReceivablesUnit);
                Business_rpt.OldAgencyBill = Convert.ToDecimal(HsbReport_old.ThSumBusiness.TurnReceivablesMedi);
                Business_rpt.OldReceivableBack = Convert.ToDecimal(HsbReport_old.ReceivableRecovery);
                Business_rpt.OldRCarsh = Convert.ToDecimal(HsbReport_old.ThSumBusiness.ReceivableRecoveryCash);
                Business_rpt.OldRBankCard = Convert.ToDecimal(HsbReport_old.ThSumBusiness.ReceivableRecoveryCard);
                // The last-year "check" figure folds cheque, WeChat, Alipay, ZDY and advance
                // recovery into one, treating each missing value as zero. The current-period sum
                // on the other branch is built from the same parts, so the two columns match.
                Business_rpt.OldRCheck = Convert.ToDecimal(HsbReport_old.ThSumBusiness.ReceivableRecoveryCheque ?? 0) + Convert.ToDecimal(HsbReport_old.ThSumBusiness.ReceivableRecoveryWeChat ?? 0) + Convert.ToDecimal(HsbReport_old.ThSumBusiness.ReceivableRecoveryAli ?? 0) + Convert.ToDecimal(HsbReport_old.ThSumBusiness.ReceivableRecoveryZDY ?? 0) + Convert.ToDecimal(HsbReport_old.ThSumBusiness.ReceivableRecoveryAdvance ?? 0);
                // Room counts and occupancy rates use Convert.ToSingle, unlike the money columns,
                // which are decimal.
                Business_rpt.OldTotalRoom = Convert.ToSingle(HsbReport_old.ThSumBusiness.AllRoomTotal);
                Business_rpt.OldRepairRoom = Convert.ToSingle(HsbReport_old.ThSumBusiness.RepairRoomTotal);
                Business_rpt.OldForSaleRoom = Convert.ToSingle(HsbReport_old.ThSumBusiness.AvailableRoomTotal);
                Business_rpt.OldSoldRoom = Convert.ToSingle(HsbReport_old.RoomSalesNum);
                Business_rpt.OldFITRoom = Convert.ToSingle(HsbReport_old.ThSumBusiness.PrivateRoomTotal);
                Business_rpt.OldTeamRoom = Convert.ToSingle(HsbReport_old.ThSumBusiness.TeamRoomTotal);
                Business_rpt.OldTRentRate = Convert.ToSingle(HsbReport_old.OccupancyOfSum);
                Business_rpt.OldARentRate = Convert.ToSingle(HsbReport_old.OccupancyOfAvailable);
                // Applies the same flag rule as the current-period column, so both sets of room
                // income are measured alike.
                Business_rpt.OldRoomChargeIncome = Convert.ToDecimal(flag ? (HsbReport_old.RoomRevenue - HsbReport_old.HourRoomFee) : HsbReport_old.RoomRevenue);
                Business_rpt.OldAveRoomCharge = Convert.ToDecimal(HsbReport_old.AveragePrice);
                Business_rpt.OldAverageYield = Convert.ToDecimal(HsbReport_old.AverageRevenue);
                Business_rpt.OldAgencyCommission = Convert.ToDecimal(HsbReport_old.ThSumBusiness.Commission);
                Business_rpt.OldAliPay = Convert.ToDecimal(HsbReport_old.ThSumBusiness.AliPay);
                Business_rpt.OldWeChatPay = Convert.ToDecimal(HsbReport_old.ThSumBusiness.WeChatPay);
            }
            if (BByCompute.HBusinessReportPeriod != null)
            {
                // This block mirrors the last-year block field for field. It also sets the header
                // values StartTime, EndTime and Hotel, which only this block sets.
                var HsbReport = BByCompute.HBusinessReportPeriod;
                var endTime = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = "T_HTIME" }).FirstOrDefault().FirstValue;//前台时间
                // The header shows real business-day start and end times rather than the picked
                // calendar dates. GetBeginAndEndBusinessDate always returns exactly two entries,
                // so indexes 0 and 1 always exist.
                List<DateTime> listDate = GetBeginAndEndBusinessDate(startDate.Date, endDate.Date);
                Business_rpt.StartTime = listDate[0];
                Business_rpt.EndTime = listDate[1];
                // Hotel carries a fixed report label here, not the hotel name. The name reaches
                // the report as a title parameter instead.
                Business_rpt.Hotel = "时间段报表";
                Business_rpt.BusinissHandin = Convert.ToDecimal(HsbReport.Revenues);
                Business_rpt.RoomRecharge = Convert.ToDecimal(HsbReport.RoomRevenue);
                Business_rpt.RoomAllRecharge = Convert.ToDecimal(HsbReport.ThSumBusiness.FullRoomFee);
                Business_rpt.RoomHalfRecharge = Convert.ToDecimal(HsbReport.ThSumBusiness.HalfRoomFee);
                Business_rpt.HourRoom = Convert.ToDecimal(HsbReport.ThSumBusiness.HourRoomFee);
                Business_rpt.RentDiscount = Convert.ToDecimal(HsbReport.ThSumBusiness.DiscountRoomFee);
                Business_rpt.ExtraBedFee = Convert.ToDecimal(HsbReport.ThSumBusiness.ExtraRoomFee);
                Business_rpt.RoomBar = Convert.ToDecimal(HsbReport.GuestRoomBar);
                Business_rpt.MiniBar = Convert.ToDecimal(HsbReport.ThSumBusiness.MinbarFee);
                Business_rpt.cateringBar = Convert.ToDecimal(HsbReport.ThSumBusiness.CateringFee);
                Business_rpt.BathroomItem = Convert.ToDecimal(HsbReport.ThSumBusiness.BathroomFee);
                Business_rpt.Compensation = Convert.ToDecimal(HsbReport.ThSumBusiness.DamagesFee);
                Business_rpt.Meeting = Convert.ToDecimal(HsbReport.ThSumBusiness.MeetingFee);
                Business_rpt.Phone = Convert.ToDecimal(HsbReport.ThSumBusiness.TelFee);
                Business_rpt.Othera = Convert.ToDecimal(HsbReport.ThSumBusiness.OthersFee);
                Business_rpt.GuestAccount = Convert.ToDecimal(HsbReport.FrontGathering);
                Business_rpt.Cash = Convert.ToDecimal(HsbReport.ThSumBusiness.StageCash);
                Business_rpt.BankCard = Convert.ToDecimal(HsbReport.ThSumBusiness.StageCard);
                Business_rpt.Check = Convert.ToDecimal(HsbReport.ThSumBusiness.StageCheque);
                Business_rpt.MemberCard = Convert.ToDecimal(HsbReport.ThSumBusiness.StageMemberCard);
                Business_rpt.FreeOrder = Convert.ToDecimal(HsbReport.ThSumBusiness.StageFree);
                Business_rpt.Voucher = Convert.ToDecimal(HsbReport.ThSumBusiness.StageVoucher);
                Business_rpt.Otherb = Convert.ToDecimal(HsbReport.ThSumBusiness.StageOthers);
                Business_rpt.ThirdPartyCollection = Convert.ToDecimal(HsbReport.ThSumBusiness.ThirdConsume);
                Business_rpt.Bill = Convert.ToDecimal(HsbReport.ThSumBusiness.StageLedge);
                Business_rpt.ReceptionBanlance = Convert.ToDecimal(HsbReport.GuestAccount);
                Business_rpt.CurrentPeriod = Convert.ToDecimal(HsbReport.GuestAccountCurr);
                Business_rpt.OldBanlance = Convert.ToDecimal(HsbReport.ThSumBusiness.StageOldBalance);
                Business_rpt.MemberValue = Convert.ToDecimal(HsbReport.MembershipValue);
                Business_rpt.CashValue = Convert.ToDecimal(HsbReport.ThSumBusiness.MemberCash);
                Business_rpt.SwipeValue = Convert.ToDecimal(HsbReport.ThSumBusiness.MemberCard);
                Business_rpt.AliValue = Convert.ToDecimal(HsbReport.ThSumBusiness.MemberAli);
                Business_rpt.WXinValue = Convert.ToDecimal(HsbReport.ThSumBusiness.MemberWXin);
                Business_rpt.GivingValue = Convert.ToDecimal(HsbReport.ThSumBusiness.MemberPresent);
                Business_rpt.QTValue = Convert.ToDecimal(HsbReport.ThSumBusiness.MemberOthers);
                Business_rpt.MemberSavingComsumption = Convert.ToDecimal(HsbReport.MemberPrepaidConsumption);
                Business_rpt.MemberCardNum = Convert.ToInt32(HsbReport.ThSumBusiness.MemberCount);
                Business_rpt.UnitAdvanceRecption = Convert.ToDecimal(HsbReport.UnitMediAdvances);
                Business_rpt.UCash = Convert.ToDecimal(HsbReport.ThSumBusiness.UnitMediCash);
                Business_rpt.UBankCard = Convert.ToDecimal(HsbReport.ThSumBusiness.UnitMediCard);
                Business_rpt.UCheck = Convert.ToDecimal(HsbReport.ThSumBusiness.UnitMediCheque);
                Business_rpt.UAli = Convert.ToDecimal(HsbReport.ThSumBusiness.UnitMediAli);
                Business_rpt.UWXin = Convert.ToDecimal(HsbReport.ThSumBusiness.UnitMediWXin);
                Business_rpt.TransferReceivable = Convert.ToDecimal(HsbReport.TurnReceivable);
                Business_rpt.UnitBill = Convert.ToDecimal(HsbReport.ThSumBusiness.TurnReceivablesUnit);
                Business_rpt.AgencyBill = Convert.ToDecimal(HsbReport.ThSumBusiness.TurnReceivablesMedi);
                Business_rpt.ReceivableBack = Convert.ToDecimal(HsbReport.ReceivableRecovery);
                Business_rpt.RCarsh = Convert.ToDecimal(HsbReport.ThSumBusiness.ReceivableRecoveryCash);
                Business_rpt.RBankCard = Convert.ToDecimal(HsbReport.ThSumBusiness.ReceivableRecoveryCard);
                Business_rpt.RCheck = Convert.ToDecimal(HsbReport.ThSumBusiness.ReceivableRecoveryCheque ?? 0) + Convert.ToDecimal(HsbReport.ThSumBusiness.ReceivableRecoveryWeChat ?? 0) + Convert.ToDecimal(HsbReport.ThSumBusiness.ReceivableRecoveryAli ?? 0) + Convert.ToDecimal(HsbReport.ThSumBusiness.ReceivableRecoveryZDY ?? 0) + Convert.ToDecimal(HsbReport.ThSumBusiness.ReceivableRecoveryAdvance ?? 0);
                Business_rpt.TotalRoom = Convert.ToSingle(HsbReport.ThSumBusiness.AllRoomTotal);
                Business_rpt.RepairRoom = Convert.ToSingle(HsbReport.ThSumBusiness.RepairRoomTotal);
                Business_rpt.ForSaleRoom = Convert.ToSingle(HsbReport.ThSumBusiness.AvailableRoomTotal);
                Business_rpt.SoldRoom = Convert.ToSingle(HsbReport.RoomSalesNum);
                Business_rpt.FITRoom = Convert.ToSingle(HsbReport.ThSumBusiness.PrivateRoomTotal);
                Business_rpt.TeamRoom = Convert.ToSingle(HsbReport.ThSumBusiness.TeamRoomTotal);
                Business_rpt.TRentRate = Convert.ToSingle(HsbReport.OccupancyOfSum);
                Business_rpt.ARentRate = Convert.ToSingle(HsbReport.OccupancyOfAvailable);
                // With the flag on, revenue of 5,000 and an hour-room fee of 300 give 4,700. With
                // it off, the full 5,000 is shown.
                Business_rpt.RoomChargeIncome = Convert.ToDecimal(flag ? (HsbReport.RoomRevenue - HsbReport.HourRoomFee) : HsbReport.RoomRevenue);
                Business_rpt.AveRoomCharge = Convert.ToDecimal(HsbReport.AveragePrice);
                Business_rpt.AverageYield = Convert.ToDecimal(HsbReport.AverageRevenue);
                Business_rpt.AgencyCommission = Convert.ToDecimal(HsbReport.ThSumBusiness.Commission);
                Business_rpt.AliPay = Convert.ToDecimal(HsbReport.ThSumBusiness.AliPay);
                Business_rpt.WeChatPay = Convert.ToDecimal(HsbReport.ThSumBusiness.WeChatPay);
            }
            // The row is added whether or not either block ran, so the report always receives
            // exactly one row.
            result.Add(Business_rpt);
            return result;

        }

        /// <summary>
        /// Maps a calendar date range to actual business-day boundaries. Records in the range are
        /// sorted newest business date first, so Last() is the earliest day and supplies the start,
        /// while First() is the latest and supplies the end. For example, records for the 3rd, 4th
        /// and 5th give the 3rd's start time and the 5th's end time. With no records it falls back
        /// to yesterday's business day, then to the current time twice.
        /// </summary>
        private List<DateTime> GetBeginAndEndBusinessDate(DateTime startDate, DateTime endDate)
        {
            List<DateTime> result = new List<DateTime>();
            var hBusiness = ServiceConnect.HotelConnect.SearchHBusiness(new THBusiness
            {
                BusinessStartDatetime = startDate.Date,
                BusinessEndDatetime = endDate.Date,
                HotelCode = Common.CommonEnums.ReportHotelCode
            });

            List<HBusinessReports> lstbusiness = hBusiness.OrderByDescending(cc => cc.TuBusiness.BusinessDate).ToList();

            if (lstbusiness.Count > 0)
            {
                // .Value needs the record's start and end times to be set.
                result.Add(lstbusiness.Last().TuBusiness.BusinessStartDatetime.Value);
                result.Add(lstbusiness.First().TuBusiness.BusinessEndDatetime.Value);
            }
            else
            {
                // This fallback uses yesterday by the clock, not the requested dates.
                var hBusiness1 = ServiceConnect.HotelConnect.SearchHBusiness(new THBusiness
                {
                    BusinessDate = DateTime.Now.AddDays(-1).Date,
                    HotelCode = Common.CommonEnums.ReportHotelCode
                });

                if (hBusiness1.Count > 0)
                {
                    result.Add(hBusiness1.First().TuBusiness.BusinessStartDatetime.Value);
                    result.Add(hBusiness1.First().TuBusiness.BusinessEndDatetime.Value);
                }
                else
                {
                    result.Add(DateTime.Now);
                    result.Add(DateTime.Now);
                }
            }
            return result;
        }

        public void Init()
        {
            // These defaults match those in load_data, so the first render and an empty picker
            // cover the same range.
            this.BeginDate.SelectedDate = DateTime.Now.Date.AddDays(-1);
            this.EndDate.SelectedDate = DateTime.Now.Date;
            // Renders at once. The constructor calls Init only after wiring OnLoadData and loading
            // the hotel name.
            Load_Reprot();
        }

        /// <summary>
        /// Handles a drill-down click. The link text is a query string naming the child report and
        /// its arguments. The matching .rdlx is loaded from the Reports\AR folder under the
        /// application's base directory. Each child parameter whose name appears in the link gets
        /// the link's value added as a default. The data for that child is fetched into its list
        /// before the dialog is shown.
        /// </summary>
        private void ReportViewer_HyperLink(object sender, HyperLinkEventArgs e)
        {
            String hypLink = e.HyperLink.ToString();
            Hashtable hyPharameters = HyperLinkToDictionary(hypLink);
            // Set before the child document renders, because getDataSource reads this field to
            // choose the data list.
            childrenRptName = hyPharameters["ChildrenReportName"].ToString();
            PageReport childReport = new PageReport(new FileInfo(System.AppDomain.CurrentDomain.BaseDirectory + @"Reports\AR\" + childrenRptName + ".rdlx"));
            PageDocument childRpt = new PageDocument(childReport);
            // The child document asks for its data through this event when it renders, so the
            // matching list must be filled before ShowDialog.
            childRpt.LocateDataSource += getDataSource;
            for (int i = 0; i < childReport.Report.ReportParameters.Count; i++)
            {
                string para = childReport.Report.ReportParameters[i].Name;
                if (hyPharameters.ContainsKey(para))
                {
                    // The value is added to the parameter's default values as the raw string from
                    // the link.
                    childReport.Report.ReportParameters[i].DefaultValue.Values.Add(hyPharameters[para].ToString());
                }
            }
            // Marks the link as consumed so the viewer does not act on it itself.
            e.Handled = true;
            // All four lists are cleared so that a result left from an earlier click can neither
            // feed this child nor make the emptiness check below pass.
            newresult.Clear();
            unitResult.Clear();
            yskResult.Clear();
            roomNight.Clear();
            // Dialog width and zoom for the two unit child reports. The two wider child reports
            // set 1150 and 1.0 instead.
            int width = 980;
            float scale = 1.2f;
            if ("BusinessUnitChildrenRpt".Equals(childrenRptName))
            {
                // Each branch expects Business_Type, StartTime and EndTime in the link. The times
                // are parsed by Convert.ToDateTime with the current culture after trimming.
                unitResult = ChildrenMethod.GetBusinessUnitChildrenRpt(hyPharameters["Business_Type"].ToString().Trim(), Convert.ToDateTime(hyPharameters["StartTime"].ToString().Trim()), Convert.ToDateTime(hyPharameters["EndTime"].ToString().Trim()), Common.CommonEnums.ReportHotelCode, 0);
            }
            else if ("BusinessUnitYSKChildrenRpt".Equals(childrenRptName))
            {
                yskResult = ChildrenMethod.GetBusinessUnitYSKChildrenRpt(hyPharameters["Business_Type"].ToString().Trim(), Convert.ToDateTime(hyPharameters["StartTime"].ToString().Trim()), Convert.ToDateTime(hyPharameters["EndTime"].ToString().Trim()), Common.CommonEnums.ReportHotelCode, 0);
            }
            else if ("BusinessNewChildRpt".Equals(childrenRptName))
            {
                width = 1150;
                scale = 1.0f;
                newresult = ChildrenMethod.GetNewBusinessChildrenRptResult(hyPharameters["Business_Type"].ToString().Trim(), Convert.ToDateTime(hyPharameters["StartTime"].ToString().Trim()), Convert.ToDateTime(hyPharameters["EndTime"].ToString().Trim()), Common.CommonEnums.ReportHotelCode, 0);
            }
            else if ("BusinessNewRoomNightChildrenRpt".Equals(childrenRptName))
            {
                width = 1150;
                scale = 1.0f;
                roomNight = ChildrenMethod.GetNewBusinessRoomNightChildrenRpt(hyPharameters["Business_Type"].ToString().Trim(), Convert.ToDateTime(hyPharameters["StartTime"].ToString().Trim()), Convert.ToDateTime(hyPharameters["EndTime"].ToString().Trim()), Common.CommonEnums.ReportHotelCode, 0);
            }
            // Only a non-empty result opens the modal dialog owned by the main window. An
            // unrecognized child name leaves all four lists empty and ends in the message branch.
            if (newresult.Count > 0 || unitResult.Count > 0 || yskResult.Count > 0 || roomNight.Count > 0)
            {
                var childRptView = new BusinessChildrenRpt(childRpt, scale) { Width = width, Owner = Application.Current.MainWindow };
                childRptView.ShowDialog();
            }
            else
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs
                {
                    Message = "无数据查看！"
                });

        }

        /// <summary>
        /// LocateDataSource handler for child documents that returns the list matching
        /// childrenRptName. For any other name args.Data is left as it came in.
        /// </summary>
        private void getDataSource(object sender, LocateDataSourceEventArgs args)
        {
            if ("BusinessUnitChildrenRpt".Equals(childrenRptName))
            {
                args.Data = unitResult;
            }
            else if ("BusinessUnitYSKChildrenRpt".Equals(childrenRptName))
            {
                args.Data = yskResult;
            }
            else if ("BusinessNewRoomNightChildrenRpt".Equals(childrenRptName))
            {
                args.Data = roomNight;
            }
            else if ("BusinessNewChildRpt".Equals(childrenRptName))
            {
                args.Data = newresult;
            }
        }
        /// <summary>
        /// Parses text of the form key=value&amp;key=value into a Hashtable, so
        /// "ChildrenReportName=BusinessNewChildRpt&amp;Business_Type=A" yields two entries. Each
        /// piece must contain '='. A key may appear only once, since Hashtable.Add throws on a
        /// duplicate. Anything after a second '=' in a piece is dropped, and values are kept as
        /// untrimmed strings.
        /// </summary>
        public Hashtable HyperLinkToDictionary(string hyperLink)
        {
            Hashtable hyPharameters = new Hashtable();
            //设置所需参数
            foreach (string ss in hyperLink.Split('&'))
            {
                string[] parameter = ss.Split('=');
                hyPharameters.Add(parameter[0], parameter[1]);
            }
            return hyPharameters;
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            // Exports the report held by CommReport under a fixed report title. The second
            // argument is passed through unchanged.
            crp.ExprtOut("营业时间段报表", 0);
        }
    }
}

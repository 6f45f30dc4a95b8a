/*
 * Builds a hotel's daily business report in an ActiveReports viewer: each report row pairs the
 * selected day's figures with month-to-date totals and, where available, the same day a year
 * earlier. Construction reads the hotel name and the month split day, defaults the date to
 * yesterday and asks the shared CommReport helper to show the report. The helper then calls back
 * through OnLoadData, and load_data queries BusinessByCompute for the daily and monthly figures
 * and copies them into one MultBusinessByRptModels row. Clicking a hyperlink in the report opens a
 * modal child report. The link's query string picks the child report file, its parameters and
 * which of four detail lists is loaded. getDataSource hands the loaded list to that child report.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Common;
using Common.Event;
using ALMERO.Common.Report;
using ALMERO.SvcModel;
using CustomerManagement.Bussiness;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using Model.HotelModels;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Account;
using MELREVIO.Server.NewModel.Hotel;
using Reports.ReportCommon;
using Reports.ReportModels;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using System.Windows.Controls.Primitives;
using GrapeCity.ActiveReports.Viewer.Win;
using System.Linq.Expressions;
using System.IO.Compression;


#endregion

namespace Reports.View
{
    /// <summary>
    /// Interaction logic for BusinessByDay.xaml
    /// </summary>
    public partial class BusinessByDay : UserControl
    {
        /// <summary>
        /// Field initializers have already run before this body, so the customized-config service
        /// call behind flag happens before InitializeComponent. hotelName must be set before init,
        /// because init ends in Load_Reprot, which puts hotelName into the report keywords.
        /// </summary>
        public BusinessByDay()
        {
            InitializeComponent();
            // Subscribe before any report is displayed, so the report's data requests reach
            // Crp_OnLoadData and not an unhandled event.
            crp.OnLoadData += Crp_OnLoadData;
            //获取客户端配置文件的酒店编号。因为报表中没有酒店编号，所以获取酒店名字来区分 
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel { HotelCode = CommonEnums.ReportHotelCode }).First().Name;
            
            
            // Sets the default date and SplitDay first, then shows the report for the first time.
            init();
        }

        /// <summary>
        /// Reloads the report for whatever date is currently in SelectDates; load_data reads that
        /// date when the report requests its data.
        /// </summary>
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // Report display and data loading both run through the shared crp helper.
            Load_Reprot();
        }

        /// <summary>
        /// Asks crp to show the multi-table daily layout in ReportViewer; the data itself arrives
        /// later through Crp_OnLoadData.
        /// </summary>
        private void Load_Reprot()
        {
            
            // The first keyword is the hotel name read in the constructor, the second is the fixed
            // daily-report text also passed to QueryDays.
            List<string> keyWords = new List<string> { hotelName, "日报" };
            // The .rdlx path is relative; it is handed to CommReport together with a null argument
            // and the keyword list.
            crp.DisplayReport(ReportViewer, @"Reports\AR\BusinessDayRptMult.rdlx", null, keyWords);
        }

        /// <summary>
        /// Handler for crp.OnLoadData: the report layout names the data source and data set it
        /// needs, and this method returns the object that fills it.
        /// </summary>
        private object Crp_OnLoadData(ReportDataSet rds)
        {
            // Only the pair DataSource1 / DataSet1 is served; any other data set in the layout
            // gets null and so gets no rows from here.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
              // Returns the one-row list built by load_data, boxed as object as the event's
              // signature requires.
              return  load_data();                
            }
            else
            { 
                return  null;
            }
        }

        /// <summary>
        /// Shared report helper used for three jobs: displaying the report, raising OnLoadData for
        /// its data, and exporting.
        /// </summary>
        private CommReport crp = new CommReport();

        /// <summary>
        /// 是否是自定义配置（个性化定制）
        /// 控制客户端报表取值
        /// true：客房收入=住房收入-钟点房收入
        /// false：客房收入=住房收入
        /// </summary>
        private bool flag = ServiceConnect.HotelConnect.ChkCustomizedConfig("ReportDataByZD");

        /// <summary>
        /// 单位消费明细
        /// </summary>
        private List<AClearingModel> unitResult = new List<AClearingModel>();

        /// <summary>
        /// 单位预收款账
        /// </summary>
        private List<CommChildReport> yskResult = new List<CommChildReport>();

        /// <summary>
        /// 营业报表及营业日历打印
        /// </summary>
        private List<BusinessModelToRpt> newresult = new List<BusinessModelToRpt>();

        /// <summary>
        /// 客晚统计
        /// </summary>
        private List<BusinessModelToRpt> roomNight = new List<BusinessModelToRpt>();


        /// <summary>
        /// 酒店名字
        /// </summary>
        private string hotelName = string.Empty;

        /// <summary>
        /// 子报表名称
        /// </summary>
        private string childrenRptName = string.Empty;

        /// <summary>
        /// Month split day passed to QueryBusiness for the month-to-date figures; after init it is
        /// either 0 or a value from 20 to 28.
        /// </summary>
        private int SplitDay = 0;

        /// <summary>
        /// Builds the single report row. It queries the day, fills the year-earlier columns when
        /// the compute object has them, fills the current-day columns when the day query returned
        /// data, then adds the month-to-date columns.
        /// </summary>
        private object load_data()
        {
            //默认日报，统计时间为查询前一天
            DateTime selectedDateValue = DateTime.Now; 
            // Dispatcher.Invoke runs the read on the date picker's own thread and waits, so
            // selectedDateValue is final before the query below runs. With no date selected it
            // stays DateTime.Now.
            SelectDates.Dispatcher.Invoke(new Action(() =>
            {
                // A cleared picker is possible because SelectedDate is nullable; that case falls
                // back to the current time set above.
                if (SelectDates.SelectedDate.HasValue)
                {
                    // The full DateTime from the picker is kept; QueryDays and GetCurrentMonthData
                    // each receive this same value.
                    selectedDateValue = SelectDates.SelectedDate.Value; 
                }
            }));           


            // Always ends with exactly one element: the single model built below is added once at
            // the end.
            List<MultBusinessByRptModels> datas = new List<MultBusinessByRptModels>();
            // One compute object serves both the day query and the month query, and after
            // QueryDays it also exposes the year-earlier result read below.
            BusinessByCompute businessBycompute = new BusinessByCompute();
            // May return null; then the current-day fields below stay at their model defaults,
            // while the title and month columns are still filled.
            HBusinessReports res = businessBycompute.QueryDays("日报", selectedDateValue);//获取数据

            #region 当日发生

            // One model holds three sets of columns: Old* for a year earlier, the plain names for
            // the day, and Mult* for the month to date.
            MultBusinessByRptModels businessByRptModel = new MultBusinessByRptModels();
            // Header text for the daily section; the month section's header is set separately in
            // GetCurrentMonthData.
            businessByRptModel.TableTitle = "当日发生";

            //最外层if生成的为对比数据，由于客户端报表的页面设计不能添加条件，只能将生成的数据设为空，避免显示对比的列
            if (businessBycompute.HBusinessReportsLastYearByday != null)
            {
                // Every value in this block comes from the year-earlier result, read through the
                // compute object rather than from res.
                businessByRptModel.OldBusinissHandin = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.Revenues);
                businessByRptModel.OldRoomRecharge = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.RoomRevenue);
                // TuBusiness holds the detailed fee and payment breakdown; the top-level
                // properties hold derived totals such as revenue and occupancy.
                businessByRptModel.OldRoomAllRecharge = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.FullRoomFee);
                businessByRptModel.OldRoomHalfRecharge = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.HalfRoomFee);
                businessByRptModel.OldHourRoom = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.HourRoomFee);
                businessByRptModel.OldRentDiscount = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.DiscountRoomFee);
                businessByRptModel.OldExtraBedFee = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.ExtraRoomFee);
                businessByRptModel.OldRoomBar = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.GuestRoomBar);
                businessByRptModel.OldMiniBar = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.MinbarFee);
                businessByRptModel.OldCateringfee = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.CateringFee);
                businessByRptModel.OldBathroomItem = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.BathroomFee);
                businessByRptModel.OldCompensation = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.DamagesFee);
                businessByRptModel.OldMeeting = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.MeetingFee);
                businessByRptModel.OldPhone = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.TelFee);
                businessByRptModel.OldOthera = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.OthersFee);
                businessByRptModel.OldGuestAccount = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.FrontGathering);
                // Stage* fields break front-desk takings down by payment method: cash, card,
                // cheque, member card, ledger, free, voucher and others.
                businessByRptModel.OldCash = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.StageCash);
                businessByRptModel.OldBankCard = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.StageCard);
                businessByRptModel.OldCheck = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.StageCheque);
                businessByRptModel.OldMemberCard = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.StageMemberCard);
                businessByRptModel.OldBill = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.StageLedge);
                businessByRptModel.OldFreeOrder = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.StageFree);
                businessByRptModel.OldVoucher = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.StageVoucher);
                businessByRptModel.OldOtherb = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.StageOthers);
                businessByRptModel.OldThirdPartyCollection = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.ThirdConsume);
                businessByRptModel.OldReceptionBanlance = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.GuestAccount);
                businessByRptModel.OldCurrentPeriod = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.GuestAccountCurr);
                businessByRptModel.OldOldBanlance = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.StageOldBalance);
                // The year-earlier finance column is set to 0 here, with no source value read.
                businessByRptModel.OldFinance = System.Convert.ToDecimal(0);//该字段暂时为0，保留以防将来需求使用
                businessByRptModel.OldMemberValue = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.MembershipValue);
                // Member* fields break member top-ups down by channel, mirroring the Stage*
                // breakdown above.
                businessByRptModel.OldCashValue = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.MemberCash);
                businessByRptModel.OldSwipeValue = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.MemberCard);
                businessByRptModel.OldAliValue = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.MemberAli);
                businessByRptModel.OldWXinValue = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.MemberWXin);
                businessByRptModel.OldQTValue = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.MemberOthers);
                businessByRptModel.OldGivingValue = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.MemberPresent);
                businessByRptModel.OldMemberSavingComsumption = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.MemberPrepaidConsumption);
                // The member card count is converted with ToInt32 because it is a count, while the
                // money fields use ToDecimal.
                businessByRptModel.OldMemberCardNum = System.Convert.ToInt32(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.MemberCount);
                businessByRptModel.OldUnitAdvanceRecption = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.UnitMediAdvances);
                // UnitMedi* fields break unit and agency advance payments down by payment method.
                businessByRptModel.OldUCash = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.UnitMediCash);
                businessByRptModel.OldUBankCard = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.UnitMediCard);
                businessByRptModel.OldUCheck = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.UnitMediCheque);
                businessByRptModel.OldUAli = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.UnitMediAli);
                businessByRptModel.OldUWXin = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.UnitMediWXin);
                businessByRptModel.OldTransferReceivable = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TurnReceivable);
                // The receivable transfer is split into a unit part and an agency part.
                businessByRptModel.OldUnitBill = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.TurnReceivablesUnit);
                businessByRptModel.OldAgencyBill = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.TurnReceivablesMedi);
                businessByRptModel.OldReceivableBack = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.ReceivableRecovery);
                businessByRptModel.OldRCarsh = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.ReceivableRecoveryCash);
                // Cash and card recoveries keep their own columns; every other recovery method is
                // added into OldRCheck on the next line.
                businessByRptModel.OldRBankCard = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.ReceivableRecoveryCard);
                // This comparison column sums cheque, WeChat, Ali, ZDY and advance recovery, with null
                // parts counted as 0. For example, 100 + 50 + null + 0 + 20 gives 170.
                businessByRptModel.OldRCheck = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.ReceivableRecoveryCheque ?? 0) + System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.ReceivableRecoveryWeChat ?? 0) + System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.ReceivableRecoveryAli ?? 0) + System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.ReceivableRecoveryZDY ?? 0) + System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.ReceivableRecoveryAdvance ?? 0);
                // Room and occupancy figures use ToSingle, while money fields use decimal.
                businessByRptModel.OldRoomSalesStatistic = System.Convert.ToSingle(0);//该字段暂时为0，保留以防将来需求使用
                businessByRptModel.OldTotalRoom = System.Convert.ToSingle(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.AllRoomTotal);
                businessByRptModel.OldRepairRoom = System.Convert.ToSingle(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.RepairRoomTotal);
                businessByRptModel.OldForSaleRoom = System.Convert.ToSingle(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.AvailableRoomTotal);
                businessByRptModel.OldSoldRoom = System.Convert.ToSingle(businessBycompute.HBusinessReportsLastYearByday.RoomSalesNum);
                businessByRptModel.OldFITRoom = System.Convert.ToSingle(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.PrivateRoomTotal);
                businessByRptModel.OldTeamRoom = System.Convert.ToSingle(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.TeamRoomTotal);
                // OccupancyOfSum and OccupancyOfAvailable feed the two occupancy-rate columns,
                // based on all rooms and on available rooms.
                businessByRptModel.OldTRentRate = System.Convert.ToSingle(businessBycompute.HBusinessReportsLastYearByday.OccupancyOfSum);
                businessByRptModel.OldARentRate = System.Convert.ToSingle(businessBycompute.HBusinessReportsLastYearByday.OccupancyOfAvailable);
                // flag decides whether hour-room fees are taken out. For example, RoomRevenue 1000
                // and HourRoomFee 200 give 800 when flag is true and 1000 when it is false.
                businessByRptModel.OldRoomChargeIncome = System.Convert.ToDecimal(flag ? (businessBycompute.HBusinessReportsLastYearByday.RoomRevenue - businessBycompute.HBusinessReportsLastYearByday.HourRoomFee) : businessBycompute.HBusinessReportsLastYearByday.RoomRevenue);

                // Average price and average yield are copied as computed upstream; no division
                // happens here.
                businessByRptModel.OldAveRoomCharge = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.AveragePrice);
                businessByRptModel.OldAverageYield = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.AverageRevenue);
                businessByRptModel.OldAgencyCommission = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.Commission);
                businessByRptModel.OldAliPay = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.AliPay);
                businessByRptModel.OldWeChatPay = System.Convert.ToDecimal(businessBycompute.HBusinessReportsLastYearByday.TuBusiness.WeChatPay);
            }
            // The current-day columns are filled only when the day query returned a result.
            if (res != null)
            {
                // A missing date falls back to the current time; otherwise the value goes through
                // ToString and DateTime.Parse under the current culture before being stored.
                businessByRptModel.QueryDate = !(res.TuBusiness.BusinessDate.HasValue) ? DateTime.Now : DateTime.Parse(res.TuBusiness.BusinessDate.ToString());
                // The business start and end times follow the same fallback rule as QueryDate.
                businessByRptModel.StartTime = !(res.TuBusiness.BusinessStartDatetime.HasValue) ? DateTime.Now : DateTime.Parse(res.TuBusiness.BusinessStartDatetime.ToString());
                businessByRptModel.EndTime = !(res.TuBusiness.BusinessEndDatetime.HasValue) ? DateTime.Now : DateTime.Parse(res.TuBusiness.BusinessEndDatetime.ToString());
                // The Hotel column gets the fixed report title text, not hotelName.
                businessByRptModel.Hotel = "营业日报";
                // From here on, the current-day fields repeat the year-earlier mapping above field
                // for field, so a column added to one block usually needs adding to the other.
                businessByRptModel.BusinissHandin = System.Convert.ToDecimal(res.Revenues);
                businessByRptModel.RoomRecharge = System.Convert.ToDecimal(res.RoomRevenue);
                businessByRptModel.RoomAllRecharge = System.Convert.ToDecimal(res.TuBusiness.FullRoomFee);
                businessByRptModel.RoomHalfRecharge = System.Convert.ToDecimal(res.TuBusiness.HalfRoomFee);
                businessByRptModel.HourRoom = System.Convert.ToDecimal(res.TuBusiness.HourRoomFee);
                businessByRptModel.RentDiscount = System.Convert.ToDecimal(res.TuBusiness.DiscountRoomFee);
                businessByRptModel.ExtraBedFee = System.Convert.ToDecimal(res.TuBusiness.ExtraRoomFee);
                businessByRptModel.RoomBar = System.Convert.ToDecimal(res.GuestRoomBar);
                businessByRptModel.MiniBar = System.Convert.ToDecimal(res.TuBusiness.MinbarFee);
                // The day's catering value goes to the lower-case cateringBar property, while the
                // year-earlier value goes to OldCateringfee.
                businessByRptModel.cateringBar = System.Convert.ToDecimal(res.TuBusiness.CateringFee);
                businessByRptModel.BathroomItem = System.Convert.ToDecimal(res.TuBusiness.BathroomFee);
                businessByRptModel.Compensation = System.Convert.ToDecimal(res.TuBusiness.DamagesFee);
                businessByRptModel.Meeting = System.Convert.ToDecimal(res.TuBusiness.MeetingFee);
                businessByRptModel.Phone = System.Convert.ToDecimal(res.TuBusiness.TelFee);
                businessByRptModel.Othera = System.Convert.ToDecimal(res.TuBusiness.OthersFee);
                businessByRptModel.GuestAccount = System.Convert.ToDecimal(res.FrontGathering);
                businessByRptModel.Cash = System.Convert.ToDecimal(res.TuBusiness.StageCash);
                businessByRptModel.BankCard = System.Convert.ToDecimal(res.TuBusiness.StageCard);
                businessByRptModel.Check = System.Convert.ToDecimal(res.TuBusiness.StageCheque);
                businessByRptModel.MemberCard = System.Convert.ToDecimal(res.TuBusiness.StageMemberCard);
                businessByRptModel.Bill = System.Convert.ToDecimal(res.TuBusiness.StageLedge);
                businessByRptModel.FreeOrder = System.Convert.ToDecimal(res.TuBusiness.StageFree);
                businessByRptModel.Voucher = System.Convert.ToDecimal(res.TuBusiness.StageVoucher);
                businessByRptModel.Otherb = System.Convert.ToDecimal(res.TuBusiness.StageOthers);
                businessByRptModel.ThirdPartyCollection = System.Convert.ToDecimal(res.TuBusiness.ThirdConsume);
                businessByRptModel.ReceptionBanlance = System.Convert.ToDecimal(res.GuestAccount);
                businessByRptModel.CurrentPeriod = System.Convert.ToDecimal(res.GuestAccountCurr);
                businessByRptModel.OldBanlance = System.Convert.ToDecimal(res.TuBusiness.StageOldBalance);
                // The day's finance column is set to 0 here, the same way as the year-earlier one.
                businessByRptModel.Finance = System.Convert.ToDecimal(0);//该字段暂时为0，保留以防将来需求使用
                businessByRptModel.MemberValue = System.Convert.ToDecimal(res.MembershipValue);
                businessByRptModel.CashValue = System.Convert.ToDecimal(res.TuBusiness.MemberCash);
                businessByRptModel.SwipeValue = System.Convert.ToDecimal(res.TuBusiness.MemberCard);
                businessByRptModel.GivingValue = System.Convert.ToDecimal(res.TuBusiness.MemberPresent);
                businessByRptModel.AliValue = System.Convert.ToDecimal(res.TuBusiness.MemberAli);
                businessByRptModel.WXinValue = System.Convert.ToDecimal(res.TuBusiness.MemberWXin);
                businessByRptModel.QTValue = System.Convert.ToDecimal(res.TuBusiness.MemberOthers);
                businessByRptModel.MemberSavingComsumption = System.Convert.ToDecimal(res.MemberPrepaidConsumption);
                // The member count is converted with ToInt32, as in the year-earlier block.
                businessByRptModel.MemberCardNum = System.Convert.ToInt32(res.TuBusiness.MemberCount);
                businessByRptModel.UnitAdvanceRecption = System.Convert.ToDecimal(res.UnitMediAdvances);
                businessByRptModel.UCash = System.Convert.ToDecimal(res.TuBusiness.UnitMediCash);
                businessByRptModel.UBankCard = System.Convert.ToDecimal(res.TuBusiness.UnitMediCard);
                businessByRptModel.UCheck = System.Convert.ToDecimal(res.TuBusiness.UnitMediCheque);
                businessByRptModel.UAli = System.Convert.ToDecimal(res.TuBusiness.UnitMediAli);
                businessByRptModel.UWXin = System.Convert.ToDecimal(res.TuBusiness.UnitMediWXin);
                businessByRptModel.TransferReceivable = System.Convert.ToDecimal(res.TurnReceivable);
                businessByRptModel.UnitBill = System.Convert.ToDecimal(res.TuBusiness.TurnReceivablesUnit);
                businessByRptModel.AgencyBill = System.Convert.ToDecimal(res.TuBusiness.TurnReceivablesMedi);
                businessByRptModel.ReceivableBack = System.Convert.ToDecimal(res.ReceivableRecovery);
                businessByRptModel.RCarsh = System.Convert.ToDecimal(res.TuBusiness.ReceivableRecoveryCash);
                businessByRptModel.RBankCard = System.Convert.ToDecimal(res.TuBusiness.ReceivableRecoveryCard);
                // Combines cheque, WeChat, Ali, ZDY and advance recoveries into one column,
                // counting null parts as 0, the same way as the year-earlier OldRCheck.
                businessByRptModel.RCheck = System.Convert.ToDecimal(res.TuBusiness.ReceivableRecoveryCheque ?? 0) + System.Convert.ToDecimal(res.TuBusiness.ReceivableRecoveryWeChat ?? 0) + System.Convert.ToDecimal(res.TuBusiness.ReceivableRecoveryAli ?? 0) + System.Convert.ToDecimal(res.TuBusiness.ReceivableRecoveryZDY ?? 0) + System.Convert.ToDecimal(res.TuBusiness.ReceivableRecoveryAdvance ?? 0);
                // Assigned the literal 0; the year-earlier counterpart goes through
                // Convert.ToSingle.
                businessByRptModel.RoomSalesStatistic = 0;//该字段暂时为0，保留以防将来需求使用
                businessByRptModel.TotalRoom = System.Convert.ToSingle(res.TuBusiness.AllRoomTotal);
                businessByRptModel.RepairRoom = System.Convert.ToSingle(res.TuBusiness.RepairRoomTotal);
                businessByRptModel.ForSaleRoom = System.Convert.ToSingle(res.TuBusiness.AvailableRoomTotal);
                businessByRptModel.SoldRoom = System.Convert.ToSingle(res.RoomSalesNum);
                businessByRptModel.FITRoom = System.Convert.ToSingle(res.TuBusiness.PrivateRoomTotal);
                businessByRptModel.TeamRoom = System.Convert.ToSingle(res.TuBusiness.TeamRoomTotal);
                // The same two occupancy rates as the year-earlier block, taken from the day
                // result.
                businessByRptModel.TRentRate = System.Convert.ToSingle(res.OccupancyOfSum);
                businessByRptModel.ARentRate = System.Convert.ToSingle(res.OccupancyOfAvailable);
                // Uses the same flag rule as the year-earlier income. With flag false, hour-room
                // revenue stays inside room charge income.
                businessByRptModel.RoomChargeIncome = System.Convert.ToDecimal(flag ? (res.RoomRevenue - res.HourRoomFee) : res.RoomRevenue);

                businessByRptModel.AveRoomCharge = System.Convert.ToDecimal(res.AveragePrice);
                businessByRptModel.AverageYield = System.Convert.ToDecimal(res.AverageRevenue);
                businessByRptModel.AgencyCommission = System.Convert.ToDecimal(res.TuBusiness.Commission);
                businessByRptModel.AliPay = System.Convert.ToDecimal(res.TuBusiness.AliPay);
                // This is the last current-day field; the month block below writes only Mult*
                // properties, so the daily values are not overwritten.
                businessByRptModel.WeChatPay = System.Convert.ToDecimal(res.TuBusiness.WeChatPay);
            }

            #endregion

            #region 当月累计

            // Writes the month-to-date values into the same model, so one row carries both the day
            // and the month. This runs even when res was null.
            GetCurrentMonthData(businessBycompute, selectedDateValue, businessByRptModel);

            // The row is added only after both sections are filled, because the report reads
            // everything from this single object.
            datas.Add(businessByRptModel);

            #endregion

            // Returned as object to Crp_OnLoadData.
            return datas;
        }

        /// <summary>
        /// Runs once from the constructor. It presets the picker to yesterday, loads the split day
        /// from the C_DZR system constant, then shows the report.
        /// </summary>
        public void init()
        {
            // Yesterday is the default because the daily report covers the previous business day.
            SelectDates.SelectedDate = DateTime.Now.AddDays(-1);
            // FirstOrDefault gives null when no C_DZR constant exists for the hotel, and SplitDay
            // then stays 0.
            THSysConstant sConstant = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = "C_DZR", HotelCode = CommonEnums.ReportHotelCode }).FirstOrDefault();
            if (sConstant != null)
            {
                string first = sConstant.FirstValue;
                // An empty value leaves SplitDay at 0 without parsing.
                if (!string.IsNullOrEmpty(first))
                {
                    // When parsing fails, TryParse writes 0 into SplitDay, so a value such as
                    // "abc" ends up as 0.
                    int.TryParse(first, out SplitDay);
                    // Only values from 20 to 28 are kept. For example, "25" stays 25, while "15"
                    // or "30" reset to 0.
                    if (SplitDay < 20 || SplitDay > 28)
                        SplitDay = 0;
                }
            }
            // Must come after SplitDay is set, because the month-to-date query in load_data reads
            // it.
            Load_Reprot();
        }

        /// <summary>
        /// Reloads the report every time this Loaded handler runs, in addition to the load already
        /// done in init.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Load_Reprot();
        }

        #region "明细查看的超级链接跳转"
        /// <summary>
        /// Handles a click on a report hyperlink. It parses the link's key=value pairs, opens the
        /// child report named by ChildrenReportName, fills the matching detail list, then shows the
        /// child report in a modal dialog or shows a no-data message.
        /// </summary>
        private void ReportViewer_HyperLink(object sender, HyperLinkEventArgs e)
        {
            string url = e.HyperLink.ToString();
            // A link with no text does nothing, and HyperLinkToDictionary is never reached with an
            // empty string.
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            // Keys read below are ChildrenReportName, Business_Type, StartTime and EndTime. A
            // missing key gives null from the Hashtable indexer, and calling ToString on it then
            // throws.
            Hashtable hashtable = HyperLinkToDictionary(url);
            // Stored in a field because getDataSource runs later, when the child document asks for
            // data, and picks the list by this name.
            childrenRptName = hashtable["ChildrenReportName"].ToString();
            // The child layout file is built from the application base directory plus Reports\AR
            // plus the name taken from the link.
            PageReport pageReport = new PageReport(new FileInfo(AppDomain.CurrentDomain.BaseDirectory + "Reports\\AR\\" + childrenRptName + ".rdlx"));
            PageDocument doc = new PageDocument(pageReport);
            // The handler is attached before the document is shown, so the child report's data
            // request goes to getDataSource.
            doc.LocateDataSource += new LocateDataSourceEventHandler(getDataSource);
            // Any report parameter whose name matches a link key gets that link value added as its
            // default value; parameters without a matching key are left as they are.
            for (int i = 0; i < pageReport.Report.ReportParameters.Count; i++)
            {
                string parameters = pageReport.Report.ReportParameters[i].Name.ToString();
                if (hashtable.ContainsKey(parameters))
                {
                    pageReport.Report.ReportParameters[i].DefaultValue.Values.Add(hashtable[parameters].ToString());
                }
            }
            // Marks the hyperlink event as handled by this code.
            e.Handled = true;
            // All four lists are cleared so that the Count test below reflects only this click,
            // and getDataSource never serves data from an earlier click.
            unitResult.Clear();
            yskResult.Clear();
            roomNight.Clear();
            newresult.Clear();

            // Default dialog width and height factor, used by the two unit reports and by any
            // other report name.
            int width = 980;
            float height = 1.2f;

            // Only the list matching the report name is filled; an unknown name leaves all four
            // lists empty, and the no-data message appears.
            if ("BusinessUnitChildrenRpt".Equals(childrenRptName))
            {
                // Convert.ToDateTime throws on StartTime or EndTime text it cannot parse; all four
                // calls pass the report hotel code and 0.
                unitResult = ChildrenMethod.GetBusinessUnitChildrenRpt(hashtable["Business_Type"].ToString().Trim(), Convert.ToDateTime(hashtable["StartTime"].ToString().Trim()), Convert.ToDateTime(hashtable["EndTime"].ToString().Trim()), CommonEnums.ReportHotelCode, 0);
            }
            else if ("BusinessUnitYSKChildrenRpt".Equals(childrenRptName))
            {
                yskResult = ChildrenMethod.GetBusinessUnitYSKChildrenRpt(hashtable["Business_Type"].ToString().Trim(), Convert.ToDateTime(hashtable["StartTime"].ToString().Trim()), Convert.ToDateTime(hashtable["EndTime"].ToString().Trim()), CommonEnums.ReportHotelCode, 0);
            }
            else if ("BusinessNewChildRpt".Equals(childrenRptName))
            {
                // The two newer child reports get a wider dialog and a height factor of 1.
                width = 1150;
                height = 1f;
                newresult = ChildrenMethod.GetNewBusinessChildrenRptResult(hashtable["Business_Type"].ToString().Trim(), Convert.ToDateTime(hashtable["StartTime"].ToString().Trim()), Convert.ToDateTime(hashtable["EndTime"].ToString().Trim()), CommonEnums.ReportHotelCode, 0);
            }
            else if ("BusinessNewRoomNightChildrenRpt".Equals(childrenRptName))
            {
                width = 1150;
                height = 1f;
                roomNight = ChildrenMethod.GetNewBusinessRoomNightChildrenRpt(hashtable["Business_Type"].ToString().Trim(), Convert.ToDateTime(hashtable["StartTime"].ToString().Trim()), Convert.ToDateTime(hashtable["EndTime"].ToString().Trim()), CommonEnums.ReportHotelCode, 0);
            }

            // Only one list can be non-empty here, so this test asks whether the selected query
            // returned any rows.
            if (newresult.Count > 0 || unitResult.Count > 0 || yskResult.Count > 0 || roomNight.Count > 0)
            {
                // The document and height factor are passed into the dialog, and the width is set
                // on the window afterwards.
                BusinessChildrenRpt childrenRpt=new BusinessChildrenRpt(doc, height);
                childrenRpt.Width = width;
                // Owning the dialog to the main window and opening it with ShowDialog blocks input
                // to the rest of the application until the child report is closed.
                childrenRpt.Owner = Application.Current.MainWindow;
                childrenRpt.ShowDialog();
            }
            else
            {
                // Shown when the query returned no rows or the report name matched none of the
                // four cases.
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "无数据查看！" });
                return;
            }
        }

        /// <summary>
        /// LocateDataSource handler for the child document. It returns the list filled for the
        /// current childrenRptName, using the same four names as the hyperlink handler.
        /// </summary>
        private void getDataSource(Object sender, LocateDataSourceEventArgs args)
        {
            // Any other name leaves args.Data unset.
            if ("BusinessUnitChildrenRpt".Equals(childrenRptName))
            {
                args.Data = unitResult;
            }
            else if ("BusinessUnitYSKChildrenRpt".Equals(childrenRptName))
            {
                args.Data = yskResult;
            }
            else if ("BusinessNewChildRpt".Equals(childrenRptName))
            {
                args.Data = newresult;
            }
            else if ("BusinessNewRoomNightChildrenRpt".Equals(childrenRptName))
            {
                args.Data = roomNight;
            }
        }

        /// <summary>
        /// Splits a query-style string into key/value pairs. For example,
        /// "ChildrenReportName=BusinessNewChildRpt&amp;Business_Type=X" gives two entries.
        /// </summary>
        public Hashtable HyperLinkToDictionary(string hyperLink)
        {
            Hashtable result = new Hashtable();
            // Values are used as they stand; no URL decoding is applied to keys or values.
            string[] str = hyperLink.Split('&');
            foreach (var keyVale in str)
            {
                // Only the first two parts of each piece are used, so "a=b=c" maps a to b. A piece
                // with no '=' makes perValue[1] throw IndexOutOfRangeException.
                string[] perValue = keyVale.Split('=');
                // Hashtable.Add throws ArgumentException when the same key appears twice in one
                // link.
                result.Add(perValue[0], perValue[1]);
            }
            return result;
        }
        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            // Export goes through the same CommReport helper that displayed the report, using the
            // daily-report title and 0.
            crp.ExprtOut("营业日报", 0);
        }
        #endregion

        /// <summary>
        /// 得到当月累计数据
        /// </summary>
        /// <param name="u_compute">营业报表分析计算对象</param>
        /// <param name="currentDate">当前时间</param>
        /// <param name="bussinessData">营业报表实体对象</param>
        private void GetCurrentMonthData(BusinessByCompute u_compute, DateTime currentDate, MultBusinessByRptModels bussinessData)
        {
            // Year and month are passed as strings. For example, a date in March passes "3", with
            // no zero padding.
            string year = currentDate.Date.Year.ToString();
            string month = currentDate.Date.Month.ToString();

            // The monthly query is given SplitDay, so the month-to-date period depends on the
            // C_DZR value loaded in init.
            HSumBusinessReports res = u_compute.QueryBusiness("月报", year, month, SplitDay);
            //重新获取数据
            if (res != null)
            {
                // A plain BusinessByRptModels is filled first, and its values are then copied into
                // the Mult* properties of the shared row.
                BusinessByRptModels businessByRptModel = new BusinessByRptModels();

                //根据查询对象得到月报的数据对象
                u_compute.GetCurrentMonthData(res, businessByRptModel, year, month);

                //对各个参数赋值
                bussinessData.MultTableTitle = "当月累计";
                // Everything below is a one-to-one copy. When res is null, none of the Mult*
                // fields are touched, and the month section has no title.
                bussinessData.MultStartTime = businessByRptModel.StartTime;
                bussinessData.MultEndTime = businessByRptModel.EndTime;
                bussinessData.MultBusinissHandin = businessByRptModel.BusinissHandin;
                bussinessData.MultRoomRecharge = businessByRptModel.RoomRecharge;
                bussinessData.MultRoomAllRecharge = businessByRptModel.RoomAllRecharge;
                bussinessData.MultRoomHalfRecharge = businessByRptModel.RoomHalfRecharge;
                bussinessData.MultHourRoom = businessByRptModel.HourRoom;
                bussinessData.MultRentDiscount = businessByRptModel.RentDiscount;
                bussinessData.MultExtraBedFee = businessByRptModel.ExtraBedFee;
                bussinessData.MultRoomBar = businessByRptModel.RoomBar;
                bussinessData.MultMiniBar = businessByRptModel.MiniBar;
                bussinessData.MultcateringBar = businessByRptModel.cateringBar;
                bussinessData.MultBathroomItem = businessByRptModel.BathroomItem;
                bussinessData.MultCompensation = businessByRptModel.Compensation;
                bussinessData.MultMeeting = businessByRptModel.Meeting;
                bussinessData.MultPhone = businessByRptModel.Phone;
                bussinessData.MultOthera = businessByRptModel.Othera;
                bussinessData.MultGuestAccount = businessByRptModel.GuestAccount;
                bussinessData.MultCash = businessByRptModel.Cash;
                bussinessData.MultBankCard = businessByRptModel.BankCard;
                bussinessData.MultCheck = businessByRptModel.Check;
                bussinessData.MultMemberCard = businessByRptModel.MemberCard;
                bussinessData.MultBill = businessByRptModel.Bill;
                bussinessData.MultFreeOrder = businessByRptModel.FreeOrder;
                bussinessData.MultVoucher = businessByRptModel.Voucher;
                bussinessData.MultOtherb = businessByRptModel.Otherb;
                bussinessData.MultThirdPartyCollection = businessByRptModel.ThirdPartyCollection;
                bussinessData.MultReceptionBanlance = businessByRptModel.ReceptionBanlance;
                bussinessData.MultCurrentPeriod = businessByRptModel.CurrentPeriod;
                bussinessData.MultOldBanlance = businessByRptModel.OldBanlance;
                // Finance and RoomSalesStatistic are copied as the monthly model holds them, with
                // no zeroing here, unlike the daily block.
                bussinessData.MultFinance = businessByRptModel.Finance;
                bussinessData.MultMemberValue = businessByRptModel.MemberValue;
                bussinessData.MultCashValue = businessByRptModel.CashValue;
                bussinessData.MultSwipeValue = businessByRptModel.SwipeValue;
                bussinessData.MultGivingValue = businessByRptModel.GivingValue;
                bussinessData.MultAliValue = businessByRptModel.AliValue;
                bussinessData.MultWXinValue = businessByRptModel.WXinValue;
                bussinessData.MultQTValue = businessByRptModel.QTValue;
                bussinessData.MultMemberSavingComsumption = businessByRptModel.MemberSavingComsumption;
                // The member card count is copied as is, with no conversion in this block.
                bussinessData.MultMemberCardNum = businessByRptModel.MemberCardNum;
                bussinessData.MultUnitAdvanceRecption = businessByRptModel.UnitAdvanceRecption;
                bussinessData.MultUCash = businessByRptModel.UCash;
                bussinessData.MultUBankCard = businessByRptModel.UBankCard;
                bussinessData.MultUCheck = businessByRptModel.UCheck;
                bussinessData.MultUAli = businessByRptModel.UAli;
                bussinessData.MultUWXin = businessByRptModel.UWXin;
                bussinessData.MultTransferReceivable = businessByRptModel.TransferReceivable;
                bussinessData.MultUnitBill = businessByRptModel.UnitBill;
                bussinessData.MultAgencyBill = businessByRptModel.AgencyBill;
                bussinessData.MultReceivableBack = businessByRptModel.ReceivableBack;
                bussinessData.MultRCarsh = businessByRptModel.RCarsh;
                bussinessData.MultRBankCard = businessByRptModel.RBankCard;
                // RCheck arrives already combined from the monthly model; no recovery methods are
                // summed here.
                bussinessData.MultRCheck = businessByRptModel.RCheck;
                bussinessData.MultRoomSalesStatistic = businessByRptModel.RoomSalesStatistic;
                bussinessData.MultTotalRoom = businessByRptModel.TotalRoom;
                bussinessData.MultRepairRoom = businessByRptModel.RepairRoom;
                bussinessData.MultForSaleRoom = businessByRptModel.ForSaleRoom;
                bussinessData.MultSoldRoom = businessByRptModel.SoldRoom;
                bussinessData.MultFITRoom = businessByRptModel.FITRoom;
                bussinessData.MultTeamRoom = businessByRptModel.TeamRoom;
                bussinessData.MultTRentRate = businessByRptModel.TRentRate;
                bussinessData.MultARentRate = businessByRptModel.ARentRate;
                // The room charge income is taken as the monthly model computed it, and flag is
                // not applied again here.
                bussinessData.MultRoomChargeIncome = businessByRptModel.RoomChargeIncome;
                bussinessData.MultAveRoomCharge = businessByRptModel.AveRoomCharge;
                bussinessData.MultAverageYield = businessByRptModel.AverageYield;
                bussinessData.MultAgencyCommission = businessByRptModel.AgencyCommission;
                bussinessData.MultAliPay = businessByRptModel.AliPay;
                // This is the last Mult* field; the caller adds the row to the list right after
                // this method returns.
                bussinessData.MultWeChatPay = businessByRptModel.WeChatPay;
            }
        }
    }
}

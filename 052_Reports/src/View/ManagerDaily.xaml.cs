/*
 * Builds the manager's daily report for one business date, by default yesterday, from three data
 * sets. Load_Reprot passes the hotel name and report title as parameters to the shared CommReport,
 * which then calls OnLocateDataSource once per data set. That method routes each request by name:
 * the business summary comes from BusinessByCompute and is mapped field by field into a single
 * BusinessByRptModels row, while the two check-in analyses come straight from hotel service
 * queries. Every data method reads the selected date from the SelectDates picker on the UI thread
 * and falls back to the current time when no date is selected.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Telerik.Windows.Controls;
using Model.HotelModels;
using Common;
using Reports.ReportCommon;
using Reports.ReportModels;
using MELREVIO.Client.Services;
using ALMERO.Common.Report;
using MELREVIO.Server.Models.Hotel;
namespace Reports.View
{
    /// <summary>
    /// 经理日报
    /// </summary>
    public partial class ManagerDaily : UserControl
    {
        CommReport crp = new CommReport();
        private string reportPath = @"Reports\AR\ManagerDailyRpt.rdlx";

        public ManagerDaily()
        {
            InitializeComponent();
            // The default date is set before the first load, so the report opens on yesterday's
            // figures.
            SelectDates.SelectedDate = DateTime.Now.AddDays(-1);
            // The handler is attached before Load_Reprot so that the data requests made during the
            // first draw are answered.
            crp.OnLoadData += new LoadDataDelegate(OnLocateDataSource);
            Load_Reprot();
        }

        /// <summary>
        /// 加载报表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            Load_Reprot();
        }

        /// <summary>
        /// 加载报表数据
        /// </summary>
        private void Load_Reprot()
        {
            string strHotelName = string.Empty;
            // The name comes from the logged-in user's hotel. The data queries below use
            // CommonEnums.ReportHotelCode instead.
            string hotelCode = Common.User.GetHotel().HotelCode;
            // When the user's hotel code is blank, the name is taken from the first hotel returned
            // by a list search for that code. Otherwise the name on the user's hotel is used.
            if (string.IsNullOrWhiteSpace(hotelCode))
            {
                var defaultHotel = ServiceConnect.HotelConnect.SearchHHotelList(new THHotel() { HotelCode = hotelCode });
                strHotelName = defaultHotel.FirstOrDefault().Name;
            }
            else
            {
                strHotelName = Common.User.GetHotel().Name;
            }
            // The two report parameters are given in order: the hotel name, then the report title.
            var parameters = new System.Collections.Generic.List<string>() { strHotelName,"经理日报" };
            // No hotel name argument is passed here, because the name travels in the parameter
            // list instead.
            crp.DisplayReport(ReportViewer, reportPath, null, parameters);
        }

        /// <summary>
        /// 加载报表数据
        /// </summary>
        /// <param name="rds"></param>
        /// <returns></returns>
        private object OnLocateDataSource(ReportDataSet rds)
        {
            // Routes by data set name within DataSource1 and returns null for any other
            // combination.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "BusinessDataSet")
            {
                return GetBusinessData();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "CheckInGuestDataSet")
            {
                return GetCheckInGuestData();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "CheckInRoomTypeDataSet")
            {
                return GetCheckInRoomTypeData();
            }
            return null;
        }

        /// <summary>
        /// 加载报表数据-营业信息
        /// </summary>
        /// <returns></returns>
        public object GetBusinessData()
        {
            DateTime selectedDateValue = DateTime.Now;
            // The picker is read through its Dispatcher because WPF controls may only be accessed
            // on their owning thread. If no date is selected, the value keeps the DateTime.Now
            // default.
            SelectDates.Dispatcher.Invoke(
                new Action(
                delegate
                {
                    if (SelectDates.SelectedDate != null)
                        selectedDateValue = SelectDates.SelectedDate.Value;
                }));

            //构造集合
            System.Collections.Generic.List<BusinessByRptModels> lishBusinessRptModels = new System.Collections.Generic.List<BusinessByRptModels>();
            //调用营业报表计算函数生成数据
            BusinessByCompute ComputeUA = new BusinessByCompute();
            // Computes the daily business figures for the chosen date. A null result is handled
            // below.
            var HBusinessReportsRe = ComputeUA.QueryDays("日报", selectedDateValue);

            //构造模型数据
            BusinessByRptModels BusinessByRptModelsRe = new BusinessByRptModels();
            // A null result skips the field mapping and leaves the row empty.
            if (HBusinessReportsRe != null)
            {
                //基本信息
                BusinessByRptModelsRe.QueryDate = (HBusinessReportsRe.TuBusiness.BusinessDate == null) ? DateTime.Now : (DateTime.Parse(HBusinessReportsRe.TuBusiness.BusinessDate.ToString()));
                // A missing start or end time is replaced with the current time, so the report
                // always has a value to show.
                BusinessByRptModelsRe.StartTime = (HBusinessReportsRe.TuBusiness.BusinessStartDatetime == null) ? DateTime.Now : (HBusinessReportsRe.TuBusiness.BusinessStartDatetime.Value);
                BusinessByRptModelsRe.EndTime = (HBusinessReportsRe.TuBusiness.BusinessEndDatetime == null) ? DateTime.Now : (HBusinessReportsRe.TuBusiness.BusinessEndDatetime.Value);
                BusinessByRptModelsRe.Hotel = "营业日报";

                //上交收入
                BusinessByRptModelsRe.BusinissHandin = Convert.ToDecimal(HBusinessReportsRe.Revenues);

                //房费收入
                BusinessByRptModelsRe.RoomRecharge = Convert.ToDecimal(HBusinessReportsRe.RoomRevenue);
                // The Convert.To* calls in this mapping turn a null input into zero, so missing
                // figures appear as 0 in the report.
                BusinessByRptModelsRe.RoomAllRecharge = Convert.ToDecimal(HBusinessReportsRe.TuBusiness.FullRoomFee);
                BusinessByRptModelsRe.RoomHalfRecharge = Convert.ToDecimal(HBusinessReportsRe.TuBusiness.HalfRoomFee);
                BusinessByRptModelsRe.HourRoom = Convert.ToDecimal(HBusinessReportsRe.TuBusiness.HourRoomFee);
                BusinessByRptModelsRe.RentDiscount = Convert.ToDecimal(HBusinessReportsRe.TuBusiness.DiscountRoomFee);
                BusinessByRptModelsRe.ExtraBedFee = Convert.ToDecimal(HBusinessReportsRe.TuBusiness.ExtraRoomFee);

                //客房营业和其他杂项
                BusinessByRptModelsRe.RoomBar = Convert.ToDecimal(HBusinessReportsRe.GuestRoomBar);
                //小酒吧到其它杂项等的收入
                BusinessByRptModelsRe.MiniBar = Convert.ToDecimal(HBusinessReportsRe.TuBusiness.MinbarFee);
                BusinessByRptModelsRe.cateringBar = Convert.ToDecimal(HBusinessReportsRe.TuBusiness.CateringFee);
                BusinessByRptModelsRe.BathroomItem = Convert.ToDecimal(HBusinessReportsRe.TuBusiness.BathroomFee);
                BusinessByRptModelsRe.Compensation = Convert.ToDecimal(HBusinessReportsRe.TuBusiness.DamagesFee);
                BusinessByRptModelsRe.Meeting = Convert.ToDecimal(HBusinessReportsRe.TuBusiness.MeetingFee);
                BusinessByRptModelsRe.Phone = Convert.ToDecimal(HBusinessReportsRe.TuBusiness.TelFee);
                BusinessByRptModelsRe.Othera = Convert.ToDecimal(HBusinessReportsRe.TuBusiness.OthersFee);

                // cateringBar is replaced by the sum of the seven miscellaneous fees, including
                // its own catering value set just above. For example, MiniBar 10, catering 20 and
                // the rest 0 give cateringBar 30. This line must stay after the seven individual
                // assignments, or it would add stale values.
                BusinessByRptModelsRe.cateringBar = Convert.ToDecimal(BusinessByRptModelsRe.MiniBar +
                    BusinessByRptModelsRe.cateringBar +
                    BusinessByRptModelsRe.BathroomItem +
                    BusinessByRptModelsRe.Compensation +
                    BusinessByRptModelsRe.Meeting +
                    BusinessByRptModelsRe.Phone +
                    BusinessByRptModelsRe.Othera);

                //客人账户
                BusinessByRptModelsRe.GuestAccount = Convert.ToDecimal(HBusinessReportsRe.FrontGathering);
                BusinessByRptModelsRe.Cash = Convert.ToDecimal(HBusinessReportsRe.TuBusiness.StageCash);
                BusinessByRptModelsRe.BankCard = Convert.ToDecimal(HBusinessReportsRe.TuBusiness.StageCard);
                BusinessByRptModelsRe.Check = Convert.ToDecimal(HBusinessReportsRe.TuBusiness.StageCheque);  //支票
                BusinessByRptModelsRe.MemberCard = Convert.ToDecimal(HBusinessReportsRe.TuBusiness.StageMemberCard);  //会员卡
                BusinessByRptModelsRe.Bill = Convert.ToDecimal(HBusinessReportsRe.TuBusiness.StageLedge);  //挂账
                BusinessByRptModelsRe.FreeOrder = Convert.ToDecimal(HBusinessReportsRe.TuBusiness.StageFree);  //免单
                BusinessByRptModelsRe.Voucher = Convert.ToDecimal(HBusinessReportsRe.TuBusiness.StageVoucher);  //储值卡
                BusinessByRptModelsRe.Otherb = Convert.ToDecimal(HBusinessReportsRe.TuBusiness.StageOthers);  //其他方式
                BusinessByRptModelsRe.ThirdPartyCollection = Convert.ToDecimal(HBusinessReportsRe.TuBusiness.ThirdConsume);
                BusinessByRptModelsRe.ReceptionBanlance = Convert.ToDecimal(HBusinessReportsRe.GuestAccount);
                BusinessByRptModelsRe.CurrentPeriod = Convert.ToDecimal(HBusinessReportsRe.GuestAccountCurr);
                BusinessByRptModelsRe.OldBanlance = Convert.ToDecimal(HBusinessReportsRe.TuBusiness.StageOldBalance);
                // Finance is always zero here and is not taken from the computed report.
                BusinessByRptModelsRe.Finance = Convert.ToDecimal(0);
                //会员储值
                BusinessByRptModelsRe.MemberValue = Convert.ToDecimal(HBusinessReportsRe.MembershipValue);
                BusinessByRptModelsRe.CashValue = Convert.ToDecimal(HBusinessReportsRe.TuBusiness.MemberCash);
                BusinessByRptModelsRe.SwipeValue = Convert.ToDecimal(HBusinessReportsRe.TuBusiness.MemberCard);
                BusinessByRptModelsRe.GivingValue = Convert.ToDecimal(HBusinessReportsRe.TuBusiness.MemberPresent);
                BusinessByRptModelsRe.AliValue = Convert.ToDecimal(HBusinessReportsRe.TuBusiness.MemberAli);
                BusinessByRptModelsRe.WXinValue = Convert.ToDecimal(HBusinessReportsRe.TuBusiness.MemberWXin);
                BusinessByRptModelsRe.QTValue = Convert.ToDecimal(HBusinessReportsRe.TuBusiness.MemberOthers);
                BusinessByRptModelsRe.MemberSavingComsumption = Convert.ToDecimal(HBusinessReportsRe.MemberPrepaidConsumption);
                // Member count is mapped to an int, unlike the money fields, which are mapped to
                // decimal.
                BusinessByRptModelsRe.MemberCardNum = Convert.ToInt32(HBusinessReportsRe.TuBusiness.MemberCount);
                //单位预收
                BusinessByRptModelsRe.UnitAdvanceRecption = Convert.ToDecimal(HBusinessReportsRe.UnitMediAdvances);
                BusinessByRptModelsRe.UCash = Convert.ToDecimal(HBusinessReportsRe.TuBusiness.UnitMediCash);
                BusinessByRptModelsRe.UBankCard = Convert.ToDecimal(HBusinessReportsRe.TuBusiness.UnitMediCard);
                BusinessByRptModelsRe.UCheck = Convert.ToDecimal(HBusinessReportsRe.TuBusiness.UnitMediCheque);
                BusinessByRptModelsRe.UAli = Convert.ToDecimal(HBusinessReportsRe.TuBusiness.UnitMediAli);
                BusinessByRptModelsRe.UWXin = Convert.ToDecimal(HBusinessReportsRe.TuBusiness.UnitMediWXin);
                //转挂应收
                BusinessByRptModelsRe.TransferReceivable = Convert.ToDecimal(HBusinessReportsRe.TurnReceivable);
                BusinessByRptModelsRe.UnitBill = Convert.ToDecimal(HBusinessReportsRe.TuBusiness.TurnReceivablesUnit);
                BusinessByRptModelsRe.AgencyBill = Convert.ToDecimal(HBusinessReportsRe.TuBusiness.TurnReceivablesMedi);
                //应收账回款 
                BusinessByRptModelsRe.ReceivableBack = Convert.ToDecimal(HBusinessReportsRe.ReceivableRecovery);
                BusinessByRptModelsRe.RCarsh = Convert.ToDecimal(HBusinessReportsRe.TuBusiness.ReceivableRecoveryCash);
                BusinessByRptModelsRe.RBankCard = Convert.ToDecimal(HBusinessReportsRe.TuBusiness.ReceivableRecoveryCard);
                BusinessByRptModelsRe.RCheck = Convert.ToDecimal(HBusinessReportsRe.TuBusiness.ReceivableRecoveryCheque);
                //房间统计
                BusinessByRptModelsRe.RoomSalesStatistic = Convert.ToSingle(0);
                BusinessByRptModelsRe.TotalRoom = Convert.ToSingle(HBusinessReportsRe.TuBusiness.AllRoomTotal);
                BusinessByRptModelsRe.RepairRoom = Convert.ToSingle(HBusinessReportsRe.TuBusiness.RepairRoomTotal);
                BusinessByRptModelsRe.ForSaleRoom = Convert.ToSingle(HBusinessReportsRe.TuBusiness.AvailableRoomTotal);
                BusinessByRptModelsRe.SoldRoom = Convert.ToSingle(HBusinessReportsRe.RoomSalesNum);
                BusinessByRptModelsRe.FITRoom = Convert.ToSingle(HBusinessReportsRe.TuBusiness.PrivateRoomTotal);
                BusinessByRptModelsRe.TeamRoom = Convert.ToSingle(HBusinessReportsRe.TuBusiness.TeamRoomTotal);
                // TRentRate is occupancy over all rooms and ARentRate is occupancy over available
                // rooms, both copied as computed without rescaling.
                BusinessByRptModelsRe.TRentRate = Convert.ToSingle(HBusinessReportsRe.OccupancyOfSum);
                BusinessByRptModelsRe.ARentRate = Convert.ToSingle(HBusinessReportsRe.OccupancyOfAvailable);
                BusinessByRptModelsRe.RoomChargeIncome = Convert.ToDecimal(HBusinessReportsRe.RoomRevenue);
                BusinessByRptModelsRe.AveRoomCharge = Convert.ToDecimal(HBusinessReportsRe.AveragePrice);
                BusinessByRptModelsRe.AverageYield = Convert.ToDecimal(HBusinessReportsRe.AverageRevenue);
                BusinessByRptModelsRe.AgencyCommission = Convert.ToDecimal(HBusinessReportsRe.TuBusiness.Commission);
                BusinessByRptModelsRe.AliPay = Convert.ToDecimal(HBusinessReportsRe.TuBusiness.AliPay);
                BusinessByRptModelsRe.WeChatPay = Convert.ToDecimal(HBusinessReportsRe.TuBusiness.WeChatPay);
            }
            // The row is added even when the computation returned null, so the report always
            // receives exactly one row, which is blank in that case.
            lishBusinessRptModels.Add(BusinessByRptModelsRe);
            return lishBusinessRptModels;
        }

        /// <summary>
        /// 加载报表数据-登记人数
        /// </summary>
        /// <returns></returns>
        public object GetCheckInGuestData()
        {
            DateTime selectedDateValue = DateTime.Now;
            // Reads the selected date on the UI thread in the same way as GetBusinessData, falling
            // back to the current time.
            SelectDates.Dispatcher.Invoke(
                new Action(
                delegate
                {
                    if (SelectDates.SelectedDate != null)
                        selectedDateValue = SelectDates.SelectedDate.Value;
                }));
            THCheckinAnalysisByGuest model = new THCheckinAnalysisByGuest()
            {
                BusinessDate = selectedDateValue,
                HotelCode = CommonEnums.ReportHotelCode
            };
            var checkinAnalysisByGuests = ServiceConnect.HotelConnect.SearchHCheckinAnalysisByGuest(model);
            // Rows are ordered by Id so the report lists them in a stable order. The ordered
            // sequence is returned without being copied into a list.
            return checkinAnalysisByGuests.OrderBy(cc => cc.Id);
        }

        /// <summary>
        /// 加载报表数据-入住客人数分析
        /// </summary>
        /// <returns></returns>
        public object GetCheckInRoomTypeData()
        {
            DateTime selectedDateValue = DateTime.Now;
            SelectDates.Dispatcher.Invoke(
                new Action(
                delegate
                {
                    if (SelectDates.SelectedDate != null)
                        selectedDateValue = SelectDates.SelectedDate.Value;
                }));
            THCheckinAnalysisByRoomtype model = new THCheckinAnalysisByRoomtype()
            {
                BusinessDate = selectedDateValue,
                HotelCode = CommonEnums.ReportHotelCode
            };
            // Queries the room type check-in analysis for the chosen business date and the report
            // hotel.
            var checkinAnalysisByRoomtype = ServiceConnect.HotelConnect.SearchHCheckinAnalysisByRoomtype(model);
            // Copied to a List so the report receives a concrete collection.
            return checkinAnalysisByRoomtype.ToList();
        }

        /// <summary>
        /// 另存为Excel表格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            // Exports the report currently shown by crp under the given title.
            crp.ExprtOut("经理日报", 0);
        }
    }
}

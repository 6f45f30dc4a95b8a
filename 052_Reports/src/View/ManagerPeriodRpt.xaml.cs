/*
 * Builds and shows a manager's report covering a range of business dates, and exports it on
 * request. The constructor sets both date pickers to yesterday, hooks OnLocateDataSource to the
 * CommReport data callback and displays the report; RadButton_Click displays it again. When the
 * report asks for a dataset by source and name, OnLocateDataSource hands the request to one of
 * three builders. Each builder first copies the pickers into the two selectedDateValue fields
 * through GetSelectedDate, then queries the hotel service and returns a list. The business builder
 * flattens one period summary into a single row, while the guest-source and room-type builders
 * work out averages and rates per row.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using ALMERO.Common.Report;
using Model.HotelModels;
using MELREVIO.Client.Services;
using System.Linq;
using System.Collections.ObjectModel;
using Model.Common;
using MELREVIO.Server.Models.Hotel;
using Reports.ReportModels;
using Reports.ReportCommon;

namespace Reports.View
{
    /// <summary>
    /// ManagerPeriodRpt.xaml 的交互逻辑
    /// </summary>
    public partial class ManagerPeriodRpt : UserControl
    {
        /// <summary>
        /// Report host shared by display and export; its OnLoadData event is what calls
        /// OnLocateDataSource.
        /// </summary>
        private CommReport crp = new CommReport();
        /// <summary>
        /// Layout file rendered by Load_Reprot for this period report.
        /// </summary>
        private string reportPath = "Reports\\AR\\ManagerDailyRpt.rdlx";

        /// <summary>
        /// Range bounds read by all three data builders. They start as today and are overwritten by
        /// GetSelectedDate only when a picker holds a value, so an empty picker keeps the earlier
        /// bound.
        /// </summary>
        private DateTime selectedDateValue1 = DateTime.Now.Date;
        private DateTime selectedDateValue2 = DateTime.Now.Date;

        public ManagerPeriodRpt()
        {
            this.InitializeComponent();

            this.BeginDate.SelectedDate = DateTime.Now.AddDays(-1);
            this.EndDate.SelectedDate = DateTime.Now.AddDays(-1);
            // Wired before the first Load_Reprot call so that the first display can already
            // request its datasets.
            crp.OnLoadData += new LoadDataDelegate(OnLocateDataSource);
            Load_Reprot();
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            Load_Reprot();
        }

        /// <summary>
        /// Resolves the hotel name for the header and asks crp to render reportPath into
        /// ReportViewer. The data argument is null because the rows come through OnLocateDataSource
        /// instead.
        /// </summary>
        private void Load_Reprot()
        {
            string HotelName = string.Empty;
            var hotel = Common.User.GetHotel().HotelCode;
            if (string.IsNullOrWhiteSpace(hotel))
            {
                var SearchArg = new THHotel();
                SearchArg.HotelCode = hotel;
                HotelName = ServiceConnect.HotelConnect.SearchHHotelList(SearchArg).FirstOrDefault().Name;
            }
            else
            {
                HotelName = Common.User.GetHotel().Name;
            }
            // Passed to DisplayReport in this order: the hotel name first, then the report title.
            var paramsList = new List<String> { HotelName, "经理时间段报表" };
            crp.DisplayReport(this.ReportViewer, reportPath, null, paramsList);
        }

        /// <summary>
        /// Matches on both the source and the dataset name. Any other pair gets null, which leaves
        /// that dataset without rows.
        /// </summary>
        private Object OnLocateDataSource(ReportDataSet rds)
        {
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
        /// Returns a one-element list. Even when the period summary is missing, one row with
        /// default values is still added, so the report always gets a single business row.
        /// </summary>
        public Object GetBusinessData()
        {
            GetSelectedDate();

            var TBussinessReportList = new List<BusinessByRptModels> { };

            var hs = new BusinessByCompute();

            hs.RefsherPeriodTime(selectedDateValue1, selectedDateValue2);

            var DayBusiness = new BusinessByRptModels();
            if (hs.HBusinessReportPeriod != null)
            {
                var b = hs.HBusinessReportPeriod;
                var THTime = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = "T_HTIME" }).FirstOrDefault().FirstValue;

                // Every branch of GetBeginAndEndBusinessDate adds exactly two entries, so indexes
                // 0 (start) and 1 (end) are always present.
                List<DateTime> list1 = GetBeginAndEndBusinessDate(selectedDateValue1, selectedDateValue2);

                DayBusiness.QueryDate = list1[0];
                DayBusiness.StartTime = list1[0];
                DayBusiness.EndTime = list1[1];
                DayBusiness.Hotel = "经理时间段报表";

                DayBusiness.BusinissHandin = Convert.ToDecimal(b.Revenues);              //当日营收 
                DayBusiness.RoomRecharge = Convert.ToDecimal(b.RoomRevenue);           //客房收入
                DayBusiness.RoomAllRecharge = Convert.ToDecimal(b.ThSumBusiness.FullRoomFee); //全价房租
                DayBusiness.RoomHalfRecharge = Convert.ToDecimal(b.ThSumBusiness.HalfRoomFee);  //半价房租
                DayBusiness.HourRoom = Convert.ToDecimal(b.ThSumBusiness.HourRoomFee);       //钟点房费
                DayBusiness.RentDiscount = Convert.ToDecimal(b.ThSumBusiness.DiscountRoomFee);   //减免房租
                DayBusiness.ExtraBedFee = Convert.ToDecimal(b.ThSumBusiness.ExtraRoomFee);      //加床租
                DayBusiness.RoomBar = Convert.ToDecimal(b.GuestRoomBar);

                DayBusiness.MiniBar = Convert.ToDecimal(b.ThSumBusiness.MinbarFee);//各种酒水          
                DayBusiness.cateringBar = Convert.ToDecimal(b.ThSumBusiness.CateringFee);               //各种餐饮
                DayBusiness.BathroomItem = Convert.ToDecimal(b.ThSumBusiness.BathroomFee);      //卫生间物品
                DayBusiness.Compensation = Convert.ToDecimal(b.ThSumBusiness.DamagesFee);     //损坏物品赔偿
                DayBusiness.Meeting = Convert.ToDecimal(b.ThSumBusiness.MeetingFee);                        //会议室
                DayBusiness.Phone = Convert.ToDecimal(b.ThSumBusiness.TelFee);          //电话费
                DayBusiness.Othera = Convert.ToDecimal(b.ThSumBusiness.OthersFee);        //其他
                // Replaces the raw catering fee with the total of all sundry items. For example,
                // minibar 50, catering 200, bathroom 10, damages 0, meeting 100, phone 5 and other
                // 15 give 380. The sum reads the value set on the catering line above, so it must
                // stay after those assignments.
                DayBusiness.cateringBar = Convert.ToDecimal(DayBusiness.MiniBar + DayBusiness.cateringBar + DayBusiness.BathroomItem +
                                        DayBusiness.Compensation + DayBusiness.Meeting + DayBusiness.Phone + DayBusiness.Othera);

                DayBusiness.GuestAccount = Convert.ToDecimal(b.FrontGathering);   //客账
                DayBusiness.Cash = Convert.ToDecimal(b.ThSumBusiness.StageCash);          //现金
                DayBusiness.BankCard = Convert.ToDecimal(b.ThSumBusiness.StageCard);      //银行卡
                DayBusiness.Check = Convert.ToDecimal(b.ThSumBusiness.StageCheque);       //支票
                DayBusiness.MemberCard = Convert.ToDecimal(b.ThSumBusiness.StageMemberCard);  //会员卡使用金额
                DayBusiness.Bill = Convert.ToDecimal(b.ThSumBusiness.StageLedge);        //分账
                DayBusiness.FreeOrder = Convert.ToDecimal(b.ThSumBusiness.StageFree);     //免单金额
                DayBusiness.Voucher = Convert.ToDecimal(b.ThSumBusiness.StageVoucher);        //代金券
                DayBusiness.Otherb = Convert.ToDecimal(b.ThSumBusiness.StageOthers);  //其他
                DayBusiness.ThirdPartyCollection = Convert.ToDecimal(b.ThSumBusiness.ThirdConsume);//第三方
                DayBusiness.ReceptionBanlance = Convert.ToDecimal(b.GuestAccount);   //客账余额
                DayBusiness.CurrentPeriod = Convert.ToDecimal(b.GuestAccountCurr);  ///当期送账
                DayBusiness.OldBanlance = Convert.ToDecimal(b.ThSumBusiness.StageOldBalance);            //原账余额
                // Finance spending is not taken from the summary; it is always reported as zero.
                DayBusiness.Finance = Convert.ToDecimal(0);          //财务支出

                DayBusiness.MemberValue = Convert.ToDecimal(b.MembershipValue);             //会员卡充值：
                DayBusiness.CashValue = Convert.ToDecimal(b.ThSumBusiness.MemberCash);           //现金
                DayBusiness.SwipeValue = Convert.ToDecimal(b.ThSumBusiness.MemberCard);          //刷卡
                DayBusiness.AliValue = Convert.ToDecimal(b.ThSumBusiness.MemberAli);             //支付宝
                DayBusiness.WXinValue = Convert.ToDecimal(b.ThSumBusiness.MemberWXin);               //微信
                DayBusiness.GivingValue = Convert.ToDecimal(b.ThSumBusiness.MemberPresent);         //赠送
                DayBusiness.QTValue = Convert.ToDecimal(b.ThSumBusiness.MemberOthers);                   //其他
                DayBusiness.MemberSavingComsumption = Convert.ToDecimal(b.MemberPrepaidConsumption);    //会员卡储值消费：
                DayBusiness.MemberCardNum = Convert.ToInt32(b.ThSumBusiness.MemberCount);             //会员卡数量

                DayBusiness.UnitAdvanceRecption = Convert.ToDecimal(b.UnitMediAdvances);    //单位中介预付款接待金额：
                DayBusiness.UCash = Convert.ToDecimal(b.ThSumBusiness.UnitMediCash);              //现金
                DayBusiness.UBankCard = Convert.ToDecimal(b.ThSumBusiness.UnitMediCard);          //刷卡
                DayBusiness.UCheck = Convert.ToDecimal(b.ThSumBusiness.UnitMediCheque);           //支票
                DayBusiness.UAli = Convert.ToDecimal(b.ThSumBusiness.UnitMediAli);                //支付宝
                DayBusiness.UWXin = Convert.ToDecimal(b.ThSumBusiness.UnitMediWXin);                 //微信
                DayBusiness.TransferReceivable = Convert.ToDecimal(b.TurnReceivable); //转入应收           
                DayBusiness.UnitBill = Convert.ToDecimal(b.ThSumBusiness.TurnReceivablesUnit);  //挂单位账
                DayBusiness.AgencyBill = Convert.ToDecimal(b.ThSumBusiness.TurnReceivablesMedi);//挂中介账  
                DayBusiness.ReceivableBack = Convert.ToDecimal(b.ReceivableRecovery);//应收回款        
                DayBusiness.RCarsh = Convert.ToDecimal(b.ThSumBusiness.ReceivableRecoveryCash);  //现金
                DayBusiness.RBankCard = Convert.ToDecimal(b.ThSumBusiness.ReceivableRecoveryCard);//银行卡
                // The nullable recovery channels count as zero when missing, so cheque 100, WeChat
                // null, Alipay 30, custom 0 and advance null give 130.
                DayBusiness.RCheck = Convert.ToDecimal((b.ThSumBusiness.ReceivableRecoveryCheque ?? 0M) + (b.ThSumBusiness.ReceivableRecoveryWeChat ?? 0M)
                    + (b.ThSumBusiness.ReceivableRecoveryAli ?? 0M) + (b.ThSumBusiness.ReceivableRecoveryZDY ?? 0M) + (b.ThSumBusiness.ReceivableRecoveryAdvance ?? 0M));//支票及其他

                // Header value for the room-sales section; it carries no figure of its own.
                DayBusiness.RoomSalesStatistic = 0;  //当日客房销售统计：
                DayBusiness.TotalRoom = Convert.ToSingle(b.ThSumBusiness.AllRoomTotal);  //总客房数
                DayBusiness.RepairRoom = Convert.ToSingle(b.ThSumBusiness.RepairRoomTotal);//维修房
                DayBusiness.ForSaleRoom = Convert.ToSingle(b.ThSumBusiness.AvailableRoomTotal);//可销售房
                DayBusiness.SoldRoom = Convert.ToSingle(b.RoomSalesNum);//已售房
                DayBusiness.FITRoom = Convert.ToSingle(b.ThSumBusiness.PrivateRoomTotal);//散客房间数
                DayBusiness.TeamRoom = Convert.ToSingle(b.ThSumBusiness.TeamRoomTotal);//团体房间数
                DayBusiness.TRentRate = Convert.ToSingle(b.OccupancyOfSum);//总客房出租率
                DayBusiness.ARentRate = Convert.ToSingle(b.OccupancyOfAvailable);//可售客房出租率
                DayBusiness.RoomChargeIncome = Convert.ToDecimal(b.RoomRevenue);//客房费用收入
                DayBusiness.AveRoomCharge = Convert.ToDecimal(b.AveragePrice);  //平均房费
                DayBusiness.AverageYield = Convert.ToDecimal(b.AverageRevenue);  //平均产出

                DayBusiness.AgencyCommission = Convert.ToDecimal(b.ThSumBusiness.Commission);  //中介佣金
                DayBusiness.AliPay = Convert.ToDecimal(b.ThSumBusiness.AliPay);  //是支付宝
                DayBusiness.WeChatPay = Convert.ToDecimal(b.ThSumBusiness.WeChatPay);  //是微信
            }
            TBussinessReportList.Add(DayBusiness);

            return TBussinessReportList;
        }

        /// <summary>
        /// Finds the real start and end times of the business days between the two dates. The
        /// stored business-day boundaries may differ from midnight, which is why the period row
        /// uses them instead of the plain dates.
        /// </summary>
        private List<DateTime> GetBeginAndEndBusinessDate(DateTime startDate, DateTime endDate)
        {
            List<DateTime> DateTimeList = new List<DateTime>();
            var hHbusiness = new List<HBusinessReports> { };
            ObservableCollection<HBusinessReports> hHbusine = ServiceConnect.HotelConnect.SearchHBusiness(
                            new THBusiness
                            {
                                BusinessStartDatetime = startDate.Date,
                                BusinessEndDatetime = endDate.Date,
                                HotelCode = Common.CommonEnums.ReportHotelCode
                            });
            // Sorted newest first, so First() is the latest business day and Last() the earliest.
            // For business days 1st to 3rd, the result runs from the 1st's start to the 3rd's end.
            hHbusiness = hHbusine.OrderByDescending(cc => cc.TuBusiness.BusinessDate).ToList();
            if (hHbusiness.Count > 0)
            {
                DateTimeList.Add(hHbusiness.Last().TuBusiness.BusinessStartDatetime.Value);
                DateTimeList.Add(hHbusiness.First().TuBusiness.BusinessEndDatetime.Value);
            }
            else
            {
                // When no business day falls in the range, yesterday's business day is used
                // instead.
                THBusiness SearchArg = new THBusiness();
                SearchArg.BusinessDate = DateTime.Now.AddDays(-1).Date;
                SearchArg.HotelCode = Common.CommonEnums.ReportHotelCode;
                var hHbusines = ServiceConnect.HotelConnect.SearchHBusiness(SearchArg);
                if (hHbusines.Count > 0)
                {
                    // Both bounds come from the same record here, so the range covers just that
                    // one business day.
                    DateTimeList.Add(hHbusines.First().TuBusiness.BusinessStartDatetime.Value);
                    DateTimeList.Add(hHbusines.First().TuBusiness.BusinessEndDatetime.Value);
                }
                else
                {
                    // If yesterday has no record either, both bounds become the current moment,
                    // giving a zero-length range.
                    DateTimeList.Add(DateTime.Now);
                    DateTimeList.Add(DateTime.Now);
                }
            }
            return DateTimeList;
        }

        /// <summary>
        /// Builds one row per guest source from the period check-in analysis.
        /// </summary>
        public Object GetCheckInGuestData()
        {
            GetSelectedDate();

            var PeriodList = new List<THCheckinAnalysisByGuest> { };
            THCheckinAnalysisByGuest queryArg = new THCheckinAnalysisByGuest();
            queryArg.BusinessStartDatetime = selectedDateValue1;
            // The upper bound is the day after the end date. Selecting the 1st to the 3rd queries
            // up to the 4th, so check-ins on the end date itself are included.
            queryArg.BusinessEndDatetime = selectedDateValue2.AddDays(1);
            queryArg.HotelCode = Common.CommonEnums.ReportHotelCode;

            foreach (var market in ServiceConnect.HotelConnect.SelectHCheckinPeriodAnalysisByGuest(queryArg))
            {
                // The guards avoid dividing by zero. With 3000 revenue over 10 nights the average
                // is 300; with 0 nights it is 0. The rate is nights divided by rooms, and it is 0
                // when there are no rooms.
                var Period = new THCheckinAnalysisByGuest
                {
                    GuestSource = market.GuestSource,
                    DayRoomNum = market.TotalRooms,
                    DayNights = market.TotalNights,
                    DayAveragePrice = market.TotalNights > 0 ? market.TotalRevenues / market.TotalNights : 0,
                    DayRentRate = market.TotalRooms > 0 ? market.TotalNights / market.TotalRooms : 0,
                    DayRevenues = market.TotalRevenues
                };
                PeriodList.Add(Period);
            }
            return PeriodList;
        }

        /// <summary>
        /// Builds one row per room type in the same way as GetCheckInGuestData, using the same
        /// one-day extension of the end date.
        /// </summary>
        public Object GetCheckInRoomTypeData()
        {
            GetSelectedDate();

            var PeriodList = new List<THCheckinAnalysisByRoomtype> { };
            THCheckinAnalysisByRoomtype queryArg = new THCheckinAnalysisByRoomtype();
            queryArg.BusinessBegintime = selectedDateValue1;
            queryArg.BusinessEndtime = selectedDateValue2.AddDays(1);
            queryArg.HotelCode = Common.CommonEnums.ReportHotelCode;

            // The service result is materialized with ToList before it is enumerated.
            foreach (var market in ServiceConnect.HotelConnect.SelectHCheckinPeriodAnalysisByRoomtype(queryArg).ToList())
            {
                // Same guarded averages as the guest-source rows. For example, 1200 revenue over 4
                // nights gives 300, and 0 rooms gives a rate of 0.
                var Period = new THCheckinAnalysisByRoomtype
                {
                    RoomTypeTitle = market.RoomType,
                    DayRoomNum = market.TotalRooms,
                    DayInNum = market.TotalNights,
                    DayAvePrice = market.TotalNights > 0 ? market.TotalRevenues / market.TotalNights : 0,
                    DayRentRate = market.TotalRooms > 0 ? market.TotalNights / market.TotalRooms : 0,
                    DayRevenues = market.TotalRevenues
                };
                PeriodList.Add(Period);
            }
            return PeriodList;
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            // Exports through the same crp instance that displayed the report, under the report
            // title.
            this.crp.ExprtOut("经理时间段报表", 0);
        }

        /// <summary>
        /// Reads the pickers through their Dispatcher because the data callbacks need the control
        /// values. Invoke blocks until each read is done, so both fields are set before the caller
        /// goes on to query.
        /// </summary>
        private void GetSelectedDate()
        {
            this.BeginDate.Dispatcher.Invoke(new Action(() =>
            {
                if (this.BeginDate.SelectedDate.HasValue) selectedDateValue1 = this.BeginDate.SelectedDate.Value;
            }));

            this.EndDate.Dispatcher.Invoke(new Action(() =>
            {
                if (this.EndDate.SelectedDate.HasValue) selectedDateValue2 = this.EndDate.SelectedDate.Value;
            }));

        }
    }
}

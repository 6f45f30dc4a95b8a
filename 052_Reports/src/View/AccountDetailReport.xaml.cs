/*
 * Builds a checkout detail report of invoiced accounts for the configured hotel, filtered by a
 * date range plus order number, room number and guest name. Init sets the pickers to today's full
 * day, looks up the hotel name and displays the report, and the query button only redisplays it.
 * When the report helper asks for data, DataSet1 is answered by load_data: it reads the filters on
 * the UI thread, queries the service and flattens each returned Hashtable row into an
 * AccountDetailRptModel with computed totals. DataSet2 is answered with a single date-range
 * record. The beginDate and endDate fields are shared: both loaders refresh them from the pickers,
 * and the converter stamps them onto every row.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using ALMERO.Common.Report;
using Common;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Client.Services;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Server.NewModel.Util;
using Reports.ReportModels;

namespace Reports.View
{
    /// <summary>
    /// AccountDetailReport.xaml 的交互逻辑
    /// </summary>
    public partial class AccountDetailReport : UserControl
    {
        private CommReport crp = new CommReport();
        private string hotelName = string.Empty;
        private DateTime? beginDate = DateTime.Now.Date;
        /// <summary>
        /// The default range runs from today at midnight to one second before the next midnight,
        /// the same values Init puts into the pickers.
        /// </summary>
        private DateTime? endDate = DateTime.Now.Date.AddDays(1).AddSeconds(-1);

        public AccountDetailReport()
        {
            InitializeComponent();
            crp.OnLoadData += Crp_OnLoadData;
            Init();
        }

        public void Init()
        {
            this.BeginDate.SelectedValue = DateTime.Now.Date;
            this.EndDate.SelectedValue = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
            var sarch = new THHotel { HotelCode = CommonEnums.ReportHotelCode };
            // First throws if the lookup returns no hotel, so an unknown hotel code stops Init
            // before the report is displayed.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(sarch).First().Name;
            Load_Report();
        }
        public void Load_Report()
        {
            // No filter values are passed here; load_data and GetDateData read them from the
            // controls when they are called.
            crp.DisplayReport(ReportViewer, "Reports\\AR\\AccountDetailRpt.rdlx", hotelName);
        }
        private object Crp_OnLoadData(ReportDataSet rds)
        {
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();
            }
            else return null;
        }
        private object load_data()
        {
            try
            {
                string orderNo = null;
                string roomNo = null;
                string name = null;
                // The controls are read inside Dispatcher.Invoke, so the values come from the UI
                // thread, and the locals and fields are set before the call returns and the query
                // uses them.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    beginDate = BeginDate.SelectedValue;
                    endDate = EndDate.SelectedValue;
                    orderNo = OrderNo.Text;
                    roomNo = RoomNo.Text;
                    name = Name.Text;
                }), new object[] { });
                var dictions = ServiceConnect.HotelConnect.SelectInvoicedDetailAccounts
                    (new THAccounts()
                    {
                        ConsumeTime = beginDate,
                        ConsumeTime2 = endDate,
                        No = orderNo,
                        RoomNo = roomNo,
                        Name = name,
                        HotelCode = CommonEnums.ReportHotelCode
                    });
                return DetailAccountsConverter(dictions);
            }
            catch (Exception)
            {
                throw;
            }
        }
        private object GetDateData()
        {
            // Rereads the pickers so the header range matches the range the rows were queried
            // with, whichever data set is requested first.
            this.Dispatcher.Invoke(new Action(() =>
            {
                beginDate = BeginDate.SelectedValue;
                endDate = EndDate.SelectedValue;
            }), new object[] { });
            List<ReportDateModel> list = new List<ReportDateModel>();
            ReportDateModel reportDate = new ReportDateModel();
            // An empty picker gives the default DateTime here.
            reportDate.StartTime = this.beginDate.GetValueOrDefault();
            reportDate.EndTime =this.endDate.GetValueOrDefault();
            list.Add(reportDate);
            return list;
        }

        /// <summary>
        /// Each Hashtable is one result row keyed by column name. Keys not listed in the switch are
        /// ignored, and a key that is absent leaves its property unset.
        /// </summary>
        private List<AccountDetailRptModel> DetailAccountsConverter(List<Hashtable> dictionaries)
        {
            List<AccountDetailRptModel> models = new List<AccountDetailRptModel>();
            for (int index = 0; index < dictionaries.Count; index++)
            {
                var item = new AccountDetailRptModel();
                string InTime = string.Empty;
                string OutTime = string.Empty;
                foreach (System.Collections.DictionaryEntry entry in dictionaries[index])
                {
                    switch (entry.Key.ToString())
                    {
                        case "order_no":
                            item.OrderNo = Convert.ToString(entry.Value);
                            break;
                        case "room_price":
                            // Convert.ToDecimal returns 0 for a null value, so a null amount
                            // counts as zero in the totals below.
                            item.RoomPrice = Convert.ToDecimal(entry.Value);
                            break;
                        case "minibar_consumption":
                            item.MiniBar = Convert.ToDecimal(entry.Value);
                            break;
                        case "cash_deposit":
                            item.CashDeposit = Convert.ToDecimal(entry.Value);
                            break;
                        case "cash_collection":
                            item.CashCollection = Convert.ToDecimal(entry.Value);
                            break;
                        case "cash_refund":
                            item.CashRefund = Convert.ToDecimal(entry.Value);
                            break;
                        case "bank":
                            item.Bank = Convert.ToDecimal(entry.Value);
                            break;
                        case "member_card":
                            item.MemberCard = Convert.ToDecimal(entry.Value);
                            break;
                        case "wxin_pay":
                            item.WXinPay = Convert.ToDecimal(entry.Value);
                            break;
                        case "wxin_refund":
                            item.WXinRefund = Convert.ToDecimal(entry.Value);
                            break;
                        case "gua":
                            item.Gua = Convert.ToDecimal(entry.Value);
                            break;
                        case "gua_third":
                            item.ThirdGZ = Convert.ToDecimal(entry.Value);
                            break;
                        case "ali_pay":
                            item.AliPay = Convert.ToDecimal(entry.Value);
                            break;
                        case "ali_refund":
                            item.AliRefund = Convert.ToDecimal(entry.Value);
                            break;
                        case "credit_in_pay":
                            item.CreditInPay = Convert.ToDecimal(entry.Value);
                            break;
                        case "other_pay":
                            item.OtherPay = Convert.ToDecimal(entry.Value);
                            break;
                        case "room_no":
                            item.RoomNo = Convert.ToString(entry.Value);
                            break;
                        case "invoic_state":
                            var invoic_state = Convert.ToString(entry.Value);
                            break;
                        case "in_state":
                            var in_state = Convert.ToString(entry.Value);
                            break;
                        case "name":
                            // An empty name is skipped so it cannot overwrite the property;
                            // team_name below follows the same rule.
                            if (string.IsNullOrEmpty(Convert.ToString(entry.Value)))
                            {
                                break;
                            }
                            item.Name = Convert.ToString(entry.Value);
                            break;
                        case "team_name":
                            if (string.IsNullOrEmpty(Convert.ToString(entry.Value)))
                            {
                                break;
                            }
                            item.TeamName = Convert.ToString(entry.Value);
                            break;
                        case "in_time":
                            // A null time gives an empty string, otherwise month/day and 24-hour
                            // time, for example 03/07 14:05.
                            InTime = (entry.Value == null) ? string.Empty : Convert.ToDateTime(entry.Value).ToString("MM/dd HH:mm");
                            break;
                        case "out_time":
                            OutTime = (entry.Value == null ? string.Empty : Convert.ToDateTime(entry.Value).ToString("MM/dd HH:mm"));
                            break;
                        case "crip_in_pay":
                            item.CripInPay = Convert.ToDecimal(entry.Value);
                            break;
                    }
                }
                // A non-empty team name replaces the guest name, so team bookings show under the
                // team.
                item.Name = string.IsNullOrEmpty(item.TeamName) ? item.Name : item.TeamName;
                item.ArrivalTime = InTime;
                item.LeaveTime = OutTime;
                item.TotalConsumption = item.RoomPrice + item.MiniBar;
                //现金 = 入金 + 抵金 - 退金
                item.TotalCash = item.CashDeposit + item.CashCollection - item.CashRefund;
                // Alipay and WeChat are shown net of refunds, for example 300 paid and 50 refunded
                // gives 250.
                item.TotalAli = item.AliPay - item.AliRefund;
                item.TotalWXin = item.WXinPay - item.WXinRefund;
                // CripInPay is folded into OtherPay here, before TotalPay is summed, so it enters
                // the total once, through OtherPay.
                item.OtherPay += item.CripInPay;
                // Only ThirdGZ is subtracted and every other term is added, with cash, Alipay and
                // WeChat already net of refunds. Example: bank 100, member card 0, Alipay net 250,
                // Gua 200, ThirdGZ 80, WeChat net 0, credit 0, other 30 and cash 600 give 1100.
                item.TotalPay = item.Bank
                                + item.MemberCard
                                + item.TotalAli
                                + item.Gua - item.ThirdGZ
                                + item.TotalWXin
                                + item.CreditInPay
                                + item.OtherPay + item.TotalCash;
                // Every row carries the date range last read from the pickers.
                item.BeginTime = this.beginDate.GetValueOrDefault();
                item.EndTime = this.endDate.GetValueOrDefault();
                models.Add(item);
            }
            return models;

         }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            this.Load_Report();
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            // Exports the displayed report under the checkout detail title.
            crp.ExprtOut("结账明细表", 0);
        }
    }
}

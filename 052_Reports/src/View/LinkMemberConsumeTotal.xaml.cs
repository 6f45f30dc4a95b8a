/*
 * Builds a group member-card consumption report. The form's filters (date range, month shortcut,
 * hotel) are written into the shared par object. When the report viewer asks for data,
 * crp_OnLoadData hands back either the consumption rows or a one-row header. load_data fetches
 * per-hotel rows from the hotel service and adds one combined row per card account before sorting.
 * The filter handlers only update par and the fields, so nothing reloads until the query button
 * calls DisplayReport again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using ALMERO.Common.Report;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Client.Services;
using Common;
using Telerik.Windows.Controls;
using Common.CommonView;
using Common.CommonViewModel;

namespace Reports.View
{
    /// <summary>
    /// LinkMemberConsumeTotal.xaml 的交互逻辑
    /// </summary>
    public partial class LinkMemberConsumeTotal : UserControl
    {
        #region 变量
        CommReport crp = new CommReport();              //报表展示模块
        private string reportPath = "Reports\\AR\\LinkMemberConsumeTotalRpt.rdlx";
        private string hotelName = string.Empty;           //酒店名称
        private string hotelCode = string.Empty;        //酒店代码
        private DateTime _bd;
        private DateTime _ed;
        /// <summary>
        /// The default range is the whole of today, from midnight to 23:59:59, the same end-of-day
        /// form that EndDate_SelectionChanged produces.
        /// </summary>
        THUnitAccount par = new THUnitAccount { TimeBegin = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day), TimeEnd = DateTime.Now.Date.AddDays(1).AddSeconds(-1) };
        #endregion
        public LinkMemberConsumeTotal()
        {
            InitializeComponent();
            crp.OnLoadData += new LoadDataDelegate(crp_OnLoadData);
            // The month list must be filled before SelectedIndex is set below. Index 0 is 全部,
            // which month_SelectionChanged treats as leaving the current dates alone.
            monthcb.ItemsSource = setBussnisType();
            EndDate.SelectedValue = par.TimeEnd;
            BeginDate.SelectedValue = par.TimeBegin;
            monthcb.SelectedValuePath = "Key";
            monthcb.DisplayMemberPath = "Value";
            monthcb.SelectedIndex = 0;
            crp.DisplayReport(ReportViewer, reportPath, hotelName, null);
        }

        private object crp_OnLoadData(ReportDataSet rds)
        {
            // The report asks for each data set by source and set name, and any pair not listed
            // here gets null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                //报表数据
                return load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                //报表日新期
                return GetDateData();
            }
            return null;
        }

        /// <summary>
        /// Returns a one-item list for the report header. TimeBegin and TimeEnd are read with
        /// .Value, so both must be set before the report loads.
        /// </summary>
        private object GetDateData()
        {
            List<ReportDateModel> RDMS = new List<ReportDateModel>();
            ReportDateModel RDM = new ReportDateModel();
            RDM.StartTime = par.TimeBegin.Value;
            RDM.EndTime = par.TimeEnd.Value;
            RDM.HotelName = hotelName;
            RDMS.Add(RDM);
            return RDMS;
        }

        private object load_data()
        {
            //返回会员卡消费统计报表
            par.HotelCode = hotelCode;
            var res = ServiceConnect.HotelConnect.MemberConsumeTotalModel(par);
            // The groups are materialized by ToList before the loop, so inserting summary rows
            // into res does not disturb the enumeration. For each account, card-level figures come
            // from its first row, while the five period figures are summed across hotels. An
            // account with PeriodPay 100 in one hotel and 50 in another gets a 全部 row with
            // PeriodPay 150.
            foreach (var item in res.GroupBy(cc => cc.CustomAcc).ToList())
            {
                MELREVIO.Server.NewModel.Hotel.MemberConsumeTotalModel total = new MELREVIO.Server.NewModel.Hotel.MemberConsumeTotalModel();
                total.CustomAcc = item.Key;
                total.HotelName = "全部";
                total.HotelCode = null;
                total.MemberState = item.First().MemberState;
                total.Name = item.First().Name;
                total.Tel = item.First().Tel;
                total.TypeName = item.First().TypeName;
                total.CardNo = item.First().CardNo;
                total.TotalConsume = item.First().TotalConsume;
                total.TotalMoney = item.First().TotalMoney;
                total.Present = item.First().Present;
                total.Overage = item.First().Overage;
                total.TotalRecharge = item.First().TotalRecharge;
                total.PeriodBalance = item.Sum(cc => cc.PeriodBalance);
                total.PeriodCharge = item.Sum(cc => cc.PeriodCharge);
                total.PeriodGift = item.Sum(cc => cc.PeriodGift);
                total.PeriodPay = item.Sum(cc => cc.PeriodPay);
                total.PeriodSum = item.Sum(cc => cc.PeriodSum);
                // Each summary row is inserted at the front, and OrderBy is stable, so each
                // account's summary row comes before its per-hotel rows.
                res.Insert(0, total);
            }
            return res.OrderBy(cc => cc.CustomAcc);
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("集团会员卡消费统计表", 0);
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // An empty hotel box clears hotelCode, so a hotel picked earlier is not sent with the
            // next query. A non-empty box keeps the code set by SelectHotel_Click.
            hotelName = TxtHotel.Text;
            if (string.IsNullOrEmpty(hotelName))
            {
                hotelCode = null;
            }
            crp.DisplayReport(ReportViewer, reportPath, hotelName, null);
        }

        private Dictionary<string, string> setBussnisType()
        {
            return new Dictionary<string, string>()
            {
                { "0","全部"},
                { "1","1月"},
                { "2","2月"},
                { "3","3月"},
                { "4","4月"},
                { "5","5月"},
                { "6","6月"},
                { "7","7月"},
                { "8","8月"},
                { "9","9月"},
                { "10","10月"},
                { "11","11月"},
                { "12","12月"}
            };
        }

        private void month_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            RadComboBox rcb = sender as RadComboBox;
            // This uses the combo's index, not its Key, so the dictionary's listing order must
            // match month numbers 1 to 12.
            int monthNum = rcb.SelectedIndex;
            if (monthNum != 0)
            {
                BeginDate.SelectedValue = new DateTime(DateTime.Now.Year, monthNum, 1);
                // December rolls over to 1 January of the next year. One second before that gives
                // 31 December 23:59:59.
                if (monthNum == 12)
                {
                    EndDate.SelectedValue = new DateTime(DateTime.Now.Year + 1, 1, 1).AddSeconds(-1);
                }
                else
                {
                    EndDate.SelectedValue = new DateTime(DateTime.Now.Year, monthNum + 1, 1).AddSeconds(-1);
                }
                par.TimeEnd = EndDate.SelectedValue;
                par.TimeBegin = BeginDate.SelectedValue;
            }
        }
        private void BeginDate_SelectionChanged(object sender, RoutedEventArgs e)
        {
            // Picking a date by hand resets the month shortcut to 全部, since the range no longer
            // follows a single month.
            monthcb.SelectedIndex = 0;
            par.TimeBegin = Convert.ToDateTime(BeginDate.DateTimeText);
        }

        private void EndDate_SelectionChanged(object sender, RoutedEventArgs e)
        {
            monthcb.SelectedIndex = 0;
            // This stretches the chosen day to its last second. A picked end day of the 5th yields
            // 23:59:59 on the 5th, so that day's records are included.
            par.TimeEnd = Convert.ToDateTime(EndDate.DateTimeText).Date.AddDays(1).AddSeconds(-1);
        }

        private void SelectHotel_Click(object sender, RoutedEventArgs e)
        {
            SelectHotel sh = new SelectHotel();
            // ShowDialog blocks until the dialog closes, and the selection is then read from its
            // view model. hotelCode and the text box change only when a hotel with a code was
            // chosen.
            sh.ShowDialog();
            if (sh != null)
            {
                SelectHotelVm SH = sh.DataContext as SelectHotelVm;
                if (SH != null && SH.SelectHotel.HotelCode != null)
                {
                    hotelCode = SH.SelectHotel.HotelCode;
                    TxtHotel.Text = SH.SelectHotel.Name;
                }
            }
        }
    }
}

/*
 * Shows a summary report of check-in orders for a chosen date range. The constructor fills the
 * query object Par with the current user's hotel code and a default range, then asks the report
 * helper crp to display the report. The helper calls back crp_OnLoadData for each dataset, and
 * that method answers from Par. The date pickers rewrite Par's times, and the query button redraws
 * the report so the new range is fetched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Common;
using ALMERO.Common.Report;
using ALMERO.SvcModel;
using MELREVIO.Server.NewModel.Hotel;
using Telerik.Windows.Controls;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Client.Services;

namespace Reports.View
{
    /// <summary>
    /// 入住订单汇总表
    /// </summary>
    public partial class CheckInOrderTotalReport : UserControl
    {
        ALMERO.Common.Report.CommReport crp = new ALMERO.Common.Report.CommReport();
        public string reportPath = @"Reports\AR\CheckInOrderTotal.rdlx";
        private string hotelName = string.Empty;
        
         /// <summary>
         /// Defaults to the first day of the current month through its last day at 23:59. For a
         /// 30-day month, the first day plus one month minus one day lands on day 30.
         /// </summary>
         TUOrder Par = new TUOrder
        {
               CheckInTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1),
               DueCheckOutTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(1).AddDays(-1).AddHours(23).AddMinutes(59)
        };
        public CheckInOrderTotalReport()
        {
            InitializeComponent();
            // Subscribed before the first DisplayReport so the report can pull its datasets
            // through crp_OnLoadData.
            crp.OnLoadData += new LoadDataDelegate(crp_OnLoadData);
            Par.Hotelcode = ((THUser)User.GetUser()).HotelCode;
            BeginDate.DateTimeText = Par.CheckInTime.ToString();
            EndDate.DateTimeText = Par.DueCheckOutTime.ToString();
            // Enumerable.First throws if the hotel search returns no match.
            hotelName =
                ServiceConnect.HotelConnect.SearchHHotel(new
                MELREVIO.Server.Models.Hotel.THHotel { HotelCode = CommonEnums.ReportHotelCode }).First().Name;
            crp.DisplayReport(ReportViewer, reportPath, hotelName, null);
        }

        object crp_OnLoadData(ReportDataSet rds)
        {
            // DataSet1 gets the order rows and DataSet2 gets a one-item list holding the query
            // range for the header. Any other dataset gets null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
                return load_data();
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
                return GetDateData();
            else return null;
        }

        private object load_data()
        {
            return ServiceConnect.UserConnect.SelectCheckInOrderTotal(Par);
        }

        private object GetDateData()
        {
            List<ReportDateModel> datelist = new List<ReportDateModel>();
            ReportDateModel dateModle = new ReportDateModel();
            // Value throws if either time in Par is null.
            dateModle.StartTime = Par.CheckInTime.Value;
            dateModle.EndTime = Par.DueCheckOutTime.Value;
            datelist.Add(dateModle);
            return datelist;
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // Redrawing requests both datasets again, so dates picked since the last query take
            // effect.
            crp.DisplayReport(ReportViewer, reportPath, hotelName, null);
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("入住订单汇总表", 0);
        }

        private void BeginDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Par.CheckInTime = Convert.ToDateTime(BeginDate.DateTimeText);
        }

        private void EndDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Stretches the picked day to 23:59:59, its last second, so orders on the end date
            // fall inside the range.
            Par.DueCheckOutTime  = Convert.ToDateTime(EndDate.DateTimeText).Date.AddDays(1).AddSeconds(-1);
        }
    }
}

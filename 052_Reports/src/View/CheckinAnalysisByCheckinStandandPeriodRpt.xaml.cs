/*
 * Builds a check-in period analysis report grouped by check-in standard, and sets the chosen date
 * range beside the same range one year earlier. The constructor sets a default range of yesterday
 * through today, attaches Crp_OnLoadData to the report helper and then displays the report. When
 * the report asks for DataSet1 of DataSource1, load_data reads the date pickers, queries the hotel
 * service twice and merges the two lists into flat rows. The refresh button displays the report
 * again, so the current picker values are read again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using ALMERO.Common.Report;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models;
using MELREVIO.Server.Models.Hotel;
using Reports.ReportModels;

namespace Reports.View
{
    /// <summary>
    /// CheckinAnalysisByCheckinStandandPeriodRpt.xaml 的交互逻辑
    /// </summary>
    public partial class CheckinAnalysisByCheckinStandandPeriodRpt : UserControl
    {
        /// <summary>
        /// Shared report helper; load_data reaches the report through its OnLoadData event.
        /// </summary>
        CommReport crp = new CommReport();
        public CheckinAnalysisByCheckinStandandPeriodRpt()
        {
            InitializeComponent();
            EndDate.SelectedDate = DateTime.Now.Date;
            BeginDate.SelectedDate = EndDate.SelectedDate.Value.AddDays(-1);
            // The handler is attached before FillReportData, so it is already in place when the
            // first display requests data.
            crp.OnLoadData += new LoadDataDelegate(Crp_OnLoadData);
            FillReportData();
        }

        string hotelName = string.Empty;
        void FillReportData()
        {
            
            hotelName = Common.User.GetHotel().Name;
            crp.DisplayReport(ReportViewer, @"Reports\AR\CheckinAnalysisByCheckinStandandPeriodRpt.rdlx", hotelName);
        }

        private object Crp_OnLoadData(ReportDataSet rds)
        {
            // Only this data source and data set pair is served; any other request gets null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();

            }
            else
            {
                return null;
            }
        }

        public object load_data()
        {
            DateTime dtStart = DateTime.Now.Date.AddDays(-1);
            DateTime dtEnd = DateTime.Now.Date;
            // The pickers are read through their dispatcher, so the read works even when data is
            // requested off the UI thread.
            BeginDate.Dispatcher.Invoke(new Action(() =>
            { if (BeginDate.SelectedDate.HasValue) dtStart = BeginDate.SelectedDate.Value; }));
            // One day is added to the end date so the whole last selected day falls inside the
            // query: an end date of day D queries up to the start of D+1.
            EndDate.Dispatcher.Invoke(new Action(() =>
            { if (EndDate.SelectedDate.HasValue) dtEnd = EndDate.SelectedDate.Value.AddDays(1); }));
            var thList = new List<object>();
            var list1 = ServiceConnect.HotelConnect.SelectHCheckinPeriodAnalysisByStandand(new THCheckinAnalysisByStandand()
            {
                BusinessStartDatetime = dtStart,
                BusinessEndDatetime = dtEnd,
                HotelCode = Common.CommonEnums.ReportHotelCode,
                IsDisable = 0
            });
            // The same query shifted back one year supplies the comparison figures.
            var list2 = ServiceConnect.HotelConnect.SelectHCheckinPeriodAnalysisByStandand(new THCheckinAnalysisByStandand()
            {
                BusinessStartDatetime = dtStart.AddYears(-1),
                BusinessEndDatetime = dtEnd.AddYears(-1),
                HotelCode = Common.CommonEnums.ReportHotelCode,
                IsDisable = 0
            });

            foreach (var i in list1)
            {
                // Rows are paired by StandardCode, and only the first year-ago match is used.
                var tongqi = list2.Where(x => x.StandardCode == i.StandardCode).FirstOrDefault();
                if (tongqi != null)
                {
                    // Each average is 0 when its divisor is null or zero; otherwise 10 nights over
                    // 4 rooms gives 10/4, and 1200 revenue over 4 nights gives 300.
                    var thItem = new
                    {
                        I_RoomTypeName = i.StandardName,
                        I_BusinessStart = i.BusinessStart,
                        I_BusinessEnd = i.BusinessEnd,
                        I_TotalRooms = i.TotalRooms,
                        I_TotalNights = i.TotalNights,
                        I_TotalRevenues = i.TotalRevenues,
                        I_AvgRoomsToday = (i.TotalRooms == null || i.TotalRooms == 0) ? 0 : ((i.TotalNights ?? 0) / i.TotalRooms),
                        I_AvgRevenuesToday = (i.TotalNights == null || i.TotalNights == 0) ? 0 : ((i.TotalRevenues ?? 0) / i.TotalNights),
                        T_RoomTypeName = tongqi.TotalRooms,
                        T_TotalNights = tongqi.TotalNights,
                        T_TotalRevenues = tongqi.TotalRevenues,
                        T_AvgRoomsToday = (tongqi.TotalRooms == null || tongqi.TotalRooms == 0) ? 0 : ((tongqi.TotalNights ?? 0) / tongqi.TotalRooms),
                        T_AvgRevenuesToday = (tongqi.TotalNights == null || tongqi.TotalNights == 0) ? 0 : ((tongqi.TotalRevenues ?? 0) / tongqi.TotalNights),
                    };
                    thList.Add(thItem);
                    // The matched year-ago row is removed, so a repeated StandardCode in list1
                    // pairs with the next year-ago row or falls to the zero branch. Year-ago rows
                    // with no current match never reach the output.
                    list2.Remove(tongqi);

                }
                else
                {
                    // With no year-ago row, the comparison fields get typed zeros so the row still
                    // has every column.
                    var thItem = new
                    {
                        I_RoomTypeName = i.StandardName,
                        I_BusinessStart = i.BusinessStart,
                        I_BusinessEnd = i.BusinessEnd,
                        I_TotalRooms = i.TotalRooms,
                        I_TotalNights = i.TotalNights,
                        I_TotalRevenues = i.TotalRevenues,
                        I_AvgRoomsToday = (i.TotalRooms == null || i.TotalRooms == 0) ? 0 : ((i.TotalNights ?? 0) / i.TotalRooms),
                        I_AvgRevenuesToday = (i.TotalNights == null || i.TotalNights == 0) ? 0 : ((i.TotalRevenues ?? 0) / i.TotalNights),
                        T_RoomTypeName = (int?)0,
                        T_TotalNights = (decimal?)0,
                        T_TotalRevenues = (decimal?)0,
                        T_AvgRoomsToday = (decimal?)0,
                        T_AvgRevenuesToday = (decimal?)0,
                    };
                    thList.Add(thItem);
                }

            }
            return thList;

        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {

            crp.ExprtOut("入住时间段分析表(入住标准)");
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            FillReportData();
        }
    }
}

/*
 * Renders a weekly room-type occupancy report in ReportViewer and exports it. The constructor
 * seeds the pickers with the current month up to yesterday, attaches OnLocateDataSource to the
 * CommReport instance and renders once. The refresh button renders again. For each render,
 * OnLocateDataSource answers DataSet1 with the query result from load_data and DataSet2 with a
 * one-row range from GetDateData. Both read the pickers on the UI thread.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ALMERO.Common.Report;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using Telerik.Windows.Controls;

#endregion

namespace Reports.View
{
    /// <summary>
    /// Interaction logic for RoomTypeRetalsAnalysisByWeekReport.xaml
    /// </summary>
    public partial class RoomTypeRetalsAnalysisByWeekReport : UserControl
    {
        /// <summary>
        /// A single CommReport instance renders, exports and raises the data-set requests handled
        /// below.
        /// </summary>
        private CommReport _crp = new CommReport();
        private string _reportPath = @"Reports\AR\RoomTypeRetalsAnalysisByWeekRpt.rdlx";
        /// <summary>
        /// These hold the constructor defaults until GetDateData writes the current picker values
        /// into them, while load_data uses its own locals.
        /// </summary>
        private DateTime? _beginDate;
        private DateTime? _endDate;
        public RoomTypeRetalsAnalysisByWeekReport()
        {
            // The default range is the month's first day through yesterday, so on the 10th it is
            // the 1st through the 9th, and on the 1st the end is the previous month's last day,
            // before the begin date.
            _beginDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            _endDate = DateTime.Now.Date.AddDays(-1);
            InitializeComponent();
            // The pickers are set after InitializeComponent creates them.
            EndDate.SelectedDate = _endDate;
            BeginDate.SelectedDate = _beginDate;
            // The handler must be attached before the first Load_Reprot, or the initial render
            // would have no data source to call.
            _crp.OnLoadData += OnLocateDataSource;
            Load_Reprot();
        }
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            Load_Reprot();
        }
        private void Load_Reprot()
        {
            string hotelname = string.Empty;
            string hotelcode = Common.User.GetHotel().HotelCode;
            // If the hotel code is blank, the name comes from the first hotel found by searching
            // with that code, otherwise from the current hotel.
            if (string.IsNullOrWhiteSpace(hotelcode))
            {
                hotelname = ServiceConnect.HotelConnect.SearchHHotelList(new THHotel { HotelCode = hotelcode }).FirstOrDefault().Name;
            }
            else
            {
                hotelname = Common.User.GetHotel().Name;
            }
            _crp.DisplayReport(ReportViewer, _reportPath, hotelname, null);
        }
        private object OnLocateDataSource(ReportDataSet rds)
        {
            // Requests are matched on both names, so an unknown data set or data source returns
            // null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();
            }
            return null;
        }
        private object GetDateData()
        {
            // Dispatcher.Invoke reads the pickers synchronously on the control's thread, and empty
            // pickers fall back to today minus seven days and today.
            Dispatcher.Invoke(new Action(() =>
            {
                _beginDate = BeginDate.SelectedValue ?? DateTime.Now.Date.AddDays(-7);
                _endDate = EndDate.SelectedValue ?? DateTime.Now.Date;
            }));
            var Reportdata = new List<ReportDateModel>();
            var data = new ReportDateModel();
            // Business-day records for the begin date (ybb) and end date (dbb) decide whether the
            // range uses business times or picked dates.
            var ybb = ServiceConnect.HotelConnect.SearchHBusiness(new THBusiness
            {
                BusinessDate = _beginDate

            });
            var dbb = ServiceConnect.HotelConnect.SearchHBusiness(new THBusiness
            {
                BusinessDate = _endDate

            });
            // If the begin date has a business-day record, the range starts at that day's business
            // start time. Otherwise it falls back to the picked date at midnight. An empty picker
            // takes the same fallback as load_data, the last seven days ending today.
            if (ybb.Count > 0)
            {
                data.StartTime = ybb.First().TuBusiness.BusinessStartDatetime.Value;
            }
            else
            {
                data.StartTime = _beginDate.Value;
            }
            if (dbb.Count > 0)
            {

                // With an end-date record, the range ends at that business day's end time rather
                // than at midnight of the picked date.
                data.EndTime = dbb.First().TuBusiness.BusinessEndDatetime.Value;
            }
            else
            {
                data.EndTime = _endDate.Value;
            }

            // Exactly one row is returned, giving the report its displayed period.
            Reportdata.Add(data);
            return Reportdata;
        }


        private object load_data()
        {
            // The fallbacks equal those in GetDateData, keeping both data sets on one range when a
            // picker is empty.
            DateTime dtStart = DateTime.Now.Date.AddDays(-7);
            DateTime dtEnd = DateTime.Now.Date;
            BeginDate.Dispatcher.Invoke(new Action(() =>
            {
                if (BeginDate.SelectedDate.HasValue)
                {
                    dtStart = BeginDate.SelectedDate.Value;
                }
            }));
            EndDate.Dispatcher.Invoke(new Action(() =>
            {
                if (EndDate.SelectedDate.HasValue)
                {
                    dtEnd = EndDate.SelectedDate.Value;
                }
            }));
            // The query's hotel code is Common.CommonEnums.ReportHotelCode, not the hotel whose
            // name Load_Reprot displays.
            var data = new THCheckinAnalysisByRoomtype
            {
                BusinessBegintime = dtStart,
                BusinessEndtime = dtEnd,
                HotelCode = Common.CommonEnums.ReportHotelCode
            };
            return ServiceConnect.HotelConnect.SearchRoomTypeRetalsAnalysisByWeekRpt(data);
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            // Exports via the _crp that rendered the report, under a fixed report title.
            _crp.ExprtOut("房型出租率分析（星期）", 0);
        }
    }
}

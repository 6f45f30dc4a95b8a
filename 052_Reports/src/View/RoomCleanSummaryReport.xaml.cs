/*
 * Shows per-cleaner room-cleaning totals through the same CommReport callback pattern as the
 * detail report. OnLocateDataSource reads the date pickers on the UI thread. For DataSet1 it
 * fetches the state-change logs in that range, groups them by cleaner id and name, counts each
 * group and sorts the groups by count, largest first. For DataSet2 it returns one header row of
 * dates and hotel name. Apart from the dates, there are no other filters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Collections.ObjectModel;

using GrapeCity.ActiveReports;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Client.Services;
using Common;
using ALMERO.Common.Report;
using Common.Utils;
using MELREVIO.Server.Models.Room;
using Reports.ReportModels;

namespace Reports.View
{
    /// <summary>
    /// RoomCleanSummaryReport.xaml 的交互逻辑
    /// </summary>
    public partial class RoomCleanSummaryReport : UserControl
    {
        private CommReport crp = new CommReport();

        private string reportPath = "Reports\\AR\\RoomCleanSummaryRpt.rdlx";

        private DateTime _bd = new DateTime();
        private DateTime _ed = new DateTime();
        private string hotelName = string.Empty;

        public RoomCleanSummaryReport()
        {
            InitializeComponent();
            this.BeginDate.SelectedValue = DateTime.Now.Date;
            // The default range ends one second before the next midnight, while the fallback in
            // OnLocateDataSource uses the next midnight itself.
            this.EndDate.SelectedValue = DateTime.Now.Date.AddDays(1).AddSeconds(-1);

            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel
            {
                HotelCode = CommonEnums.ReportHotelCode
            }).First().Name;

            // The handler must be attached before this first render, because the render pulls its
            // data through it.
            crp.OnLoadData += new LoadDataDelegate(OnLocateDataSource);
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }


        private object OnLocateDataSource(ReportDataSet rds)
        {
            _bd = DateTime.Now.Date;
            _ed = DateTime.Now.Date.AddDays(1);
            // Invoke is synchronous, so _bd and _ed hold the picker values before load_data or
            // GetDateData runs.
            Dispatcher.Invoke(new Action(() =>
            {
                if (this.BeginDate.SelectedValue == null || this.EndDate.SelectedValue == null)
                {
                    this.BeginDate.SelectedValue = _bd;
                    this.EndDate.SelectedValue = _ed;
                }

                _bd = Convert.ToDateTime(this.BeginDate.SelectedValue);
                _ed = Convert.ToDateTime(this.EndDate.SelectedValue);
            }));


            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();
            }
            return null;
        }

        private object load_data()
        {
            // Uses the same four state codes and time filters as the detail report, without
            // cleaner, room type or continued-stay filters.
            ObservableCollection<TRRoomStateLog> _listSource = ServiceConnect.RoomConnect.SearchRRoomStateLogPage(new TRRoomStateLog
            {
                ChangeTimeBegin = _bd,
                ChangeTimeEnd = _ed,
                NewState = "VC",
                NewState2 = "OC",
                OldState1 = "OD",
                OldState2 = "VD",
                HotelCode = Common.CommonEnums.ReportHotelCode
            }, null).List;
            // The key is the id and name together, so one id logged under two names gives two
            // rows. For example, three logs for one cleaner and one log for another give Totals 3
            // and then 1. The query is deferred and only runs when the report enumerates it.
            var m = _listSource.GroupBy(x => new { x.CleanPersonId, x.CleanPerson })
                .Select(x => new RoomCleanSummaryModel
                {
                    No = x.Key.CleanPersonId,
                    Cleaner = x.Key.CleanPerson,
                    Totals = x.Count()
                }).OrderByDescending(x => x.Totals);

            return m;
        }
        private object GetDateData()
        {
            List<ReportDateModel> list = new List<ReportDateModel>();
            ReportDateModel model = new ReportDateModel();
            model.StartTime = _bd;
            model.EndTime = _ed;
            model.HotelName = hotelName;
            list.Add(model);

            return list;
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // Re-rendering calls OnLocateDataSource again, so the current picker values are read
            // anew.
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("房扫业绩汇总表");
        }

    }
}

/*
 * Shows a check-in period analysis grouped by guest source, comparing a chosen date range with the
 * same range one year earlier. Init sets the default range and loads the hotel name once, then
 * renders the report. When the report asks for DataSet1, load_data reads the pickers, queries
 * current and last-year figures, and pairs them by guest source. It also computes nights per room
 * and revenue per night for each side. Each row follows a current-year guest source; guest sources
 * found only in last year's results produce no row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using ALMERO.Common.Report;
using GrapeCity.ActiveReports.Viewer.Wpf;
using GrapeCity.ActiveReports;
using System.Collections.ObjectModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Client.Services;

using Model.HotelModels;
using Common;


namespace Reports.View
{
    /// <summary>
    /// 入住时段分析表(客源)
    /// </summary>
    public partial class CheckinAnalysisByGuestSourcePeriodReport : UserControl
    {
        /// <summary>
        /// One report helper is reused for every render; its OnLoadData event is answered by
        /// Crp_OnLoadData.
        /// </summary>
        CommReport crp = new CommReport();
        /// <summary>
        /// The header hotel name is filled once in Init and reused by every later Load_Report.
        /// </summary>
        string hotelName = string.Empty;
        public CheckinAnalysisByGuestSourcePeriodReport()
        {
            InitializeComponent();
            crp.OnLoadData += new LoadDataDelegate(Crp_OnLoadData);
            Init();
        }
        #region Load
        public void Load_Report()
        {
            crp.DisplayReport(ReportViewer, "Reports\\AR\\CheckinAnalysisByGuestSourcePeriodRpt.rdlx",hotelName,null);
        }

        public void Init()
        {
            // The default range runs from yesterday through today.
            EndDate.SelectedDate = System.DateTime.Now.Date;
            BeginDate.SelectedDate = EndDate.SelectedDate.Value.AddDays(-1);

            // First() throws if the lookup returns no hotel for the report hotel code.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel { HotelCode = CommonEnums.ReportHotelCode }).First().Name;
            Load_Report();
        }


        #endregion

        object Crp_OnLoadData(ReportDataSet rds)
        {
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            else
            {
                return null;
            }
        }

        private object load_data()
        {
            List<object> data = new List<object>();
            // These fallbacks apply only when a picker has no value; they match the defaults set
            // in Init.
            DateTime dtStart = DateTime.Now.Date.AddDays(-1);
            DateTime dtEnd = DateTime.Now.Date;

            // The pickers are read through their dispatcher so they are accessed on the UI thread,
            // whichever thread runs the callback.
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
                    // Adding a day makes the end bound midnight after the chosen day, so picking
                    // the 1st through the 5th queries up to the start of the 6th.
                    dtEnd = EndDate.SelectedDate.Value.AddDays(1);
                }
            }));

            data = new List<object>();

            ObservableCollection<THCheckinPeriodAnalysisByGuest> reportsNow = ServiceConnect.HotelConnect.SelectHCheckinPeriodAnalysisByGuest(new THCheckinAnalysisByGuest()
            {
                BusinessStartDatetime = dtStart,
                BusinessEndDatetime = dtEnd,
                HotelCode = CommonEnums.ReportHotelCode
            });
            // The same window shifted back one year with AddYears(-1) provides the comparison
            // figures.
            ObservableCollection<THCheckinPeriodAnalysisByGuest> reportsLastYear = ServiceConnect.HotelConnect.SelectHCheckinPeriodAnalysisByGuest(new THCheckinAnalysisByGuest()
            {
                BusinessStartDatetime = dtStart.AddYears(-1),
                BusinessEndDatetime = dtEnd.AddYears(-1),
                HotelCode = CommonEnums.ReportHotelCode
            });

            foreach (THCheckinPeriodAnalysisByGuest nowData in reportsNow)
            {
                // Takes the first last-year row with the same guest source, or null when that
                // source had no figures last year.
                THCheckinPeriodAnalysisByGuest lastData = reportsLastYear.Where(x => x.GuestSource == nowData.GuestSource).FirstOrDefault();
               
                if (lastData != null)
                {
                    // Average stay is nights divided by rooms and average price is revenue divided
                    // by nights, each 0 when the divisor is 0 or null; for example, 10 rooms, 25
                    // nights and 5000 revenue give 2.5 and 200.
                    var res = new
                    {
                        GuestSource = nowData.GuestSource,
                        BusinessStart = nowData.BusinessStart,
                        BusinessEnd = nowData.BusinessEnd,
                        TotalRooms = nowData.TotalRooms,
                        TotalNights = nowData.TotalNights,
                        TotalRevenues = nowData.TotalRevenues,
                        AvgTotalRadio = (nowData.TotalRooms ?? 0) == 0 ? 0 : (nowData.TotalNights ?? 0) / nowData.TotalRooms,
                        AvgTotalPrice = (nowData.TotalNights ?? 0) == 0 ? 0 : (nowData.TotalRevenues ?? 0) / nowData.TotalNights,
                        LastTotalRooms = lastData.TotalRooms,
                        LastTotalNights = lastData.TotalNights,
                        LastTotalRevenues = lastData.TotalRevenues,
                        LastAvgTotalRadio = (lastData.TotalRooms ?? 0) == 0 ? 0 : (lastData.TotalNights ?? 0) / lastData.TotalRooms,
                        LastAvgTotalPrice = (lastData.TotalNights ?? 0) == 0 ? 0 : (lastData.TotalRevenues ?? 0) / lastData.TotalNights
                    };
                    data.Add(res);
                    // Removing the matched row means a repeated current-year guest source pairs
                    // with the next last-year row of that source, or with zeros if none are left.
                    reportsLastYear.Remove(lastData);
                }
                else
                {
                    // With no last-year match, the last-year columns are zeros cast to nullable
                    // types, so the row has the same columns as a matched row.
                    var res = new
                    {
                        GuestSource = nowData.GuestSource,
                        BusinessStart = nowData.BusinessStart,
                        BusinessEnd = nowData.BusinessEnd,
                        TotalRooms = nowData.TotalRooms,
                        TotalNights = nowData.TotalNights,
                        TotalRevenues = nowData.TotalRevenues,
                        AvgTotalRadio = (nowData.TotalRooms ?? 0) == 0 ? 0 : (nowData.TotalNights ?? 0) / nowData.TotalRooms,
                        AvgTotalPrice = (nowData.TotalNights ?? 0) == 0 ? 0 : (nowData.TotalRevenues ?? 0) / nowData.TotalNights,
                        LastTotalRooms = (int?)0,
                        LastTotalNights = (decimal?)0,
                        LastTotalRevenues = (decimal?)0,
                        LastAvgTotalRadio = (decimal?)0,
                        LastAvgTotalPrice = (decimal?)0
                    };
                    data.Add(res);
                }
                
            }

            // Rows keep the order of the current-year results.
            return data;
        }

        #region 按钮操作
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // Refreshing only re-renders; load_data reads the dates again, while hotelName stays
            // as Init set it.
            Load_Report();
        }
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("入住时间段分析表(客源)",0);
        }
        #endregion


    }
}

/*
 * Shows a per-room-type check-in analysis for a chosen date range next to the same range one year
 * earlier, and exports it. The constructor hooks the data callback, sets the default range and
 * renders. Each render picks the hotel name for the report header. The callback reads the date
 * pickers through their dispatchers and queries both periods. It then pairs rows by room type code
 * and works out occupancy and average price for each period.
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

using MELREVIO.Server.Models.Hotel;

using MELREVIO.Client.Services;

using ALMERO.Common.Report;

using Model.Reports;

namespace Reports.View
{
    /// <summary>
    /// CheckinAnalysisByRoomtypePeriodRpt.xaml 的交互逻辑
    /// </summary>
    public partial class CheckinAnalysisByRoomtypePeriodRpt : UserControl
    {
        /// <summary>
        /// 对象
        /// </summary>
        private CommReport crp = new CommReport();
        /// <summary>
        /// The report definition file that every render of this control uses.
        /// </summary>
        private string reportPath = "Reports\\AR\\CheckinAnalysisByRoomtypePeriodRpt.rdlx";
        public CheckinAnalysisByRoomtypePeriodRpt()
        {
            InitializeComponent();
            crp.OnLoadData += new LoadDataDelegate(OnLocateDataSource);
            //报表加载
            EndDate.SelectedDate = DateTime.Now.Date;
            // By default the range runs from midnight yesterday to midnight today.
            BeginDate.SelectedDate = EndDate.SelectedDate.Value.AddDays(-1);
            Load_Reprot();
        }



        /// <summary>
        /// 查询
        /// </summary>
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            Load_Reprot();
        }
        private void Load_Reprot()
        {
            var operateHotel = string.Empty;
            // Picks the hotel name passed to the report. When the user's hotel code is blank, the
            // name comes from a hotel list search made with that blank code. Otherwise it is the
            // user's own hotel name. FirstOrDefault().Name throws if the search finds nothing.
            var usercode = Common.User.GetHotel().HotelCode;
            if (string.IsNullOrWhiteSpace(usercode))
            {
                operateHotel = ServiceConnect.HotelConnect.SearchHHotelList(new THHotel { HotelCode = usercode }).FirstOrDefault().Name;
            }
            else
            {
                operateHotel = Common.User.GetHotel().Name;
            }
            crp.DisplayReport(ReportViewer, reportPath, operateHotel, null);
        }
        /// <summary>
        /// Ignores which data set is asked for and returns the same comparison rows every time.
        /// </summary>
        private object OnLocateDataSource(ReportDataSet rds)
        {
            return load_data();
        }
        private object load_data()
        {
            List<AnalysisReport> tc = new List<AnalysisReport>();

            // These fallbacks are used only when a picker has no selection: midnight yesterday up
            // to midnight today.
            var dtStart = DateTime.Now.Date.AddDays(-1);
            var dtEnd = DateTime.Now.Date;

            // Dispatcher.Invoke runs the picker read on the thread that owns the control, so
            // load_data works even if the report calls it from another thread.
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
                    // Only the end is pushed forward by a day, so the end date counts in full. The
                    // begin date is used exactly as picked.
                    dtEnd = EndDate.SelectedDate.Value.AddDays(1);
                }
            }));


            tc = new List<AnalysisReport>();

            var thisYear = ServiceConnect.HotelConnect.SelectHCheckinPeriodAnalysisByRoomtype(new THCheckinAnalysisByRoomtype { BusinessBegintime = dtStart, BusinessEndtime = dtEnd, HotelCode = Common.CommonEnums.ReportHotelCode });
            // The same window one year earlier. AddYears(-1) on 29 February gives 28 February.
            var lastYear = ServiceConnect.HotelConnect.SelectHCheckinPeriodAnalysisByRoomtype(new THCheckinAnalysisByRoomtype { BusinessBegintime = dtStart.AddYears(-1), BusinessEndtime = dtEnd.AddYears(-1), HotelCode = Common.CommonEnums.ReportHotelCode });
            // Rows follow the current period's order. A last-year room type with no row in the
            // current period is never added.
            foreach (var item in thisYear)
            {
                // Pairs rows by RoomTypeCode, taking the first last-year row that matches.
                var ItemTn = lastYear.Where(x => x.RoomTypeCode == item.RoomTypeCode).FirstOrDefault();
                if (ItemTn != null)
                {
                    // RentRate is nights divided by rooms and AveragePrice is revenue divided by
                    // nights; each is 0 when its divisor is null or 0. For example, 30 nights over
                    // 10 rooms with 6000 revenue gives 3 and 200. Last-year ratios are worked out
                    // the same way.
                    var TnItem = new AnalysisReport()
                        {
                            RoomType = item.RoomType,
                            BusinessStart = item.BusinessStart,
                            BusinessEnd = item.BusinessEnd,
                            TotalRooms = item.TotalRooms,
                            TotalNights = item.TotalNights,
                            TotalRevenues = item.TotalRevenues,
                            RentRate = item.TotalRooms == null || item.TotalRooms == 0 ? 0 : (item.TotalNights ?? 0) / item.TotalRooms,
                            AveragePrice = item.TotalNights == null || item.TotalNights == 0 ? 0 : (item.TotalRevenues ?? 0) / item.TotalNights,
                            LastTotalRooms = ItemTn.TotalRooms,
                            LastTotalNights = ItemTn.TotalNights,
                            LastTotalRevenues = ItemTn.TotalRevenues,
                            LastRentRate = ItemTn.TotalRooms == null || ItemTn.TotalRooms == 0 ? 0 : (ItemTn.TotalNights ?? 0) / ItemTn.TotalRooms,
                            LastAveragePrice = ItemTn.TotalNights == null || ItemTn.TotalNights == 0 ? 0 : (ItemTn.TotalRevenues ?? 0) / ItemTn.TotalNights,

                        };
                    tc.Add(TnItem);
                    // Removing the matched row means a second current row with the same code pairs
                    // with the next last-year row, or with zeros if none is left.
                    lastYear.Remove(ItemTn);
                }
                else
                {
                    // No row for this room type a year earlier, so every last-year figure is set
                    // to 0.
                    var TnItem = new AnalysisReport()
                    {
                        RoomType = item.RoomType,
                        BusinessStart = item.BusinessStart,
                        BusinessEnd = item.BusinessEnd,
                        TotalRooms = item.TotalRooms,
                        TotalNights = item.TotalNights,
                        TotalRevenues = item.TotalRevenues,
                        RentRate = item.TotalRooms == null || item.TotalRooms == 0 ? 0 : (item.TotalNights ?? 0) / item.TotalRooms,
                        AveragePrice = item.TotalNights == null || item.TotalNights == 0 ? 0 : (item.TotalRevenues ?? 0) / item.TotalNights,
                        LastTotalRooms = 0,
                        LastTotalNights = 0,
                        LastTotalRevenues = 0,
                        LastRentRate = 0,
                        LastAveragePrice = 0,
                    };
                    tc.Add(TnItem);
                }
            }
            return tc;
        }






        /// <summary>
        /// 导出报表
        /// </summary>
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            // Exports the displayed report under this fixed title; the 0 argument is passed
            // through unchanged.
            crp.ExprtOut("入住时间段分析表(房型)", 0);
        }
    }
}

/*
 * Shows a one-day report for the hotel given by Common.CommonEnums.ReportHotelCode. The rows come
 * from SelectBreakFastDayReport, and a one-row header carries the period and the hotel name. The
 * shared PAR object holds the period: the date picker rewrites it, and the button shows the report
 * again through crp, whose OnLoadData event is routed to crp_OnLoadData.
 */
using ALMERO.Common.Report;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Reports.View
{
    /// <summary>
    /// 早餐券发放日报
    /// </summary>
    public partial class BreakFastDayReport : UserControl
    {
        private string hotelName = string.Empty;
        /// <summary>
        /// The default period runs from today at 00:00 to tomorrow at 00:00, one day wide, which is
        /// the same width BeginDate_SelectionChanged keeps.
        /// </summary>
        private ReportInPutPar PAR = new ReportInPutPar { StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day), EndTime = DateTime.Now.Date.AddDays(1) };
        CommReport crp = new CommReport();
        string reportPath = "Reports\\AR\\BreakFastDayReport.rdlx";
        public BreakFastDayReport()
        {
            InitializeComponent();
            PAR.HotelCode = Common.CommonEnums.ReportHotelCode;
            // The handler is attached before the first DisplayReport call, so any data request
            // raised during that call already reaches crp_OnLoadData.
            crp.OnLoadData += new LoadDataDelegate(crp_OnLoadData);
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel { HotelCode = Common.CommonEnums.ReportHotelCode }).First().Name;
            BeginDate.DateTimeText = DateTime.Now.ToShortDateString();
            PAR.HotelCode = Common.CommonEnums.ReportHotelCode;
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }

        /// <summary>
        /// Only DataSource1/DataSet1 gets the service rows; every other dataset name gets the
        /// one-row period list.
        /// </summary>
        private object crp_OnLoadData(ReportDataSet rds)
        {
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            else
            {
                return GetDateData();
            }
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }

        private object load_data()
        {               
            return ServiceConnect.UserConnect.SelectBreakFastDayReport(PAR);
        }

        private object GetDateData()
        {
            List<ReportDateModel> list = new List<ReportDateModel>();
            ReportDateModel model = new ReportDateModel();
            model.StartTime = PAR.StartTime.Value;
            model.EndTime = PAR.EndTime.Value;
            model.HotelName = hotelName;
            list.Add(model);
            return list;
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("早餐券发放日报", 0);
        }

        private void BeginDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Picking a day D sets the period to D 00:00 through D+1 00:00; nothing is redrawn
            // here, and the new period only takes effect on the next RadButton_Click.
            PAR.StartTime = Convert.ToDateTime(BeginDate.DateTimeText);
            PAR.EndTime = Convert.ToDateTime(BeginDate.DateTimeText).AddDays(1);
        }
    }
}

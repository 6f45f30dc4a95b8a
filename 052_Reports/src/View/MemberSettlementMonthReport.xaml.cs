/*
 * Shows the member settlement report for one calendar month of the report hotel. The constructor
 * sets the period to the previous full month, looks up the hotel name and renders once. The viewer
 * then pulls rows through crp_OnLoadData, which reads the shared PAR. Picking a month in BeginDate
 * rewrites PAR, and the query button renders again with the new period.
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
using Common;

namespace Reports.View
{
    /// <summary>
    /// 会员结算月报
    /// </summary>
    public partial class MemberSettlementMonthReport : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Report host; its OnLoadData callback supplies the data for the layout's datasets.
        /// </summary>
        private ALMERO.Common.Report.CommReport crp;
        private string reportPath;
        private string hotelName;
        /// <summary>
        /// Query period and hotel code, shared by the month picker handler, the data loader and the
        /// period dataset.
        /// </summary>
        private MELREVIO.Server.NewModel.Common.ReportInPutPar PAR;

        public MemberSettlementMonthReport()
        {
            crp = new ALMERO.Common.Report.CommReport();

            reportPath = @"Reports\AR\MemberSettlementMonthReport.rdlx";
          
            this.hotelName = string.Empty;
            // Previous full month: on any day of a month, StartTime is 00:00 on the 1st of the
            // month before, and EndTime is 23:59:59 on that month's last day, one second before
            // the current month starts.
            PAR = new MELREVIO.Server.NewModel.Common.ReportInPutPar()
            {
                StartTime = Convert.ToDateTime(DateTime.Now.AddMonths(-1).Date.ToString("yyyy-MM-01")),
                EndTime = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-01")).AddSeconds(-1)
            };
            InitializeComponent();
            // A culture whose short date pattern is year-month makes BeginDate show months only.
            System.Globalization.CultureInfo en = new System.Globalization.CultureInfo("zh-CN", false);
            en.DateTimeFormat.ShortDatePattern = "yyyy-MM";
            this.BeginDate.Culture = en;
            this.BeginDate.DateTimeText = PAR.StartTime.Value.ToString("yyyy-MM");
            // Attached before the first DisplayReport so that the initial render can fetch its
            // data.
            crp.OnLoadData += new LoadDataDelegate(crp_OnLoadData);
          
            // First() throws if no hotel matches the report hotel code.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new MELREVIO.Server.Models.Hotel.THHotel() { HotelCode = CommonEnums.ReportHotelCode }).First().Name;
            PAR.HotelCode = Common.CommonEnums.ReportHotelCode;
            
            crp.DisplayReport(ReportViewer, reportPath, hotelName, null);
        }

        /// <summary>
        /// Picks the data by data source and dataset name: DataSet1 gets the report rows, DataSet2
        /// gets a single period and hotel row, and any other request gets null.
        /// </summary>
        object crp_OnLoadData(ReportDataSet rds)
        {
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return this.load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();
            }
            return null;
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            crp.DisplayReport(ReportViewer, reportPath, hotelName, null);
        }

        private object load_data()
        {
            return ServiceConnect.HotelConnect.SelectMemberSettlementMonthReport(PAR);
        }

        /// <summary>
        /// Builds a one-item list so the layout can print the period and hotel name, taken from PAR
        /// as it stands at render time.
        /// </summary>
        private object GetDateData()
        {
            List<ReportDateModel> list = new List<ReportDateModel>();
            ReportDateModel date = new ReportDateModel();
            date.StartTime = PAR.StartTime.Value;
            date.EndTime = PAR.EndTime.Value;
            date.HotelName = hotelName;
            list.Add(date);
            return list;
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("会员结算月报", 0);
        }

        private void BeginDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The end is one second before the next month starts, so a start at 00:00 on the 1st
            // gives 23:59:59 on that month's last day.
            PAR.StartTime = Convert.ToDateTime(this.BeginDate.DateTimeText);
            PAR.EndTime = PAR.StartTime.Value.AddMonths(1).AddSeconds(-1);
        }
    }
}

/*
 * Shows the in-house guest report for the current hotel, optionally filtered by room number. The
 * constructor takes the first non-deleted site's name for the report header and displays the
 * report. CommReport then calls OnLocateDataSource, which serves only DataSource1/DataSet1 from
 * the shared par model. The search button copies the trimmed room number into par and redisplays,
 * which triggers a fresh data request.
 */
using ALMERO.Common.Report;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.Report;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Report.View
{
    /// <summary>
    /// Interaction logic for CheckInTuGuestInfoRptView.xaml
    /// </summary>
    public partial class CheckInTuGuestInfoRptView : UserControl
    {
        public CheckInTuGuestInfoRptView()
        {
            InitializeComponent();
            report.OnLoadData += new LoadDataDelegate(OnLocateDataSource);
            // First() throws when the hotel has no non-deleted site, so the control cannot be
            // constructed in that case.
            siteName = SysConnect.SearchBusinessSite(new BusinessSiteInfoModel
            {
                HotelCode = ALMERO.Common.User.GetUser().HotelCode,
                IsDelete = 0,
            }).First().SiteName;
            Load_Reprot();
        }

        string reportPath = @"AR\CheckInTuGuestInfoRpt.rdlx";
        CommReport report = new CommReport();
        string siteName = string.Empty;
        CheckInTuGuestInfoRptModel par = new CheckInTuGuestInfoRptModel
        {
            HotelCode = ALMERO.Common.User.GetUser().HotelCode
        };
        private void Load_Reprot()
        {
            report.DisplayReport(ReportViewer, reportPath, siteName, null);
        }

        private object OnLocateDataSource(ReportDataSet rds)
        {
            // Any other data source or data set receives null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            return null;
        }

        private object load_data()
        {
            return ReportConnect.SelectCheckInTuGuestInfoRptForList(par);
        }

        /// <summary>
        /// 导出EXCEL
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            report.ExprtOut("在住客人报表", 0);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // An empty box gives an empty RoomNo, which is kept on par for later searches.
            par.RoomNo = txtRoomNo.Text.Trim();
            Load_Reprot();
        }
    }
}

/*
 * Shows a WeChat booking payment summary for the configured hotel over a date range, and opens a
 * child report in a modal window when a hyperlink in the summary is clicked. init copies the
 * pickers into PAR, looks up the hotel name and displays the summary. The main helper's handler
 * answers DataSet1 from load_data, which rereads the pickers into begintime and endtime, and
 * DataSet2 with a one-record range from PAR. The hyperlink handler uses its own helper, whose
 * handler answers only ChildDataSet1; it queries with the hotel code taken from the link and the
 * begintime and endtime left by the last summary load.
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
using Common;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Client.Services;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Server.NewModel.Util;
namespace Reports.View
{
    /// <summary>
    /// WeChatSummaryBySingleReport.xaml 的交互逻辑
    /// </summary>
    public partial class WeChatSummaryBySingleReport : UserControl
    {
        private CommReport crp = new CommReport();
        private readonly string reportPath = "Reports\\AR\\WeChatPaySummaryRpt.rdlx";
        private string hotelName = string.Empty;
        private DateTime? begintime = null;
        private DateTime? endtime = null;
        /// <summary>
        /// The constructor writes these defaults, from the first of the month to today 23:59:59,
        /// into the pickers, and init then replaces them with what the pickers hold.
        /// </summary>
        private ReportInPutPar PAR = new ReportInPutPar() { StartTime = new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, 1), EndTime = System.DateTime.Now.Date.AddDays(1).AddSeconds(-1) };
        /// <summary>
        /// Set by the hyperlink handler before the child report is displayed, and read by
        /// GetchildSource.
        /// </summary>
        private string childhotelCode = string.Empty;
        public WeChatSummaryBySingleReport()
        {
            InitializeComponent();
            crp.OnLoadData += crp_OnLoadData;
            BeginDate.DateTimeText = PAR.StartTime.ToString();
            EndDate.DateTimeText = PAR.EndTime.ToString();
            init();
        }
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("微订房支付汇总表", 0);
        }
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            init();
        }
        private void init()
        {
            PAR.StartTime = BeginDate.SelectedValue;
            PAR.EndTime = EndDate.SelectedValue;

            var sarch = new THHotel { HotelCode = CommonEnums.ReportHotelCode };
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(sarch).First().Name;

            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }
        private object crp_OnLoadData(ReportDataSet rds)
        {
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return this.GetDateData();
            }
            return null;
        }
        private object load_data()
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                begintime = BeginDate.SelectedValue;
                endtime = EndDate.SelectedValue;

            }), new object[] { });
            var pars = new WeChatSummaryRpt();
            pars.HotelCode = CommonEnums.ReportHotelCode;
            pars.BeginTime = begintime;
            pars.EndTime = endtime;
            return ServiceConnect.HotelConnect.SelectWeChatSummaryReport(pars);
        }
        private object GetDateData()
        {
            List<ReportDateModel> list = new List<ReportDateModel>();
            ReportDateModel reportDate = new ReportDateModel();
            reportDate.StartTime = this.PAR.StartTime.GetValueOrDefault();
            reportDate.EndTime = this.PAR.EndTime.GetValueOrDefault();
            list.Add(reportDate);
            return list;
        }
        #region 子报表
        private void ReportViewer_HyperLink(object sender, GrapeCity.ActiveReports.Viewer.Win.HyperLinkEventArgs e)
        {
            // A separate helper instance, not the field, so the child's data requests go to
            // OnLocateDataSource instead of crp_OnLoadData.
            var crp = new CommReport();
            crp.OnLoadData += OnLocateDataSource;
            // The link text is parsed into key/value pairs: ChildrenReportName picks the layout
            // file, so a name Foo loads Reports\AR\Foo.rdlx, and hotelcode picks the hotel for the
            // child query.
            var ht = Reports.ReportCommon.CommStaticMethod.HyperLinkToDictionary(e.HyperLink.ToString());
            string reportPath = "Reports\\AR\\" + ht["ChildrenReportName"].ToString() + ".rdlx";
            childhotelCode = ht["hotelcode"].ToString();
            ChildrenRpt childrenRpt = new ChildrenRpt();
            crp.DisplayReport(childrenRpt.GetReportViewer(), reportPath, "");
            childrenRpt.SetImportBtn(crp.RetPage());
            e.Handled = true;
            childrenRpt.Owner = Application.Current.MainWindow;
            // ShowDialog blocks until the child window closes, and setting Owner first ties that
            // window to the main window.
            childrenRpt.ShowDialog(); //子窗体显示
        }
        private object OnLocateDataSource(ReportDataSet rds)
        {
            object retval = null;
            // Only ChildDataSet1 is answered; every other name gets null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "ChildDataSet1")
            {
                retval = GetchildSource();
            }
            return retval;
        }
        private object GetchildSource()
        {
            var model = new WeChatStorageMember();
            model.HotelCode = childhotelCode;
            model.BeginTime = this.begintime;//传入查询时间，和父报表数据查询时间保持一致
            model.EndTime = this.endtime;
            return ServiceConnect.HotelConnect.WeChatStorageMemberRpt(model);
        }
        #endregion
    }
}

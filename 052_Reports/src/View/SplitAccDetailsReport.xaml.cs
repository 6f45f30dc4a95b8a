/*
 * Shows a detail report of split accounts for a date range and lets a user drill into a single
 * entry. The shared PAR filter supplies both the main rows and the period header; the two date
 * pickers rewrite it, and RadButton_Click shows the report again. A report hyperlink is parsed
 * into key/value pairs; its Id is stored in a field and later read by the child report's
 * data-source callback.
 */
using ALMERO.Common.Report;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.Viewer.Win;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Hotel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Reports.View
{
    /// <summary>
    /// 拆分账务明细表
    /// </summary>
    public partial class SplitAccDetailsReport : UserControl
    {
        CommReport crp = new CommReport();
        string reportPath = "Reports\\AR\\SplitAccDetailsRpt.rdlx";
        private string hotelName = string.Empty;
        private DateTime? beginDate = null;
        private DateTime? endDate = null;
        /// <summary>
        /// The filter starts at the first day of the current month at 00:00 and ends at today
        /// 23:59:59. HotelCode is taken from the logged-in user's hotel, while hotelName comes from
        /// Common.CommonEnums.ReportHotelCode.
        /// </summary>
        private THAccounts PAR = new THAccounts { HotelCode = Common.User.GetHotel().HotelCode, SplitState="0", ConsumeTime = new DateTime(DateTime.Now.Year,DateTime.Now.Month,1), ConsumeTime2 = DateTime.Now.Date.AddDays(1).AddSeconds(-1) };
        public SplitAccDetailsReport()
        {
            InitializeComponent();
            crp.OnLoadData += new LoadDataDelegate(crp_OnLoadData);
            // First() throws if the hotel search returns no row, so the control cannot be built
            // without a matching hotel.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel { HotelCode = Common.CommonEnums.ReportHotelCode }).First().Name;
            BeginDate.DateTimeText = PAR.ConsumeTime.ToString();
            EndDate.DateTimeText = PAR.ConsumeTime2.ToString();
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }
        /// <summary>
        /// Names other than DataSet1 and DataSet2 under DataSource1 get null as their data.
        /// </summary>
        private object crp_OnLoadData(ReportDataSet rds)
        {
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();
            }
            else
            {
                return null;
            }
        }
        private object load_data()
        {
            // Dispatcher.Invoke runs the picker reads on the control's UI thread and blocks until
            // they finish, so load_data can run from a non-UI thread without touching the controls
            // directly.
            this.Dispatcher.Invoke(new Action(() =>
            {
                beginDate = BeginDate.SelectedValue;
                endDate = EndDate.SelectedValue;
            }));
            return ServiceConnect.HotelConnect.SelectSplitOrMergeAccDetailsRpt(PAR);
        }

        private object GetDateData()
        {
            List<ReportDateModel> list = new List<ReportDateModel>();
            ReportDateModel model = new ReportDateModel();
            model.StartTime = PAR.ConsumeTime.Value;
            model.EndTime = PAR.ConsumeTime2.Value;
            model.HotelName = hotelName;
            list.Add(model);
            return list;
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("拆分账务明细表", 0);
        }

        private void BeginDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The start keeps whatever time the picker text carries; only the end is forced to the
            // end of its day.
            PAR.ConsumeTime = Convert.ToDateTime(BeginDate.DateTimeText);
        }

        private void EndDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The picker text holds the day only, so the end is set to 23:59:59 of the chosen day,
            // like the default end.
            PAR.ConsumeTime2 =Convert.ToDateTime(EndDate.DateTimeText).Date.AddDays(1).AddSeconds(-1);
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }

        //穿透报表
        long Id;
        /// <summary>
        /// For a link "Id=42&amp;ChildrenReportName=X", Id becomes 42 and the child report is
        /// loaded from BaseDirectory + Reports\AR\X.rdlx. Convert.ToInt64 throws if the Id text is
        /// not a number, and a missing key leads to a null-reference failure on ToString.
        /// </summary>
        private void ReportViewer_HyperLink(object sender, HyperLinkEventArgs e)
        {
            string hyperlink = e.HyperLink.ToString();
            Hashtable tables = HyperLinkToDictionary(hyperlink);
            // Id must be set before the dialog opens, because OnLocateDataSourceDetails reads it
            // through SearchReportDataDetails while the child report loads.
            Id= Convert.ToInt64(tables["Id"]);
            string PATH= tables["ChildrenReportName"].ToString() + ".rdlx";
            var childrenreport = new GrapeCity.ActiveReports.PageReport(new FileInfo(AppDomain.CurrentDomain.BaseDirectory + @"Reports\AR\" + PATH));
            var section = new PageDocument(childrenreport);

            section.LocateDataSource += OnLocateDataSourceDetails;
            // The event is marked handled so the viewer does not also act on the link itself.
            e.Handled = true;
            var window = new ALMERO.Common.Report.ChildrenRpt(section, 1.2F);
            window.Owner = Application.Current.MainWindow;
            // ShowDialog blocks until the child window closes, so the next link click cannot
            // change Id while that child report is still open.
            window.ShowDialog();
        }
        /// <summary>
        /// Each time the child document asks for data, a fresh service query runs with the current
        /// Id.
        /// </summary>
        void OnLocateDataSourceDetails(object sender, LocateDataSourceEventArgs args)
        {
            args.Data = SearchReportDataDetails();
        }
        public List<CommChildReport> SearchReportDataDetails()
        {
            return ServiceConnect.HotelConnect.SelectSplitOrMergeAccChildRpt(new THAccounts { SplitId = Id,HotelCode= Common.User.GetHotel().HotelCode }).ToList();
        }
        /// <summary>
        /// The link is split on '&amp;' and then on '=', keeping the text before the first '=' as
        /// the key and the text after it as the value. A pair without '=' throws
        /// IndexOutOfRangeException, and a repeated key throws ArgumentException from
        /// Hashtable.Add.
        /// </summary>
        public Hashtable HyperLinkToDictionary(string hyperLink)
        {
            Hashtable ht = new Hashtable();
            string[] lstKvp = hyperLink.Split('&');
            foreach (var kvp in lstKvp)
            {
                string[] kvpItem = kvp.Split('=');
                ht.Add(kvpItem[0], kvpItem[1]);
            }
            return ht;
        }
    }
}

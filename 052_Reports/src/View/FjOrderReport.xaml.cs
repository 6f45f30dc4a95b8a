/*
 * Shows an order detail report for a chosen date range and opens a child report for one order when
 * a link in it is clicked. Par holds the user's hotel code and the range. The report helper calls
 * crp_OnLoadData, which fetches the rows with Par and returns the range for the header. A link
 * click stores the order number in No, and the child report's data source reads it when it loads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MELREVIO.Server.Models;
using Common;
using ALMERO.Common.Report;
using MELREVIO.Server.Models.Hotel;
using ALMERO.SvcModel;
using MELREVIO.Server.NewModel.Hotel;
using Telerik.Windows.Controls;
using MELREVIO.Server.Models.User;
using MELREVIO.Client.Services;

namespace Reports.View
{
    /// <summary>
    /// 反结订单明细表
    /// </summary>
    public partial class FjOrderReport : UserControl
    {
        ALMERO.Common.Report.CommReport crp = new ALMERO.Common.Report.CommReport();
        public string reportPath = @"Reports\AR\FjOrderRpt.rdlx";
        private string hotelName = string.Empty;

        /// <summary>
        /// Default range: the first day of the current month to its last day at 23:59.
        /// </summary>
        TUOrder Par = new TUOrder
        {
            CheckInTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1),
            DueCheckOutTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(1).AddDays(-1).AddHours(23).AddMinutes(59)
        };


        /// <summary>
        /// Set by each link click and read by the child data source, so it refers to the most
        /// recently clicked order.
        /// </summary>
        string No = "";//订单号
        public FjOrderReport()
        {
            InitializeComponent();
            // Subscribed before DisplayReport so data requests reach crp_OnLoadData.
            crp.OnLoadData += new LoadDataDelegate(crp_OnLoadData);
            Par.Hotelcode = ((THUser)User.GetUser()).HotelCode;
            BeginDate.DateTimeText = Par.CheckInTime.ToString();
            EndDate.DateTimeText = Par.DueCheckOutTime.ToString();
            // Enumerable.First throws if no hotel matches the report hotel code.
            hotelName =
             ServiceConnect.HotelConnect.SearchHHotel(new
             MELREVIO.Server.Models.Hotel.THHotel { HotelCode = CommonEnums.ReportHotelCode }).First().Name;
            crp.DisplayReport(ReportViewer, reportPath, hotelName, null);
        }

        object crp_OnLoadData(ReportDataSet rds)
        {
            // DataSet1 gets the orders and DataSet2 a one-item date-range list. Any other dataset
            // gets null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
                return load_data();
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
                return GetDateData();
            else return null;
        }

        private object load_data()
        {
            return ServiceConnect.UserConnect.SelectFjOrder(Par);
        }

        private object GetDateData()
        {
            List<ReportDateModel> datelist = new List<ReportDateModel>();
            ReportDateModel dateModle = new ReportDateModel();
            // Value throws if either time in Par is null.
            dateModle.StartTime = Par.CheckInTime.Value;
            dateModle.EndTime = Par.DueCheckOutTime.Value;
            datelist.Add(dateModle);
            return datelist;
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // Redrawing requests both datasets again, picking up dates changed since the last
            // query.
            crp.DisplayReport(ReportViewer, reportPath, hotelName, null);
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("反结订单明细表", 0);
        }

   
               //鼠标点击  弹出新窗口 并加载子报表
        private void ReportViewer_HyperLink(object sender, GrapeCity.ActiveReports.Viewer.Win.HyperLinkEventArgs e)
        {
            string HyperLink = e.HyperLink.ToString();
            System.Collections.Hashtable ht = HyperLinkToDictionary(HyperLink);
            // The link must carry the keys No and ChildrenReportName. A missing key returns null
            // from the Hashtable, and ToString then throws.
            No = ht["No"].ToString();
            string ReportName = ht["ChildrenReportName"].ToString() + ".rdlx";
            // The child report file is loaded from Reports\AR under the application's base
            // directory.
            GrapeCity.ActiveReports.Document.PageDocument doc = new GrapeCity.ActiveReports.Document.PageDocument(new GrapeCity.ActiveReports.PageReport(new System.IO.FileInfo(AppDomain.CurrentDomain.BaseDirectory + "Reports\\AR\\" + ReportName)));
            // No is assigned above, before this handler can run, so the child query sees the
            // clicked order.
            doc.LocateDataSource += new GrapeCity.ActiveReports.LocateDataSourceEventHandler(OnLocateDataSourceDetails);
            // Marks the click as handled so the viewer does not act on the link itself.
            e.Handled = true;
            var w = new ChildrenRpt(doc, 1.2f);
            w.Owner = Application.Current.MainWindow;
            // ShowDialog blocks until the child window is closed.
            w.ShowDialog();
        }

        //子报表数据源
        private void OnLocateDataSourceDetails(object sender, GrapeCity.ActiveReports.LocateDataSourceEventArgs args)
        {
            args.Data = SearchReportDataDetails();
        }
        public List<CommChildReport> SearchReportDataDetails()
        {
            // Only the order number is sent; no dates or hotel code are set on the query.
            return ServiceConnect.HotelConnect.SelectTodayYLChildOrder(new THAccounts { No = No }).ToList();
        }

        //将字符串解析成hashtable
        public System.Collections.Hashtable HyperLinkToDictionary(string hyperLink)
        {
            // For example, "No=123&ChildrenReportName=X" yields two entries. A segment without '='
            // throws IndexOutOfRangeException, and a duplicate key makes Add throw
            // ArgumentException.
            Hashtable paramMetadata = new Hashtable();
            string[] paramAspects = hyperLink.Split('&');

            foreach (string paramAspect in paramAspects)
            {
                string[] paramInfo = paramAspect.Split('=');
                paramMetadata.Add(paramInfo[0], paramInfo[1]);
            }

            return paramMetadata;
        }

        private void BeginDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Par.CheckInTime = Convert.ToDateTime(BeginDate.DateTimeText);
        }

        private void EndDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Extends the picked day to 23:59:59 so orders on the end date are included.
            Par.DueCheckOutTime  = Convert.ToDateTime(EndDate.DateTimeText).Date.AddDays(1).AddSeconds(-1);
        }
    }
}

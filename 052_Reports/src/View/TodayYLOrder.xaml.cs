/*
 * Lists orders for the logged-in user's hotel with no date filter, and the header dataset carries
 * only the hotel name. Clicking a row link reads its No key and fetches the child rows first. It
 * opens the child report only when that fetch returns something, otherwise it shows a message. The
 * fetched list is kept in newresult so the child report's data callback can reuse it without
 * querying again.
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
    /// 今日预离未结订单
    /// </summary>
    public partial class TodayYLOrder : UserControl
    {
        CommReport crp = new CommReport();
        string reportPath = "Reports\\AR\\TodayYLOrder.rdlx";
        private string hotelName = string.Empty;
        public TodayYLOrder()
        {
            InitializeComponent();
            crp.OnLoadData += new LoadDataDelegate(crp_OnLoadData);
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel { HotelCode = Common.CommonEnums.ReportHotelCode }).First().Name;
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }
        private object crp_OnLoadData(ReportDataSet rds)
        {
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            else if(rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
               return GetDateData();
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// The hotel code comes from the current user, cast to THUser, not from ReportHotelCode as
        /// the hotel name does.
        /// </summary>
        private object load_data()
        {
            return ServiceConnect.UserConnect.SelectTodayYLOrder(new TUOrder
            {
               Hotelcode= ((THUser)Common.User.GetUser()).HotelCode
            });
        }
        /// <summary>
        /// The model's StartTime and EndTime are left unset, because this report has no period.
        /// </summary>
        private object GetDateData()
        {
            List<ReportDateModel> list = new List<ReportDateModel>();
            ReportDateModel model = new ReportDateModel();
            model.HotelName = hotelName;
            list.Add(model);
            return list;
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            crp.DisplayReport(ReportViewer, reportPath,hotelName);
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("今日预离订单明细表", 0);
        }

        string No = "";
        /// <summary>
        /// Written by ReportViewer_HyperLink and read by OnLocateDataSourceDetails; it always holds
        /// the result of the most recent link click.
        /// </summary>
        List<CommChildReport> newresult = new List<CommChildReport>();
        private void ReportViewer_HyperLink(object sender, HyperLinkEventArgs e)
        {
            string hyperlink = e.HyperLink.ToString();
            Hashtable tables = HyperLinkToDictionary(hyperlink);
            No=tables["No"].ToString();
            string PATH = tables["ChildrenReportName"].ToString() + ".rdlx";
            var childrenreport = new GrapeCity.ActiveReports.PageReport(new FileInfo(AppDomain.CurrentDomain.BaseDirectory+@"Reports\AR\"+PATH));
            var section = new PageDocument(childrenreport);
            
            section.LocateDataSource += OnLocateDataSourceDetails;
            e.Handled = true;
            // The query runs before the window opens, so an empty result can be caught here and
            // the dialog skipped.
            newresult = SearchReportDataDetails();
            if (newresult.Count > 0)
            {
                var window = new ALMERO.Common.Report.ChildrenRpt(section, 1.2F);
                window.Owner = Application.Current.MainWindow;
                window.ShowDialog();
            }
            else
            {
                // The section built above is then never shown, and No keeps the clicked value
                // until the next click.
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "无数据查看！" });
            }
            
        }
        /// <summary>
        /// No service call happens here; the child report is fed the list fetched in
        /// ReportViewer_HyperLink.
        /// </summary>
        void OnLocateDataSourceDetails(object sender, LocateDataSourceEventArgs args)
        {
            args.Data = newresult;
        }
        public List<CommChildReport> SearchReportDataDetails()
        {
            return ServiceConnect.HotelConnect.SelectTodayYLChildOrder(new THAccounts
            {
                No=No
            }).ToList();
        }
        /// <summary>
        /// "FF" gives "YW-SR-FF-", and any other value, including null, gives "YW-SR-XF-".
        /// </summary>
        private string GetBusinessType(string TYPEMONEY)
        {
            if (TYPEMONEY == "FF")
            {
                return "YW-SR-FF-";
            }
            return "YW-SR-XF-";
        }

        /// <summary>
        /// Same parsing as in the split-account report: "No=A1&amp;ChildrenReportName=X" gives two
        /// entries. A pair without '=' or a repeated key throws.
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

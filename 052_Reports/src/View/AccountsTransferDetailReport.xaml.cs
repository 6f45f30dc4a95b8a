/*
 * Shows a transfer-account detail report for the hotel in an ActiveReports viewer, and opens
 * drill-down child reports from its hyperlinks. The constructor sets a shared filter to run from
 * the start of the current month to the last second of today. The date pickers keep that filter's
 * time range updated. When the report helper asks for data, the callback reads the text boxes on
 * the UI thread, fills the filter and queries the hotel service. Clicking a hyperlink parses its
 * name=value pairs, stores the Id, and opens one of two child reports as a modal dialog; their
 * data callbacks query by that stored Id.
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
using GrapeCity.ActiveReports.Viewer.Wpf;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Client.Services;
using MELREVIO.Server.NewModel.Hotel;
using NReportsHotel = MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.Models.User;
using GrapeCity.ActiveReports.Viewer.Win;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;

namespace Reports.View
{
    /// <summary>
    /// 转账账务明细报表
    /// </summary>
    public partial class AccountsTransferDetailReport : UserControl
    {
        /// <summary>
        /// Report helper that renders into the viewer, raises OnLoadData for each dataset and
        /// exports. One instance serves the first display, every re-query and every export.
        /// </summary>
        private CommReport crp;

        private string hotelName;

        private DateTime? beginDate;
        private DateTime? endDate;

        private string reportPath;
        /// <summary>
        /// Shared query filter: the date handlers write its time range, load_data writes its text
        /// filters, and GetDateData reads its times for the header row. TransferState is fixed at
        /// "2" for the main report.
        /// </summary>
        private THAccounts PAR;
        /// <summary>
        /// Id from the most recently clicked hyperlink. The child report data callbacks read it, so
        /// it must be set before the child document asks for data.
        /// </summary>
        private long Id = 0;
        private string no;

        public AccountsTransferDetailReport()
        {
            this.crp = new CommReport();

            this.hotelName = String.Empty;
            this.reportPath = "Reports\\AR\\AccountsTransferDetailRpt.rdlx";
            // The default range runs from midnight on the first day of the current month to
            // 23:59:59 today (tomorrow's midnight minus one second). The filter's hotel code comes
            // from the signed-in user's hotel, while the hotel name shown is looked up by the
            // report hotel code below.
            this.PAR = new THAccounts() { HotelCode = Common.User.GetHotel().HotelCode, TransferState = "2", ConsumeTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1), ConsumeTime2 = DateTime.Now.Date.AddDays(1).AddSeconds(-1) };

            InitializeComponent();
            // Subscribed before the first DisplayReport call below, so the handler is already
            // attached when that call runs.
            crp.OnLoadData += crp_OnLoadData;
            // First() throws if no hotel has the report hotel code, so the control cannot be built
            // without one.
            this.hotelName = ServiceConnect.HotelConnect.SearchHHotel(
                   new THHotel() { HotelCode = Common.CommonEnums.ReportHotelCode }).First().Name;
            // The pickers show the default range held in PAR, so the visible filter matches the
            // query.
            this.BeginDate.DateTimeText = PAR.ConsumeTime.ToString();
            this.EndDate.DateTimeText = PAR.ConsumeTime2.ToString();
            this.crp.DisplayReport(this.ReportViewer, this.reportPath, this.hotelName);
        }

        /// <summary>
        /// 加载报表数据
        /// </summary>
        /// <param name="rds"></param>
        /// <returns></returns>
        private object crp_OnLoadData(ReportDataSet rds)
        {
            object returnObject;
            // Chooses by data source and dataset name: DataSet1 gets the detail rows, DataSet2
            // gets the one-row date header, and any other pair gets null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                returnObject = this.load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                returnObject = this.GetDateData();
            }
            else
            {
                returnObject = null;
            }

            return returnObject;
        }

        private object load_data()
        {
            String orderNo = null;
            String roomNo = null;
            String name = null;
            // Invoke runs the delegate synchronously on the control's dispatcher thread, so the
            // picker and text box values are read there and are set before PAR is filled below.
            this.Dispatcher.Invoke(new Action(() =>
            {
                // These fields only record the picker values; the query range itself comes from
                // PAR's times, which the SelectionChanged handlers set.
                this.beginDate = this.BeginDate.SelectedValue;
                this.endDate = this.EndDate.SelectedValue;
                orderNo = this.OrderNo.Text;
                roomNo = this.RoomNo.Text;
                name = this.Name.Text;
            }));


            this.PAR.No = orderNo;
            this.PAR.RoomNo = roomNo;
            this.PAR.Name = name;
            
            // The result is sorted by consume time, ascending; OrderBy applies the sort lazily,
            // when the report enumerates the rows.
            return ServiceConnect.HotelConnect.SelectAccountTransferDetailsRpt(this.PAR).OrderBy(p => p.ConsumeTime);
        }

        private object GetDateData()
        {
            List<ReportDateModel> lists = new List<ReportDateModel>();
            ReportDateModel model = new ReportDateModel();
            // The header row uses PAR's range as the pickers set it, the same times the detail
            // query uses.
            model.StartTime = (DateTime)PAR.ConsumeTime;
            model.EndTime = (DateTime)PAR.ConsumeTime2;
            model.HotelName = hotelName;
            lists.Add(model);

            return lists;

        }

        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            this.crp.ExprtOut("转账账务明细表", 0);
        }

        private void BeginDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Converts the picker text to a DateTime; text that does not parse as a date makes
            // Convert.ToDateTime throw.
            PAR.ConsumeTime = Convert.ToDateTime(BeginDate.DateTimeText);
        }

        private void EndDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Stretches the chosen day to its last second: a pick at any time on day D becomes D
            // 23:59:59, so rows later that day stay inside the range.
            PAR.ConsumeTime2 = Convert.ToDateTime(EndDate.DateTimeText).Date.AddDays(1).AddSeconds(-1);
        }

        /// <summary>
        /// 查询显示报表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // Renders the report again with the current filter; the data callback reads the text
            // boxes again on each load.
            crp.DisplayReport(ReportViewer, reportPath, this.hotelName);
        }

        private void ReportViewer_HyperLink(object sender, GrapeCity.ActiveReports.Viewer.Win.HyperLinkEventArgs e)
        {
            string url = e.HyperLink.ToString();
            // The link text is read as name=value pairs joined by '&'. For example,
            // Id=5&ChildrenReportName=TransferAccountChildRpt gives the keys Id and
            // ChildrenReportName.
            System.Collections.Hashtable urlInfo = HyperLinkToDictionary(url);

            // Kept in a field because the child report's LocateDataSource handlers run later and
            // read it from there.
            this.Id = Convert.ToInt64(urlInfo["Id"]);
            string rpxName = urlInfo["ChildrenReportName"].ToString() + ".rdlx";
            // The child layout is loaded from Reports\AR under the application base directory. A
            // name that matches neither branch below opens nothing and leaves the event unhandled.
            PageReport pageReport = new PageReport(new System.IO.FileInfo(AppDomain.CurrentDomain.BaseDirectory + @"Reports\AR\" + rpxName));
            PageDocument pageDocument = new PageDocument(pageReport);
            if ("OriginalAccountChildRpt.rdlx" == rpxName)
            {
                this.no = urlInfo["No"].ToString();
                // Attached before the dialog is shown, so the child document gets its rows from
                // SearchReportDataDetails.
                pageDocument.LocateDataSource += OnLocateDataSourceDetails;
                e.Handled = true;
                // Throws a NullReferenceException if no account matches the Id. If no order
                // matches the account number, the order parameters are left unfilled.
                MELREVIO.Server.Models.Hotel.THAccounts account = ServiceConnect.HotelConnect.SearchHAccounts(
                    new MELREVIO.Server.Models.Hotel.THAccounts() { Id = this.Id }).FirstOrDefault();
                System.Collections.Hashtable table = ServiceConnect.UserConnect.SearchSingleOrderByOrderNo(
                    new MELREVIO.Server.Models.User.TUOrder() { OrderNo=account.No}).FirstOrDefault();
                // Copies order fields into the default values of report parameters with matching
                // names. When no order row was found, table is null and the loop body never runs.
                for (int i = 0; table != null && i < pageReport.Report.ReportParameters.Count; i++)
                {
                    string name = pageReport.Report.ReportParameters[i].Name;
                    if ("CheckIntime" == name)
                    {
                        // Dates are passed as strings in yyyy/MM/dd HH:mm:ss format.
                        pageReport.Report.ReportParameters[i].DefaultValue.Values.Add(Convert.ToDateTime(table["checkIntime"]).ToString("yyyy/MM/dd HH:mm:ss"));
                    }
                    else if ("Duecheckouttime" == name)
                    {
                        pageReport.Report.ReportParameters[i].DefaultValue.Values.Add(Convert.ToDateTime(table["duecheckouttime"]).ToString("yyyy/MM/dd HH:mm:ss"));
                    }
                    else if ("No" == name)
                    {
                        pageReport.Report.ReportParameters[i].DefaultValue.Values.Add(table["order_no"].ToString());
                    }
                    else if ("Name" == name)
                    {
                        pageReport.Report.ReportParameters[i].DefaultValue.Values.Add(table["name"].ToString());
                    }
                    else if ("RoomNo" == name)
                    {
                        pageReport.Report.ReportParameters[i].DefaultValue.Values.Add(table["room_no"].ToString());
                    }
                    else if ("Id" == name)
                    {
                        pageReport.Report.ReportParameters[i].DefaultValue.Values.Add(this.Id.ToString());
                    }

                }
                // ShowDialog blocks until the child window closes; setting the main window as
                // owner keeps the child in front of it.
                ChildrenRpt childrenRpt = new ChildrenRpt(pageDocument, 1.2f);
                childrenRpt.Owner = Application.Current.MainWindow;
                childrenRpt.ShowDialog();
            }
            // This is a separate if rather than an else-if, but the two file names differ, so at
            // most one branch runs per click.
            if ("TransferAccountChildRpt.rdlx" == rpxName)
            {
                //执行子报表
                pageDocument.LocateDataSource += OnLocateDataSourceDetailsNew;
                e.Handled = true;
                ChildrenRpt childrenRpt = new ChildrenRpt(pageDocument, 1.2f);
                childrenRpt.Owner = Application.Current.MainWindow;
                childrenRpt.ShowDialog();
            }
        }

        private void OnLocateDataSourceDetails(object sender, GrapeCity.ActiveReports.LocateDataSourceEventArgs args)
        {
            args.Data = SearchReportDataDetails();
        }

        public List<MELREVIO.Server.NewModel.Hotel.AccountTransferModel> SearchReportDataDetails()
        {
            MELREVIO.Server.Models.Hotel.THAccounts account1 = new MELREVIO.Server.Models.Hotel.THAccounts();
            // Looks up the clicked account to get its account number; the query then filters by
            // that number, with OrderId set to the stored Id. If no account matches, reading No
            // throws NullReferenceException.
            MELREVIO.Server.Models.Hotel.THAccounts account = ServiceConnect.HotelConnect.SearchHAccounts(
                    new MELREVIO.Server.Models.Hotel.THAccounts() { Id = this.Id }).FirstOrDefault();
            account1.No =account.No;
            account1.OrderId = this.Id;
            return ServiceConnect.HotelConnect.SelectAccountTransferDetailsRpt(account1).ToList();
        }

        private void OnLocateDataSourceDetailsNew(object sender, GrapeCity.ActiveReports.LocateDataSourceEventArgs args)
        {
            args.Data = SearchReportDataDetailsNew();
        }

        public List<MELREVIO.Server.NewModel.Hotel.AccountTransferModel> SearchReportDataDetailsNew()
        {
            // Fetches rows whose TransferId is the clicked Id and drops those with TransferState
            // "1". It then puts the row whose own Id is the clicked Id first, when one exists. For
            // example, children A (state 1) and B (state 2) of row X give [X, B].
            MELREVIO.Server.NewModel.Hotel.AccountTransferModel[] reportLists = ServiceConnect.HotelConnect.SelectAccountTransferDetailsRpt(
                new MELREVIO.Server.Models.Hotel.THAccounts() { TransferId = this.Id });
             List<MELREVIO.Server.NewModel.Hotel.AccountTransferModel >notlist = reportLists.Where(p => p.TransferState != "1").ToList();
            MELREVIO.Server.NewModel.Hotel.AccountTransferModel listCount =
                ServiceConnect.HotelConnect.SelectAccountTransferDetailsRpt(
                            new MELREVIO.Server.Models.Hotel.THAccounts() { Id = this.Id }).FirstOrDefault();

            if (null != listCount)
            {
                notlist.Insert(0, listCount);
            }
            return notlist;

        }

        /// <summary>
        /// Splits on '&amp;', then on '='. An item without '=' makes nameValue[1] throw
        /// IndexOutOfRangeException, and a repeated name makes Hashtable.Add throw
        /// ArgumentException. Values are kept as raw strings, and a value that contains '=' keeps
        /// only the text before that '='.
        /// </summary>
        public System.Collections.Hashtable HyperLinkToDictionary(string hyperLink)
        {
            System.Collections.Hashtable hs = new System.Collections.Hashtable();
            string[] items = hyperLink.Split('&');
            foreach (string item in items)
            {
                string[] nameValue = item.Split('=');
                hs.Add(nameValue[0], (nameValue[1]));
            }

            return hs;
        }
    }
}

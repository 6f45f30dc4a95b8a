/*
 * Shows a salesperson performance summary report and opens drill-down detail windows from it. The
 * date pickers and a panel of salesperson check boxes fill the shared query object PAR. The search
 * button re-renders the report through CommReport, which calls crp_OnLoadData for each dataset.
 * Clicking a hyperlink in the report parses its parameters into the type, userid and
 * childreporttype fields, then opens the named child report in a modal window. That window's data
 * request goes through load_dataDetails, which writes those fields into PAR before querying, so
 * the main and child queries share PAR.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Common;
using ALMERO.Common.Report;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Server.NewModel.Hotel;
using GrapeCity.ActiveReports.Document;

namespace Reports.View
{
    public partial class SalesStaffPerformanceReport
    {
        #region 参数设置
        string type;
        string userid;
        CommReport crp = new CommReport();
        string reportPath = @"Reports\AR\SalesStaffPerformanceRpt.rdlx";
        string childreporttype;
        string hotelName = string.Empty; // 酒店名称
        /// <summary>
        /// The range starts on the first of the current month at 00:00 and ends today at 23:59:59,
        /// because AddDays(1).AddSeconds(-1) steps back one second from tomorrow's midnight.
        /// </summary>
        ReportInPutPar PAR = new ReportInPutPar() { StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1), EndTime = DateTime.Now.Date.AddDays(1).AddSeconds(-1) };
        private List<ComboBoxItem> peoplelist = new List<ComboBoxItem>();
        #endregion
        #region
  
        /// <summary>
        /// 初始化界面
        /// </summary>
        public SalesStaffPerformanceReport()
        {
            InitializeComponent();
            PAR.HotelCode = CommonEnums.ReportHotelCode;
            //加载绑定数据源的方法
            crp.OnLoadData += new LoadDataDelegate(crp_OnLoadData);
            // First() throws when no hotel matches the report hotel code.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel() { HotelCode = CommonEnums.ReportHotelCode }).First().Name;//酒店名

            BeginDate.DateTimeText = PAR.StartTime.ToString();
            EndDate.DateTimeText = PAR.EndTime.ToString();
            // The report is drawn before the salesperson boxes exist, so this first load uses no
            // list gathered from them.
            crp.DisplayReport(ReportViewer, reportPath, hotelName);

            THUser model = new THUser();
            // The query object asks the service for salespeople only; each one becomes a check box
            // whose Tag holds the UserId that RadButton_Click collects.
            model.Salesman = 1;
            model.HotelCode = Common.User.GetHotel().HotelCode;

            var list = ServiceConnect.WareHouseConnect.SearchHUser(model);
            foreach (THUser p in list)
            {
                CheckBox checkBox = new CheckBox();
                checkBox.FontSize = 15;
                checkBox.Width = 80;
                checkBox.IsChecked = false;
                checkBox.Content = p.Name;
                checkBox.Tag = p.UserId;
                wp1.Children.Add(checkBox);
            }
        }
        #endregion
        #region 报表功能区实现
        /// <summary>
        /// 为报表加载数据
        /// </summary>
        /// <param name="rds">DateSet对象</param>
        private object crp_OnLoadData(ReportDataSet rds)
        {
            // DataSet1 and DataSet2 serve the main report; ChildDataSet1 goes to the same detail
            // query the drill-down window uses.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "ChildDataSet1")
            {
                return load_dataDetails();
            }

            return null;
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // isall stays true only if every box is ticked, which also holds when the panel has no
            // boxes.
            bool isall = true;
            List<string> listcreaterid = new List<string>();
            foreach (var box in wp1.Children)
            {
                // Each child of wp1 is expected to be a CheckBox, since the constructor adds only
                // those.
                CheckBox checkBox = box as CheckBox;
                if (checkBox.IsChecked.Value)
                {
                    listcreaterid.Add(checkBox.Tag.ToString());
                }
                else { isall = false; }
            }

            // When every box is ticked, a null list is sent, meaning no salesperson filter.
            // Otherwise the ticked ids are sent: two of three ticked gives a two-id list, and none
            // ticked gives an empty list.
            if (isall)
            {
                PAR.CreaterList = null;
            }
            else
            {
                PAR.CreaterList = listcreaterid;
            }
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }

        private object load_data()
        {
            return ServiceConnect.HotelConnect.SelectSalesStaffPerformance(PAR);
        }

        private object GetDateData()
        {
            var list = new List<ReportDateModel>();
            // .Value requires both bounds to be set, which the initializer and the date handlers
            // provide as long as the pickers parse.
            var model = new ReportDateModel() { StartTime = PAR.StartTime.Value, EndTime = PAR.EndTime.Value };
            list.Add(model);
            return list;
        }

        void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("销售员业绩汇总表", 0);
        }
        #endregion
        #region 其他功能
        private void BeginDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            PAR.StartTime = Convert.ToDateTime(BeginDate.DateTimeText);
        }

        private void EndDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Moves the end to the last second of the chosen day, so any time on that day becomes
            // 23:59:59 and the whole day is included.
            PAR.EndTime = Convert.ToDateTime(EndDate.DateTimeText).Date.AddDays(1).AddSeconds(-1);
        }

        private void salesman_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem item = (sender as Telerik.Windows.Controls.RadComboBox).SelectedItem as ComboBoxItem;
            // Choosing an item with a null Value leaves the previous Creater in place rather than
            // clearing it.
            if (item.Value != null)
            {
                PAR.Creater = item.Value.ToString();
            }
        }
        public List<ComboBoxItem> Peoplelist
        {
            get { return peoplelist; }
            set { peoplelist = value; }
        }
        #endregion

        #region 子报表明细实现
        
        private void OnLocateDataSourceDetails(object sender, GrapeCity.ActiveReports.LocateDataSourceEventArgs args)
        {
            // Gives the child report its data from the same detail query.
            args.Data = load_dataDetails();
        }
        private object load_dataDetails()
        {
            // These fields come from the last clicked hyperlink; the values written here stay on
            // PAR and go along with later main report queries too.
            PAR.ChildReportType = childreporttype;
            PAR.BusinessType = GetBusinessType(type);
            PAR.SalesMan = userid;
            // NoGroup is fixed at 1 for detail queries.
            PAR.NoGroup = 1;
            return ServiceConnect.HotelConnect.SelectCommChildReport(PAR).ToList();
        }
        string GetBusinessType(string TYPEMONEY)
        {
            // Only the exact value "ff" picks the first prefix; any other type, including null,
            // gets the second.
            if (TYPEMONEY == "ff")
            {
                return "YW-SR-FF-";
            }
            else
            {
                return "YW-SR-XF-";
            }
        }

        private void ReportViewer_HyperLink(object sender, GrapeCity.ActiveReports.Viewer.Win.HyperLinkEventArgs e)
        {
            //加载绑定数据源的方法
            new CommReport().OnLoadData += new LoadDataDelegate(crp_OnLoadData);
            // The fields are filled before the child document is built, so load_dataDetails sees
            // this link's values when the document asks for data.
            var hl = ReportCommon.CommStaticMethod.HyperLinkToDictionary(e.HyperLink.ToString());
            userid = hl["userid"].ToString();
            type = hl["type"].ToString();
            childreporttype =hl["childreporttype"].ToString();
            var rptname = hl["ChildrenReportName"].ToString() + ".rdlx";
            // The child report file is looked up by name under Reports\AR in the application base
            // directory, with .rdlx appended.
            var rpt = new GrapeCity.ActiveReports.PageReport(new System.IO.FileInfo(System.AppDomain.CurrentDomain.BaseDirectory + @"Reports\AR\" + rptname));
            var doc = new PageDocument(rpt);
            doc.LocateDataSource += new GrapeCity.ActiveReports.LocateDataSourceEventHandler(OnLocateDataSourceDetails);
            var wnd = new ALMERO.Common.Report.ChildrenRpt(doc, 1.2f);
            // Marks the link as handled so the viewer does not act on it itself.
            e.Handled = true;
            // Owning the dialog by the main window keeps it in front; ShowDialog blocks until the
            // dialog closes.
            wnd.Owner = Application.Current.MainWindow;
            wnd.ShowDialog();
        }
        #endregion
    }
}

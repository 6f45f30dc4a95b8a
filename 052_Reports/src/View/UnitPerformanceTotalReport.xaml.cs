/*
 * Shows the unit performance summary report and opens detail sub-reports from its hyperlinks. The
 * constructor fills the unit list and a TUProtocolUnit filter for the current hotel, running from
 * the first day of this month to now. The date and unit pickers keep that filter updated as the
 * user changes them. The viewer loads on Loaded and on the button, and CommReport then calls
 * OnLocateDataSource for each data set: DataSet1 gets the summary rows and DataSet2 gets a single
 * date-range row. Clicking a hyperlink stores a unit number and amount type in fields that the
 * detail report's data handler reads later.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using ALMERO.Common.Report;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.Viewer.Win;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Member;
using Reports.View;
using System.Linq;
using MELREVIO.Server.NewModel.Common;

namespace Reports.View
{
    /// <summary>
    /// 单位业绩汇总表
    /// </summary>
    public partial class UnitPerformanceTotalReport : UserControl
    {
        private CommReport crp;
        private string reportPath;
        private string hotelName;
        /// <summary>
        /// Hold the range printed through DataSet2; they are rewritten from the pickers on every
        /// data request.
        /// </summary>
        private DateTime _bd;
        private DateTime _ed;
        PageReport report;
        TUProtocolUnit par;
        /// <summary>
        /// Set by ReportViewer_HyperLink and read by SearchReportDataDetails, so the detail query
        /// uses the link clicked last.
        /// </summary>
        private String MEMBERARCHIVESNO;
        private String TYPEMONEY;
        
        public UnitPerformanceTotalReport()
        {
            crp = new CommReport();
            reportPath = @"Reports\AR\UnitPerformanceTotalRpt.rdlx";
            hotelName = string.Empty;
            // par is the filter sent to the summary query; the pickers' SelectionChanged handlers
            // overwrite its contract dates and the unit list sets its ArchivesNo.
            par = new TUProtocolUnit() {
                HotelCode = Common.User.GetHotel().HotelCode,
                ContractBegin = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1),
                ContractEnd = DateTime.Now
            };
            MEMBERARCHIVESNO = "";
            TYPEMONEY = "";
            InitializeComponent();

            this.Loaded += UserControl_Loaded;
            crp.OnLoadData +=new LoadDataDelegate(OnLocateDataSource);


            // First throws if no hotel matches ReportHotelCode, so the control cannot be built
            // without one.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel { HotelCode = Common.CommonEnums.ReportHotelCode }).First().Name;


            // The dates go to the pickers as text, and their SelectionChanged handlers parse that
            // text back into par with Convert.ToDateTime.
            BeginDate.DateTimeText = par.ContractBegin+"";
            EndDate.DateTimeText = par.ContractEnd + "";

            //查询入住门店下销售员
            ServiceConnect.WareHouseConnect.SearchHUser(new THUser() { HotelCode = Common.User.GetHotel().HotelCode, Salesman = 1 });
            // Each protocol unit returned for an empty filter becomes a choice that shows its name
            // and carries its archive number.
            var list_user = ServiceConnect.UserConnect.SearchUProtocolUnit(new MELREVIO.Server.Models.User.TUProtocolUnit());

            foreach (TUProtocolUnit item in list_user)
            {
                var itemBox = new ComboBoxItem() { Text = item.Name, Value = item.ArchivesNo };
                salesman.Items.Add(itemBox);
            }
            // The "全部" entry has Value 0, not null, so salesman_SelectionChanged recognises it by
            // its text and clears the unit filter.
            salesman.Items.Insert(0, new ComboBoxItem() { Text = "全部", Value = 0 });
            salesman.SelectedIndex = 0;
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            Load_Reprot();
        }

        private void Load_Reprot()
        {
            crp.DisplayReport(ReportViewer, this.reportPath, this.hotelName);
        }

        private object OnLocateDataSource(ReportDataSet rds)
        {
            _bd = DateTime.Now.Date;
            _ed = DateTime.Now.Date.AddDays(1);
            // The pickers belong to the UI thread, so they are read through the Dispatcher; Invoke
            // waits for the result, which means _bd and _ed are set before the data set is chosen
            // below.
            this.Dispatcher.Invoke(new Action(() =>
            {
                // If either picker is empty, both are reset to today and tomorrow so the
                // conversions below never see null.
                if (BeginDate.SelectedValue == null || EndDate.SelectedValue == null)
                {
                    BeginDate.SelectedValue = DateTime.Now.Date;
                    EndDate.SelectedValue = DateTime.Now.Date.AddDays(1);
                }
                _bd = Convert.ToDateTime(BeginDate.SelectedValue);
                _ed = Convert.ToDateTime(EndDate.SelectedValue);

            }), null);
            // DataSet1 is built from par, while DataSet2 is built from _bd and _ed; any other data
            // set gets null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
                return load_data();
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();
            }
            return null;
        }
        private object GetDateData()
        {
            // The report reads the range from a list holding one row.
            List<ReportDateModel> dateModelList = new List<ReportDateModel>();
            ReportDateModel tempModel = new ReportDateModel();
            tempModel.StartTime = _bd;
            tempModel.EndTime = _ed;
            dateModelList.Add(tempModel);
            return dateModelList;
        }
        private object load_data()
        {
            return ServiceConnect.UserConnect.SelectUnitPerformanceTotal(par);
        }

        private void OnLocateDataSourceDetails(object sender, LocateDataSourceEventArgs args)
        {
            args.Data = SearchReportDataDetails();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Load_Reprot();
        }

        private void ReportViewer_HyperLink(object sender, HyperLinkEventArgs e)
        {
            // The link text is a query-style string such as
            // "ArchivesNo=A1&type=ff&ChildrenReportName=X", where the last value names the .rdlx
            // file to open.
            string par = e.HyperLink.ToString();

            Hashtable params_ht = HyperLinkToDictionary(par);
            // Each of these keys must be present, or the indexer returns null and ToString throws.
            MEMBERARCHIVESNO = params_ht["ArchivesNo"].ToString();
            TYPEMONEY = params_ht["type"].ToString();
            string ChildrenReportName = params_ht["ChildrenReportName"].ToString() + ".rdlx";

            PageDocument report = new PageDocument(new PageReport(new System.IO.FileInfo(
                                   AppDomain.CurrentDomain.BaseDirectory + "Reports\\AR\\" + ChildrenReportName)));


            // The fields set above must be filled before the child report asks for data, because
            // its handler reads them.
            report.LocateDataSource += new LocateDataSourceEventHandler(OnLocateDataSourceDetails);

            // The link is marked handled, so the viewer does not process it itself.
            e.Handled = true;

            // Shown modally over the main window, so this method returns only after the detail
            // window closes.
            Window dialog = new ChildrenRpt(report, 1.2f) as Window;
            dialog.Owner = Application.Current.MainWindow;
            dialog.ShowDialog();
        }

        public List<MemberConsumptionRankingDetails> SearchReportDataDetails()
        {
            // The unit number and the prefix from GetBusinessType form the filter for the detail
            // query.
            return ServiceConnect.HotelConnect.SelectUnitDetail(new ReportInPutPar() {
                MemberArchivesNo = MEMBERARCHIVESNO,
                BusinessType = GetBusinessType(TYPEMONEY)
            }).ToList();
        }

        private string GetBusinessType(string TYPEMONEY)
        {
            // Only "ff" selects the FF prefix; any other value, including an empty one, selects
            // XF.
            if (TYPEMONEY == "ff")
                return "YW-SR-FF-";
            else
                return "YW-SR-XF-";
        }

        public Hashtable HyperLinkToDictionary(string hyperLink)
        {
            Hashtable hs = new Hashtable();
            // "a=1&b=2" yields the keys a and b. Hashtable.Add throws on a repeated key, and a
            // part without '=' throws on values[1].
            string[] list_arg = hyperLink.Split('&');
            foreach (var item in list_arg)
            {
                string[] values = item.Split('=');
                hs.Add(values[0], values[1]);
            }
            return hs;
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("单位业绩汇总表");
        }

        private void BeginDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            par.ContractBegin = Convert.ToDateTime(BeginDate.DateTimeText);
        }

        private void EndDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            par.ContractEnd = Convert.ToDateTime(EndDate.DateTimeText);
        }

        private void salesman_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A null Value leaves the unit filter unchanged.
            var itembox = (sender as Telerik.Windows.Controls.RadComboBox).SelectedItem as ComboBoxItem;
            if (itembox.Value != null)
            {
                if (itembox.Text == "全部")
                    par.ArchivesNo = null;
                else
                    par.ArchivesNo = itembox.Value.ToString();
            }
        }

        public class ComboBoxItem
        {
            public string Text { get; set; }
            public object Value { get; set; }
            /// <summary>
            /// Returning Text makes the combo box show the unit name.
            /// </summary>
            public override string ToString()
            {
                return Text;
            }
        }
    }
}

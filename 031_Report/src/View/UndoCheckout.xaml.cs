/*
 * Shows an undo-checkout report in an ActiveReports viewer and opens a detail sub-report when a
 * hyperlink in that report is clicked. The constructor fills the site picker, sets both date
 * pickers to today's range and loads the report. CommReport then calls OnLocateDataSource for each
 * dataset: the main dataset is the service query for oper, and the second is a single row holding
 * the picker dates. The query button copies the filters into oper before reloading. A hyperlink
 * click fetches detail data into result and shows the child report in a dialog, and getDataSource
 * fills that report's datasets from result.
 */
using ALMERO.Common;
using ALMERO.Common.Report;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.Report;
using ALMERO.SvcModel.User;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using MELREVIO.Controls.NotificationShowMessage;
using Report.ReportCommon;
using Report.ReportModels;
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;
using System.IO;

namespace Report.View
{
    /// <summary>
    /// UndoCheckout.xaml 的交互逻辑
    /// </summary>
    public partial class UndoCheckout : UserControl
    {
        private string reportPath = @"AR\UndoCheckout.rdlx";
        private string siteName = string.Empty;
        DateTime _bd, _ed;
        CommReport report = new CommReport();
        UndoCheckoutDetailModel result = new UndoCheckoutDetailModel();
        /// <summary>
        /// Starts at today's midnight and ends at the next midnight; for example, any time on one
        /// day gives that day's 00:00 to the following day's 00:00.
        /// </summary>
        YUOperation oper = new YUOperation { BeginTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day), EndTime = DateTime.Now.Date.AddDays(1) };
        string childrenRptName = string.Empty;
        public UndoCheckout()
        {
            InitializeComponent();
            // The handler is attached before Load_Reprot runs, so the data requests made by the
            // first display are answered.
            report.OnLoadData += new LoadDataDelegate(OnLocateDataSource);
            siteName = User.GetSiteCode().SiteName;
            BeginDate.SelectedDate = oper.BeginTime;
            EndDate.SelectedDate = oper.EndTime;

            ObservableCollection<YUSubjectionBusiness> chs = ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness { BusinessCode = User.GetUser().UserId, BusinessType = (short)SubjectionBusinessType.店家, HotelCode = User.GetUser().HotelCode, State = 1 });
            // The inserted entry has a null SiteCode and is selected by default, so a query made
            // without choosing a site sends a null site code.
            chs.Insert(0, new YUSubjectionBusiness { SiteName = "全部", SiteCode = null });
            source.ItemsSource = chs;
            source.DisplayMemberPath = "SiteName";
            source.SelectedIndex = 0;
            Load_Reprot();
        }
        private void Load_Reprot()
        {
            report.DisplayReport(ReportViewer, reportPath, siteName, null);
        }

        /// <summary>
        /// 提供报表数据集
        /// </summary>
        /// <param name="rds">报表数据</param>
        private object OnLocateDataSource(ReportDataSet rds)
        {
            // These defaults are overwritten inside the Invoke; Dispatcher.Invoke runs the picker
            // reads on the UI thread, which owns the controls, and waits for them, so _bd and _ed
            // are set before either dataset is built.
            _bd = DateTime.Now.Date;
            _ed = DateTime.Now.Date.AddDays(1);
            this.Dispatcher.Invoke(() =>
            {
                // If either picker is empty, both pickers and oper are reset to today's range
                // together, so the report query and the shown dates stay the same.
                if (BeginDate.SelectedDate == null || EndDate.SelectedDate == null)
                {
                    BeginDate.SelectedDate = DateTime.Now.Date;
                    EndDate.SelectedDate = DateTime.Now.Date.AddDays(1);
                    oper.BeginTime = DateTime.Now.Date;
                    oper.EndTime = DateTime.Now.Date.AddDays(1);
                }
                _bd = Convert.ToDateTime(BeginDate.SelectedDate);
                _ed = Convert.ToDateTime(EndDate.SelectedDate);
            });
            // Datasets are matched by both source and set name; any other combination gets null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1") //主报表数据集
            {
                return load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2") //明细报表数据集
            {
                return GetDateData(); //查询条件数据
            }
            return null;
        }
        /// <summary>
        /// Wraps the range from the latest OnLocateDataSource call in a one-item list, because the
        /// report binds a dataset to a collection.
        /// </summary>
        private object GetDateData()
        {
            List<ReportDateModel> list = new List<ReportDateModel>();
            ReportDateModel model = new ReportDateModel();
            model.StartTime = _bd;
            model.EndTime = _ed;
            list.Add(model);
            return list;
        }
        /// <summary>
        ///  //加载报表数据
        /// </summary>
        /// <returns></returns>
        private object load_data()
        {
            // Reads only oper, which changes when the query button is clicked or empty pickers are
            // reset, so a reload before any query uses today's range with no operator or site
            // filter.
            return ServiceConnect.ReportConnect.SelectUndoCheckoutForList(oper);
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            // Exports the report currently shown by the viewer under the given title.
            report.ExprtOut("反结账报表", 0);
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            oper.BeginTime = Convert.ToDateTime(BeginDate.SelectedDate);
            oper.EndTime = Convert.ToDateTime(EndDate.SelectedDate);
            oper.CreaterName = creater.Text.Trim();
            // The site code comes from the selected picker entry, so the "全部" entry sends null.
            oper.SideCode = (source.SelectedItem as YUSubjectionBusiness).SiteCode;
            Load_Reprot();
        }
        /// <summary>
        /// 报表超链接点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReportViewer_HyperLink(object sender, GrapeCity.ActiveReports.Viewer.Win.HyperLinkEventArgs e)
        {
            string data = e.HyperLink.ToString();
            if (string.IsNullOrEmpty(data))
            {
                return;
            }
            Dictionary<object, object> pars = CommStaticMethod.HyperLinkToDictionary(data);
            childrenRptName = pars["ChildrenReportName"].ToString();//子报表报表名称
            // The child report file is resolved as AR\ plus the link's report name plus .rdlx,
            // under the application's base directory.
            PageReport rpt = new PageReport(new FileInfo(AppDomain.CurrentDomain.BaseDirectory + @"AR\" + childrenRptName + ".rdlx"));
            PageDocument childrenReport = new PageDocument(rpt);
            childrenReport.LocateDataSource += new LocateDataSourceEventHandler(getDataSource);

            // Each child report parameter whose name appears among the link's values gets that
            // value added as a default, so the child report is shown with the clicked row's
            // filters.
            for (int i = 0; i < rpt.Report.ReportParameters.Count; i++)
            {
                string parName = rpt.Report.ReportParameters[i].Name;
                if (pars.ContainsKey(parName))
                {
                    rpt.Report.ReportParameters[i].DefaultValue.Values.Add(pars[parName].ToString());
                }
            }
            e.Handled = true;
            // Cleared so that data from an earlier link is never shown for this one.
            result = null;
            if ("UndoCheckoutDetailRpt".Equals(childrenRptName))
            {
                // This local oper hides the field, so the main report's query filters are left
                // unchanged; the keys "SideCode" and "BatchNumer" must match the link's own
                // spelling.
                UndoCheckoutDetailModel oper = new UndoCheckoutDetailModel
                {
                    OrderNo = pars["OrderNo"].ToString(),
                    SiteCode = pars["SideCode"].ToString(),
                    BatchNumber = Convert.ToInt16(pars["BatchNumer"].ToString())
                };
                result = ServiceConnect.ReportConnect.SelectUndoCheckoutDetail(oper);
            }

            // Only the detail report fills result, so any other link leaves it null and shows the
            // no-data warning.
            if (result != null && (result.AccountsList.Count > 0 || result.DishesList.Count > 0))
            {
                // ShowDialog blocks until the window closes, and while it is open getDataSource
                // reads the result set above.
                ChildrenRpt childrenRpt = new ChildrenRpt(childrenReport, 1.2f);
                childrenRpt.Owner = Application.Current.MainWindow;
                childrenRpt.ShowDialog();
            }
            else
            {
                NotificationShow.ShowWarningBox("无数据查看！");
                return;
            }
        }
        /// <summary>
        /// DataSet1 receives the dish list and DataSet2 the account list; for other names args.Data
        /// is left unset.
        /// </summary>
        private void getDataSource(object sender, LocateDataSourceEventArgs args)
        {
            if ("UndoCheckoutDetailRpt".Equals(childrenRptName) && args.DataSourceName == "DataSource1")
            {
                if (args.DataSetName == "DataSet1")
                {
                    args.Data = result.DishesList;
                }
                if (args.DataSetName == "DataSet2")
                {
                    args.Data = result.AccountsList;
                }
            }

        }

    }
}

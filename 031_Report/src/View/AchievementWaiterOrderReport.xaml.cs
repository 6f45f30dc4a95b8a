/*
 * Shows a waiter performance summary by order in an ActiveReports viewer, with a drill-down dialog
 * for each row. A query click copies the date pickers, the site choice and the operator text into
 * the shared _queryModel and redisplays the report. CommReport then calls ReportOnLoadData for
 * each dataset, which either fetches rows from the report service with that model or builds a
 * single date-range row. Clicking a hyperlink in the report reuses the same model with a KeyCode
 * to fetch detail rows for a modal sub-report.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ALMERO.Common;
using ALMERO.Common.Report;
using ALMERO.Services;
using ALMERO.SvcModel.Report;
using ALMERO.SvcModel.User;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.Viewer.Win;
using Report.ReportCommon;
using Report.ReportModels;

namespace Report.View
{
    /// <summary>
    /// AchievementWaiterOrderReport.xaml 的交互逻辑
    /// </summary>
    public partial class AchievementWaiterOrderReport
    {
        /// <summary>
        /// Relative to the application folder; the sub-report name below is joined to
        /// _currentFileLocation instead, which already ends in AR\.
        /// </summary>
        private const string RptName = "AR\\AchievmentWaiterOrder.rdlx";
        private const string SubRptName = "AchievmentWaiterOrderInternal.rdlx";
        /// <summary>
        /// A single query model is shared by the main report and the hyperlink drill-down, so each
        /// request carries the latest site, dates and operator filter.
        /// </summary>
        private readonly AchievementModel _queryModel = new AchievementModel();
        private readonly string _hotelCode;
        private readonly CommReport _report;
        private readonly string _siteName;
        private DateTime _beginTime;
        /// <summary>
        /// Held as an exclusive bound: midnight of the day after the picked end date.
        /// </summary>
        private DateTime _endTime;
        private static readonly string _currentFileLocation =
            AppDomain.CurrentDomain.BaseDirectory + @"AR\";

        /// <summary>
        /// 构造函数
        /// </summary>
        public AchievementWaiterOrderReport()
        {
            InitializeComponent();
            // Fetches the enabled POS business sites assigned to the current user; controls are
            // only touched after InitializeComponent has built them.
            BusinessSiteInfoList =
                ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness
                {
                    BusinessCode = User.GetUser().UserId,
                    BusinessType = (short) EnumList.YUBusinessType.POS,
                    HotelCode = User.GetUser().HotelCode,
                    State = (int)EnumList.YUState.Enable

                });
            // Prepends an "all" entry with a null SiteCode and selects it, so the first query
            // carries a null SiteCode.
            BusinessSiteInfoList.Insert(0, new YUSubjectionBusiness { SiteName = "全部", SiteCode = null });
            SourceCombox.ItemsSource = BusinessSiteInfoList;
            SourceCombox.SelectedItem = BusinessSiteInfoList[0];
            _report = new CommReport();
            // Subscribing before the first DisplayReport call below makes the initial render
            // request its data through ReportOnLoadData.
            _report.OnLoadData += ReportOnLoadData;
            // Builds the first day of the current month from a formatted string, and the next line
            // takes the month's last day, e.g. April 1 to April 30.
            _beginTime = Convert.ToDateTime(DateTime.Now.ToString("yyyy MMMM 01"));
            _endTime = _beginTime.AddMonths(1).AddDays(-1);
            _siteName = User.GetSiteCode().SiteName;
            _hotelCode = User.GetUser().HotelCode;
            BeginDate.SelectedDate = _beginTime;
            EndDate.SelectedDate = _endTime;
            // Runs the query once so the report opens on the current month; the click handler's
            // AddDays(1) turns April 30 into an exclusive May 1 bound.
            Query_Button_Click(null, null);
        }

        public ObservableCollection<YUSubjectionBusiness> BusinessSiteInfoList { get; set; }

        /// <summary>
        /// 设置报表数据源
        /// </summary>
        /// <param name="rds"></param>
        /// <returns></returns>
        private object ReportOnLoadData(ReportDataSet rds)
        {
            // Picker access is marshalled to the UI thread, because WPF controls may only be read
            // on the thread that owns them.
            Dispatcher.Invoke(() =>
            {
                // An empty picker falls back to the first of this month through today, and the
                // queried range and _queryModel follow it.
                if (!BeginDate.SelectedDate.HasValue || !EndDate.SelectedDate.HasValue)
                {
                    BeginDate.SelectedDate = DateTime.Now.AddDays(-DateTime.Now.Day + 1).Date;
                    EndDate.SelectedDate = DateTime.Now.Date;
                    _beginTime = BeginDate.SelectedDate.Value;
                    _endTime = EndDate.SelectedDate.Value.AddDays(1);
                    _queryModel.BeginTime = _beginTime;
                    _queryModel.EndTime = _endTime;
                }
            });
            // Dataset names must match those in the report definition; any other pair gets null.
            if (rds.DataSource == @"DataSource1" && rds.DataSet == @"DataSet1")
            {
                return Load_data();
            }
            if (rds.DataSource == @"DataSource1" && rds.DataSet == @"DataSet2")
            {
                return GetDateData();
            }
            return null;
        }

        /// <summary>
        /// 报表主数据
        /// </summary>
        /// <returns></returns>
        private object Load_data()
        {
            return ServiceConnect.ReportConnect.GetAchievementOfWaiterWithOrderRpt(_queryModel);
        }

        /// <summary>
        /// 日期数据
        /// </summary>
        /// <returns></returns>
        private object GetDateData()
        {
            // A one-row list that feeds the report's date heading; EndTime is the exclusive bound,
            // one day after the picked end date.
            var result = new List<ReportDateModel>
            {
                new ReportDateModel
                {
                    StartTime = _beginTime,
                    EndTime = _endTime
                }
            };
            return result;
        }

        /// <summary>
        /// 查询按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Query_Button_Click(object sender, RoutedEventArgs e)
        {
            _beginTime = Convert.ToDateTime(BeginDate.SelectedDate);
            _endTime = Convert.ToDateTime(EndDate.SelectedDate).AddDays(1);
            // The cast expects a YUSubjectionBusiness item; the "all" entry yields a null
            // SiteCode.
            _queryModel.SiteCode = ((YUSubjectionBusiness)SourceCombox.SelectedItem).SiteCode;
            _queryModel.HotelCode = _hotelCode;
            _queryModel.BeginTime = _beginTime;
            _queryModel.EndTime = _endTime;
            _queryModel.Name = TbOpr.Text.Trim();
            // DisplayReport starts data loading, which reads _queryModel as set above.
            _report.DisplayReport(ReportViewer, RptName, _siteName);
        }

        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            _report.ExprtOut(@"服务员业绩汇总表(按订单)");
        }

        private void ReportViewer_HyperLink(object sender, HyperLinkEventArgs e)
        {
            var linkName = e.HyperLink;
            // An empty link is left to the viewer; setting Handled on other links stops the
            // viewer's default link behaviour.
            if (string.IsNullOrWhiteSpace(linkName))
            {
                return;
            }
            e.Handled = true;

            var linkParams = linkName.HyperLinkToDictionary();
            // The clicked row's key is stored on the shared model and stays there for later
            // main-report queries.
            _queryModel.KeyCode = linkParams["KeyCode"] as string;
            var data = ServiceConnect.ReportConnect.GetAchievementOfWaiterWithOrderDetailRpt(_queryModel);
            // OfType<object>() lets any enumerable result be tested for rows.
            if (!data.OfType<object>().Any())
            {
                //没数据则不展示
                MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("无数据查看");
                return;
            }
            var internalDocument = new PageDocument(new PageReport(new System.IO.FileInfo(_currentFileLocation+SubRptName)));
            //子报表要传数据源
            internalDocument.LocateDataSource += (_, args) => args.Data = data;
            var childrenRpt = new ChildrenRpt(internalDocument)
            {
                Owner = Application.Current.MainWindow,
                SizeToContent = SizeToContent.Width
            };
            // Opens a modal dialog owned by the main window and sized to the report's width.
            childrenRpt.ShowDialog();
        }
    }
}

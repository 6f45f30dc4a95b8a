/*
 * Shows a salesperson achievement summary report, filtered by site, date range and name, and
 * drills into one of four detail sub-reports chosen by the Action in a clicked link. The
 * constructor loads the user's sites, preselects the current month and runs a first query.
 * Query_Button_Click fills the shared _queryModel, including a fixed business-source value, and
 * asks CommReport to display the report, which requests its rows through ReportOnLoadData. On a
 * link click the KeyCode is stored on _queryModel, GetData fetches the matching detail rows, and a
 * modal ChildrenRpt window shows them with the sub-report file picked for that Action.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ALMERO.Common;
using ALMERO.Common.Report;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.Report;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Viewer.Win;
using Report.ReportModels;
using MELREVIO.Controls.NotificationShowMessage;
using GrapeCity.ActiveReports.Document;
using Report.ReportCommon;

namespace Report.View
{
    /// <summary>
    /// AchievementSalespersonReport.xaml 的交互逻辑
    /// </summary>
    public partial class AchievementSalespersonReport : UserControl
    {
        /// <summary>
        /// Carries its own AR\ folder because it goes to CommReport; sub-report names below have
        /// none since they are appended to _currentFileLocation, which ends in AR\.
        /// </summary>
        private const string RptName = @"AR\AchievmentSalesperson.rdlx";
        private static readonly string _currentFileLocation = AppDomain.CurrentDomain.BaseDirectory + @"AR\";
        private readonly string _hotelCode;
        private readonly CommReport _report;
        private readonly string _siteName;

        public ObservableCollection<ALMERO.SvcModel.User.YUSubjectionBusiness> BusinessSiteInfoList { get; set; }

        /// <summary>
        /// Shared by the main query, the load handler's date fallback and every drill-down; fields
        /// are overwritten in place, never replaced.
        /// </summary>
        private readonly AchievementModel _queryModel = new AchievementModel();
        private DateTime _beginTime;
        private DateTime _endTime;

        public AchievementSalespersonReport()
        {
            InitializeComponent();
            BusinessSiteInfoList = UserConnect.SearchYUSubjectionBusinessForList(new ALMERO.SvcModel.User.YUSubjectionBusiness
            {
                BusinessCode = User.GetUser().UserId,
                BusinessType = (short)ALMERO.SvcModel.User.BusinessType.站点收银,
                HotelCode = User.GetUser().HotelCode,
                State = (int)ALMERO.SvcModel.StatenessEnum.启用
            });
            // First entry so it is preselected; selecting it sends a null SiteCode.
            BusinessSiteInfoList.Insert(0, new ALMERO.SvcModel.User.YUSubjectionBusiness { SiteName = "全部", SiteCode = null });
            SourceCombox.ItemsSource = BusinessSiteInfoList;
            SourceCombox.SelectedItem = BusinessSiteInfoList[0];
            _report = new CommReport();
            _report.OnLoadData += ReportOnLoadData;
            // Formatting today as year, month name and 01 and parsing it back yields midnight on
            // the first of this month; the end is the month's last day, e.g. day 31 in a 31-day
            // month.
            _beginTime = Convert.ToDateTime(DateTime.Now.ToString("yyyy MMMM 01"));
            _endTime = _beginTime.AddMonths(1).AddDays(-1);
            _siteName = User.GetSiteCode().SiteName;
            _hotelCode = User.GetUser().HotelCode;
            BeginDate.SelectedDate = _beginTime;
            EndDate.SelectedDate = _endTime;
            // Must come last: it reads the pickers and combo box and needs _report with its
            // handler, _siteName and _hotelCode already set.
            Query_Button_Click(null, null);
        }

        private object ReportOnLoadData(ReportDataSet rds)
        {
            // Invoke runs the block on the UI thread and waits, so the picker check finishes
            // before any data set is served.
            Dispatcher.Invoke(
                () =>
                {
                    if (!(BeginDate.SelectedDate.HasValue && EndDate.SelectedDate.HasValue))
                    {
                        // When either picker is empty, the range becomes the first of this month
                        // through today, with an exclusive end one day later; on day 10 that is
                        // day 1 00:00 to day 11 00:00.
                        BeginDate.SelectedDate = DateTime.Now.AddDays(-DateTime.Now.Day + 1).Date;
                        EndDate.SelectedDate = DateTime.Now.Date;
                        _beginTime = BeginDate.SelectedDate.Value;
                        _endTime = EndDate.SelectedDate.Value.AddDays(1);
                        _queryModel.BeginTime = _beginTime;
                        _queryModel.EndTime = _endTime;
                    }
                });
            // DataSet1 receives the summary rows, DataSet2 the single period row, and anything
            // else null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return Load_data();
            }
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();
            }
            return null;
        }

        private object Load_data()
        {
            return ReportConnect.GetAchievementOfSalespersonRpt(_queryModel);
        }

        private object GetDateData()
        {
            return new List<ReportDateModel>
            {
                new ReportDateModel
                {
                    StartTime = _beginTime,
                    EndTime = _endTime
                }
            };
        }

        private void Query_Button_Click(object sender, RoutedEventArgs e)
        {
            _beginTime = Convert.ToDateTime(BeginDate.SelectedDate);
            // A cleared picker converts to DateTime.MinValue; the extra day makes the end
            // exclusive so the last chosen day is fully covered.
            _endTime = Convert.ToDateTime(EndDate.SelectedDate).AddDays(1);
            _queryModel.SiteCode = ((ALMERO.SvcModel.User.YUSubjectionBusiness)SourceCombox.SelectedItem).SiteCode;
            _queryModel.HotelCode = _hotelCode;
            _queryModel.BeginTime = _beginTime;
            _queryModel.EndTime = _endTime;
            _queryModel.Name = TbOpr.Text.Trim();
            // Every query from this view carries the same business-source value, and the
            // drill-down queries that take _queryModel carry it too.
            _queryModel.BusinessSource = (int)ALMERO.SvcModel.EnumBusinessSource.爽翼POS;
            _report.DisplayReport(ReportViewer, RptName, _siteName, null);
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            _report.ExprtOut("销售员业绩汇总表", 0);
        }

        private void ReportViewer_HyperLink(object sender, HyperLinkEventArgs e)
        {
            string hyperLink = e.HyperLink;
            if (string.IsNullOrWhiteSpace(hyperLink))
            {
                return;
            }
            // Set only for non-blank links, so an unknown Action later still counts as handled and
            // nothing opens.
            e.Handled = true;
            // 处理需要跳转的联接
            Dictionary<object, object> dicHyperLink = CommStaticMethod.HyperLinkToDictionary(hyperLink);
            // The indexer throws if KeyCode or Action is absent from the parsed link.
            string keyCode = dicHyperLink["KeyCode"] as string;
            string action = dicHyperLink["Action"] as string;
            string childrenRptName = string.Empty;
            // This switch and the one in GetData must list the same four actions; an action found
            // in only one of them either opens with null data or opens nothing.
            switch (action)
            {
                case "UNITCONSUME":
                    childrenRptName = "UnitConsumptionChildRpt.rdlx";
                    break;
                case "MEMBERCONSUME":
                    childrenRptName = "AchievmentSalespersonInternalMemberConsume.rdlx";
                    break;
                case "MEMBERRECHARGE":
                    childrenRptName = "AchievmentSalespersonInternalMemberRecharge.rdlx";
                    break;
                case "RECHARGEGIFT":
                    childrenRptName = "AchievmentSalespersonInternalMemberRechargeGift.rdlx";
                    break;
            }
            // An unrecognised Action leaves the name empty and ends here before any service call.
            if (string.IsNullOrWhiteSpace(childrenRptName))
            {
                return;
            }
            // Written to the shared model because GetData reads it from there; it also stays set
            // for later loads.
            _queryModel.KeyCode = keyCode;
            IEnumerable currentData = GetData(action);
            // An empty result shows a warning instead of opening an empty sub-report.
            if (!currentData.OfType<object>().Any())
            {
                NotificationShow.ShowWarningBox("无数据查看");
                return;
            }
            PageDocument document = new PageDocument(new PageReport(new FileInfo(_currentFileLocation + childrenRptName)));
            // The sub-report takes its data from this event; the captured rows are handed back
            // without another fetch.
            document.LocateDataSource += (_, args) =>
            {
                // 此处设置 data 为子报表专用的数据源
                args.Data = currentData;
            };
            // 报表查看窗口
            Window childrenReportViewer = new ChildrenRpt(document, 1.2f);
            childrenReportViewer.Owner = Application.Current.MainWindow;
            childrenReportViewer.SizeToContent = System.Windows.SizeToContent.Width;
            // Modal: the handler does not return until the detail window is closed.
            childrenReportViewer.ShowDialog();
        }

        /// <summary>
        /// Maps a link Action to its detail query, all built from the current _queryModel; an
        /// unknown Action returns null.
        /// </summary>
        private IEnumerable GetData(string action)
        {
            IEnumerable data = null;
            switch (action)
            {
                case "UNITCONSUME":
                    // Unit consumption has its own request model, so period, site and hotel are
                    // copied from _queryModel, the clicked KeyCode becomes SalesMan, and only rows
                    // flagged for sale (YORN.Y) are asked for.
                    data = ReportConnect.SearchUnitConsumptionDetailRptList(new ALMERO.SvcModel.Report.UnitConsumptionDetailRptModel
                    {
                        BeginTime = _queryModel.BeginTime,
                        EndTime = _queryModel.EndTime,
                        SiteCode = _queryModel.SiteCode,
                        HotelCode = _queryModel.HotelCode,
                        IsForSale = (int)YORN.Y,
                        SalesMan = _queryModel.KeyCode
                    });
                    break;
                case "MEMBERCONSUME":
                    data = ReportConnect.GetAchievementOfSalespersonMemberConsumeRpt(_queryModel);
                    break;
                case "MEMBERRECHARGE":
                    data = ReportConnect.GetAchievementOfSalespersonMemberRechargeRpt(_queryModel);
                    break;
                case "RECHARGEGIFT":
                    data = ReportConnect.GetAchievementOfSalespersonMemberRechargeGiftRpt(_queryModel);
                    break;
            }
            return data;
        }
    }
}

/*
 * Shows the per-order analysis report for a date range and a site, without an area filter. The
 * constructor builds a shared OrderAnalysisParamsModel with a seven-day default. It fills the site
 * combo box with a leading "全部" entry whose null SiteCode means all sites, and displays the report
 * straight away. The report's OnLoadData requests are answered by OnLocateDataSource from that
 * same parameter object. QueryMethod validates the date pickers, copies them into it and
 * redisplays.
 */
using ALMERO.Common;
using ALMERO.Common.Report;
using ALMERO.Services;
using ALMERO.SvcModel.Report;
using ALMERO.SvcModel.User;
using MELREVIO.Controls.NotificationShowMessage;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace Report.View
{
    /// <summary>
    /// PerOrderAnalysisReportView.xaml 的交互逻辑
    /// </summary>
    public partial class PerOrderAnalysisReportView : UserControl
    {
        /// <summary>
        /// 报表路径
        /// </summary>
        private const string reportPath = "AR\\PerOrderANLSRpt.rdlx";
        /// <summary>
        /// 报表
        /// </summary>
        private CommReport report = new CommReport();
        /// <summary>
        /// 门店名称
        /// </summary>
        readonly string SiteName;
        /// <summary>
        /// Query object read by both dataset methods; QueryMethod overwrites its properties before
        /// each reload.
        /// </summary>
        readonly OrderAnalysisParamsModel param;

        public PerOrderAnalysisReportView()
        {
            InitializeComponent();
            report.OnLoadData += OnLocateDataSource;
            // AreaCode stays null for the whole life of this view; the range runs from six days
            // before today up to midnight tomorrow, seven days with an exclusive end.
            param = new ALMERO.SvcModel.Report.OrderAnalysisParamsModel
        {
            EndTime = DateTime.Today.AddDays(1),
            StartTime = DateTime.Today.AddDays(-6),
            HotelCode = ALMERO.Common.User.GetUser().HotelCode,
            AreaCode = null
        };
            // The picker shows today because the stored EndTime already points one day past the
            // last included day.
            EndDate.SelectedDate = DateTime.Today;
            BeginDate.SelectedDate = param.StartTime;

            SiteName = ALMERO.Common.User.GetSiteCode().SiteName;
            ObservableCollection<YUSubjectionBusiness> values = ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness()
            {
                BusinessCode = User.GetUser().UserId,
                BusinessType = (Int16)1,
                HotelCode = User.GetUser().HotelCode,
                State = 1
            });
            // The entry with a null SiteCode is inserted first and selected, so the default query
            // spans all sites.
            values.Insert(0, new YUSubjectionBusiness() { SiteName = "全部", SiteCode = null });
            source.ItemsSource = values;
            source.DisplayMemberPath = "SiteName";
            source.SelectedIndex = 0;
            LoadReprot();
        }

        /// <summary>
        /// 报表数据集
        /// </summary>
        private object GetDateData()
        {
            // One-item list holding the live parameters, used by the second dataset to show the
            // criteria.
            List<OrderAnalysisParamsModel> dates = new List<OrderAnalysisParamsModel>
            {
                param
        };
            return dates;
        }

        /// <summary>
        /// 报表数据集
        /// </summary>
        private object GetData()
        {
            return ServiceConnect.ReportConnect.GetPerOrderAnalysis(param);
        }

        /// <summary>
        /// 报表导出
        /// </summary>
        private void ExportMethod(object sender, RoutedEventArgs e)
        {
            report.ExprtOut("客单分析报表");
        }

        /// <summary>
        /// 报表查询
        /// </summary>
        private void QueryMethod(object sender, RoutedEventArgs e)
        {
            // On any failed check, a warning is shown and the previous parameters and report
            // remain.
            if (BeginDate.SelectedDate == null)
            {
                NotificationShow.ShowWarningBox("请选择开始日期！");
                return;
            }
            else if (EndDate.SelectedDate == null)
            {
                NotificationShow.ShowWarningBox("请选择结束日期！");
                return;
            }
            else if (BeginDate.SelectedDate > EndDate.SelectedDate)
            {
                NotificationShow.ShowWarningBox("开始日期不能大于结束日期！");
                return;
            }
            else
            {
                param.StartTime = Convert.ToDateTime(BeginDate.SelectedDate);
                // Adding a day makes the end inclusive: an end day of D becomes midnight at the
                // start of D+1.
                param.EndTime = Convert.ToDateTime(EndDate.SelectedDate).AddDays(1);
                param.SiteCode = (source.SelectedItem as YUSubjectionBusiness).SiteCode;
                LoadReprot();
            }
        }
        /// <summary>
        /// 报表调用
        /// </summary>
        /// <param name="rds">数据集</param>
        private object OnLocateDataSource(ReportDataSet rds)
        {
            // Any other dataset name gets null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return GetData();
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
        /// <summary>
        /// 报表加载
        /// </summary>
        private void LoadReprot()
        {
            report.DisplayReport(this.ReportViewer, reportPath, SiteName);
        }
    }
}

/*
 * Shows the per-order analysis report broken down by table area, filtered by a date range, a site
 * and an area. The constructor fills a shared OrderAnalysisParamsModel with a seven-day default
 * and loads the site and area combo boxes, each headed by a "全部" entry with a null code. It then
 * displays the report at once. When the report raises OnLoadData, OnLocateDataSource answers each
 * dataset from that same parameter object, so QueryMethod only validates the pickers, copies their
 * values into it and redisplays. Changing the site reloads the area list for that site.
 */
using ALMERO.Common;
using ALMERO.Common.Report;
using ALMERO.Services;
using ALMERO.SvcModel.Dining;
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
    /// PerOrderAnalysisAreaReportView.xaml 的交互逻辑
    /// </summary>
    public partial class PerOrderAnalysisAreaReportView : UserControl
    {
        /// <summary>
        /// 报表路径
        /// </summary>
        private const string reportPath = "AR\\PerOrderAreaANLSRpt.rdlx";
        /// <summary>
        /// 报表
        /// </summary>
        private CommReport report = new CommReport();
        /// <summary>
        /// 门店名称
        /// </summary>
        readonly string SiteName;
        /// <summary>
        /// Single query object shared by the constructor, QueryMethod and both dataset methods; the
        /// field is readonly but its properties are rewritten before every reload.
        /// </summary>
        readonly OrderAnalysisParamsModel param;

        public PerOrderAnalysisAreaReportView()
        {
            InitializeComponent();
            report.OnLoadData += OnLocateDataSource;
            // StartTime is six days before today and EndTime is midnight tomorrow, so the default
            // covers seven whole days ending today, with an exclusive end.
            param = new ALMERO.SvcModel.Report.OrderAnalysisParamsModel
        {
            EndTime = DateTime.Today.AddDays(1),
            StartTime = DateTime.Today.AddDays(-6),
            HotelCode = ALMERO.Common.User.GetUser().HotelCode,
            AreaCode = null
        };
            // The end picker shows today rather than param.EndTime, because the stored end is one
            // day past the last selected day.
            EndDate.SelectedDate = DateTime.Today;
            BeginDate.SelectedDate = param.StartTime;
            SiteName = ALMERO.Common.User.GetSiteCode().SiteName;

            ObservableCollection<TableAreaModel> tb = ServiceConnect.SysConnect.SearchTableAreaForList(new TableAreaModel
            {
                IsDelete = 0
            });
            // A leading entry with a null AreaCode stands for every area and is selected by
            // default, matching the null AreaCode already in param.
            tb.Insert(0,
                new TableAreaModel
                {
                    AreaCode = null,
                    AreaName = "全部"
                });

            RegionTypeHost.ItemsSource = tb;
            RegionTypeHost.SelectedIndex = 0;

            ObservableCollection<YUSubjectionBusiness> values = ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness()
            {
                BusinessCode = User.GetUser().UserId,
                BusinessType = (Int16)1,
                HotelCode = User.GetUser().HotelCode,
                State = 1
            });
            // Likewise, the entry with a null SiteCode means all sites.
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
            // Wraps the current parameters in a one-item list so the second dataset can show the
            // selected criteria.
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
            return ServiceConnect.ReportConnect.GetPerOrderAnalysisWithArea(param);
        }

        /// <summary>
        /// 报表导出
        /// </summary>
        private void ExportMethod(object sender, RoutedEventArgs e)
        {
            report.ExprtOut("客单分析报表（按区域）");
        }

        /// <summary>
        /// 报表查询
        /// </summary>
        private void QueryMethod(object sender, RoutedEventArgs e)
        {
            // Checks run in order; any failure shows a warning and leaves param and the displayed
            // report unchanged.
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
                // One day is added so the chosen end day is included: picking day D as the end
                // gives an EndTime of midnight at the start of D+1.
                param.EndTime = Convert.ToDateTime(EndDate.SelectedDate).AddDays(1);
                // With no area selected, the area filter falls back to null, the all-areas value.
                param.AreaCode = ((TableAreaModel)RegionTypeHost.SelectedItem) == null ? null : ((TableAreaModel)RegionTypeHost.SelectedItem).AreaCode;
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
            // Dataset names not matched here get null.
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

        private void SelectBusiness_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Runs only when a previous selection is removed, so the first selection made while
            // the combo box is filled does not trigger a reload.
            if (e.RemovedItems.Count > 0)
            {
                var cbo = source.SelectedItem as YUSubjectionBusiness;
                var cboModel = ServiceConnect.SysConnect.SearchTableAreaForList(new TableAreaModel()
                {
                    HotelCode = User.GetSiteCode().HotelCode,
                    SiteCode = cbo.SiteCode,
                    IsDelete = 0
                });
                // The all-areas entry is offered only under the all-sites choice; for a specific
                // site, the first real area becomes the default.
                if (cbo.SiteName == "全部")
                    cboModel.Insert(0, new TableAreaModel()
                    {
                        AreaName = "全部",
                        AreaCode = null
                    });
                RegionTypeHost.ItemsSource = cboModel;
                RegionTypeHost.DisplayMemberPath = "AreaName";
                RegionTypeHost.SelectedIndex = 0;
            }
        }
    }
}

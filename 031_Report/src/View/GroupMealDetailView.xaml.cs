/*
 * Shows a group-meal detail report filtered by date range, site and group name. The constructor
 * fills par with today's range and the hotel, looks up a site name, fills the site list and
 * displays the report. Displaying makes the report call OnLocateDataSource, which returns detail
 * rows for DataSet1 and a single start/end row for DataSet2. Button_Click copies the trimmed group
 * name, dates and site into par before redisplaying, so par holds the last search.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports;
using ALMERO.Services;
using ALMERO.Common.Report;
using ALMERO.SvcModel.Report;
using ALMERO.SvcModel.User;
using ALMERO.Common;
using System.Linq;
using System.Data;
using Report.ReportCommon;
using GrapeCity.ActiveReports.Viewer.Win;
using Report.ReportModels;
using ALMERO.SvcModel.Dining;
using MELREVIO.Controls.NotificationShowMessage;

namespace Report.View
{
    /// <summary>
    /// 团餐明细视图
    /// </summary>
    public partial class GroupMealDetailView : UserControl
    {
        # region 参数
        //选择的报表模板为AR文件
        private string reportPath = "AR\\GroupMealDetailRpt.rdlx";
        //添加报表
        private CommReport report = new CommReport();
        //站点名称
        string siteName = string.Empty;
        DateTime _bd;
        DateTime _ed;
        /// <summary>
        /// Read by load_data on every display. Changed only by Button_Click and by the empty-picker
        /// reset in OnLocateDataSource.
        /// </summary>
        GroupMealCountReportModel par; //这个类类型参数一定要和frpt那边的匹配，以解析属性
        #endregion
        
        #region 构造函数 初始化和处理
        /// <summary>
        /// 团餐明细构造函数
        /// </summary>
        public GroupMealDetailView()
        {
            // Defaults run from today 00:00 to tomorrow 00:00, for example the 5th 00:00 to the
            // 6th 00:00.
            par = new GroupMealCountReportModel()
            {
                BeginTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day),
                EndTime = DateTime.Now.Date.AddDays(1),
                HotelCode = User.GetUser().HotelCode,
            };
            InitializeComponent();
            // Must be hooked before Load_Reprot for the first display to receive data.
            report.OnLoadData += OnLocateDataSource;

            //得到工作站名称
            siteName = ServiceConnect.SysConnect.SearchBusinessSite(new BusinessSiteInfoModel
            {
                HotelCode = User.GetUser().HotelCode,
                IsDelete = 0
            }).First().SiteName;
            BeginDate.SelectedDate = par.BeginTime;
            EndDate.SelectedDate = par.EndTime;

            var dataSource = ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(
               new YUSubjectionBusiness
               {
                   BusinessCode = User.GetUser().UserId,
                   BusinessType = 1,
                   HotelCode = User.GetUser().HotelCode,
                   State = 1
               });
            // 全部 with a null SiteCode means no site filter.
            dataSource.Insert(0, new YUSubjectionBusiness
            {
                SiteName = "全部",
                SiteCode = null
            });
            source.ItemsSource = dataSource;
            source.DisplayMemberPath = "SiteName";
            source.SelectedIndex = 0;
            // Called after the pickers are set, because the data callback reads them.
            Load_Reprot();
        }
        //加载报表
        void Load_Reprot()
        {
            report.DisplayReport(ReportViewer, reportPath, siteName);
        }

        //加载报表回调函数
        object OnLocateDataSource(ReportDataSet rds)
        {
            _bd = DateTime.Now.Date;
            _ed = DateTime.Now.Date.AddDays(1);
            // Runs on the UI thread and waits. Empty pickers reset both the pickers and par to
            // today-to-tomorrow before the range is copied.
            Dispatcher.Invoke(new Action(() =>
            {
                if (!BeginDate.SelectedDate.HasValue || !EndDate.SelectedDate.HasValue)
                {
                    BeginDate.SelectedDate = DateTime.Now.Date;
                    EndDate.SelectedDate = DateTime.Now.Date.AddDays(1);
                    par.BeginTime = DateTime.Now.Date;
                    par.EndTime = DateTime.Now.Date.AddDays(1);
                }
                _bd = Convert.ToDateTime(BeginDate.SelectedDate);
                _ed = Convert.ToDateTime(EndDate.SelectedDate.Value);
            }));

            // DataSet1 gets detail rows, DataSet2 the date range, and any other dataset gets null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();
            }
            return null;
        }

        /// <summary>
        /// One-item list holding _bd and _ed, returned as the second dataset's data.
        /// </summary>
        private object GetDateData()
        { 
            List<ReportDateModel> rm = new List<ReportDateModel>();
            ReportDateModel data = new ReportDateModel();
            data.StartTime = _bd;
            data.EndTime = _ed;
            rm.Add(data);
            return rm;
        }
        /// <summary>
        /// 加载数据
        /// </summary>
        private object load_data()
        {
            // Same detail service the count report uses for drill-down. Here par's GroupCode is
            // never set, and GroupName comes from the search box.
            return ServiceConnect.ReportConnect.SelectGroupMealDetailRptForList(par);
        }
        #endregion
        #region 按钮减触发函数

        /// <summary>
        /// 导出到Excel
        /// </summary>
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            report.ExprtOut("团餐明细报表", 0);
        }

        /// <summary>
        /// Trims the group name so surrounding spaces do not reach the query, then copies dates and
        /// site and redisplays.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            //根据选择属性重生成报表

            par.GroupName = groupMeal.Text.Trim();

            // Convert.ToDateTime of an empty picker gives DateTime.MinValue.
            par.BeginTime = Convert.ToDateTime(BeginDate.SelectedDate);
            par.EndTime = Convert.ToDateTime(EndDate.SelectedDate);
            par.SiteCode = (source.SelectedItem as YUSubjectionBusiness).SiteCode;
            Load_Reprot();
        }

        #endregion


    }
}

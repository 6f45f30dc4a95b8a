/*
 * Shows a group-meal summary report filtered by date range and site, and opens a detail sub-report
 * when a hyperlink in it is clicked. The constructor sets today's range on par, takes the site
 * name from the hotel's first business site, fills the site list and displays the report once.
 * During display the report calls OnLocateDataSource, which serves the summary rows for DataSet1
 * and a one-row date range for DataSet2. The hyperlink handler writes a GroupCode into the shared
 * par to query details, so Button_Click resets it before a new summary search.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using GrapeCity.ActiveReports.Document;
using System.IO;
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
    /// 团餐统计报表
    /// </summary>
    public partial class GroupMealCountReportView : UserControl
    {
        #region 参数
        //选择的报表模板为AR文件
        private string reportPath = "AR\\GroupMealCountRpt.rdlx";
        //添加报表
        private CommReport report = new CommReport();
        //子报表名称
        private string SubRptName = "GroupMealCountChildRpt.rdlx";
        //站点名称
        string siteName = string.Empty;
        DateTime _bd;
        DateTime _ed;
        /// <summary>
        /// Query model shared by the summary query and the hyperlink's detail query; its GroupCode
        /// is set only by a hyperlink click.
        /// </summary>
        GroupMealCountReportModel par;//这个类类型参数一定要和frpt那边的匹配，以解析属性
        #endregion
        
        #region 构造函数 初始化和处理
        /// <summary>
        /// 团餐统计构造函数
        /// </summary>
        public GroupMealCountReportView()
        {
            // Today 00:00 to tomorrow 00:00; the pickers are set from these same values after
            // InitializeComponent.
            par = new GroupMealCountReportModel()
            {
                BeginTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day),
                EndTime = DateTime.Now.Date.AddDays(1),
                HotelCode = User.GetUser().HotelCode,
            };
            
            InitializeComponent();
            // Subscribed before Load_Reprot so the first display receives data.
            report.OnLoadData += OnLocateDataSource;
            
            //得到工作站名称
            siteName= ServiceConnect.SysConnect.SearchBusinessSite(new BusinessSiteInfoModel
            {
                HotelCode = User.GetUser().HotelCode,
                IsDelete = 0
            }).First().SiteName;
            // First() above throws if the service returns no site for the hotel.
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

            Load_Reprot();
        }

        private void Load_Reprot()
        {
            report.DisplayReport(ReportViewer, reportPath, siteName);
        }

        //加载报表回调函数
        private object OnLocateDataSource(ReportDataSet rds)
        {
            _bd = DateTime.Now.Date;
            _ed = DateTime.Now.Date.AddDays(1);
            // Reads the pickers on the UI thread. If either is empty, both the pickers and par are
            // reset to today-to-tomorrow, so the query and the date dataset match.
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

            // DataSet1 gets summary rows, DataSet2 the date range, and any other dataset gets
            // null.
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
            // Queried with par's current dates, site and GroupCode.
            return ServiceConnect.ReportConnect.SelectGroupMealCountRptForList(par);
        }

        #endregion

        #region 按钮减触发函数

        /// <summary>
        /// 导出到Excel
        /// </summary>
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {

            report.ExprtOut("团餐统计报表", 0);
        }

        /// <summary>
        /// Clears any GroupCode left by an earlier hyperlink so the summary query does not carry
        /// it, then copies dates and site into par and redisplays.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            //根据选择属性重生成报表

            par.GroupCode = null;
            // Convert.ToDateTime of an empty picker gives DateTime.MinValue.
            par.BeginTime = Convert.ToDateTime(BeginDate.SelectedDate);
            par.EndTime = Convert.ToDateTime(EndDate.SelectedDate);
            par.SiteCode = (source.SelectedItem as YUSubjectionBusiness).SiteCode;
            Load_Reprot();
        }


        /// <summary>
        /// 报表超链接事件
        /// </summary>
        private void ReportViewer_HyperLink(object sender, HyperLinkEventArgs e)
        {
            //获取超链接
            string link = e.HyperLink;
            // Empty links are ignored; otherwise Handled is set so the viewer does not process the
            // link itself.
            if (string.IsNullOrWhiteSpace(link)) return;
            e.Handled = true;
            //得到连接的字典属性
            Dictionary<object, object> dic = CommStaticMethod.HyperLinkToDictionary(link);

            //根据里面某个属性得到相应值
            string GroupCode = dic[@"GroupCode"] as string;

            //把属性给报表参数 进行二次查询
            par.GroupCode = GroupCode;
            // Reuses par, so the detail query keeps the current dates and site plus this link's
            // GroupCode, and par keeps that GroupCode afterwards.
            List<GroupMealCountReportModel> data = ServiceConnect.ReportConnect.SelectGroupMealDetailRptForList(par);
            // An empty result shows a warning instead of opening an empty sub-report.
            if (data.OfType<object>().Any() == false)
            {
                NotificationShow.ShowWarningBox("无数据查看");
                return;
            }
            //创建子报表对象
            //构造函数参数为AR的路径
            PageDocument crp = new PageDocument(new PageReport(new FileInfo(AppDomain.CurrentDomain.BaseDirectory + "AR\\" + SubRptName)));
            crp.LocateDataSource += (_, args) => { args.Data = data; };
            ChildrenRpt cr = new ChildrenRpt(crp,1.2f);
            // Owned by the main window and shown modally, so it blocks until closed; its width
            // sizes to the report.
            cr.Owner = Application.Current.MainWindow;

            cr.SizeToContent = SizeToContent.Width;
            cr.ShowDialog();
        }
        #endregion
    }
}

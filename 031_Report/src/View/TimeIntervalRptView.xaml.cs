/*
 * Shows a report with one row per hour interval, filtered by a date range, a begin and end hour
 * and a site. The constructor puts today in both pickers, wires the CommReport load callback,
 * takes the first business site's name, fills the site combo and renders. Button_Click copies the
 * hour boxes, dates and site into par and re-renders; OnLocateDataSource adds the hour window to
 * the picked days for the date-range row and serves rows queried from par, each with a readable
 * interval label. The end picker holds the last day included, and one day is added only when it is
 * copied into par.EndTime.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using ALMERO.Common;
using ALMERO.Common.Report;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.Report;
using ALMERO.SvcModel.User;
using ALMERO.SvcModel.Dining;
using Report.ReportModels;

namespace Report.View
{
    /// <summary>
    /// TimeIntervalRptView.xaml 的交互逻辑
    /// </summary>
    public partial class TimeIntervalRptView : UserControl
    {
        String reportPath = "AR\\TimeIntervalRpt.rdlx";//报表路径
        CommReport report = new CommReport();//Commreport类
        string siteName= string.Empty;
        DateTime _bd;//开始时间
        DateTime _ed;//截至时间
        YUAccounts par = new YUAccounts //查询条件
        {
            BeginTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day),//开始日期
            EndTime = DateTime.Now.Date.AddDays(1),//开始日期+1
            HotelCode = User.GetUser().HotelCode,//Code
            BeginTimeHoure=0,
            EndTimeHoure=23
        };
       
        public TimeIntervalRptView()
        {
            InitializeComponent();
            this.BeginDate.SelectedDate = par.BeginTime;
            // Both pickers show today because the end picker is an inclusive day; Button_Click
            // adds the extra day.
            this.EndDate.SelectedDate = par.BeginTime;
            report.OnLoadData += new LoadDataDelegate(OnLocateDataSource);
            var bsModel = ServiceConnect.SysConnect.SearchBusinessSite(new BusinessSiteInfoModel { HotelCode = User.GetUser().HotelCode, IsDelete = 0 }).First();
            siteName = bsModel.SiteName;
            var source = ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness
            {
                BusinessCode = User.GetUser().UserId,
                HotelCode = User.GetUser().HotelCode,
                BusinessType = Convert.ToInt16(SiteRemoteType.SiteRemotePoint),//销售点 1
                State = Convert.ToInt32(SiteMonitorState.SiteMonitorStateOpen)//营业场所状态
            });
            source.Insert(0, new YUSubjectionBusiness {SiteName = "全部",SiteCode = null});
            this.source.ItemsSource =source;
            this.source.DisplayMemberPath = "SiteName";
            this.source.SelectedIndex = 0;
            Load_Reprot();
        }
        private void Load_Reprot()
        {
            report.DisplayReport(ReportViewer, reportPath, siteName);
        }
        /// <summary>
        /// 绑定报表数据
        /// </summary>
        /// <returns></returns>
        private object OnLocateDataSource(ReportDataSet rds)
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                if (BeginDate.SelectedDate == null || EndDate.SelectedDate == null)//未选择时间即为查询当天
                {
                    BeginDate.SelectedDate = DateTime.Now.Date;
                    EndDate.SelectedDate = DateTime.Now.Date;
                    // par gets the full day, while its hour fields keep their last values.
                    par.BeginTime = DateTime.Now.Date;
                    par.EndTime = DateTime.Now.Date.AddDays(1);
                }
                // The hour controls are added to the picked days: begin hour 8 and end hour 17 on
                // day D give D 08:00 to D 18:00, so _ed is exclusive.
                _bd = Convert.ToDateTime(BeginDate.SelectedDate.Value.AddHours((int)this.BeginTimeHoure.Value));//查询开始时间
                _ed = Convert.ToDateTime(EndDate.SelectedDate.Value.AddHours((int)this.EndTimeHoure.Value+1));//查询截至时间
            }));
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();
            }
            return null;
        }
        /// <summary>
        /// 日期数据
        /// </summary>
        /// <returns></returns>
        private object GetDateData()
        {
            var list = new List<ReportDateModel>();
            var dat = new ReportDateModel { StartTime = _bd, EndTime = _ed };
            list.Add(dat);
            return list;
        }
        /// <summary>
        /// 加载数据
        /// </summary>
        /// <returns></returns>
        private object load_data()
        {
            var list = ServiceConnect.ReportConnect.SelectTimeIntervalForList(par);
            foreach (var model in list)
            {
                // Labels the whole hour without zero padding: interval 9 becomes 9:00:00-9:59:59.
                model.StrTimeInterval = model.TimeInterval.ToString() + ":00:00-" + model.TimeInterval.ToString() + ":59:59";
            }
            return list;
        }

      
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            report.ExprtOut("时段分析报表");
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // int.Parse throws FormatException if the box text is not a whole number; these read
            // the boxes' Text, while OnLocateDataSource reads their Value.
            par.BeginTimeHoure = int.Parse(this.BeginTimeHoure.Text.Trim());
            par.EndTimeHoure = int.Parse(this.EndTimeHoure.Text.Trim());
            // An empty begin picker gives DateTime.MinValue.
            par.BeginTime = Convert.ToDateTime(BeginDate.SelectedDate);
            // One day is added to the inclusive end day: day D becomes D+1 00:00, and an empty
            // picker gives MinValue plus one day.
            par.EndTime = Convert.ToDateTime(EndDate.SelectedDate.GetValueOrDefault().AddDays(1));
            par.SiteCode = (this.source.SelectedItem as YUSubjectionBusiness).SiteCode;
            Load_Reprot();
        }
    }
}

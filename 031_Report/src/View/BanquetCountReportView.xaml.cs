/*
 * Shows a banquet sales report in an ActiveReports viewer, filtered by date range, order number
 * and business site. The constructor fills the par model with today's range and the hotel code,
 * loads the site list with an "all" entry, and renders the report once. CommReport calls
 * OnLocateDataSource for each dataset: the main rows come from the report service using par, and
 * the date heading comes from the picker values read on the UI thread. A query click copies the
 * pickers, order number and site into par and renders the report again.
 */
using ALMERO.Common;
using ALMERO.Common.Report;
using ALMERO.Services;
using ALMERO.SvcModel.Report;
using GrapeCity.ActiveReports.Viewer.Win;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Report.View
{
    /// <summary>
    /// BanquetCountReportView.xaml 的交互逻辑
    /// </summary>
    public partial class BanquetCountReportView : UserControl
    {
        private string reportPath;
        private CommReport report;
        private string siteName;
        private DateTime _bd;
        private DateTime _ed;
        /// <summary>
        /// Holds the filters from the last query click and is sent unchanged to the service; the
        /// pickers are copied into it only in Button_Click.
        /// </summary>
        private BanquetCountReportModel par;

        public BanquetCountReportView()
        {
            reportPath = @"AR\BanquetCountRpt.rdlx";
            report = new CommReport();
            siteName = String.Empty;
            // The default range runs from today at midnight to tomorrow at midnight, e.g. a load
            // on the 5th queries from the 5th 00:00 up to the 6th 00:00.
            par = new BanquetCountReportModel()
            {
                BeginTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day),
                EndTime = DateTime.Now.Date.AddDays(1),
                HotelCode = User.GetUser().HotelCode,
            };
            InitializeComponent();
            // Subscribed before Load_Reprot at the end of the constructor, so the first render
            // pulls its data through OnLocateDataSource.
            report.OnLoadData += OnLocateDataSource;
            // The report's site name is taken from the first undeleted business site of the hotel;
            // First throws if the search returns no site.
            siteName = ServiceConnect.SysConnect.SearchBusinessSite(new ALMERO.SvcModel.Dining.BusinessSiteInfoModel() { HotelCode = User.GetUser().HotelCode, IsDelete = 0 }).First().SiteName;
            BeginDate.SelectedDate = par.BeginTime;
            EndDate.SelectedDate = par.EndTime;

            var itemList = ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new ALMERO.SvcModel.User.YUSubjectionBusiness()
            {
                BusinessCode = User.GetUser().UserId,
                BusinessType = (short)EnumList.YUBusinessType.POS,
                HotelCode = User.GetUser().HotelCode,
                State = (int)EnumList.YUState.Enable
            });
            // The "all" entry has a null SiteCode and is selected by default, so the first query
            // has no site value.
            itemList.Insert(0, new ALMERO.SvcModel.User.YUSubjectionBusiness() { SiteName = "全部", SiteCode = null });
            this.source.ItemsSource = itemList;
            this.source.DisplayMemberPath = "SiteName";
            this.source.SelectedIndex = 0;
            Load_Reprot();
        }
        private void Load_Reprot()
        {
            report.DisplayReport(ReportViewer, reportPath, siteName);
        }
        private object OnLocateDataSource(ReportDataSet param)
        {
            //修改为当天的时间
            _bd = DateTime.Now.Date;
            _ed = DateTime.Now.Date.AddDays(1);
            //在界面线程中读取查询条件
            this.Dispatcher.Invoke((Action)(() =>
            {
                if (BeginDate.SelectedDate == null || EndDate.SelectedDate == null)
                {
                    BeginDate.SelectedDate = DateTime.Now.Date;
                    EndDate.SelectedDate = DateTime.Now.Date.AddDays(1);
                    par.BeginTime = DateTime.Now.Date;
                    par.EndTime = DateTime.Now.Date.AddDays(1);
                }
                // The heading dates are read from the pickers at load time, while the data uses
                // par from the last click; the two match only if the pickers were not changed
                // since.
                _bd = Convert.ToDateTime(BeginDate.SelectedDate);
                // The end date is used as picked, with no day added.
                _ed = Convert.ToDateTime(EndDate.SelectedDate.Value);
            }));

            // Dataset names must match those in the report definition; any other pair gets null.
            if (param.DataSource == "DataSource1" && param.DataSet == "DataSet1")
            {
                return load_data();
            }
            else if (param.DataSource == "DataSource1" && param.DataSet == "DataSet2")
            {
                return GetDateData();
            }

            return null;
        }

        private object GetDateData()
        {
            var result = new List<Report.ReportModels.ReportDateModel>();
            Report.ReportModels.ReportDateModel date = new Report.ReportModels.ReportDateModel();
            date.StartTime = _bd;
            date.EndTime = _ed;
            result.Add(date);
            return result;
        }

        //加载数据
        private object load_data()
        {
            return ServiceConnect.ReportConnect.SelectBanquetCountRptForList(par);
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            report.ExprtOut("宴席销售报表");
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Both dates are passed as picked; the default end picker shows tomorrow, so the first
            // range covers today.
            par.BeginTime = Convert.ToDateTime(BeginDate.SelectedDate);
            // An empty begin or end picker converts to DateTime.MinValue; OnLocateDataSource
            // then resets both pickers and par to today.
            par.EndTime = Convert.ToDateTime(EndDate.SelectedDate);
            par.OrderNo = this.txtOrderNo.Text.Trim();
            // The cast gives null for an item of another type, and the "all" entry sends a null
            // SiteCode.
            par.SiteCode = (this.source.SelectedItem as ALMERO.SvcModel.User.YUSubjectionBusiness).SiteCode;
            Load_Reprot();
        }
    }
}

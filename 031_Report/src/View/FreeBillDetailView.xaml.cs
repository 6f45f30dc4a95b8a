/*
 * Shows the free-bill detail report for a date range, table number, creator name and site. The
 * constructor fills the date and site pickers from the defaults in par and displays the report.
 * The report then calls back into OnLocateDataSource for its datasets. Button_Click copies the
 * filters into par and redisplays the report, and load_data sends par to the report service.
 */
using ALMERO.SvcModel.User;
using ALMERO.Common;
using ALMERO.Common.Report;
using Report.ReportModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.Dining;

namespace Report.View
{
    /// <summary>
    /// FreeBillDetailView.xaml 的交互逻辑
    /// </summary>
    public partial class FreeBillDetailView : UserControl
    {
        private string reportPath = @"AR\FreeDetailRpt.rdlx";
        ALMERO.Common.Report.CommReport report = new ALMERO.Common.Report.CommReport();
        string siteName = string.Empty;
        DateTime _bd;
        DateTime _ed;
        /// <summary>
        /// Defaults cover today's midnight through tomorrow's midnight. Button_Click is the only
        /// place that overwrites them.
        /// </summary>
        YUAccounts par = new YUAccounts()
        {
            BeginTime = System.DateTime.Now.Date,
            EndTime = DateTime.Now.Date.AddDays(+1),
            HotelCode = User.GetUser().HotelCode
        };
        public FreeBillDetailView()
        {
            InitializeComponent();
            report.OnLoadData += new LoadDataDelegate(OnLocateDataSource);
            // The title uses the name of the first business site returned for the hotel, not the
            // site picked in the filter.
            var site =
                ServiceConnect.SysConnect.SearchBusinessSite(new BusinessSiteInfoModel()
                {
                    HotelCode = User.GetUser().HotelCode,
                    IsDelete = 0,
                }).First();
            siteName = site.SiteName;
            BeginDate.SelectedDate = par.BeginTime;
            EndDate.SelectedDate = par.EndTime;


            var Sites = ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness()
            {
                BusinessCode = User.GetUser().UserId,
                BusinessType = (short)BusinessType.Site,
                HotelCode = User.GetUser().HotelCode,
                State = (int)EnableStatus.Enable
            });
            // The "全部" entry has a null SiteCode, which Button_Click passes on unchanged as "no
            // site filter".
            Sites.Insert(0, new YUSubjectionBusiness() { SiteName = "全部", SiteCode = null });
            source.ItemsSource = Sites;
            source.DisplayMemberPath = "SiteName";
            source.SelectedIndex = 0;

            Load_Reprot();
        }
        private void Load_Reprot()
        {
            report.DisplayReport(ReportViewer, reportPath, siteName);
        }
        /// <summary>
        /// Reads the pickers on the UI thread through the synchronous Dispatcher.Invoke, so _bd and
        /// _ed are ready before GetDateData builds the date header. Each dataset name maps to its
        /// own loader; any other name gets null.
        /// </summary>
        private object OnLocateDataSource(ReportDataSet rds)
        {
            _bd = DateTime.Now.Date;
            _ed = DateTime.Now.Date.AddDays(+1);
            this.Dispatcher.Invoke(new Action(
                () =>
                {
                    if (!BeginDate.SelectedDate.HasValue || !EndDate.SelectedDate.HasValue)
                    {
                        BeginDate.SelectedDate = DateTime.Now.Date;
                        EndDate.SelectedDate = DateTime.Now.Date.AddDays(+1);
                    }
                    _bd = Convert.ToDateTime(BeginDate.SelectedDate.Value);
                    _ed = Convert.ToDateTime(EndDate.SelectedDate.Value);

                }));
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
        private object GetDateData()
        {
            var models = new List<ReportDateModel>();
            models.Add(new ReportDateModel() { StartTime = _bd, EndTime = _ed });
            return models;
        }
        private object load_data()
        {
            // Queries with par as Button_Click last set it. The picker values read in
            // OnLocateDataSource only reach the date header.
            return ServiceConnect.ReportConnect.SelectFreeBilDetailForList(par);
        }
        #region 打印Excel相关
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            //报表导出表名
            report.ExprtOut("免单明细表", 0);
        }
        #endregion
        #region  查询

        /// <summary>
        /// Missing dates fall back to today through tomorrow. Table number and creator name are
        /// trimmed before they are stored.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            par.TableNumber = tabelNumber.Text.Trim();
            if (!BeginDate.SelectedDate.HasValue || !EndDate.SelectedDate.HasValue)
            {
                BeginDate.SelectedDate = DateTime.Now.Date;
                EndDate.SelectedDate = DateTime.Now.Date.AddDays(+1);
            }
            par.BeginTime = Convert.ToDateTime(BeginDate.SelectedDate.Value);
            par.EndTime = Convert.ToDateTime(EndDate.SelectedDate.Value);
            par.CreaterName = user.Text.Trim();
            par.SiteCode = (source.SelectedItem as YUSubjectionBusiness).SiteCode;
            //报表Datatable加载数据
            Load_Reprot();
        }
        #endregion
    }
}

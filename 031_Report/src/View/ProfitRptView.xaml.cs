/*
 * Shows a profit report for a date range and either one site or every site returned for the
 * current user. Field initialisation gives a ProfitRptModel covering today only, and the
 * date-change handlers copy the picker values into it. The site is read from the combo box each
 * time the report requests data. The constructor records each listed site code in SiteCodeList
 * before adding the all-sites entry, so the all choice can be turned into an explicit list.
 * btnSearch_Click simply redisplays the report without checking the dates.
 */
using ALMERO.Common;
using ALMERO.Common.Report;
using ALMERO.Services;
using ALMERO.SvcModel.Report;
using ALMERO.StockManage.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Report.View
{
    /// <summary>
    /// ProfitRptView.xaml 的交互逻辑
    /// </summary>
    public partial class ProfitRptView : UserControl
    {
        /// <summary>
        /// 报表路径
        /// </summary>
        private string reportPath = "AR\\ProfitRpt.rdlx";
        /// <summary>
        /// 报表
        /// </summary>
        private CommReport report = new CommReport();
        /// <summary>
        /// 门店名称
        /// </summary>
        readonly string siteName;

        /// <summary>
        /// BeginTime is today at midnight and EndTime is midnight tomorrow; AddSeconds(0) leaves
        /// the value unchanged.
        /// </summary>
        readonly ProfitRptModel Par = new ProfitRptModel()
        {
            HotelCode = User.GetSiteCode().HotelCode,
            BeginTime = DateTime.Now.Date,
            EndTime = DateTime.Now.Date.AddDays(1).AddSeconds(0)
        };
        public ProfitRptView()
        {
            InitializeComponent();
            report.OnLoadData += OnLocateDataSource;
            siteName = User.GetSiteCode().SiteName;

            bt.SelectedDate = DateTime.Now.Date;
            // Unlike the per-order views, the end picker value becomes EndTime directly with no
            // day added, so it shows tomorrow by default.
            et.SelectedDate = DateTime.Now.Date.AddDays(1);

            ObservableCollection<ALMERO.SvcModel.User.YUSubjectionBusiness> values = ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new ALMERO.SvcModel.User.YUSubjectionBusiness()
            {
                BusinessCode = User.GetUser().UserId,
                BusinessType = (Int16)1,
                HotelCode = User.GetUser().HotelCode,
                State = 1
            });
            // Collected before the null-code "全部" entry is inserted, so the list holds only real
            // site codes.
            values.ToList().ForEach(x => { SiteCodeList.Add(x.SiteCode); });
            values.Insert(0, new ALMERO.SvcModel.User.YUSubjectionBusiness() { SiteName = "全部", SiteCode = null });
            source.ItemsSource = values;
            source.DisplayMemberPath = "SiteName";
            source.SelectedIndex = 0;
            Load_Reprot();
        }
        private void Load_Reprot()
        {
            report.DisplayReport(this.ReportViewer, reportPath, siteName);
        }
        /// <summary>
        /// 报表调用
        /// </summary>
        /// <param name="rds">数据集</param>
        private object OnLocateDataSource(ReportDataSet rds)
        {
            // Dispatcher.Invoke reads the combo box synchronously on the thread that owns it,
            // whichever thread raised the data request.
            this.Dispatcher.Invoke(new Action(() =>
            {
                string _s = (source.SelectedItem as ALMERO.SvcModel.User.YUSubjectionBusiness).SiteCode;
                if (_s == null)
                {
                    // Builds a quoted, comma-separated list: codes A and B give 'A','B'; an empty
                    // list gives two single quotes.
                    Par.SiteCode = "'" + string.Join("','", SiteCodeList) + "'";
                }
                else
                {
                    // A single site is quoted the same way, giving 'X' for code X.
                    Par.SiteCode = "'" + _s + "'";
                }
            }));
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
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
        private object load_data()
        {
            ProfitRptModel restl = ServiceConnect.ReportConnect.SelectProfitRpt(Par);

            // The service returns one model, which is wrapped in a list for the report dataset.
            return new List<ProfitRptModel>() { restl };
        }


        private object GetDateData()
        {
            // Copies the current range into a ReportDateModel so the second dataset can display
            // it.
            List<ReportDateModel> dates = new List<ReportDateModel>();
            ReportDateModel model = new ReportDateModel();
            model.StartTime = (DateTime)Par.BeginTime;
            model.EndTime = (DateTime)Par.EndTime;
            dates.Add(model);
            return dates;
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            report.ExprtOut("利润表");
        }

        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            Load_Reprot();
        }

        private void et_SelectedDateChanged(object sender, EventArgs e)
        {
            Par.EndTime = Convert.ToDateTime(et.SelectedDate);
        }

        private void bt_SelectedDateChanged(object sender, EventArgs e)
        {
            Par.BeginTime = Convert.ToDateTime(bt.SelectedDate);
        }

        public List<string> SiteCodeList
        {
            get
            {
                // The list is created empty on first read, and again after the setter assigns
                // null.
                return _siteCodeList == null ? (_siteCodeList = new List<string>()) : _siteCodeList;
            }
            set { _siteCodeList = value; }
        }

        private List<string> _siteCodeList;
    }
}

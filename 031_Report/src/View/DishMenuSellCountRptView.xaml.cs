/*
 * Shows a dish sales-count report in a report viewer, filtered by date range, dish name and
 * business site. The constructor loads the current user's sites and keeps their codes for the
 * all-sites case. It then hooks OnLocateDataSource to the report's load event and renders once. On
 * each render the report calls OnLocateDataSource per dataset: the sales rows are built from par
 * and _siteCode, while the date-range row reads the pickers directly. Par is filled only by the
 * search button and _siteCode only by the site combo, so changes take effect on the next render.
 */
using ALMERO.Common;
using ALMERO.Common.Report;
using ALMERO.SvcModel.Report;
using ALMERO.SvcModel.User;
using MELREVIO.Shared;
using MahApps.Metro.Controls;
using Report.ReportModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Report.View
{
    /// <summary>
    /// DishMenuSellCountRptView.xaml 的交互逻辑
    /// </summary>
    public partial class DishMenuSellCountRptView : UserControl
    {
        private string reportPath = @"AR\DishMenuSellCountRpt.rdlx";
        private CommReport report = new CommReport();
        private string siteName = string.Empty;

        public DishMenuSellCountRptView()
        {
            // Default range runs from today's midnight to tomorrow's midnight; opened on the 5th
            // at 14:30 it covers the 5th 00:00 to the 6th 00:00.
            par = new DishMenuSellCountRptModel()
            {
                BeginTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day),
                EndTime = DateTime.Now.Date.AddDays(1),
                HotelCode = User.GetUser().HotelCode
            };
            InitializeComponent();
            BeginDate.SelectedDate = par.BeginTime;
            EndDate.SelectedDate = par.EndTime;
            // Lists the sites linked to this user in the current hotel, limited to BusinessType 1
            // and State 1.
            BusinessSiteInfoList = ALMERO.Services.ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness()
            {
                BusinessCode = User.GetUser().UserId,
                BusinessType = 1,
                HotelCode = User.GetUser().HotelCode,
                State = 1
            });
            // Codes are collected before the placeholder is inserted, so SiteCodeList holds only
            // real site codes, and the all-sites query expands to this list.
            BusinessSiteInfoList.ToList().ForEach(x => SiteCodeList.Add(x.SiteCode));
            // Placeholder at index 0 with a null SiteCode; choosing it sets _siteCode to null,
            // which load_data treats as all sites.
            BusinessSiteInfoList.Insert(0, new YUSubjectionBusiness()
            {
                SiteName = "全部",
                SiteCode = null
            });
            this.SiteCombox.ItemsSource = BusinessSiteInfoList;
            // Subscribed before Load_Reprot so that the first render already gets its data through
            // OnLocateDataSource.
            report.OnLoadData += OnLocateDataSource;
            // First() throws if the search returns no undeleted business site; the first site's
            // name is passed to DisplayReport on every render.
            siteName = ALMERO.Services.ServiceConnect.SysConnect.SearchBusinessSite(new ALMERO.SvcModel.Dining.BusinessSiteInfoModel()
            {
                HotelCode = User.GetUser().HotelCode,
                IsDelete = 0
            }).First().SiteName;
            Load_Reprot();
            _isLoad = true;
        }

        private DateTime _bd;
        private DateTime _ed;

        private bool _isLoad;

        private DishMenuSellCountRptModel par;

        private ObservableCollection<YUSubjectionBusiness> _businessSiteInfoList;
        public ObservableCollection<YUSubjectionBusiness> BusinessSiteInfoList
        {
            get
            {
                // Created on first read, so the getter never returns null.
                return _businessSiteInfoList ?? (_businessSiteInfoList = new ObservableCollection<YUSubjectionBusiness>());
            }
            set
            {
                _businessSiteInfoList = value;
            }
        }

        private List<string> _siteCodeList;
        public List<string> SiteCodeList
        {
            get
            {
                return _siteCodeList ?? (SiteCodeList = new List<string>());
            }
            set
            {
                _siteCodeList = value;
            }
        }

        private string _siteCode;

        private void Load_Reprot()
        {
            report.DisplayReport(ReportViewer, reportPath, siteName);
        }

        /// <summary>
        /// The report calls this for each dataset it needs. Dispatcher.Invoke runs synchronously on
        /// the UI thread, so _bd and _ed are set from the pickers before the dataset branch below
        /// runs. If either picker is empty, both pickers and par's dates are reset to the
        /// today-to-tomorrow default.
        /// </summary>
        private object OnLocateDataSource(ReportDataSet rds)
        {
            _bd = DateTime.Now.Date; _ed = DateTime.Now.Date.AddDays(1);
            this.Dispatcher.Invoke(new Action(() =>
            {
                if (BeginDate.SelectedDate == null || EndDate.SelectedDate == null)
                {
                    BeginDate.SelectedDate = DateTime.Now.Date;
                    EndDate.SelectedDate = DateTime.Now.Date.AddDays(1);
                    par.BeginTime = DateTime.Now.Date;
                    par.EndTime = DateTime.Now.Date.AddDays(1);
                }
                _bd = Convert.ToDateTime(BeginDate.SelectedDate);
                _ed = Convert.ToDateTime(EndDate.SelectedDate.Value);
            }));
            // DataSet1 gets the rows from the sales-count service and DataSet2 a one-row date
            // range; any other dataset gets null.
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
        /// One-row list carrying the range currently shown in the pickers, which can differ from
        /// par's range if the pickers changed after the last search.
        /// </summary>
        private object GetDateData()
        {
            List<ReportDateModel> li = new List<ReportDateModel>();
            li.Add(new ReportDateModel() { StartTime = _bd, EndTime = _ed });
            return li;
        }
        private object load_data()
        {
            string siteCodes = "";
            // Builds a quoted, comma-separated code string: with all sites and codes S1 and S2 it
            // gives 'S1','S2', and a single site S1 gives 'S1'.
            if (_siteCode == null)
            {
                siteCodes = "'" + string.Join("','", SiteCodeList) + "'";
            }
            else
            {
                siteCodes = "'" + _siteCode + "'";
            }
            par.SiteCode = siteCodes;
            return ALMERO.Services.ServiceConnect.ReportConnect.SelectDihsMenuSellCountForList(par);
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            report.ExprtOut("套餐销售报表");
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Convert.ToDateTime on an empty begin picker yields DateTime.MinValue, while an empty
            // end picker falls back to tomorrow's midnight.
            par.BeginTime = Convert.ToDateTime(BeginDate.SelectedDate);
            par.EndTime = EndDate.SelectedDate ?? DateTime.Now.Date.AddDays(1);
            par.DishName = txtDishName.Text.Trim();
            Load_Reprot();
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only the first newly selected item is used; the new site takes effect on the next
            // render, not immediately.
            var item = e.AddedItems[0] as YUSubjectionBusiness;
            _siteCode = item.SiteCode;
        }
    }
}

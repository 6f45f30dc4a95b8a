/*
 * Shows the surcharge detail report, filtered by date range, table area, surcharge type and site,
 * and exports it. The constructor presets the pickers to today through tomorrow and fills the
 * area, surcharge-type and site combos, each with an all entry at index 0. It then shows the
 * report using Par's initial values. Search copies the pickers and combos into Par and redisplays
 * the report. The report's data-load handler reads the pickers into _bd and _ed for the DataSet2
 * date row, while DataSet1 is queried with Par. Changing the site reloads the area combo for that
 * site, and SurchargeTypeModel supplies the type choices.
 */
using ALMERO.Common.Report;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.Report;
using ALMERO.SvcModel.User;
using Report.ReportModels;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Report.View
{
    /// <summary>
    /// SurChargeDetailView.xaml 的交互逻辑
    /// </summary>
    public partial class SurchargeDetailView : UserControl
    {
        private string reportPath = "AR\\SurchargeDetailRpt.rdlx";
        CommReport report = new CommReport();

        string siteName;
        /// <summary>
        /// _bd and _ed feed only the date row and are refreshed from the pickers on every data
        /// request, so they can differ from Par's times until Search is clicked.
        /// </summary>
        private DateTime _bd;
        private DateTime _ed;
        /// <summary>
        /// Until Search is clicked the query runs with these defaults, today 00:00 to tomorrow
        /// 00:00, with area, type and site not assigned.
        /// </summary>
        ALMERO.SvcModel.Report.SurchargeDetailModel Par = new SurchargeDetailModel
        {
            HotelCode = ALMERO.Common.User.GetSiteCode().HotelCode,
            StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day),
            EntTime = DateTime.Now.Date.AddDays(1).AddSeconds(0),
        };

        public SurchargeDetailView()
        {
            InitializeComponent();
            report.OnLoadData += OnLocateDataSource;
            siteName = ALMERO.Common.User.GetSiteCode().SiteName;

            this.BeginDate.SelectedDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            this.EndDate.SelectedDate = DateTime.Now.Date.AddDays(1).AddSeconds(0);

            //绑定区域
            var areaList = ALMERO.Services.ServiceConnect.SysConnect.SearchTableAreaForList(new TableAreaModel { HotelCode = ALMERO.Common.User.GetSiteCode().HotelCode, IsDelete = (int)ALMERO.SvcModel.Dining.EnumDbType.YNFlag.N });
            areaList.Insert(0, new TableAreaModel { AreaName = "全部", AreaCode = null });
            this.ComAreaName.ItemsSource = areaList;
            this.ComAreaName.DisplayMemberPath = "AreaName";
            this.ComAreaName.SelectedIndex = 0;

            //绑定附加费类型
            var surchargeType = new List<SurchargeTypeModel>();
            // The all-types entry has a null Code, which Search copies into Par.DishFlag, and the
            // other four pair a label with a DishBillTypeFlag value.
            surchargeType.Insert(0, new SurchargeTypeModel { Name = "全部", Code = null });
            surchargeType.Insert(1, new SurchargeTypeModel { Name = "服务费", Code = (int)ALMERO.SvcModel.Dining.EnumDbType.DishBillTypeFlag.ServeCharge });
            surchargeType.Insert(2, new SurchargeTypeModel { Name = "补最低消费", Code = (int)ALMERO.SvcModel.Dining.EnumDbType.DishBillTypeFlag.LeastMonRepair });
            surchargeType.Insert(3, new SurchargeTypeModel { Name = "配送费", Code = (int)ALMERO.SvcModel.Dining.EnumDbType.DishBillTypeFlag.DistributionFlag });
            surchargeType.Insert(4, new SurchargeTypeModel { Name = "打包费", Code = (int)ALMERO.SvcModel.Dining.EnumDbType.DishBillTypeFlag.PackingFlag });
            this.ComSurchargeType.ItemsSource = surchargeType;
            this.ComSurchargeType.DisplayMemberPath = "Name";
            this.ComSurchargeType.SelectedIndex = 0;

            //绑定门店数据
            var list = ALMERO.Services.ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness
            {
                BusinessCode = ALMERO.Common.User.GetUser().UserId,
                BusinessType = (int)ALMERO.SvcModel.User.EnumDbType.YUSubjectionBusinessType.Site,
                HotelCode = ALMERO.Common.User.GetUser().HotelCode,
                State = (int)ALMERO.SvcModel.User.EnumDbType.SubjectionBusinessState.Enable,
            });
            list.Insert(0, new YUSubjectionBusiness { SiteName = "全部", SiteCode = null });
            source.ItemsSource = list;
            source.DisplayMemberPath = "SiteName";
            source.SelectedIndex = 0;
            Load_Reprot();
        }
        private void Load_Reprot()
        {
            report.DisplayReport(ReportViewer, reportPath, siteName);
        }
        private object OnLocateDataSource(ReportDataSet rds)
        {
            this._bd = DateTime.Now.Date;
            this._ed = DateTime.Now.Date.AddDays(1).AddSeconds(0);
            this.Dispatcher.Invoke(new Action(() =>
            {
                // An empty picker is reset to today through tomorrow on the UI thread, so the
                // conversions below see a date.
                if (!BeginDate.SelectedDate.HasValue || !EndDate.SelectedDate.HasValue)
                {
                    BeginDate.SelectedDate = DateTime.Now.Date;
                    EndDate.SelectedDate = DateTime.Now.Date.AddDays(1).AddSeconds(0);
                }
                this._bd = Convert.ToDateTime(BeginDate.SelectedDate);
                // Example: pickers at day D and D+1 give _bd = D 00:00 and _ed = D+1 00:00, and
                // adding zero days and seconds leaves the value unchanged.
                this._ed = Convert.ToDateTime(EndDate.SelectedDate.Value.AddDays(0).AddSeconds(0));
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
        private object load_data()
        {
            // The catch rethrows with the original stack trace, so a failing service call reaches
            // the report's loader as if uncaught.
            try
            {
                return ALMERO.Services.ServiceConnect.ReportConnect.SelectSurchargeDetailRptForList(Par);
            }
            catch (Exception)
            {

                throw;
            }
        }

        private object GetDateData()
        {
            List<ReportDateModel> reportDateList = new List<ReportDateModel>();
            ReportDateModel rddata = new ReportDateModel();
            rddata.StartTime = this._bd;
            rddata.EndTime = this._ed;
            reportDateList.Add(rddata);
            return reportDateList;
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            report.ExprtOut("附加费明细表", 0);
        }

        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            // An empty picker falls back to the same defaults as in OnLocateDataSource.
            if (!BeginDate.SelectedDate.HasValue || !EndDate.SelectedDate.HasValue)
            {
                BeginDate.SelectedDate = DateTime.Now.Date;
                EndDate.SelectedDate = DateTime.Now.Date.AddDays(1).AddSeconds(0);
            }
            // Par is written only here, so a filter changed in the combos or pickers reaches the
            // query only after Search.
            this.Par.StartTime = Convert.ToDateTime(this.BeginDate.SelectedDate.Value);
            this.Par.EntTime = Convert.ToDateTime(this.EndDate.SelectedDate.Value);
            // After a site change the area combo can be empty and have no selection, hence the
            // null check, while the type and site combos rely on the constructor's index 0
            // selection.
            this.Par.AreaCode = this.ComAreaName.SelectedItem == null ? null : (this.ComAreaName.SelectedItem as TableAreaModel).AreaCode;
            this.Par.DishFlag = (this.ComSurchargeType.SelectedItem as SurchargeTypeModel).Code;
            this.Par.SiteCode = (this.source.SelectedItem as YUSubjectionBusiness).SiteCode;

            Load_Reprot();
        }

        private void SelectBusiness_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The constructor's first selection has no previous item, so RemovedItems is empty and
            // the areas are not fetched twice at startup.
            if(e.RemovedItems.Count>0)
            {
                //绑定区域
                var site = this.source.SelectedItem as YUSubjectionBusiness;
                var areaList = ALMERO.Services.ServiceConnect.SysConnect.SearchTableAreaForList(new TableAreaModel { HotelCode = ALMERO.Common.User.GetSiteCode().HotelCode,SiteCode=site.SiteCode, IsDelete = (int)ALMERO.SvcModel.Dining.EnumDbType.YNFlag.N });
                // The all-areas entry returns only for the site whose name is the all-sites label,
                // and for a single site, index 0 selects its first real area.
                if (site.SiteName == "全部")
                {
                    areaList.Insert(0, new TableAreaModel { AreaName = "全部", AreaCode = null });
                }
                this.ComAreaName.ItemsSource = areaList;
                this.ComAreaName.DisplayMemberPath = "AreaName";
                this.ComAreaName.SelectedIndex = 0;
            }
        }
    }
    public class SurchargeTypeModel
    {
        /// <summary>
        /// Each setter ORs in whether the value differed, so _isChanged stays true once any change
        /// happens and setting an equal value adds nothing.
        /// </summary>
        private bool _isChanged;
        private bool _isDeleted;
        private int? _code;
        private string _name;
        public SurchargeTypeModel()
        {
            
            // Fields are set directly rather than through the properties, so a new instance starts
            // with _isChanged false.
            _code = default(int?);
            _name = default(string);
        }

        public int? Code
        {
            get { return _code; }
            set { this._isChanged |= _code != value; _code = value; }
        }

        public string Name
        {
            get { return _name; }
            set { this._isChanged |= _name != value; _name = value; }
        }

        /// <summary>
        /// Marking as deleted also counts as a change, so both flags end up true.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }
    }
}

/*
 * Shows the dish standard cost detail report for the current user's business sites, with filters
 * for date range, site, dinner type, dish type and dish name. The constructor fills the site and
 * dinner-type pickers and displays the report once. The report then calls back into
 * OnLocateDataSource for each dataset it needs. btnSearch copies the current filter values into
 * the shared Par object and redisplays the report. load_data sends Par to the report service.
 * Choosing a site reloads the dish-type list for that site, and btnSearch reads the chosen dish
 * type from that list.
 */
using ALMERO.Common;
using ALMERO.Common.Report;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.Report;
using ALMERO.SvcModel.User;
using ALMERO.Services.ServiceConnect;
using MELREVIO.Shared.BaseModel;
using Report.ReportModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace Report.View
{
    /// <summary>
    /// DishStandardCostDetailAnalyzeRptView.xaml 的交互逻辑
    /// </summary>
    public partial class DishStandardCostDetailAnalyzeRptView : UserControl
    {
        private string reportPath = @"AR\DishStandardCostDetailAnalyzeRpt.rdlx";
        ALMERO.Common.Report.CommReport report = new ALMERO.Common.Report.CommReport();
        /// <summary>
        /// Query parameters default to today's midnight through tomorrow's midnight. Only btnSearch
        /// changes them, so the first display in the constructor runs with these defaults.
        /// </summary>
        ALMERO.SvcModel.Report.DishStandardCostDetailAnalyzeRptModel Par = new DishStandardCostDetailAnalyzeRptModel()
        {
            HotelCode = User.GetSiteCode().HotelCode,
            BeginTime = DateTime.Now.Date,
            EndTime = DateTime.Now.Date.AddDays(1).AddSeconds(0)
        };
        string siteName;
        DateTime _bd;
        DateTime _ed;
        string whereSiteCode;
        public DishStandardCostDetailAnalyzeRptView()
        {
            InitializeComponent();
            // The callback must be attached before Load_Reprot runs, because the report pulls its
            // datasets through it while it is being displayed.
            report.OnLoadData += new LoadDataDelegate(OnLocateDataSource);
            siteName = User.GetSiteCode().SiteName;
            BeginDate.SelectedDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            EndDate.SelectedDate = DateTime.Now.Date.AddDays(1).AddSeconds(0);
            BusinessSiteInfoList = ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness()
            {
                BusinessCode = User.GetUser().UserId,
                BusinessType = (short)BusinessType.Site,
                HotelCode = User.GetUser().HotelCode,
                State = (int)EnableStatus.Enable
            }).ToList();
            // SiteCodeList is filled before the "全部" entry is inserted, so it holds only real site
            // codes; both "all sites" branches build their quoted list from it.
            BusinessSiteInfoList.ToList().ForEach(x => SiteCodeList.Add(x.SiteCode));
            // The "全部" entry has a null SiteCode, and btnSearch and ComboBox_SelectionChanged read
            // a null code as "all permitted sites".
            BusinessSiteInfoList.Insert(0, new YUSubjectionBusiness() { SiteName = "全部", SiteCode = null });

            source.ItemsSource = BusinessSiteInfoList;
            source.DisplayMemberPath = "SiteName";
            source.SelectedIndex = 0;

            // The "全部" entry carries a null Value, which btnSearch copies into Par.DinnerType.
            var dinnerTypeList = new List<DinnerTypeModel>(){
                new DinnerTypeModel(){ Value=null,Name="全部"},
                new DinnerTypeModel(){ Value=(int)ALMERO.SvcModel.Dining.DinnerType.SCDiner,Name="散席" },
                new DinnerTypeModel(){ Value=(int)ALMERO.SvcModel.Dining.DinnerType.YXDiner,Name="宴席" },
                new DinnerTypeModel(){ Value=(int)ALMERO.SvcModel.Dining.DinnerType.TC,Name="团餐" }
            };
            this.dinnerTypeList.ItemsSource = dinnerTypeList;
            this.dinnerTypeList.DisplayMemberPath = "Name";
            this.dinnerTypeList.SelectedIndex = 0;

            Load_Reprot();
        }

        List<YUSubjectionBusiness> _businessSiteInfoList;

        public List<YUSubjectionBusiness> BusinessSiteInfoList
        {
            get { return _businessSiteInfoList ?? (_businessSiteInfoList = new List<YUSubjectionBusiness>()); }
            set { _businessSiteInfoList = value; }
        }

        List<string> _siteCodeList;

        public List<string> SiteCodeList
        {
            get { return _siteCodeList ?? (SiteCodeList = new List<string>()); }
            set { _siteCodeList = value; }
        }

        private void Load_Reprot()
        {
            report.DisplayReport(ReportViewer, reportPath, siteName);
        }

        /// <summary>
        /// Called by the report once per dataset. It refreshes _bd and _ed from the date pickers,
        /// then returns the rows for the dataset named in rds. Any other dataset gets null.
        /// </summary>
        private object OnLocateDataSource(ReportDataSet rds)
        {
            _bd = DateTime.Now.Date;
            _ed = DateTime.Now.Date.AddDays(1).AddSeconds(0);
            // Dispatcher.Invoke runs the lambda on the UI thread that owns the DatePickers and
            // waits for it to finish, so _bd and _ed are set before GetDateData reads them. If
            // either picker is empty, both are reset to today through tomorrow first.
            this.Dispatcher.Invoke(new Action(
                () =>
                {
                    if (!BeginDate.SelectedDate.HasValue || !EndDate.SelectedDate.HasValue)
                    {
                        BeginDate.SelectedDate = DateTime.Now.Date;
                        EndDate.SelectedDate = DateTime.Now.Date.AddDays(1).AddSeconds(0);
                    }
                    _bd = Convert.ToDateTime(BeginDate.SelectedDate);
                    // The added zero days and seconds leave the value unchanged, so _ed is exactly
                    // the picked end date.
                    _ed = Convert.ToDateTime(EndDate.SelectedDate.Value.AddDays(0).AddSeconds(0));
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
            // The data comes from Par, which btnSearch last set, not from _bd and _ed; those two
            // only feed the date header in GetDateData.
            return ServiceConnect.ReportConnect.SelectDishStandardCostDetailAnalyzeRpt(Par);
        }

        /// <summary>
        /// Returns a single row that gives the report its start and end times for display.
        /// </summary>
        private object GetDateData()
        {
            var models = new List<ReportDateModel>();
            models.Add(new ReportDateModel() { StartTime = _bd, EndTime = _ed });
            return models;
        }

        #region 打印Excel相关
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            //报表导出表名
            report.ExprtOut("菜品标准成本明细分析表", 0);
        }
        #endregion
        #region  查询

        /// <summary>
        /// If either date is missing, both pickers are reset to today through tomorrow before being
        /// copied, so Par always gets a complete range.
        /// </summary>
        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            //筛选时间，并将结果集放入参数中
            if (!BeginDate.SelectedDate.HasValue || !EndDate.SelectedDate.HasValue)
            {
                BeginDate.SelectedDate = DateTime.Now.Date;
                EndDate.SelectedDate = DateTime.Now.Date.AddDays(1).AddSeconds(0);
            }
            Par.BeginTime = Convert.ToDateTime(BeginDate.SelectedDate.Value);
            Par.EndTime = Convert.ToDateTime(EndDate.SelectedDate.Value);
            //筛选营业点
            if ((source.SelectedItem as YUSubjectionBusiness).SiteCode == null)
            {
                Par.SiteCode = null;
                // With permitted sites A and B this builds 'A','B'.
                Par.WhereSiteCode = "'" + string.Join("','", SiteCodeList) + "'";
            }
            else
            {
                Par.WhereSiteCode = null;
                Par.SiteCode = (source.SelectedItem as YUSubjectionBusiness).SiteCode;
            }

            //筛选宴会类型
            Par.DinnerType = ((DinnerTypeModel)dinnerTypeList.SelectedItem).Value;
            //筛选菜品类型
            Par.DishTypeCode = ((DishTypeModel)dishTypeList.SelectedItem).TypeCode;

            //筛选菜品名称
            if (string.IsNullOrWhiteSpace(DishNameTxt.Text.Trim()))
                Par.DishName = null;
            else
                Par.DishName = DishNameTxt.Text;

            //报表Datatable加载数据
            Load_Reprot();
        }
        #endregion
        #region 清除


        public ICommand ClearComm
        {
            get
            {
                return _ClearComm ?? (_ClearComm = new RelayCommand(
                    param => ClearMethod()));
            }
        }
        RelayCommand _ClearComm;

        public void ClearMethod()
        {
            DishNameTxt.Text = null;
        }

        #endregion


        /// <summary>
        /// Item type for the dinner-type picker: Name is shown and Value is the DinnerType number
        /// or null.
        /// </summary>
        public class DinnerTypeModel
        {
            public int? Value { get; set; }
            public string Name { get; set; }
        }

        /// <summary>
        /// Rebuilds the dish-type list for the newly chosen site. For "全部" the filter is every
        /// permitted site, e.g. 'A','B'; for site A it is 'A'. A "全部" dish type with a null
        /// TypeCode is then put first and selected.
        /// </summary>
        void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            YUSubjectionBusiness business = e.AddedItems[0] as YUSubjectionBusiness;
            if (business.SiteCode == null)
            {
                whereSiteCode = "'" + string.Join("','", SiteCodeList) + "'";
            }
            else
            {
                whereSiteCode = "'" + business.SiteCode + "'";
            }
            var dishlist = ServiceConnect.SysConnect.SearchDishType(new ALMERO.SvcModel.Food.DishTypeModel() { HotelCode = User.GetUser().HotelCode, WhereSietCode = whereSiteCode, IsDelete = 0 });
            dishlist.Insert(0, new DishTypeModel() { TypeCode = null, TypeName = "全部" });
            dishTypeList.ItemsSource = dishlist;
            dishTypeList.DisplayMemberPath = "TypeName";
            dishTypeList.SelectedIndex = 0;
        }

    }
}

/*
 * Shows a dish standard-cost analysis report with filters for site, dinner type, dish type and
 * dish name. The constructor hooks OnLocateDataSource to the report's load event and fills the
 * site combo from the current user's sites and the dinner-type combo from a fixed list. It then
 * renders once with Par's initial values. Choosing a site in ComboBox_SelectionChanged reloads the
 * dish-type combo for that site or for all sites. btnSearch_Click copies every filter into Par and
 * re-renders, and the report then pulls its rows from Par and a date-range row from the pickers
 * through OnLocateDataSource.
 */
using ALMERO.Common;
using ALMERO.Common.Report;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.Report;
using ALMERO.SvcModel.User;
using MELREVIO.Shared.BaseModel;
using MahApps.Metro.Controls;
using Report.ReportModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;

namespace Report.View
{
    /// <summary>
    /// DishStandardCostAnalyzeRptView.xaml 的交互逻辑
    /// </summary>
    public partial class DishStandardCostAnalyzeRptView : UserControl
    {
        private string reportPath = @"AR\DishStandardCostAnalyzeRpt.rdlx";
        private CommReport report = new CommReport();
        private DateTime _bd;
        private DateTime _ed;

        private string whereSiteCode = string.Empty;
        private string siteName = string.Empty;

        /// <summary>
        /// Query parameters shared by load_data and btnSearch_Click; before the first search this
        /// code sets only the hotel and the today-to-tomorrow range, with no site, dinner or dish
        /// filters.
        /// </summary>
        private DishStandardCostAnalyzeRptModel Par = new DishStandardCostAnalyzeRptModel()
        {
            HotelCode = User.GetSiteCode().HotelCode,
            BeginTime = DateTime.Now.Date,
            EndTime = DateTime.Now.Date.AddDays(1).AddSeconds(0)
        };

        /// <summary>
        /// Holds the user's sites plus, at index 0, a placeholder with a null SiteCode that stands
        /// for all sites.
        /// </summary>
        private List<YUSubjectionBusiness> _businessSiteInfoList;
        public List<YUSubjectionBusiness> BusinessSiteInfoList
        {
            get
            {
                return _businessSiteInfoList ?? (_businessSiteInfoList = new List<YUSubjectionBusiness>());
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

        public DishStandardCostAnalyzeRptView()
        {
            InitializeComponent();
            report.OnLoadData += OnLocateDataSource;
            siteName = User.GetSiteCode().SiteName;

            //设置时间空间的默认值
            BeginDate.SelectedDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            EndDate.SelectedDate = DateTime.Now.Date.AddDays(1).AddSeconds(0);

            BusinessSiteInfoList = ALMERO.Services.ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness()
            {
                BusinessCode = User.GetUser().UserId,
                BusinessType = 1,
                HotelCode = User.GetUser().HotelCode,
                State = 1
            }).ToList();

            // Filled before the placeholder is inserted, so it contains only real site codes; both
            // the all-sites search and the dish-type lookup expand to this list.
            BusinessSiteInfoList.ToList().ForEach(x => SiteCodeList.Add(x.SiteCode));

            //初始化门店成本的下拉框
            BusinessSiteInfoList.Insert(0, new YUSubjectionBusiness()
            {
                SiteName = "全部",
                SiteCode = null
            });
            this.source.ItemsSource = BusinessSiteInfoList;
            this.source.DisplayMemberPath = "SiteName";
            // Index 0 is the all-sites placeholder.
            this.source.SelectedIndex = 0;

            //初始化就餐类型
            var dinnerTypes = new List<DinnerTypeModel>() {
                new DinnerTypeModel() { Value = null, Name = "全部" },
                new DinnerTypeModel() { Value = 0, Name = "散席" },
                new DinnerTypeModel() { Value = 1, Name = "宴席" },
                new DinnerTypeModel() { Value = 2, Name = "团餐" }
            };
            this.dinnerTypeList.ItemsSource = dinnerTypes;
            this.dinnerTypeList.DisplayMemberPath = "Name";
            this.dinnerTypeList.SelectedIndex = 0;
            Load_Reprot();
        }

        private void Load_Reprot()
        {
            report.DisplayReport(ReportViewer, reportPath, siteName);
        }

        /// <summary>
        /// The pickers are read synchronously on the UI thread, and an empty picker is reset to the
        /// today-to-tomorrow range. The dataset name then picks the cost rows (DataSet1), a one-row
        /// date range (DataSet2), or null for anything else.
        /// </summary>
        private object OnLocateDataSource(ReportDataSet rds)
        {
            _bd = DateTime.Now.Date; _ed = DateTime.Now.Date.AddDays(1).AddSeconds(0);
            this.Dispatcher.Invoke(new Action(() =>
            {
                if (BeginDate.SelectedDate == null || EndDate.SelectedDate == null)
                {
                    BeginDate.SelectedDate = DateTime.Now.Date;
                    EndDate.SelectedDate = DateTime.Now.Date.AddDays(1).AddSeconds(0);
                }
                _bd = Convert.ToDateTime(BeginDate.SelectedDate);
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

        /// <summary>
        /// Uses Par as last set by btnSearch_Click, so filter changes made after that search are
        /// not in the query.
        /// </summary>
        private object load_data()
        {
            return ALMERO.Services.ServiceConnect.ReportConnect.SelectDishStandardCostAnalyzeRpt(Par);
        }
        private object GetDateData()
        {
            List<ReportDateModel> li = new List<ReportDateModel>();
            li.Add(new ReportDateModel() { StartTime = _bd, EndTime = _ed });
            return li;
        }

        private void Export_Button_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            report.ExprtOut("菜品标准成本分析表");
        }
        private void btnSearch_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Empty pickers are reset first so that both .Value reads below have a date.
            if (BeginDate.SelectedDate == null || EndDate.SelectedDate == null)
            {
                BeginDate.SelectedDate = DateTime.Now.Date;
                EndDate.SelectedDate = DateTime.Now.Date.AddDays(1).AddSeconds(0);
            }
            Par.BeginTime = Convert.ToDateTime(BeginDate.SelectedDate.Value);
            Par.EndTime = Convert.ToDateTime(EndDate.SelectedDate.Value);
            // For all sites, WhereSiteCode gets the quoted code list and SiteCode is cleared;
            // codes S1 and S2 give 'S1','S2'. For one site, SiteCode gets its bare, unquoted code
            // and WhereSiteCode is cleared, so exactly one of the two is set.
            if ((this.source.SelectedItem as YUSubjectionBusiness).SiteCode == null)
            {
                Par.WhereSiteCode = "'" + string.Join("','", SiteCodeList) + "'";
                Par.SiteCode = null;
            }
            else
            {
                Par.SiteCode = (this.source.SelectedItem as YUSubjectionBusiness).SiteCode;
                Par.WhereSiteCode = null;
            }

            Par.DinnerType = (this.dinnerTypeList.SelectedItem as DinnerTypeModel).Value;
            // dishTypeList is filled only by ComboBox_SelectionChanged, which inserts a
            // placeholder and selects it; the placeholder's null TypeCode means all dish types.
            Par.DishTypeCode = (this.dishTypeList.SelectedItem as DishTypeModel).TypeCode;
            // A blank name becomes null; otherwise the text is passed as typed, without trimming.
            Par.DishName = string.IsNullOrWhiteSpace(this.DishNameTxt.Text.Trim()) ? null : this.DishNameTxt.Text;
            Load_Reprot();
        }

        /// <summary>
        /// Created on first read and reused afterwards; it only clears the dish-name box and does
        /// not re-run the search.
        /// </summary>
        private RelayCommand _ClearComm;
        public ICommand ClearComm
        {
            get
            {
                return _ClearComm ?? (_ClearComm = new RelayCommand(param =>
                {
                    ClearMethod();
                }));
            }
        }
        public void ClearMethod()
        {
            this.DishNameTxt.Text = null;
        }
        /// <summary>
        /// Builds a quoted site list the same way as btnSearch_Click: all sites with S1 and S2 give
        /// 'S1','S2', and one site S1 gives 'S1'. It uses that list to query the hotel's undeleted
        /// dish types for those sites, then rebinds dishTypeList. The list is kept in whereSiteCode
        /// only for this lookup; the report's own site filter is set in btnSearch_Click.
        /// </summary>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var item = e.AddedItems[0] as YUSubjectionBusiness;
            if (item.SiteCode == null)
            {
                whereSiteCode = "'" + string.Join("','", SiteCodeList) + "'";
            }
            else
            {
                whereSiteCode = "'" + item.SiteCode + "'";
            }
            var dishTypes = ALMERO.Services.ServiceConnect.SysConnect.SearchDishType(
              new DishTypeModel()
              {
                  HotelCode = User.GetUser().HotelCode,
                  WhereSietCode = whereSiteCode,
                  IsDelete = 0
              });

            // Placeholder with a null TypeCode, selected below so that the dish-type combo has a
            // selection after every site change.
            dishTypes.Insert(0, new DishTypeModel() { TypeCode = null, TypeName = "全部" });
            this.dishTypeList.ItemsSource = dishTypes;
            this.dishTypeList.DisplayMemberPath = "TypeName";
            this.dishTypeList.SelectedIndex = 0;
        }

        /// <summary>
        /// Item type for the dinner-type combo; Name is displayed and Value is sent to the query.
        /// </summary>
        public class DinnerTypeModel
        {
            public int? Value { get; set; }
            public string Name { get; set; }
        }
    }
}

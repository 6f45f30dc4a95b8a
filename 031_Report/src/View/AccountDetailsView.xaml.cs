/*
 * Shows an order-detail report in a report viewer and lets the user filter it by date range, site,
 * order type, customer class, table areas, table number and a picked customer. The constructor
 * builds a default query model for today, fills the filter lists from services, subscribes the
 * data callback and displays the report once. On each display the report calls OnLocateDataSource
 * once per dataset. The first dataset is fetched with the shared Par model, and the second gets a
 * one-row start/end date list. btnSearch copies the filter controls into Par and redisplays, so
 * Par changes only when a search runs.
 */
using MELREVIO.CommonWindows.Model;
using System;
using System.Windows;
using System.Windows.Controls;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports;
using ALMERO.Services;
using ALMERO.Common.Report;
using ALMERO.SvcModel.Report;
using ALMERO.SvcModel.User;
using ALMERO.Common;
using System.Data;
using ALMERO.SvcModel.Dining;
using System.Collections.Generic;
using System.Windows.Input;
using MELREVIO.Shared.BaseModel;

namespace Report.View
{
    /// <summary>
    /// 订单明细报表
    /// </summary>
    public partial class AccountDetailsView : UserControl
    {
        # region 参数

        //选择的报表模板为AR文件
        private string reportPath = "AR\\AccountDetailRpt.rdlx";

        //添加报表
        private CommReport report = new CommReport();


         //站点名称
        string siteName;

        //顾客代码
        string CustormerCode;


        /// <summary>
        /// Date range handed to the report's second dataset. The data callback rewrites it from the
        /// date pickers each time, not from Par.
        /// </summary>
        DateTime _bd;
        DateTime _ed;

        /// <summary>
        /// Query model sent to the detail service. It is created once in the constructor with
        /// today's range and the current hotel, then changed in place by btnSearch before each
        /// redisplay.
        /// </summary>
        private AccountDetailRptModel Par;  //这个类类型参数一定要和frpt那边的匹配，以解析属性
        #endregion
        #region 构造函数 初始化和处理


        public AccountDetailsView()
        {
            // The default range runs from today 00:00 up to tomorrow 00:00. Opened on the 5th, it
            // spans the 5th 00:00 to the 6th 00:00.
            Par = new AccountDetailRptModel()
            {
                HotelCode = User.GetSiteCode().HotelCode,
                StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day),
                EntTime = DateTime.Now.Date.AddDays(1).AddSeconds(0)
            };
            InitializeComponent();
            // Subscribing before the first Load_Reprot lets the initial display pull its data
            // through OnLocateDataSource.
            report.OnLoadData += OnLocateDataSource;


            siteName = User.GetSiteCode().SiteName;

            // The pickers start on the same today-to-tomorrow range as Par, so the first query and
            // the date dataset agree.
            BeginDate.SelectedDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            EndDate.SelectedDate = DateTime.Now.Date.AddDays(1).AddSeconds(0);
            //初始化数据源
            var dataSource = ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(
                new YUSubjectionBusiness
                {
                    BusinessCode = User.GetUser().UserId,
                    BusinessType = 1,
                    HotelCode = User.GetUser().HotelCode,
                    State = 1
                });
            // A leading 全部 row with a null SiteCode stands for all sites, and choosing it sends a
            // null SiteCode in the search.
            dataSource.Insert(0, new YUSubjectionBusiness
            {
                SiteName = "全部",
                SiteCode = null
            });
            source.ItemsSource = dataSource;
            source.DisplayMemberPath = "SiteName";
            source.SelectedIndex = 0;

            //菜品类别
            var foodmodel = new List<DishTypeModel> {
              new DishTypeModel{Value=null,Name="全部"},
              new DishTypeModel{Value=(int)CY.Order.CommonClass.OrderType.散台,Name="散席"},
              new DishTypeModel{Value=(int)CY.Order.CommonClass.OrderType.宴席,Name="宴席"},
              new DishTypeModel{Value=(int)CY.Order.CommonClass.OrderType.团餐,Name="团餐"},
            };
            dishTypeList.ItemsSource = foodmodel;
            dishTypeList.DisplayMemberPath = "Name";
            dishTypeList.SelectedIndex = 0;

            //客户类别
            var cardModel = new List<GuestModel>
            {
                new GuestModel{Value=null,Name="全部"},
                new GuestModel{Value=(int)MarketClassfyType.CT001,Name="散客"},
                new GuestModel{Value=(int)MarketClassfyType.CT002,Name="会员"},
                new GuestModel{Value=(int)MarketClassfyType.CT003,Name="单位"}
           
            };
            guestList.ItemsSource = cardModel;
            guestList.DisplayMemberPath = "Name";
            guestList.SelectedIndex = 0;

            // Maps area names to area codes for the current site; btnSearch reads the Value (area
            // code) of each selected entry.
            Dictionary<string, object> dics = new Dictionary<string, object>();

            TableAreaModel tam = new TableAreaModel();
            tam.IsDelete = 0;
            tam.HotelCode = User.GetUser().HotelCode;
            tam.SiteCode = User.GetSiteCode().SiteCode;
            var limitation = ServiceConnect.SysConnect.SearchTableAreaForList(tam);
            foreach (TableAreaModel item in limitation)
            {
                // Dictionary.Add throws ArgumentException if two areas of this site share a name.
                dics.Add(item.AreaName, item.AreaCode);
            }
            ComboBoxArea.ItemsSource = dics;

            // Runs after the pickers are set, because the data callback reads them during this
            // first display.
            Load_Reprot();
        }

        private void Load_Reprot()
        {
            // Displaying makes the report call OnLocateDataSource for each dataset it needs;
            // siteName is passed along with the template path.
            report.DisplayReport(ReportViewer, reportPath, siteName);
        }

        //加载报表回调函数
        private object OnLocateDataSource(ReportDataSet rds)
        {
            // Fallback of today's range; the dispatched block below replaces it with the picker
            // values.
            _bd = DateTime.Now.Date;
            _ed = DateTime.Now.Date.AddDays(1).AddSeconds(0);
             // Dispatcher.Invoke runs the block on the UI thread and waits, so the pickers can be
             // read and written whatever thread calls back. Empty pickers are first reset to
             // today-to-tomorrow.
             Dispatcher.Invoke(new Action(() =>
            {
                if (!BeginDate.SelectedDate.HasValue || !EndDate.SelectedDate.HasValue)
                {
                   BeginDate.SelectedDate= DateTime.Now.Date;
                   EndDate.SelectedDate= DateTime.Now.Date.AddDays(1).AddSeconds(0);
                }
                _bd = Convert.ToDateTime(BeginDate.SelectedDate);
                _ed = Convert.ToDateTime(EndDate.SelectedDate.Value.AddDays(0).AddSeconds(0));
            }));

            // DataSet1 gets the order rows queried with Par, DataSet2 gets the date range, and any
            // other dataset gets null.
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

        //加载数据

        private object load_data()
        {
            // Uses Par as last set by btnSearch or the constructor; _bd and _ed do not feed this
            // query.
            return ServiceConnect.ReportConnect.SelectAccountDetailsRpt(Par);
        }
        /// <summary>
        /// Wraps _bd and _ed in a one-item list, returned as the second dataset's data.
        /// </summary>
        private object GetDateData()
        {
            List<Report.ReportModels.ReportDateModel> rm = new List<Report.ReportModels.ReportDateModel>();
            Report.ReportModels.ReportDateModel data = new Report.ReportModels.ReportDateModel();
            data.StartTime = _bd;
            data.EndTime = _ed;
            rm.Add(data);
            return rm;
        }

        #endregion

        #region 按钮减触发函数

        /// <summary>
        /// 导出到Excel
        /// </summary>
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {

            // Export goes through the same CommReport instance that displayed the report.
            report.ExprtOut("订单明细表", 0);
        }

        /// <summary>
        /// Copies every filter control into Par, then redisplays, which triggers a fresh data
        /// callback with the new values. Empty pickers are reset first so SelectedDate.Value below
        /// cannot throw.
        /// </summary>
        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            //根据选择属性重生成报表
            if (!BeginDate.SelectedDate.HasValue || !EndDate.SelectedDate.HasValue)
            {
                BeginDate.SelectedDate = DateTime.Now.Date;
                EndDate.SelectedDate = DateTime.Now.Date.AddDays(1).AddSeconds(0);
            }
            Par.StartTime = Convert.ToDateTime(BeginDate.SelectedDate.Value);
            Par.EntTime = Convert.ToDateTime(EndDate.SelectedDate.Value);
            Par.OrderNo = this.orderNo.Text;
            Par.RelaCode = relaCode.Text;
            // The 全部 row yields a null SiteCode.
            Par.SiteCode = (source.SelectedItem as YUSubjectionBusiness).SiteCode;
            if (!string.IsNullOrWhiteSpace(tableNum.Text))
            {
                // Blank or whitespace-only table numbers clear this filter instead of sending
                // spaces.
                Par.TableNumber = tableNum.Text;
            }
            else
            {
                Par.TableNumber = null;
            }

            if (ComboBoxArea.SelectedItems != null)
            {
                // Builds a quoted, comma-separated code list. Selected codes A1 and B2 give
                // 'A1','B2', with TrimEnd dropping the final comma, and an empty selection gives
                // an empty string.
                string str = "";
                foreach (var item in (ComboBoxArea.SelectedItems as Dictionary<string, object>))
                {
                    str += "'" + item.Value + "'" + ",";
                }
                Par.StrAreaCode = str.TrimEnd(',');

            }
            // Both values come from the selected list entries; the 全部 entries carry a null Value.
            Par.MarketType = (guestList.SelectedItem as GuestModel).Value.ToString();
            Par.OrderType = (dishTypeList.SelectedItem as DishTypeModel).Value.ToString();
            // The stored CustormerCode is sent only while the customer box shows text. Clearing
            // the box drops the customer filter even though the field keeps the old code.
            if (!string.IsNullOrWhiteSpace(TxtCustomer.Text.Trim()))
            {
                Par.MemAndProto = CustormerCode;
            }
            else
            {
                Par.MemAndProto = null;
            }
            Load_Reprot();
        }

        /// <summary>
        /// 顾客选择按钮
        /// </summary>
        private void Guest_Click(object sender, RoutedEventArgs e)
        {
            // Picker settings passed to SelectCustomer, which interprets their codes.
            GuestState guestState = new GuestState
            {
                State = 4,
                StateList = { 4, 2 },
                UseType = 1
            };
            var select = new MELREVIO.CommonWindows.View.SelectCustomer(guestState);
            // ShowDialog blocks until the picker closes. Name and code are taken only when a
            // customer was chosen; otherwise the previous values stay.
            select.ShowDialog();
            if (select != null && select._Customer != null)
            {
                TxtCustomer.Text = select._Customer.CustormerName;
                CustormerCode = select._Customer.CustomerCode;
            }
        }


        /// <summary>
        /// Created on the first read of ClearComm and reused afterwards.
        /// </summary>
        private RelayCommand _ClearComm;
        /// <summary>
        /// 清空事件
        /// </summary>
        public ICommand ClearComm
        {
            get
            {
                return _ClearComm ?? (_ClearComm = new RelayCommand(param =>
                this.ClearMethod()));
            }
        }
        /// <summary>
        /// 清空事件
        /// </summary>
        public void ClearMethod()
        {
            // Clearing the text alone drops the customer filter, since btnSearch checks the text
            // and not CustormerCode.
            TxtCustomer.Text = null;
        }

        /// <summary>
        /// 菜品类别类
        /// </summary>
        public class DishTypeModel
        {
            /// <summary>
            /// Nullable so the 全部 entry can stand for no order-type filter.
            /// </summary>
            public int? Value{ get; set; }
            public string Name { get; set; }
        }

        /// <summary>
        /// 客户类别类
        /// </summary>
        public class GuestModel
        {
            /// <summary>
            /// Nullable so the 全部 entry can stand for no customer-class filter.
            /// </summary>
            public int? Value { get; set; }
            public string Name { get; set; }
        }
        #endregion
    }
}

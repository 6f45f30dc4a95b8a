/*
 * Shows a dish sales report whose data is reloaded from the report service using the filters
 * picked in this control, and opens drill-down child reports when a hyperlink in it is clicked.
 * The constructor loads the business sites and order types, sets defaults and displays the report.
 * Button_Click copies the filters into orderInfo and displays the report again. The report's data
 * requests go through OnLocateDataSource, which reads the date pickers on the UI thread and then
 * serves the main data set or a one-row date range. Clicking a dish count fetches detail rows and
 * shows them in a modal child report window.
 */
using ALMERO.Common;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.Report;
using ALMERO.SvcModel.User;
using ALMERO.Services;
using GrapeCity.ActiveReports.Viewer.Wpf;
using MELREVIO.Controls.NotificationShowMessage;
using MahApps.Metro.Controls;
using Report.ReportCommon;
using Report.ReportModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using ALMERO.Common.Report;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports;
using System.IO;

namespace Report.View
{
    /// <summary>
    /// SalesVegetableProductsReport.xaml 的交互逻辑
    /// </summary>
    public partial class SalesVegetableProductsReport : UserControl
    {
        #region 成员

        /// <summary>
        /// 营业场所实体类
        /// </summary>
        public ObservableCollection<YUSubjectionBusiness> BusinessSiteInfoList
        {
            // Created empty on first read, so callers never get null even before the constructor
            // assigns the service result.
            get { return _businessSiteInfoList ?? (_businessSiteInfoList = new ObservableCollection<YUSubjectionBusiness>()); }
            set { _businessSiteInfoList = value; }
        }

        /// <summary>
        /// 营业场所编码
        /// </summary>
        public List<string> SiteCodeList
        {
            // The empty list is created through the property setter, which stores it in
            // _siteCodeList.
            get { return _siteCodeList ?? (SiteCodeList = new List<string>()); }
            set { _siteCodeList = value; }
        }

        #endregion 成员

        #region 字段

        /// <summary>
        /// 报表路径
        /// </summary>
        private string reportPath = @"AR\SalesVegetableProductsRpt.rdlx";

        /// <summary>
        /// 公用的类
        /// </summary>
        private CommReport report = new CommReport();

        /// <summary>
        /// 酒店名
        /// </summary>
        private string hotelName = string.Empty;

        /// <summary>
        /// 营业场所条件
        /// </summary>
        private string whereSiteCode = null;
        /// <summary>
        /// Set in the constructor from the current site and passed to every DisplayReport call.
        /// </summary>
        private string SiteName = "";

        /// <summary>
        /// 营业场所数据源
        /// </summary>
        private ObservableCollection<YUSubjectionBusiness> _businessSiteInfoList = null;

        /// <summary>
        /// 营业场所编码
        /// </summary>
        private List<string> _siteCodeList = null;

        /// <summary>
        /// 开始日期
        /// </summary>
        private DateTime _bd;

        /// <summary>
        /// 结束日期
        /// </summary>
        private DateTime _ed;
        /// <summary>
        /// 菜品销量数据源
        /// </summary>
        List<DishSalesDetailRptModel> DishSalesDetailList = new List<DishSalesDetailRptModel>();

        #endregion 字段

        /// <summary>
        /// 菜品销售汇总表
        /// </summary>
        List<StatisticalVegetablesModel> result = new List<StatisticalVegetablesModel>();
        /// <summary>
        /// The default range runs from midnight today to midnight tomorrow; at 15:30 on any day,
        /// Bigtime is that day's 00:00 and Endtime is the next day's 00:00.
        /// </summary>
        private StatisticalVegetablesModel orderInfo = new StatisticalVegetablesModel
            { hotelcode = User.GetSiteCode().HotelCode,Bigtime = new DateTime(DateTime.Now.Year,DateTime.Now.Month,DateTime.Now.Day) ,Endtime = DateTime.Now.Date.AddDays(1)};
        /// <summary>
        /// Set by each hyperlink click and read later by getDataSource, which uses it to decide
        /// which data to give the child report.
        /// </summary>
        string childrenRptName = string.Empty;//子报表名称
        /// <summary>
        /// 构造函数
        /// </summary>
        public SalesVegetableProductsReport()
        {
            InitializeComponent();

            BusinessSiteInfoList = ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness()
            {
                BusinessCode = User.GetUser().UserId,
                BusinessType = 1,
                HotelCode = User.GetUser().HotelCode,
                State = 1
            });
            // The codes are copied before the "all" entry is inserted, so SiteCodeList holds only
            // real site codes and no null placeholder.
            BusinessSiteInfoList.ToList().ForEach(x => SiteCodeList.Add(x.SiteCode));
            // The "all" entry has a null SiteCode, and ComboBox_SelectionChanged uses that null to
            // mean every site in SiteCodeList.
            BusinessSiteInfoList.Insert(0, new YUSubjectionBusiness { SiteName = "全部", SiteCode = null });
            SiteCombox.ItemsSource = BusinessSiteInfoList;
            // When ComboBox_SelectionChanged handles this combo, this selection fills
            // whereSiteCode and the dish type and area lists before the first query.
            SiteCombox.SelectedIndex = 0;

            // The handler is attached before Load_Reprot runs at the end of the constructor, so
            // report data requests are answered by OnLocateDataSource from the first display.
            report.OnLoadData += OnLocateDataSource;
            SiteName = User.GetSiteCode().SiteName;
            BeginDate.SelectedDate = orderInfo.Bigtime;
            EndDate.SelectedDate = orderInfo.Endtime;
            List<OrderTypeModel> ordertype = new List<OrderTypeModel>
            {
                new OrderTypeModel{Value=null,Name="全部"},
                new OrderTypeModel{Value=0,Name="散席"},
                new OrderTypeModel{Value=1,Name="宴席"},
                new OrderTypeModel{Value=2,Name="团餐"},
            };
            this.OrderTypeList.ItemsSource = ordertype;
            this.OrderTypeList.DisplayMemberPath = "Name";
            this.OrderTypeList.SelectedIndex = 0;
            // Checkout time is the default filter mode; Button_Click reads this box to choose
            // which pair of date fields in orderInfo is filled.
            CheckOutTime.IsChecked = true;
            this.orderInfo.DishName = this.DishNameValue.Text;
            Load_Reprot();

        }

        /// <summary>
        /// 加载报表
        /// </summary>
        private void Load_Reprot()
        {
            // Button_Click calls this again after updating orderInfo, so each display uses the
            // current filters.
            report.DisplayReport(ReportViewer, reportPath, SiteName);
        }

        /// <summary>
        /// 加载数据源
        /// </summary>
        /// <param name="rds"></param>
        /// <returns></returns>
        private object OnLocateDataSource(ReportDataSet rds)
        {
            // These fallbacks for the date range are replaced inside the Dispatcher call below.
            this._bd = DateTime.Now.Date;
            this._ed = DateTime.Now.Date.AddDays(1);

            // Dispatcher.Invoke runs the block on the UI thread and waits for it, so the pickers
            // are read safely and _bd/_ed are set before either data set is built.
            this.Dispatcher.Invoke(new Action(() =>
            {
                if (!BeginDate.SelectedDate.HasValue || !EndDate.SelectedDate.HasValue)
                {
                    // If either date is missing, both pickers are reset, so the range becomes
                    // today to tomorrow, not one picker's value paired with a fallback.
                    this.BeginDate.SelectedDate = DateTime.Now.Date;
                    this.EndDate.SelectedDate = DateTime.Now.Date.AddDays(1);
                }

                this._bd = Convert.ToDateTime(this.BeginDate.SelectedDate.Value);
                this._ed = Convert.ToDateTime(this.EndDate.SelectedDate.Value);
            }));
            // The data set names in the report definition choose the data: DataSet1 gets the sales
            // rows and DataSet2 gets the date range; any other request gets null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2") //菜品销售_子主报表
            {
                return GetDateData();
            }
            return null;
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <returns>数据</returns>
        private object load_data()
        {
            // The checkbox is read through the dispatcher because this method can be reached from
            // the report's data request.
            this.Dispatcher.Invoke(new Action(() =>
            {
                if(this.LoadDishMenuDetailCheck.IsChecked == true)
                {
                    // IsloadMenuDetail is 1 when the box is checked and null otherwise.
                    orderInfo.IsloadMenuDetail = 1;
                }
                else
                {
                    orderInfo.IsloadMenuDetail = null;
                }
            }));
            // whereSiteCode holds the quoted site list built by the last site selection.
            orderInfo.WhereSiteCode = whereSiteCode;
            return ServiceConnect.ReportConnect.SearchOrderDishesVegetablesSalesForList(orderInfo).ToList();
        }

        /// <summary>
        /// 日期的数据源
        /// </summary>
        /// <returns></returns>
        private object GetDateData()
        {
            // Builds a single row from the _bd/_ed values that OnLocateDataSource set just before
            // it called this method.
            List<ReportDateModel> reportDateList = new List<ReportDateModel>();
            ReportDateModel reportDateModel = new ReportDateModel();
            reportDateModel.StartTime = _bd;
            reportDateModel.EndTime = _ed;
            reportDateList.Add(reportDateModel);
            return reportDateList;
        }

        /// <summary>
        /// 查询按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!BeginDate.SelectedDate.HasValue)
            {
                NotificationShow.ShowWarningBox("请选择开始日期！");
                return;
            }
            if(this.EndDate.SelectedDate ==null)
            {
                NotificationShow.ShowWarningBox("请选择结束日期！");
                return;
            }
            // Both dates are known to have values at this point, so this compares the actual
            // dates.
            if(this.BeginDate.SelectedDate> this.EndDate.SelectedDate)
            {
                NotificationShow.ShowWarningBox("开始日期不能大于结束日期！");
                return;
            }
            this.orderInfo.TypeCode = (this.DishTypeName.SelectedItem as DishTypeModel).TypeCode;
            this.orderInfo.DishName = this.DishNameValue.Text;
            this.orderInfo.AreaCode = (this.AreaList.SelectedItem as TableAreaModel).AreaCode;
            // Nullable int ToString gives an empty string for the "all" entry's null Value and
            // "0", "1" or "2" for the other entries.
            this.orderInfo.OrderType = (this.OrderTypeList.SelectedItem as OrderTypeModel).Value.ToString();
            //结账时间
            if (CheckOutTime.IsChecked ==true)
            {
                // Only one date pair is filled and the other is cleared, so the service gets a
                // checkout time range or an order time range, never both.
                this.orderInfo.Bigtime = BeginDate.SelectedDate;
                this.orderInfo.Endtime = EndDate.SelectedDate;
                this.orderInfo.BeginOperateTime = null;
                this.orderInfo.EndOperateTime = null;
            }
            else//下单时间
            {
                this.orderInfo.Bigtime = null;
                this.orderInfo.Endtime = null;
                this.orderInfo.BeginOperateTime = BeginDate.SelectedDate;
                this.orderInfo.EndOperateTime = EndDate.SelectedDate;
            }
            // Displaying the report again makes it request its data with the updated orderInfo.
            Load_Reprot();
        }

        /// <summary>
        /// 导出EXECL
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Export_Button_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            report.ExprtOut("菜品销量报表");
        }

        /// <summary>
        /// 营业场所改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // AddedItems[0] is the newly selected site entry.
            var currentYUSubjectionBusiness = e.AddedItems[0] as YUSubjectionBusiness;
            if (currentYUSubjectionBusiness.SiteCode == null)
            {
                // Builds a quoted, comma-separated list of every site code, with embedded single
                // quotes doubled; codes A01 and B'2 give 'A01','B''2'. A null code becomes an
                // empty pair of quotes, because string.Join writes null as empty.
                whereSiteCode = "'" + string.Join("','", SiteCodeList.Select(c => c == null ? null : c.Replace("'", "''"))) + "'";
            }
            else
            {
                whereSiteCode = "'" + currentYUSubjectionBusiness.SiteCode.Replace("'", "''") + "'";
            }
            //门店菜品种类
            var dishtype = ServiceConnect.SysConnect.SearchDishType(new DishTypeModel { HotelCode = User.GetUser().HotelCode, WhereSietCode = whereSiteCode, IsDelete = 0 });
            // A null-coded "all" entry is put first so index 0 means no dish type filter; this is
            // the type Button_Click reads.
            dishtype.Insert(0, new DishTypeModel { TypeCode = null, TypeName = "全部", });
            this.DishTypeName.ItemsSource = dishtype;
            this.DishTypeName.DisplayMemberPath = "TypeName";
            this.DishTypeName.SelectedIndex = 0;
            //门店餐位区域
            var tableArea = ServiceConnect.SysConnect.SearchTableAreaForList(new TableAreaModel { HotelCode = User.GetUser().HotelCode, WhereSietCode = whereSiteCode, IsDelete = 0 });
            // As with dish types, the null-coded "all" area at index 0 means no area filter.
            tableArea.Insert(0, new TableAreaModel { AreaCode = null, AreaName = "全部" });
            this.AreaList.ItemsSource = tableArea;
            this.AreaList.DisplayMemberPath = "AreaName";
            this.AreaList.SelectedIndex = 0;
        }

        private void ReportViewer_HyperLink(object sender, GrapeCity.ActiveReports.Viewer.Win.HyperLinkEventArgs e)
        {
            try
            {
                String href = e.HyperLink.ToString();
                if (string.IsNullOrEmpty(href))
                {
                }
                else
                {
                    // The link text is parsed into key/value pairs; the keys read below are
                    // ChildrenReportName, SiteCode, DishNumber, BeginOperateTime and
                    // EndOperateTime.
                    var list = CommStaticMethod.HyperLinkToDictionary(href);
                    childrenRptName = list["ChildrenReportName"].ToString();
                    // The child report is loaded from the AR folder under the application
                    // directory, named after the ChildrenReportName value.
                    PageReport rpt1 = new PageReport(new FileInfo(AppDomain.CurrentDomain.BaseDirectory + @"AR\" + childrenRptName + ".rdlx"));
                    PageDocument p1 = new PageDocument(rpt1);
                    // getDataSource supplies the child report's data from fields of this control,
                    // so DishSalesDetailList must be filled before the window is shown.
                    p1.LocateDataSource += getDataSource;//加载数据源
                    // Each report parameter whose name matches a link key gets that key's value as
                    // its default value.
                    for (var i = 0; i < rpt1.Report.ReportParameters.Count; i++)
                    {
                        var var_key = rpt1.Report.ReportParameters[i].Name;
                        if (list.ContainsKey(var_key))
                        {
                            rpt1.Report.ReportParameters[i].DefaultValue.Values.Add(list[var_key].ToString());
                        }
                    }
                    //数据源
                    e.Handled = true;
                    result.Clear();
                    //点击总表的菜品数量触发
                    if ("DishSalesDetailRpt".Equals(childrenRptName))
                    {
                        DishSalesDetailRptModel item = new DishSalesDetailRptModel();
                        item.SiteCode = list["SiteCode"].ToString();
                        item.Hotelcode = User.GetUser().HotelCode;
                        item.DishNumber = list["DishNumber"].ToString();

                        if (this.LoadDishMenuDetailCheck.IsChecked == true)
                        {
                            item.IsloadMenuDetail = 1;
                        }
                        else
                        {
                            item.IsloadMenuDetail = null;
                        }

                        //结账时间
                        if (CheckOutTime.IsChecked == true)
                        {
                            // Both modes take the range from the link's BeginOperateTime and
                            // EndOperateTime keys; the CheckOutTime box only decides whether they
                            // fill the checkout fields or the order time fields.
                            item.BeginCheckoutTime = Convert.ToDateTime(list["BeginOperateTime"].ToString());
                            item.EndCheckoutTime = Convert.ToDateTime(list["EndOperateTime"].ToString());
                        }
                        else//下单时间
                        {
                            item.BeginOperateTime = Convert.ToDateTime(list["BeginOperateTime"].ToString());
                            item.EndOperateTime = Convert.ToDateTime(list["EndOperateTime"].ToString());
                        }
                        // Order type and area come from the current combo selections, not from the
                        // link, so they follow whatever is selected when the link is clicked.
                        item.OrderType= (this.OrderTypeList.SelectedItem as OrderTypeModel).Value.ToString();
                        item.AreaCode= (this.AreaList.SelectedItem as TableAreaModel).AreaCode;
                        DishSalesDetailList = ServiceConnect.ReportConnect.SearchDishSalesDetailForList(item);
                    }
                    // For child report names other than DishSalesDetailRpt the list is not
                    // reloaded, so this check sees the rows left by the last detail query.
                    if (DishSalesDetailList.Count>0)
                    {
                        // The child window is modal and owned by the main window, so the user
                        // returns here only after closing it.
                        System.Windows.Window proc = new ALMERO.Common.Report.ChildrenRpt(p1,1.2f);
                        proc.Owner = System.Windows.Application.Current.MainWindow;
                        proc.ShowDialog();
                    }
                    else
                    {
                        NotificationShow.ShowWarningBox("无数据查看！");
                    }

                }
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// 数据源
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="args">数据源数据类</param>
        private void getDataSource(object sender, LocateDataSourceEventArgs args)
        {
            //点击总表的菜品数量触发
            if ("DishSalesDetailRpt".Equals(childrenRptName))
            {
                // Other child report names get no data from this handler.
                args.Data = DishSalesDetailList;
            }
        }

        /// <summary>
        /// 开始日期改变事件
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">日期选择器控件事件类</param>
        private void bt_SelectedDateChanged(object sender, TimePickerBaseSelectionChangedEventArgs<DateTime?> e)
        {
            // Convert.ToDateTime turns a cleared picker (null) into DateTime.MinValue;
            // Button_Click overwrites this field from the pickers before each query.
            orderInfo.Bigtime = Convert.ToDateTime(BeginDate.SelectedDate);
        }

        /// <summary>
        /// 结束日期改变事件
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">日期选择器控件事件类</param>
        private void et_SelectedDateChanged(object sender, TimePickerBaseSelectionChangedEventArgs<DateTime?> e)
        {
            // As with the start date, a cleared picker stores DateTime.MinValue until Button_Click
            // sets the range again.
            orderInfo.Endtime = Convert.ToDateTime(EndDate.SelectedDate);
        }
    }

    /// <summary>
    /// An entry in the order type combo; a null Value is the "all" entry, and Button_Click and the
    /// hyperlink handler send Value as text.
    /// </summary>
    public class OrderTypeModel
    {
        public int? Value { get; set; }
        public string Name { get; set; }
    }
}

/*
 * Shows an outbound-detail report for the current user's hotel, filtered by date range, bill type,
 * site, warehouse, auditor and goods name. Every filter is collected into the shared Par object.
 * The date and combo handlers update it as selections change, and the two text boxes are copied
 * into it when the report requests data. OnLocateDataSource serves "DataSet1" with the detail rows
 * and "DataSet2" with a single date-range row taken from Par. The warehouse-manager parameter
 * limits the offered warehouses and the rows the same way as in the stock report.
 */
using ALMERO.StockManage.Model;
using ALMERO.Common.Report;
using MELREVIO.Shared;
using StockModels.ModelSet;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using ALMERO.StockManage.ServiceConnect;

namespace ALMERO.StockManage.View
{
    /// <summary>
    /// StoreHouseDetailedRptView.xaml 的交互逻辑
    /// </summary>
    public partial class StoreHouseDetailedRptView : UserControl
    {

        public class ComboBoxItem
        {
            public string Text
            {
                get;
                set;
            }
            public object Value
            {
                get;
                set;
            }
            public override string ToString()
            {
                return Text;
            }
        }

        string siteName;
        string reportPath = "View\\StoreHouseDetailedRpt.rdlx";
        ALMERO.Common.Report.CommReport crp = new ALMERO.Common.Report.CommReport();
        /// <summary>
        /// These two fields only supply the initial month range to the date pickers. The report
        /// query reads its dates from Par.
        /// </summary>
        DateTime? BeginTime = null, EndinTime = null;
       
        /// <summary>
        /// The field initializer runs before the constructor, so Par already carries the user's
        /// hotel code when Init and the handlers start filling in the other criteria.
        /// </summary>
        YWStockRecordViewModel Par = new YWStockRecordViewModel()
        {
            HotelCode = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode
        };

        #region 2014/10/13

        /// <summary>
        /// 是否启用二级仓库管理员
        /// </summary>
        bool _isUsingWarehouseManager = false;
        /// <summary>
        /// 仓库管理员集合
        /// </summary>
        List<WarehouseManagerModel> _managerList = new List<WarehouseManagerModel>();
        #endregion

        public StoreHouseDetailedRptView()
        {
            InitializeComponent();
            crp.OnLoadData += OnLocateDataSource;

            siteName = StockUsers.GetStockUser().BusinessSource == 1 ? StockUsers.GetStockUser().HotelName : StockUsers.GetStockUser().SiteName;
          

            Init();
            Load_Reprot();
            
        }
       
        #region 查询条件初始化
        private void Init()
        {      
            //获取当月1号至月末
              DateTime currentTime = DateTime.Now;
              // The first of the current month is the start. Adding one month and subtracting a
              // day gives the last day of this month, for example 31 in January and 28 or 29 in
              // February.
              DateTime firstDay = new DateTime(currentTime.Year, currentTime.Month, 1);
              BeginTime = firstDay;
              EndinTime = firstDay.AddMonths(1).AddDays(-1);
            
              bt.SelectedDate = BeginTime;
              et.SelectedDate = EndinTime;

            // Every bill-type entry has a null Value. type_SelectionChanged uses the Text itself
            // as the bill type, so these labels must match the bill type names the query expects.
            ComboBoxItem cobItem = new ComboBoxItem();
            cobItem.Text = "全部"; cobItem.Value = null;
            type.Items.Add(cobItem);
            cobItem = new ComboBoxItem();
            cobItem.Text = "退货单"; cobItem.Value = null;
            type.Items.Add(cobItem);
            cobItem = new ComboBoxItem();
            cobItem.Text = "销售出库单"; cobItem.Value = null;
            type.Items.Add(cobItem);
            cobItem = new ComboBoxItem();
            cobItem.Text = "盘存单"; cobItem.Value = null;
            type.Items.Add(cobItem);
            cobItem = new ComboBoxItem();
            cobItem.Text = "报损出库"; cobItem.Value = null;
            type.Items.Add(cobItem);
            cobItem = new ComboBoxItem();
            cobItem.Text = "领用出库"; cobItem.Value = null;
            type.Items.Add(cobItem);

            cobItem = new ComboBoxItem();
            cobItem.Text = "其他出库"; cobItem.Value = null;
            type.Items.Add(cobItem);

            type.SelectedIndex = 0;

            //站点
            var list = StockConnect.SearchHotelAndSiteForList(new MELREVIO.Shared.BusinessSourceModel() { Hotel = StockUsers.GetStockUser().HotelCode });
            // The "全部" site has a null Code, which source_SelectionChanged turns into no site
            // filter.
            list.Insert(0, new MELREVIO.Shared.BusinessSourceModel { Name = "全部", Code = null });
            source.ItemsSource = list;
            source.DisplayMemberPath = "Name";
            source.SelectedIndex = 0;
            //仓库
            //仓库管理二级开关 1 为启用
            StockSysParaModel sp = new StockSysParaModel();
            sp.Code = "W-EJCK";
            sp.HotelCode = StockUsers.GetStockUser().HotelCode;
            // Single requires exactly one parameter row for this code and hotel; none or several
            // throw out of the constructor.
            StockSysParaModel spModel = StockConnect.SearchSysParameterForList(sp).Single();

            if (spModel.FirstValue == "1" && StockUsers.GetStockUser().UserId.ToLower() != "admin")
            {
                _isUsingWarehouseManager = true;

                WarehouseManagerModel model = new WarehouseManagerModel();
                model.HotelCode = StockUsers.GetStockUser().HotelCode;
                model.UserId = StockUsers.GetStockUser().UserId;
                _managerList = StockConnect.SearchWarehouseManagerForList(model).ToList();
            }

            WarehouseModel w = new WarehouseModel();
            w.HotelCode = StockUsers.GetStockUser().HotelCode;
            var ListWarehouse = StockConnect.SearchWarehouseForList(w);
            if (_isUsingWarehouseManager)
            {
                // Keeps only warehouses that appear in the user's manager rows. "全部" is inserted
                // afterwards at index 0.
                ListWarehouse = ListWarehouse.Where(x => _managerList.Where(y => x.WarehouseCode == y.WarehouseCode).FirstOrDefault() != null).ToObservableCollection();
            }
            ListWarehouse.Insert(0, new WarehouseModel { WarehouseName = "全部", WarehouseCode = null });
            foreach (WarehouseModel item in ListWarehouse)
            {
                ComboBoxItem items = new ComboBoxItem
                {
                    Text = item.WarehouseName,
                    Value = item.WarehouseCode
                };
                warehouse.Items.Add(items);
            }
            warehouse.SelectedIndex = 0;
        }

        #endregion

        private void Load_Reprot()
        {
            crp.DisplayReport(ReportViewer, reportPath, siteName, null);
        }

        private object OnLocateDataSource(ReportDataSet rds)
        {
            // The text boxes are read on the UI thread through the dispatcher and copied into Par
            // just before the query uses it.
            this.Dispatcher.Invoke(new Action(() =>
            {
                Par.Auditor = creater.Text;
                Par.GoodsName = goodsname.Text;
            }));

            // DataSet1 receives the detail rows and DataSet2 the date-range row; any other name
            // gets null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                //日期
                return GetDateData();

            }
            return null;
        }

        /// <summary>
        /// 出库明细数据加载
        /// </summary>
        private object load_data()
        {
            var list = StockConnect.SelectStoreHouseDetailRpt(Par);
            // An empty Par.WarhouseCode means "全部", so the rows are restricted to managed
            // warehouses. A chosen warehouse is already one the user manages.
            if (_isUsingWarehouseManager && string.IsNullOrEmpty(Par.WarhouseCode))
            {
                list = list.Where(x => _managerList.Where(y => x.WarhouseCode == y.WarehouseCode).FirstOrDefault() != null).ToList();
            }
            return list;
        }
        #region 自定义日期控件 绑定

        private object GetDateData()
        {
            List<ReportDateModel> list = new List<ReportDateModel>();
            ReportDateModel model = new ReportDateModel();
            
            // Value requires Par.BeginTime and Par.EndTime to be set, which happens through the
            // date-changed handlers, before the report requests DataSet2.
            model.StartTime = Par.BeginTime.Value;
            model.EndTime = Par.EndTime.Value;
            list.Add(model);
            return list;
        }


        #endregion

        /// <summary>
        /// 查询按钮事件
        /// </summary>
        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            Load_Reprot();
        }


        /// <summary>
        /// 导出按钮事件
        /// </summary>
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("出库明细表", 0);
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        private void bt_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            // Convert.ToDateTime turns a null SelectedDate into DateTime.MinValue rather than
            // leaving Par.BeginTime null.
            Par.BeginTime = Convert.ToDateTime(bt.SelectedDate);
        }

        /// <summary>
        /// 结束时间
        /// </summary>
        private void et_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            Par.EndTime = Convert.ToDateTime(et.SelectedDate);
        }

        /// <summary>
        /// 站点值改变事件
        /// </summary>
        private void source_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The "全部" site has a null Code, so it clears the site filter; any other site stores
            // its code as text.
            var value = (source.SelectedItem as MELREVIO.Shared.BusinessSourceModel).Code;

            if (value != null)
            {
                Par.SiteCode = value.ToString();
            }
            else
            {
                Par.SiteCode = null;
            }
         
        }

        /// <summary>
        /// 类型值改变事件
        /// </summary>
        private void type_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem item = (sender as ComboBox).SelectedItem as ComboBoxItem;
            // "全部" clears the bill-type filter. Any other entry passes its label as BillType,
            // because the entries carry no codes.
            if (item.Text == "全部")
            {
                Par.BillType = null;
            }else
            {
                Par.BillType = item.Text.ToString();
            }
                     
        }

        /// <summary>
        /// 仓库值改变事件
        /// </summary>
        private void warehouse_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem item = (sender as ComboBox).SelectedItem as ComboBoxItem;
            // "全部" has a null Value, so it is matched by text and clears the warehouse filter;
            // other entries store their warehouse code.
            if (item.Text == "全部")
            {
                Par.WarhouseCode = null;
            }else 
            {
                Par.WarhouseCode = item.Value.ToString();
            }
           
        }

    }
}

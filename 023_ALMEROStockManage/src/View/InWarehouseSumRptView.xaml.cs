/*
 * Shows an inbound warehouse summary report filtered through one shared InWarehouseSumModel, Par.
 * Construction hooks OnLocateDataSource to the report's data request, fills the date pickers, the
 * warehouse list and the source list, then displays the report. When the system parameter read in
 * Init is "1" and the user is not admin, both the warehouse list and, for the all choice, the
 * report rows are limited to the warehouses in the user's manager list. Handlers write filter
 * choices into Par, and the goods name is copied in when data is requested. DataSet1 gets the
 * detail rows, and DataSet2 gets a single row with Par's date range.
 */
using ALMERO.Common.Report;
using StockModels.ModelSet;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using ALMERO.StockManage.ServiceConnect;
using ALMERO.StockManage.Model;
using MELREVIO.Controls;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;

namespace ALMERO.StockManage.View
{
    /// <summary>
    /// InWarehouseSumRptView.xaml 的交互逻辑
    /// </summary>
    public partial class InWarehouseSumRptView : UserControl
    {
        private string reportPath = @"View\InWarhouseSumRpt.rdlx";
        private CommReport crp = new CommReport();
        private InWarehouseSumModel Par = new InWarehouseSumModel() { HotelCode = StockUsers.GetStockUser().HotelCode };
        private string siteName;
        private DateTime? BeginTime;
        private DateTime? EndinTime;
        /// <summary>
        /// True only when the manager restriction applies. It is set once in Init and read again in
        /// load_data.
        /// </summary>
        private bool _isUsingWarehouseManager;
        /// <summary>
        /// Warehouses assigned to the current user. The list stays empty unless the restriction
        /// applies.
        /// </summary>
        private List<WarehouseManagerModel> _managerList = new List<WarehouseManagerModel>();
        public InWarehouseSumRptView()
        {
            InitializeComponent();
            crp.OnLoadData += new LoadDataDelegate(OnLocateDataSource);
            if (StockUsers.GetStockUser().BusinessSource == 1)
            {
                siteName = StockUsers.GetStockUser().HotelName;
            }
            else
            {
                siteName = StockUsers.GetStockUser().SiteName;
            }
            Init();
            Load_Reprot();
        }

        private void Init()
        {
            DateTime datetimeNow = DateTime.Now;
            DateTime firstDayThisMonth = new DateTime(datetimeNow.Year, datetimeNow.Month, 1);
            BeginTime = firstDayThisMonth;
            // The default range is the whole current month, from the first day to midnight of the
            // last day. For a 30-day month that is day 1 00:00 to day 30 00:00.
            EndinTime = firstDayThisMonth.AddMonths(1).AddDays(-1);
            this.bt.SelectedDate = BeginTime;
            this.et.SelectedDate = EndinTime;

            // Single() throws unless exactly one parameter row comes back for this code and hotel.
            var isUsingWarehouseManager = StockConnect.SearchSysParameterForList(new StockSysParaModel() { Code = "W-EJCK", HotelCode = StockUsers.GetStockUser().HotelCode }).Single().FirstValue;
            // The user id check ignores case, so "Admin" is also exempt from the restriction.
            if ((isUsingWarehouseManager == "1") && (StockUsers.GetStockUser().UserId.ToLower() != "admin"))
            {
                _isUsingWarehouseManager = true;
                _managerList = StockConnect.SearchWarehouseManagerForList(new WarehouseManagerModel { HotelCode = StockUsers.GetStockUser().HotelCode, UserId = StockUsers.GetStockUser().UserId }).ToList();
            }

            var warehouseList = StockConnect.SearchWarehouseForList(new WarehouseModel { HotelCode = StockUsers.GetStockUser().HotelCode });
            if (_isUsingWarehouseManager)
            {
                // Keeps only the warehouses whose code appears in the manager list.
                warehouseList = warehouseList.Where(x => _managerList.Where(y => x.WarehouseCode == y.WarehouseCode).FirstOrDefault() != null).ToObservableCollection();
            }
            // The "全部" entry with a null code goes first, so index 0, selected below, means no
            // warehouse filter.
            warehouseList.Insert(0, new WarehouseModel() { WarehouseName = "全部", WarehouseCode = null });
            foreach (WarehouseModel item in warehouseList)
            {
                ComboBoxItem cbItem = new ComboBoxItem() { Text = item.WarehouseName, Value = item.WarehouseCode };
                this.warehouse.Items.Add(cbItem);
            }
            this.warehouse.SelectedIndex = 0;

            var sourceList = StockConnect.SearchHotelAndSiteForList(new MELREVIO.Shared.BusinessSourceModel { Hotel = StockUsers.GetStockUser().HotelCode });
            // Same all entry for sources. Its null code leaves SiteCode unset.
            sourceList.Insert(0, new MELREVIO.Shared.BusinessSourceModel() { Name = "全部", Code = null });
            foreach (MELREVIO.Shared.BusinessSourceModel item in sourceList)
            {
                ComboBoxItem cbItem = new ComboBoxItem() { Text = item.Name, Value = item.Code };
                this.source.Items.Add(cbItem);
            }
            this.source.SelectedIndex = 0;
        }

        private void Load_Reprot()
        {
            crp.DisplayReport(this.ReportViewer, reportPath, siteName, null);
        }

        private object OnLocateDataSource(ReportDataSet rds)
        {
            // The goods name is copied from the UI thread here. Invoke waits, so Par has it before
            // load_data runs.
            this.Dispatcher.Invoke(new Action(delegate { Par.GoodsName = goodsname.Text; }));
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
            var datalist = StockConnect.SelectInWarehouseDetailRpt(Par);
            // When no warehouse is chosen, the rows are cut down here to the manager's warehouses.
            // A chosen warehouse already came from the restricted list, so no filter is needed
            // then.
            if (_isUsingWarehouseManager && string.IsNullOrEmpty(Par.WarehouseCode))
            {
                datalist = datalist.Where(x => _managerList.Where(y => x.WarehouseCode == y.WarehouseCode).FirstOrDefault() != null).ToList();
            }
            return datalist;
        }
        private object GetDateData()
        {
            var item = new List<ReportDateModel>();
            var datemodel = new ReportDateModel();
            // StartTime and EndTime are set only by the picker handlers, so those handlers must
            // have run before DataSet2 is requested, or .Value throws.
            datemodel.StartTime = Par.StartTime.Value;
            datemodel.EndTime = Par.EndTime.Value;
            item.Add(datemodel);
            return item;
        }


        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            // Exports the report under its Chinese summary title.
            crp.ExprtOut("入库汇总表", 0);
        }

        #region 下拉菜单选项改变事件
        /// <summary>
        /// Combo entry that pairs the shown text with a code. ToString returns Text, so the
        /// ComboBox shows the name.
        /// </summary>
        public class ComboBoxItem
        {
            public string Text { get; set; }
            public object Value { get; set; }
            public override string ToString()
            {
                return Text;
            }
        }

        private void warehouse_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem item = (sender as ComboBox).SelectedItem as ComboBoxItem;
            // The all entry is matched by its text, so a warehouse named "全部" would also clear the
            // filter.
            if (item.Text == "全部")
            {
                Par.WarehouseCode = null;
            }
            else
                Par.WarehouseCode = item.Value.ToString();
        }

        private void source_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem item = (sender as ComboBox).SelectedItem as ComboBoxItem;
            if (item.Text == "全部")
            {
                Par.SiteCode = null;
            }
            else
                Par.SiteCode = item.Value.ToString();
        }

        private void bt_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            // When the picker is empty, Convert.ToDateTime receives a null object and gives
            // DateTime.MinValue, not null.
            Par.StartTime = Convert.ToDateTime(this.bt.SelectedDate);
        }

        private void et_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            Par.EndTime = Convert.ToDateTime(this.et.SelectedDate);
        }


        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            // Displays the report again with the same arguments. The filters reach the query only
            // through Par, which the handlers have already updated.
            Load_Reprot();
        }

        #endregion

    }
}

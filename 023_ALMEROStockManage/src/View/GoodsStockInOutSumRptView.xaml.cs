/*
 * Shows a goods stock in/out summary report whose filters live in one shared GoodsStockInOutModel,
 * Par. The constructor hooks OnLocateDataSource to the report's data request, fills the date
 * pickers and the warehouse and category lists, then displays the report. Picker and list handlers
 * write each choice into Par as the user makes it, while the goods name is copied in only when
 * data is requested. DataSet1 gets the stock query result for Par, and DataSet2 gets a single row
 * holding Par's date range.
 */
using ALMERO.Common.Report;
using StockModels.ModelSet;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using ALMERO.StockManage.ServiceConnect;
using ALMERO.StockManage.Model;
using MELREVIO.Controls;
using MELREVIO.Shared.UserCommon;


namespace ALMERO.StockManage.View
{
    /// <summary>
    /// GoodsStockInOutSumRptView.xaml 的交互逻辑
    /// </summary>
    public partial class GoodsStockInOutSumRptView : UserControl
    {
        private string reportPath = @"View\GoodsStockInOutSumRpt.rdlx";
        private CommReport crp = new CommReport();
        /// <summary>
        /// Shared filter state: written by the selection handlers and OnLocateDataSource, read by
        /// load_data and GetDateData. Its hotel code is fixed when the view is created.
        /// </summary>
        private StockModels.ModelSet.GoodsStockInOutModel Par = new GoodsStockInOutModel() { HotelCode = StockUsers.GetStockUser().HotelCode };
        /// <summary>
        /// Kept after Init because choosing the "全部" warehouse rebuilds the code list from it.
        /// </summary>
        private List<WarehouseModel> WarehouseList = new List<WarehouseModel>();
        private string siteName;
        /// <summary>
        /// These only seed the date pickers; the query reads the dates held in Par.
        /// </summary>
        private DateTime? BeginTime;
        private DateTime? EndinTime;
        public GoodsStockInOutSumRptView()
        {
            InitializeComponent();
            crp.OnLoadData += new LoadDataDelegate(OnLocateDataSource);
            // BusinessSource 1 titles the report with the hotel name, and any other value uses the
            // site name.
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
            // The default range runs from midnight on the first of this month to the midnight
            // after today, so all of today is included. At 14:30 on day 15 it is day 1 00:00 to
            // day 16 00:00.
            EndinTime = datetimeNow.Date.AddDays(1);
            this.bt.SelectedDate = BeginTime;
            this.et.SelectedDate = EndinTime;
            WarehouseList = StockConnect.SearchManagerWarehouseByUsidForList(new WarehouseModel() { HotelCode = StockUsers.GetStockUser().HotelCode }, StockUsers.GetStockUser().UserId);
            // The "全部" entry with a null code goes first, so index 0, selected below, stands for
            // every warehouse.
            WarehouseList.Insert(0, new WarehouseModel() { WarehouseName = "全部", WarehouseCode = null });
            foreach (WarehouseModel item in WarehouseList)
            {
                ComboBoxItem cbItem = new ComboBoxItem() { Text = item.WarehouseName, Value = item.WarehouseCode };
                this.warehouse.Items.Add(cbItem);
            }
            this.warehouse.SelectedIndex = 0;

            var categoryList = StockConnect.SearchGoodsCategoryForList(new GoodsCategoryModel() { IsDelete = 0, HotelCode = StockUsers.GetStockUser().HotelCode });
            categoryList.Insert(0, new GoodsCategoryModel { CategoryName = "全部" });
            foreach (var item in categoryList)
            {
                ComboBoxItem cbItem = new ComboBoxItem() { Text = item.CategoryName, Value = item.CategoryCode };
                this.categoryType.Items.Add(cbItem);
            }
            this.categoryType.SelectedIndex = 0;
        }

        private void Load_Reprot()
        {
            crp.DisplayReport(this.ReportViewer, reportPath, siteName, null);
        }

        private object OnLocateDataSource(ReportDataSet rds)
        {
            // The goods name box has no change handler, so its text is copied into Par here.
            // Dispatcher.Invoke runs the read on the UI thread and waits, so Par is set before the
            // query runs.
            this.Dispatcher.Invoke(new Action(delegate { Par.GoodsName = goodsname.Text; }));
            // Any other data source and data set pair gets null.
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
            return StockConnect.SearchGoodsStockInOutForList(Par);
        }
        private object GetDateData()
        {
            // Par.BeginTime and EndTime are set only by the picker handlers, so those handlers
            // must have run before DataSet2 is requested, or .Value throws.
            var item = new List<ReportDateModel>();
            var datemodel = new ReportDateModel();
            datemodel.StartTime = Par.BeginTime.Value;
            datemodel.EndTime = Par.EndTime.Value;
            item.Add(datemodel);
            return item;
        }

        private void bt_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            // When the picker is empty, Convert.ToDateTime receives a null object and gives
            // DateTime.MinValue, not null.
            Par.BeginTime = Convert.ToDateTime(this.bt.SelectedDate);
        }

        private void et_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            Par.EndTime = Convert.ToDateTime(this.et.SelectedDate);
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
            // The all entry is recognised by its text, so a warehouse named "全部" would also take
            // this branch.
            if (item.Text == "全部")
            {
                StringBuilder sb = new StringBuilder();
                foreach (WarehouseModel m in WarehouseList)
                {
                    if (m.WarehouseCode != null)
                    {
                        sb.Append("'");
                        sb.Append(m.WarehouseCode);
                        sb.Append("',");
                    }
                }
                // Builds a quoted, comma-separated list of every real code. Codes A1 and B2 give
                // 'A1','B2' once the trailing comma is trimmed, and with no warehouses the list is
                // empty.
                Par.WarehouseCodeList = sb.ToString().Trim(',');
            }
            else
                Par.WarehouseCodeList = "'" + item.Value.ToString() + "'";
        }

        private void category_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem item = (sender as ComboBox).SelectedItem as ComboBoxItem;
            if (item.Text == "全部")
            {
                // For the all entry the category filter is cleared to null.
                Par.CategoryCode = null;
            }
            else
                Par.CategoryCode = item.Value.ToString();
        }


        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            // Displays the report again with the same arguments. The filters reach the query only
            // through Par, which the handlers have already updated.
            Load_Reprot();
        }

        #endregion

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            // Exports the report under its Chinese summary title.
            crp.ExprtOut("进销存汇总表", 0);
        }
    }
}

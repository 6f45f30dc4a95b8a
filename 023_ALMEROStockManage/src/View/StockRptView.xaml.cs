/*
 * Shows a stock report for the current user's hotel, filtered by warehouse, goods category and
 * goods name. The constructor fills both combo boxes, hooks the report's OnLoadData to
 * OnLocateDataSource and displays the report once. The selection handlers only store codes in
 * fields. Those fields and the goods-name box are read when the report asks for "DataSet1". When
 * the warehouse-manager parameter is on and the user is not admin, the offered warehouses and the
 * report rows are limited to warehouses assigned to that user.
 */
using ALMERO.Common.Report;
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
    /// StockRptView.xaml 的交互逻辑
    /// </summary>
    public partial class StockRptView : UserControl
    {
        /// <summary>
        /// Holds one combo entry: Text is shown because ToString returns it, and Value carries the
        /// code. The "全部" entries have a null Value.
        /// </summary>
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
        string reportPath = "View\\StockRpt.rdlx";
        ALMERO.Common.Report.CommReport crp = new ALMERO.Common.Report.CommReport();
        //存放类别编码
        string categoryCode;
        //存放仓库编码
        string warehouseCode;
        //存储物品名称
        string goodName;
        /// <summary>
        /// 是否启用二级仓库管理员
        /// </summary>
        bool _isUsingWarehouseManager = false;
        /// <summary>
        /// 仓库管理员集合
        /// </summary>
        List<WarehouseManagerModel> _managerList = new List<WarehouseManagerModel>();
        public StockRptView()
        {
            InitializeComponent();
            // The handler is attached before Load_Reprot runs, so the first display can already
            // request data through OnLocateDataSource.
            crp.OnLoadData += OnLocateDataSource;

            // A BusinessSource of 1 titles the report with the hotel name; any other value uses
            // the site name.
            siteName = StockUsers.GetStockUser().BusinessSource == 1 ? StockUsers.GetStockUser().HotelName : StockUsers.GetStockUser().SiteName;

            Init();
            Load_Reprot();
        }
   
        /// <summary>
        /// 仓库及类别列表绑定
        /// </summary>
        private void Init()
        {
            try
            {
                #region 仓库

                //仓库管理二级开关 1 为启用
                StockSysParaModel sp = new StockSysParaModel();
                sp.Code = "W-EJCK";
                sp.HotelCode = StockUsers.GetStockUser().HotelCode;
                // Single requires exactly one parameter row for this code and hotel. None or
                // several throw, and the rethrow in the catch lets that reach the constructor.
                StockSysParaModel spModel = StockConnect.SearchSysParameterForList(sp).Single();

                // The user id is lowercased first, so "Admin" or "ADMIN" also skips the manager
                // restriction.
                if (spModel.FirstValue == "1" && StockUsers.GetStockUser().UserId.ToLower() != "admin")
                {
                    _isUsingWarehouseManager = true;

                    WarehouseManagerModel model = new WarehouseManagerModel();
                    model.HotelCode = StockUsers.GetStockUser().HotelCode;
                    model.UserId = StockUsers.GetStockUser().UserId;
                    _managerList = StockConnect.SearchWarehouseManagerForList(model).ToList();
                }

                //仓库绑定
                WarehouseModel w = new WarehouseModel();
                w.HotelCode = StockUsers.GetStockUser().HotelCode;
                var ListWarehouse = StockConnect.SearchWarehouseForList(w);
                if (_isUsingWarehouseManager)
                {
                    // Keeps only warehouses whose code matches at least one of the user's manager
                    // rows. With manager codes {A, B} and warehouses {A, B, C}, the list becomes
                    // {A, B}.
                    ListWarehouse = ListWarehouse.Where(x => _managerList.Where(y => x.WarehouseCode == y.WarehouseCode).FirstOrDefault() != null).ToObservableCollection();
                }
                // The "全部" entry is inserted after filtering, so it always sits at index 0, and
                // SelectedIndex 0 below selects it.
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

                #endregion

                #region 类型
                GoodsCategoryModel categoryModel = new GoodsCategoryModel();
                categoryModel.IsDelete = 0;
                categoryModel.HotelCode = StockUsers.GetStockUser().HotelCode;
                var listCategory = StockConnect.SearchGoodsCategoryForList(categoryModel);
                listCategory.Insert(0, new GoodsCategoryModel { CategoryName = "全部" });
                foreach (GoodsCategoryModel item in listCategory)
                {
                    ComboBoxItem items = new ComboBoxItem
                    {
                        Text = item.CategoryName,
                        Value = item.CategoryCode
                    };
                    categoryType.Items.Add(items);
                }
                categoryType.SelectedIndex = 0;

                #endregion
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void Load_Reprot()
        {
            crp.DisplayReport(ReportViewer, reportPath, siteName, null);
        }
     
        private object OnLocateDataSource(ReportDataSet rds)
        {
            // The text box is read through the dispatcher so the callback can run even when the
            // report engine calls it off the UI thread. The name is copied into a field before the
            // query uses it.
            this.Dispatcher.Invoke(new Action(() => 
            {
                goodName = goodsname.Text;
            }));
            // Any other data source or data set name gets null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                //库存报表数据数据
                return load_data();
            }
            return null;
        }

        /// <summary>
        /// 库存报表数据加载
        /// </summary>
        private object load_data()
        {
            try
            {
                StoreModel model = new StoreModel();
                model.HotelCode = StockUsers.GetStockUser().HotelCode;
                model.WarehouseCode = warehouseCode;
                model.CategoryCode = categoryCode;
                model.GoodsName = goodName;               
                
                var list = StockConnect.SearchGoodsStoreRptForList(model);
                // An empty warehouse code means "全部" was chosen, so the rows are cut down to the
                // user's managed warehouses. A specific code needs no filtering because the combo
                // only offered managed warehouses.
                if (_isUsingWarehouseManager && string.IsNullOrEmpty(model.WarehouseCode))
                {
                    list = list.Where(x => _managerList.Where(y => x.WarehouseCode == y.WarehouseCode).FirstOrDefault() != null).ToList();
                }

                return list;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 导出按钮事件
        /// </summary>
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("库存报表", 0);
        }

        /// <summary>
        /// 物品类型改变事件
        /// </summary>
        private void goodType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem item = (sender as ComboBox).SelectedItem as ComboBoxItem;
            if (item != null)
            {
                // Matching on the text avoids calling ToString on the null Value that the "全部"
                // entry carries; categoryCode null means no category filter.
                if (item.Text == "全部")
                {
                    categoryCode = null;
                }
                else
                {
                    categoryCode = item.Value.ToString();
                }
            }            
        }

        /// <summary>
        /// 物品仓库改变事件
        /// </summary>
        private void warehouse_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem item = (sender as ComboBox).SelectedItem as ComboBoxItem;
            if (item != null)
            {
                // Same rule as the category handler: "全部" clears the warehouse filter, and any
                // other entry stores its warehouse code.
                if (item.Text == "全部")
                {
                    warehouseCode = null;
                }
                else
                {
                    warehouseCode = item.Value.ToString();
                }
            }
        }

        /// <summary>
        /// The filters are not sent here. They are read from the fields only when the displayed
        /// report requests its data.
        /// </summary>
        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            Load_Reprot();
        }
    }
}

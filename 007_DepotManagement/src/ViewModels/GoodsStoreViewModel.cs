/*
 * Shows goods stock, filtered by warehouse and by goods-name spelling. One TWGoodsStore object
 * holds the whole filter: the warehouse selection and search text setters write into it and then
 * re-query at once. Every stock query passes that same object, so the two filters combine. Refresh
 * loads the warehouses first, with an "所有仓库" entry inserted at index 0. Selecting a warehouse
 * already queries stock, and GetGoodsStore then queries again with the same filter. Export runs a
 * fresh query with the current filter and writes the rows to Excel through NPOI, using a map of
 * property names to column headers.
 */
using Common;
using Common.Event;
using ALMERO.StockManage;
using MELREVIO.Server.Models.Depot;
using MELREVIO.Shared.Utils;
using Microsoft.Practices.Prism.Commands;
using Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace DepotManagement.ViewModels
{
    /// <summary>
    /// 货品库存
    /// </summary>
    public class GoodsStoreViewModel : Common.ViewModelBase.BaseViewModel
    {
        #region 属性
        /// <summary>
        /// Shared filter state. WarehouseCode is filled by SelectTwWarehouse and
        /// WhereGoodsTitleSpell by SearchText, and every QueryWGoodsStore call in this class passes
        /// this object.
        /// </summary>
        private TWGoodsStore twGoodsStore = new TWGoodsStore();

        private TWWarehouse _selectTwWarehous;

        private ObservableCollection<GoodsStoreClient> _twGoodsStores;

        private ObservableCollection<TWWarehouse> _twWarehouses;

        private string _searchText;

        #endregion
        #region 构造函数

        public GoodsStoreViewModel()
        {
            this.DisPlayName ="货品库存";
            Refresh();
        }

        #endregion

        #region 操作

        public void Refresh()
        {
            this.GetWarehouse();
            this.GetGoodsStore();
        }


        private void GetGoodsStore()
        {
            try
            {
                // Reloads stock using whatever filters are currently stored in twGoodsStore.
                TwGoodsStores = MELREVIO.Client.Services.ServiceConnect.WareHouseConnect.QueryWGoodsStore(twGoodsStore);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public ICommand SearchCommand
        {
            // A new command is built on each read. Its string parameter is ignored by
            // ExcuteSearchCommand, which re-runs the query with the filter SearchText has already
            // set.
            get { return new DelegateCommand<string>(ExcuteSearchCommand); }
        }

        void ExcuteSearchCommand(string s)
        {
            TwGoodsStores = MELREVIO.Client.Services.ServiceConnect.WareHouseConnect.QueryWGoodsStore(twGoodsStore);
        }

        /// <summary>
        /// 得到仓库
        /// </summary>
        private void GetWarehouse()
        {
            // An empty warehouse is passed as the search criteria. The "1" argument is passed
            // through unchanged.
            TWWarehouse emptywarehouse = new TWWarehouse();
            try
            {
                TwWarehouses = MELREVIO.Client.Services.ServiceConnect.WareHouseConnect.SearchWWarehouse(emptywarehouse, "1");
                // The inserted entry has no WarehouseCode, so selecting it sets the filter's
                // WarehouseCode to null.
                TwWarehouses.Insert(0, new TWWarehouse() { WarehouseTitle = "所有仓库" });
                if (!string.IsNullOrEmpty(twGoodsStore.WarehouseCode))
                {
                    // This keeps the earlier selection across refreshes. If that warehouse is no
                    // longer returned, the "所有仓库" entry is selected instead.
                    this.SelectTwWarehouse = TwWarehouses.FirstOrDefault(a => a.WarehouseCode == twGoodsStore.WarehouseCode) ?? TwWarehouses[0];
                   
                }
                else
                {
                    // On the first load no warehouse code has been stored yet, so the "所有仓库" entry
                    // at index 0 is selected.
                    this.SelectTwWarehouse = TwWarehouses[0];
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion
        #region 集合

        public TWWarehouse SelectTwWarehouse
        {
            get
            {
                // The getter never returns null; while nothing is selected it creates and keeps an
                // empty warehouse.
                if (_selectTwWarehous == null)
                {
                    _selectTwWarehous = new TWWarehouse();
                }
                return _selectTwWarehous;
            }
            set
            {
                _selectTwWarehous = value;
                RaisePropertyChanged("SelectTwWarehouse");
                // Copies the code into the shared filter before re-querying. For example,
                // selecting a warehouse with code "A" sets WarehouseCode to "A" and reloads only
                // that warehouse's stock, still applying any search text. Assigning null stores
                // null here, and the getter then supplies an empty warehouse.
                twGoodsStore.WarehouseCode = _selectTwWarehous != null ? _selectTwWarehous.WarehouseCode : null;
                TwGoodsStores = MELREVIO.Client.Services.ServiceConnect.WareHouseConnect.QueryWGoodsStore(twGoodsStore);
            }
        }

        public ObservableCollection<GoodsStoreClient> TwGoodsStores
        {
            get
            {
                // Lazily creates an empty collection so bindings never read null.
                if (_twGoodsStores == null)
                {
                    _twGoodsStores = new ObservableCollection<GoodsStoreClient>();
                }
                return _twGoodsStores;
            }
            set
            {
                _twGoodsStores = value;
                RaisePropertyChanged("TwGoodsStores");
            }
        }
        public ObservableCollection<TWWarehouse> TwWarehouses
        {
            get
            {
                if (_twWarehouses == null)
                {
                    _twWarehouses = new ObservableCollection<TWWarehouse>();
                }
                return _twWarehouses;
            }
            set
            {
                _twWarehouses = value;
                RaisePropertyChanged("TwWarehouses");
            }
        }
        /// <summary>
        /// 查询货品名称
        /// </summary>
        public string SearchText
        {
            get { return _searchText; }
            set
            {
                _searchText = value;
                RaisePropertyChanged("SearchText");
                // Every assignment re-queries immediately, and the warehouse filter stays in
                // effect because both setters share twGoodsStore.
                twGoodsStore.WhereGoodsTitleSpell = _searchText;
                TwGoodsStores = MELREVIO.Client.Services.ServiceConnect.WareHouseConnect.QueryWGoodsStore(twGoodsStore);
            }
        }
        #endregion

        #region 命令

        /// <summary>
        /// 导出命令
        /// </summary>
        public DelegateCommand<object> ExportCommand
        {
            get { return new DelegateCommand<object>(ExecExport, CanExecExport); }
        }

        private bool CanExecExport(object o)
        {
            return true;
        }

        /// <summary>
        /// 执行导出
        /// </summary>
        /// <param name="o"></param>
        private void ExecExport(object o)
        {
            ExportData();
        }

        /// <summary>
        /// 导出数据
        /// </summary>
        private void ExportData()
        {
            ExportToExcelByNPOI<GoodsStoreClient, List<GoodsStoreClient>> excel = new ExportToExcelByNPOI<GoodsStoreClient, List<GoodsStoreClient>>();
            // Export only proceeds when SetSavePath returns true; otherwise nothing is queried or
            // written.
            if (excel.SetSavePath("货品库存查询"))
            {
                // The rows are queried again rather than taken from TwGoodsStores, so the file
                // reflects the server data for the current filter at the moment of export.
                excel.dataToExport = CreateExportDataSoure();
                excel.customExportData = CreateDic();
                excel.GenerateExcel(DataTransformFunc);
            }
        }

        /// <summary>
        /// Returns every value unchanged, whatever the column name.
        /// </summary>
        private object DataTransformFunc(string name, object value)
        {
            object result = null;
            result = value;
            return result;
        }

        private Dictionary<string, string> CreateDic()
        {
            // Keys are GoodsStoreClient property names and values are the Chinese column headers
            // used in the sheet.
            Dictionary<string, string> dataSource = new Dictionary<string, string>()
            {
               {"GoodsName","品名"},{"GoodsType","类别"},{"GoodsUnit","单位"},{"GoodsWareHouse","仓库"},
               {"GoodsStoreNum","库存"},{"MiniPrice","售价"},{"GoodsTotalAmount","金额"},{"GoodsRemark","备注"}
            };
            return dataSource;
        }

        private List<GoodsStoreClient> CreateExportDataSoure()
        {
            return MELREVIO.Client.Services.ServiceConnect.WareHouseConnect.QueryWGoodsStore(twGoodsStore).ToList();
        }
        #endregion


    }
}

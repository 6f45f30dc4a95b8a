/*
 * Backs a goods-picking view: it loads the warehouses the current user's site may issue from and
 * the goods categories, then lists in-stock goods for the chosen warehouse, category and name. The
 * constructor runs Init before Refresh, because Refresh reads the selections that Init sets.
 * SearchCommand runs Refresh again with whatever the view has since bound into the selections and
 * name box. Every list and selection property creates an empty object on first read, so the view
 * and Refresh never get null from them.
 */
using StockModels;
using StockModels.ModelSet;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Linq;
using System;
using MELREVIO.Server.Models;
using StockContracts;
using CY.Contracts;
using System.Windows;
using MELREVIO.CommonWindows.ServerConnect;
using MELREVIO.Controls.NotificationShowMessage;

namespace MELREVIO.CommonWindows.ViewModel
{
    /// <summary>
    /// 选择物资
    /// </summary>
    public class SelectCommonGoodsViewVM : BaseViewModel
    {
        /// <summary>
        /// Init must run first: it fills WarehouseList and YWGoodsCategoryList and picks the first
        /// entry of each, and the following Refresh builds its query from those picks.
        /// </summary>
        public SelectCommonGoodsViewVM()
        {
            Init();
            Refresh();
        }
        #region 数据刷新

        /// <summary>
        /// Reuses the same TuGoodsInfoUnitList instance, clearing it and adding rows, so bound
        /// views update through collection-change events rather than a property change.
        /// </summary>
        public void Refresh()
        {
            TuGoodsInfoUnitList.Clear();
            // The code is wrapped in single quotes before it goes into WarehouseCodeList. If Init
            // found no warehouse, SelectWarehouseItem is the placeholder its getter creates, not
            // null.
            string warehouseCode = "'" + SelectWarehouseItem.WarehouseCode + "'";
            var model = new StoreModel();
            model.WarehouseCodeList = warehouseCode;
            // Only goods whose GoodsState is 1 are requested.
            model.GoodsState = 1;
            // When the inserted "全部" entry is selected, its CategoryCode was never set, so that
            // value goes to the query as it stands.
            model.CategoryCode = YWGoodsCategoryItem.CategoryCode;
            model.GoodsName = GoodsNameInfo;
            model.HotelCode = StockUsers.GetStockUser().HotelCode;
            var result = CommonConnect.SearchGoodsStoreDatailForList(model);
            // Each store row is copied field by field into a GoodsCategoryInfoUnitModel, so the
            // grid holds new objects, not the service results.
            foreach (var item in result)
            {
                GoodsCategoryInfoUnitModel GoodsInfo = new GoodsCategoryInfoUnitModel();
                GoodsInfo.CategoryCode = item.CategoryCode;
                GoodsInfo.CategoryName = item.CategoryName;
                GoodsInfo.GoodsCode = item.GoodsCode;
                GoodsInfo.GoodsName = item.GoodsName;
                GoodsInfo.GoodsSpell = item.GoodsSpell;
                GoodsInfo.UnitCode = item.UnitCode;
                GoodsInfo.UnitName = item.UnitName;
                GoodsInfo.StockNum = item.StockNum;
                GoodsInfo.StockMoney = item.StockMoney;
                TuGoodsInfoUnitList.Add(GoodsInfo);
            }
        }
        #endregion

        /// <summary>
        /// 界面初始化
        /// </summary>
        private void Init()
        {
            try
            {

                // Both lookups are scoped to the current user's HotelCode. Only warehouses with
                // WarehouseState 1 are requested.
                var warehouseList = CommonConnect.SearchWarehouseForList(new WarehouseModel { WarehouseState = 1, HotelCode = StockUsers.GetStockUser().HotelCode });
                var outRoomTypeSettingForList = CommonConnect.SearchOutWarehouseSettingForList(new OutWarehouseSettingModel() { HotelCode = StockUsers.GetStockUser().HotelCode });
                var result = new ObservableCollection<WarehouseModel>();
                foreach (var item in warehouseList)
                {
                    // Pairs each warehouse with the first out-warehouse setting that has the same
                    // WarehouseCode.
                    var memberTypeDetail = outRoomTypeSettingForList.Where(x => x.WarehouseCode == item.WarehouseCode).FirstOrDefault();
                    // A warehouse is kept only if its setting lists the user's SiteCode among its
                    // business sources. With no matching setting, the null-conditional yields
                    // null, so the test fails and the warehouse is dropped.
                    if (memberTypeDetail?.BusinessSourceList.Where(y => y.Code == StockUsers.GetStockUser().SiteCode).FirstOrDefault() != null)
                        result.Add(item);
                }
                WarehouseList = result;
                // With no eligible warehouse nothing is selected, and the lazy getter supplies an
                // empty WarehouseModel instead.
                if (WarehouseList.Count > 0)
                    SelectWarehouseItem = WarehouseList.First();
                YWGoodsCategoryList = CommonConnect.SearchGoodsCategoryForList(new GoodsCategoryModel { IsDelete = 0, HotelCode = StockUsers.GetStockUser().HotelCode });
                // The "全部" entry goes in at index 0, so the First() below selects it by default.
                YWGoodsCategoryList.Insert(0, new GoodsCategoryModel { CategoryName = "全部" });
                YWGoodsCategoryItem = YWGoodsCategoryList.First();
               
            }
            catch (Exception)
            {
                throw;
            }
        }

        #region 查询

        private RelayCommand _searchCommand;
        public ICommand SearchCommand
        {
            get
            {
                // The command is created on first read and then cached. Its parameter is ignored.
                return _searchCommand ?? (_searchCommand = new RelayCommand((param) => this.SearchCom()));
            }
        }

       public void SearchCom()
        {
            Refresh();
        }
        #endregion
        #region 可设置属性

        /// <summary>
        ///  出库仓库
        /// </summary>
        ObservableCollection<WarehouseModel> _WarehouseList;
        /// <summary>
        /// Never returns null: the first read creates an empty collection. Setting it replaces the
        /// list and raises a change notification.
        /// </summary>
        public ObservableCollection<WarehouseModel> WarehouseList
        {
            get
            {
                if (_WarehouseList == null)
                    _WarehouseList = new ObservableCollection<WarehouseModel>();
                return _WarehouseList;
            }
            set
            {
                _WarehouseList = value;
                this.RaisePropertyChanged("WarehouseList");
            }
        }

        /// <summary>
        /// 当前选中的出库仓库
        /// </summary>
        WarehouseModel _SelectWarehouseItem;
        /// <summary>
        /// Never null: reading before a selection exists creates an empty WarehouseModel, which
        /// Refresh then uses as the warehouse filter.
        /// </summary>
        public WarehouseModel SelectWarehouseItem
        {
            get
            {
                if (_SelectWarehouseItem == null)
                    _SelectWarehouseItem = new WarehouseModel();
                return _SelectWarehouseItem;
            }
            set
            {
                _SelectWarehouseItem = value;
                this.RaisePropertyChanged("SelectWarehouseItem");
            }
        }
        /// <summary>
        /// 名称
        /// </summary>
        string _GoodsName;
        /// <summary>
        /// Passed unchanged into the store query's GoodsName when Refresh runs.
        /// </summary>
        public string GoodsNameInfo
        {
            get
            {
                return _GoodsName;
            }
            set
            {
                _GoodsName = value;
                this.RaisePropertyChanged("GoodsNameInfo");
            }
        }
        /// <summary>
        /// 当前选中的材料物品信息+物品单位的表格
        /// </summary>
        ObservableCollection<GoodsCategoryInfoUnitModel> _tuGoodsInfoUnitList;
        public ObservableCollection<GoodsCategoryInfoUnitModel> TuGoodsInfoUnitList
        {
            get
            {
                if (_tuGoodsInfoUnitList == null)
                    _tuGoodsInfoUnitList = new ObservableCollection<GoodsCategoryInfoUnitModel>();
                return _tuGoodsInfoUnitList;
            }
            set
            {
                _tuGoodsInfoUnitList = value;
                this.RaisePropertyChanged("TuGoodsInfoUnitList");
            }
        }

        /// <summary>
        /// 要货物品信息单位：TuGoodsInfoUnitList中选中项
        /// </summary>
        GoodsCategoryInfoUnitModel _selectGoodsInfoUnit;
        /// <summary>
        /// Never null: the first read without a selection returns a new empty
        /// GoodsCategoryInfoUnitModel.
        /// </summary>
        public GoodsCategoryInfoUnitModel SelectGoodsInfoUnit
        {
            get
            {
                if (_selectGoodsInfoUnit == null)
                    _selectGoodsInfoUnit = new GoodsCategoryInfoUnitModel();
                return _selectGoodsInfoUnit;
            }
            set
            {
                _selectGoodsInfoUnit = value;
                this.RaisePropertyChanged("SelectGoodsInfoUnit");
            }
        }

        /// <summary>
        /// 原材料选择物品 类型树状
        /// </summary>
        ObservableCollection<GoodsCategoryModel> _YWGoodsCategoryList;
        public ObservableCollection<GoodsCategoryModel> YWGoodsCategoryList
        {
            get
            {
                if (_YWGoodsCategoryList == null)
                    _YWGoodsCategoryList = new ObservableCollection<GoodsCategoryModel>();
                return _YWGoodsCategoryList;
            }
            set
            {
                _YWGoodsCategoryList = value;
                this.RaisePropertyChanged("YWGoodsCategoryList");
            }
        }

        /// <summary>
        /// 原材料档案分类树-当前选中项
        /// </summary>
        GoodsCategoryModel _YWGoodsCategoryItem;
        /// <summary>
        /// Never null: read by Refresh as the category filter before Init has chosen anything only
        /// if called earlier.
        /// </summary>
        public GoodsCategoryModel YWGoodsCategoryItem
        {
            get
            {
                if (_YWGoodsCategoryItem == null)
                    _YWGoodsCategoryItem = new GoodsCategoryModel();
                return _YWGoodsCategoryItem;
            }
            set
            {
                _YWGoodsCategoryItem = value;
                this.RaisePropertyChanged("YWGoodsCategoryItem");
            }
        }
        #endregion
    }
}

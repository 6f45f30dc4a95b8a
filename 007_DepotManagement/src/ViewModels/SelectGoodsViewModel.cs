/*
 * Backs a goods picker. It builds the list of warehouses the current user may draw from and a
 * category list headed by an all-categories entry. On search it fills a grid with in-stock goods
 * matching the selected warehouse, category and name text. When the W-EJCK system parameter is "1"
 * and the user is not admin, a warehouse is kept only if its out-warehouse setting lists the
 * user's site code among its business sources. Search results are copied into
 * GoodsCategoryInfoUnitModel rows inside the same TuGoodsInfoUnitList collection. CanSave starts
 * false and follows whether SelectGoodsLists holds a value.
 */
namespace DepotManagement.ViewModels
{
    using System;
    using System.Collections.ObjectModel;
    using System.Data;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Common;
    using Common.Event;
    using Common.ViewModelBase;
    using DepotManagement.ChildWindow;
    using System.Windows.Controls.Primitives;

    using Microsoft.Practices.Prism.Commands;

    using StockModels.ModelSet;

    using ALMERO.StockManage.ServiceConnect;

    /// <summary>
    /// 选择物品的ViewModel
    /// </summary>
    public class SelectGoodsViewModel : BaseViewModel
    {
        #region ==字段==
        /// <summary>
        /// 仓库编码
        /// </summary>
        private string _WarehouseCode;

        /// <summary>
        /// 仓库名称
        /// </summary>
        private string _WarehouseName;

        /// <summary>
        /// 选择物品名称
        /// </summary>
        private string _GoodsName;

        /// <summary>
        /// 物品状态（0:不可用;1:可用）
        /// </summary>
        private int _state;

        /// <summary>
        /// 选中的物品
        /// </summary>
        private StockModels.ModelSet.GoodsCategoryInfoUnitModel _selectGoodsLists;

        /// <summary>
        /// 同步的物品列表
        /// </summary>
        private ObservableCollection<StockModels.ModelSet.GoodsCategoryInfoUnitModel> _tuGoodsInfoUnitList;

        /// <summary>
        /// 物资列表
        /// </summary>
        private ObservableCollection<StockModels.ModelSet.GoodsCategoryInfoUnitModel> _GoodsInfoUnitList;



        /// <summary>
        /// 选择的物资列表
        /// </summary>
        private StockModels.ModelSet.GoodsCategoryInfoUnitModel _selectGoodsInfoUnit;
        /// <summary>
        /// 物品分类列表
        /// </summary>
        private ObservableCollection<StockModels.ModelSet.GoodsCategoryModel> _YWGoodsCategoryList;

        /// <summary>
        /// 物品分类信息
        /// </summary>
        private StockModels.ModelSet.GoodsCategoryModel _YWGoodsCategoryItem;

        /// <summary>
        /// 仓库列表
        /// </summary>
        private ObservableCollection<StockModels.ModelSet.WarehouseModel> _WarehouseList;

        /// <summary>
        /// 选中的仓库
        /// </summary>
        private StockModels.ModelSet.WarehouseModel _SelectWarehouseItem;
        /// <summary>
        /// 判断是否可用 
        /// </summary>
        private bool _cansave;

        #endregion

        #region ==构造函数==

        /// <summary>
        /// 构造函数
        /// </summary>
        public SelectGoodsViewModel()
        {
            // Set before init, so CanSave reads false until a goods row is selected.
            this.CanSave = false;
            init();
        }

        public void init()
        {

            // Only warehouses with WarehouseState 1 for the current user's hotel are fetched; the
            // hotel code comes from casting the common user to THUser.
            var wareHouseLists = StockConnect.SearchWarehouseForList(new WarehouseModel() { WarehouseState = 1, HotelCode = ((MELREVIO.Server.Models.Hotel.THUser)Common.User.GetUser()).HotelCode });

            var warehouseList = new ObservableCollection<WarehouseModel>();
              // Takes the first W-EJCK parameter for the hotel, or null when none exists.
              var warehouseParam = StockConnect.SearchSysParameterForList(new StockSysParaModel() { Code = "W-EJCK", HotelCode = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode }).FirstOrDefault(); //库存管理是否启用二级仓库
              // The site filter applies only when the parameter exists, its FirstValue is "1" and
              // the stock user's id is not "admin" in any letter case. Otherwise every fetched
              // warehouse is kept.
              if (warehouseParam != null && warehouseParam.FirstValue == "1" && MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().UserId.ToLower() != "admin")
            {
                // Out-warehouse settings for the hotel are fetched once and then matched against
                // each warehouse below.
                var settins=StockConnect.SearchOutWarehouseSettingForList(new OutWarehouseSettingModel(){HotelCode = ((MELREVIO.Server.Models.Hotel.THUser)Common.User.GetUser()).HotelCode});


                foreach (var item in wareHouseLists)
                {
                    // Only the first setting with the same WarehouseCode is used; any further
                    // setting with that code is ignored.
                    var setting =
                      settins.Where(x => x.WarehouseCode == item.WarehouseCode).FirstOrDefault();
                    // Without a setting, the null-conditional yields null and the warehouse is
                    // dropped. With a setting, the warehouse is kept only if a business source's
                    // Code equals the stock user's SiteCode. Example: for user site S1, sources S1
                    // and S2 keep it, while S2 alone drops it.
                    var addressItem = setting?.BusinessSourceList.Where(y => y.Code == MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().SiteCode).FirstOrDefault();
                    

                    if (addressItem != null)
                    {
                        warehouseList.Add(item);
                    }
                }
                // Replaces the fetched list with the filtered one and keeps the service order.
                wareHouseLists = warehouseList;
            }


              WarehouseList = wareHouseLists;
            // With no warehouse the method stops after the message. Categories are then not
            // loaded, and SelectWarehouseItem falls back to its lazily created empty model with a
            // null code.
            if(WarehouseList.Count==0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "未设置可用仓库" });
                return;
            }

            SelectWarehouseItem = WarehouseList[0];


            YWGoodsCategoryList = StockConnect.SearchGoodsCategoryForList(new GoodsCategoryModel()
            { IsDelete = 0, HotelCode = ((MELREVIO.Server.Models.Hotel.THUser)Common.User.GetUser()).HotelCode });
            // An empty category list likewise stops the method before the all-categories entry is
            // added and selected.
            if (YWGoodsCategoryList.Count == 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "未设置商品分类" });
                return;
            }
            // The "全部" entry has no CategoryCode set, so selecting it sends no category code with
            // the search.
            YWGoodsCategoryList.Insert(0, new GoodsCategoryModel() { CategoryName = "全部" });
            YWGoodsCategoryItem = YWGoodsCategoryList[0];
        }

        /// <summary>
        /// 刷新数据
        /// </summary>
        public void Refresh()
        {
            // The returned collection is ignored, because results reach the view through
            // TuGoodsInfoUnitList.
            this.GoodsCategoryInfoUnitList();
        }

        /// <summary>
        /// 物资列表
        /// </summary>
        /// <returns></returns>
        private ObservableCollection<GoodsCategoryInfoUnitModel> GoodsCategoryInfoUnitList()
        {
            // The list is cleared in place rather than reassigned, so the setter's CanSave reset
            // for an empty list does not run here.
            TuGoodsInfoUnitList.Clear();
            // The code is wrapped in single quotes, so A01 becomes 'A01'. A null code, as in the
            // empty fallback model, sends null instead.
            var warehouses = this.SelectWarehouseItem.WarehouseCode == null ? null : "'" + this.SelectWarehouseItem.WarehouseCode + "'";

            // Only goods with GoodsState 1 are requested, and GoodsNameInfo is passed on as it
            // stands, even when null.
            var tempList = StockConnect.SearchGoodsStoreDatailForList(new StoreModel()
            {
                WarehouseCodeList = warehouses,
                GoodsState = 1,
                CategoryCode = this.YWGoodsCategoryItem.CategoryCode,
                GoodsName = GoodsNameInfo
            });
            foreach (var item in tempList)
            {
                // Each store row is copied field by field into a new model, and the warehouse
                // fields are not part of that model.
                GoodsCategoryInfoUnitModel model = new GoodsCategoryInfoUnitModel();
                model.CategoryCode = item.CategoryCode;
                model.CategoryName = item.CategoryName;
                model.GoodsCode = item.GoodsCode;
                model.GoodsName = item.GoodsName;
                model.GoodsSpell = item.GoodsSpell;
                model.UnitCode = item.UnitCode;
                model.UnitName = item.UnitName;
                model.StockNum = item.StockNum;
                model.StockMoney = item.StockMoney;

                TuGoodsInfoUnitList.Add(model);

                // These are overwritten on every row, so they end holding the last row's
                // warehouse; an empty result leaves the previous values.
                WarehouseCode = item.WarehouseCode;
                WarehouseName = item.WarehouseName;

            }

            return TuGoodsInfoUnitList;
        }
        #endregion

        #region ==属性==

        /// <summary>
        /// 仓库编码
        /// </summary>
        public string WarehouseCode
        {
            get { return _WarehouseCode; }
            set
            {
                _WarehouseCode = value;
                this.RaisePropertyChanged("WarehouseCode");
            }
        }

        /// <summary>
        /// 仓库名称
        /// </summary>
        public string WarehouseName
        {
            get { return this._WarehouseName; }
            set
            {
                this._WarehouseName = value;
                this.RaisePropertyChanged("WarehouseName");
            }
        }

        /// <summary>
        /// 选择物品名称
        /// </summary>
        public string GoodsNameInfo
        {
            get { return _GoodsName; }
            set
            {
                _GoodsName = value;
                this.RaisePropertyChanged("GoodsNameInfo");
            }
        }

        /// <summary>
        /// 物品状态
        /// </summary>
        public int State
        {
            get { return _state; }
            set
            {
                _state = value;
                this.RaisePropertyChanged("State");
            }
        }

        /// <summary>
        /// 选中的物品
        /// </summary>
        public StockModels.ModelSet.GoodsCategoryInfoUnitModel SelectGoodsLists
        {
            get
            {
                // Creating the model on first read means this getter never returns null, although
                // the setter can store null.
                if (this._selectGoodsLists == null)
                {
                    this._selectGoodsLists = new StockModels.ModelSet.GoodsCategoryInfoUnitModel();
                }
                return this._selectGoodsLists;
            }
            set
            {
                this._selectGoodsLists = value;
                this.RaisePropertyChanged("SelectGoodsLists");
                // A non-null selection enables CanSave and a null one disables it.
                this.CanSave = this._selectGoodsLists != null ? true : false;
            }
        }

        /// <summary>
        /// 同步物品datagrid数据源
        /// </summary>
        public ObservableCollection<StockModels.ModelSet.GoodsCategoryInfoUnitModel> TuGoodsInfoUnitList
        {
            get
            {
                // Creating the list on first read lets GoodsCategoryInfoUnitList clear and fill it
                // on first use.
                if (_tuGoodsInfoUnitList == null)
                {
                    _tuGoodsInfoUnitList = new ObservableCollection<StockModels.ModelSet.GoodsCategoryInfoUnitModel>();
                }
                return _tuGoodsInfoUnitList;
            }
            set
            {
                _tuGoodsInfoUnitList = value;
                this.RaisePropertyChanged("TuGoodsInfoUnitList");
                // Assigning an empty collection disables CanSave, while a non-empty one leaves
                // CanSave as it was.
                if (_tuGoodsInfoUnitList.Count == 0)
                {
                    this.CanSave = false;
                }
            }
        }

        /// <summary>
        /// 物资列表，用于datagrid
        /// </summary>
        public ObservableCollection<StockModels.ModelSet.GoodsCategoryInfoUnitModel> GoodsInfoUnitList
        {
            get
            {
                if (_GoodsInfoUnitList == null)
                {
                    _GoodsInfoUnitList = new ObservableCollection<StockModels.ModelSet.GoodsCategoryInfoUnitModel>();
                }
                return _GoodsInfoUnitList;
            }
            set
            {
                _GoodsInfoUnitList = value;
                this.RaisePropertyChanged("GoodsInfoUnitList");
            }
        }

        /// <summary>
        /// 物资列表选中行
        /// </summary>
        public StockModels.ModelSet.GoodsCategoryInfoUnitModel SelectGoodsInfoUnit
        {
            get
            {
                if (this._selectGoodsInfoUnit == null)
                {
                    this._selectGoodsInfoUnit = new StockModels.ModelSet.GoodsCategoryInfoUnitModel();
                }
                return this._selectGoodsInfoUnit;
            }
            set
            {
                this._selectGoodsInfoUnit = value;
                this.RaisePropertyChanged("SelectGoodsInfoUnit");
            }
        }

        /// <summary>
        /// 物品分类列表
        /// </summary>
        public ObservableCollection<StockModels.ModelSet.GoodsCategoryModel> YWGoodsCategoryList
        {
            get
            {
                if (_YWGoodsCategoryList == null)
                {
                    _YWGoodsCategoryList = new ObservableCollection<StockModels.ModelSet.GoodsCategoryModel>();
                }
                return _YWGoodsCategoryList;
            }
            set
            {
                _YWGoodsCategoryList = value;
                this.RaisePropertyChanged("YWGoodsCategoryList");
            }
        }

        /// <summary>
        /// 物品分类
        /// </summary>
        public StockModels.ModelSet.GoodsCategoryModel YWGoodsCategoryItem
        {
            get
            {
                // Creating the model on first read lets GoodsCategoryInfoUnitList read
                // CategoryCode even when init stopped before selecting an entry.
                if (this._YWGoodsCategoryItem == null)
                {
                    this._YWGoodsCategoryItem = new StockModels.ModelSet.GoodsCategoryModel();
                }
                return this._YWGoodsCategoryItem;
            }
            set
            {
                this._YWGoodsCategoryItem = value;
                this.RaisePropertyChanged("YWGoodsCategoryItem");
            }
        }

        /// <summary>
        /// 仓库列表
        /// </summary>
        public ObservableCollection<StockModels.ModelSet.WarehouseModel> WarehouseList
        {
            get
            {
                // If the service returned null, this getter supplies an empty collection, so the
                // Count check in init reports that no warehouse is set.
                if (_WarehouseList == null)
                {
                    _WarehouseList = new ObservableCollection<StockModels.ModelSet.WarehouseModel>();
                }
                return _WarehouseList;
            }
            set
            {
                _WarehouseList = value;
                this.RaisePropertyChanged("WarehouseList");
            }
        }

        /// <summary>
        /// 选中的仓库
        /// </summary>
        public StockModels.ModelSet.WarehouseModel SelectWarehouseItem
        {
            get
            {
                if (this._SelectWarehouseItem == null)
                {
                    // The fallback empty model has a null WarehouseCode, which
                    // GoodsCategoryInfoUnitList turns into a null warehouse filter.
                    this._SelectWarehouseItem = new StockModels.ModelSet.WarehouseModel();
                }
                return this._SelectWarehouseItem;
            }
            set
            {
                this._SelectWarehouseItem = value;
                this.RaisePropertyChanged("SelectWarehouseItem");
            }
        }
        /// <summary>
        /// 判断是否可用确认
        /// </summary>
        public bool CanSave
        {
            get { return _cansave; }
            set
            {
                _cansave = value;
                this.RaisePropertyChanged("CanSave");
            }
        }
        #endregion

        #region ==后台命令==
        /// <summary>
        /// The command is created once and cached here, so every read of SearchCommand returns the
        /// same instance.
        /// </summary>
        private Common.Command.RelayCommand _searchCommand;
        public ICommand SearchCommand
        {
            get
            {
                // The parameter passed by the view is ignored.
                return _searchCommand ?? (_searchCommand = new Common.Command.RelayCommand(param =>
                {
                    this.SearchCom(); return;
                }));
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        public void SearchCom()
        {
            // Does the same work as Refresh, and the returned collection is discarded.
            GoodsCategoryInfoUnitList();
        }


        #endregion



    }
}

/*
 * A view model for picking goods when filling order details. The constructor loads the current
 * hotel's open warehouses, which are narrowed to the ones the user manages when a system parameter
 * equals "1" and the user is not admin. It then loads goods categories and calls Refresh. Goods
 * come from one of two queries: a stock-detail query over a quoted, comma-separated list of
 * warehouse codes, or a catalogue query built from SelectGoodsInfoUnit. Results land in
 * TuGoodsInfoUnitList. SearchCommand runs SearchCom with the same two queries.
 */
using ALMERO.StockManage.ServiceConnect;
using MELREVIO.Shared;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Utils;
using StockModels.ModelSet;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows.Input;

namespace ALMERO.StockManage.ViewModel
{
    /// <summary>
    /// 选择物资数据填充(入库详细)
    /// </summary>
    public class SelectGoodsVM : BaseViewModel
    {
        /// <summary>
        /// Unquoted warehouse code from the constructor; SearchCom overwrites it from
        /// SelectWarehouseItem when IsXSCK is true, and a non-blank value routes searches to the
        /// stock-detail query.
        /// </summary>
        private string WarehouseCode;
        /// <summary>
        /// 标识出入库单是销售出库状态，是否只能查看当前单位库存可销售的物资
        /// true：是，false：否
        /// </summary>
        private bool IsXSCK;


        /// <summary>
        /// 订单类型(1，采购单;2,申请单)
        /// </summary>
        private int _ordertType;
        /// <summary>
        /// Backing field of GoodsNameInfo, sent as the goods-name filter by
        /// GoodsCategoryInfoUnitList and by the catalogue branch of SearchCom.
        /// </summary>
        private string _GoodsName;
        private int _state;
        /// <summary>
        /// The steps run in this order because Refresh reads WarehouseList, YWGoodsCategoryItem and
        /// _ordertType, so all of them must be set before the call at the end.
        /// </summary>
        public SelectGoodsVM(string warehouseCode = null, bool falg=false,int orderTpe=0)
        {
            IsXSCK = falg;
            _ordertType = orderTpe;
            // Only open warehouses of the logged-in user's hotel are fetched.
            var dbswarehouse = StockConnect.SearchWarehouseForList(new WarehouseModel()
            {
                WarehouseState = (short)CommonEnum.WarehouseState.Open
               ,
                HotelCode=UserCommon.StockUsers.GetStockUser().HotelCode
            });
            ///仓库设置-二级出库 并且不是admin 登录时
            var s = StockConnect.SearchSysParameterForList(new StockSysParaModel()
            {
                 Code="W-EJCK",
                 HotelCode = UserCommon.StockUsers.GetStockUser().HotelCode
            }).Single();
            // Single() needs exactly one parameter row for this code and hotel. The user id is
            // lower-cased before the comparison, so "Admin" also skips the filter.
            if (s.FirstValue=="1" && UserCommon.StockUsers.GetStockUser().UserId.ToLower()!="admin")
            {
                // Manager rows for this user; a warehouse is kept below only if one of these rows
                // has the same WarehouseCode.
                var w = StockConnect.SearchWarehouseManagerForList(new WarehouseManagerModel()
                {
                    HotelCode=UserCommon.StockUsers.GetStockUser().HotelCode
                    ,
                    UserId=UserCommon.StockUsers.GetStockUser().UserId
                });
                // Filtering keeps the original warehouse order and adds each warehouse at most
                // once, however many manager rows match it.
                var l = new List<WarehouseModel>();
                foreach (var item in dbswarehouse)
                {
                    var d = w.Where(x => x.WarehouseCode == item.WarehouseCode).FirstOrDefault();
                    if(d!=null)
                    {
                        l.Add(item);
                    }
                }
                dbswarehouse = l.ToObservableCollection<WarehouseModel>();
            }


            // The "请选择" placeholder at index 0 has no WarehouseCode. Refresh skips null codes, and
            // it treats a count above one as meaning at least one real warehouse exists.
            dbswarehouse.Insert(0, (new WarehouseModel() { WarehouseName = "请选择" }));
            WarehouseList = dbswarehouse;
            WarehouseCode = warehouseCode;
            // Only categories that are not deleted and belong to the current hotel are loaded.
            YWGoodsCategoryList = StockConnect.SearchGoodsCategoryForList(new GoodsCategoryModel() 
            { 
                IsDelete = (short)CommonEnum.DeleteState.Normal,
                HotelCode = UserCommon.StockUsers.GetStockUser().HotelCode
            });
            //申请单查询物资分类只显示能采购的
            if (_ordertType!=(int)DbOperationType.StockApply)
            {
                // The "全部" entry carries no CategoryCode, so choosing it sends a null category
                // code into the searches.
                YWGoodsCategoryList.Insert(0, new GoodsCategoryModel() { CategoryName = "全部" });
            }
            
            // Item 0 always matches its own Id, so this selects item 0. That is the "全部" entry, or
            // the first real category for apply orders.
            YWGoodsCategoryItem = YWGoodsCategoryList.FirstOrDefault(x => x.Id == YWGoodsCategoryList[0].Id);
            // Initial load, so the goods list is filled as soon as the view model is built.
            Refresh(warehouseCode);
        }

        
        /// <summary>
        /// A warehouse code argument selects the stock-detail query for that single warehouse.
        /// Purchase and apply orders search the goods catalogue instead, and every other order type
        /// queries stock across all listed warehouses.
        /// </summary>
        public void Refresh(string warehouseCode = null)
        {
            if (!string.IsNullOrWhiteSpace(warehouseCode))
            {
                    // The quotes put a single code in the same format as a list; for example, W01
                    // becomes 'W01'. The result is not assigned here because
                    // GoodsCategoryInfoUnitList fills TuGoodsInfoUnitList in place.
                    warehouseCode = "'" + warehouseCode + "'";
                GoodsCategoryInfoUnitList(warehouseCode);
            }
            else
            {
                ///采购/申请
                if (_ordertType==(int)DbOperationType.StockPurchase||_ordertType==(int)DbOperationType.StockApply)
                {
                    // GoodsState 1 is sent with the hotel and category. GoodsName is not set here,
                    // so whatever value an earlier SearchCom left on SelectGoodsInfoUnit is still
                    // sent.
                    SelectGoodsInfoUnit.GoodsState = (short)1;
                    SelectGoodsInfoUnit.HotelCode = UserCommon.StockUsers.GetStockUser().HotelCode;
                    //根据所选物资父类名称检索
                    SelectGoodsInfoUnit.CategoryCode = YWGoodsCategoryItem.CategoryCode;
                    // The setter replaces the collection instance and raises PropertyChanged, so
                    // bound views switch to the new list.
                    TuGoodsInfoUnitList = StockConnect.SearchGoodsCategoryInfoUnitForList(SelectGoodsInfoUnit);

                }
                else
                {
                    // If only the placeholder is present, no query runs and TuGoodsInfoUnitList
                    // keeps its previous contents.
                    if (WarehouseList.Count>1)
                    {
                        // For codes A and B, the builder grows from ' to 'A',' and then to
                        // 'A','B','.
                        StringBuilder wssb = new StringBuilder();
                        wssb.Append("'");
                        foreach (var item in WarehouseList)
                        {
                            if(item.WarehouseCode!=null)
                            {
                                wssb.Append(item.WarehouseCode);
                                wssb.Append("'");
                                wssb.Append(",");
                                wssb.Append("'");
                            }
                            
                        }
                        // Dropping the last two characters removes the trailing ,' and leaves
                        // 'A','B'.
                        string wss = wssb.ToString().Substring(0, wssb.Length - 2);
                        // The method returns TuGoodsInfoUnitList itself, so this assigns the same
                        // instance and only raises PropertyChanged again.
                        TuGoodsInfoUnitList = GoodsCategoryInfoUnitList(wss);
                    }
                    
                }
            }
            
            // Any earlier picks are discarded after every refresh. The lazy getter ensures a
            // collection exists to clear.
            SelectGoodsLists.Clear();
        }
        /// <summary>
        /// Clears TuGoodsInfoUnitList and refills the same instance from stock-detail rows. The
        /// rows are filtered by the quoted warehouse list, GoodsState 1, the selected category,
        /// GoodsNameInfo and hotel, and each row's category, goods, spell, unit, stock number and
        /// stock money are copied over.
        /// </summary>
        private ObservableCollection<GoodsCategoryInfoUnitModel> GoodsCategoryInfoUnitList(string warehouseCode)
        {
            TuGoodsInfoUnitList.Clear();
            StoreModel goodsstore = new StoreModel();
            goodsstore.WarehouseCodeList = warehouseCode;
            goodsstore.GoodsState = (short)1;
            //根据所选物资父类名称检索
            goodsstore.CategoryCode = YWGoodsCategoryItem.CategoryCode;
            goodsstore.GoodsName = GoodsNameInfo;
            goodsstore.HotelCode = UserCommon.StockUsers.GetStockUser().HotelCode;
            var ret= StockConnect.SearchGoodsStoreDatailForList(goodsstore);
            foreach (var item in ret)
            {
                GoodsCategoryInfoUnitModel GoodsCategoryInfoUnitList = new GoodsCategoryInfoUnitModel();
                GoodsCategoryInfoUnitList.CategoryCode = item.CategoryCode;
                GoodsCategoryInfoUnitList.CategoryName = item.CategoryName;
                GoodsCategoryInfoUnitList.GoodsCode = item.GoodsCode;
                GoodsCategoryInfoUnitList.GoodsName = item.GoodsName;
                GoodsCategoryInfoUnitList.GoodsSpell = item.GoodsSpell;
                GoodsCategoryInfoUnitList.UnitCode = item.UnitCode;
                GoodsCategoryInfoUnitList.UnitName = item.UnitName;
                GoodsCategoryInfoUnitList.StockNum = item.StockNum;
                GoodsCategoryInfoUnitList.StockMoney = item.StockMoney;
                TuGoodsInfoUnitList.Add(GoodsCategoryInfoUnitList);
            }
            return TuGoodsInfoUnitList;
        }

        /// <summary>
        /// 物资名称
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
                RaisePropertyChanged("GoodsNameInfo");
            }
        }


        /// <summary>
        /// 状态
        /// </summary>
        public int State
        {
            get
            {
                return _state;
            }
            set
            {
                _state = value;
                RaisePropertyChanged("State");
            }
        }

        /// <summary>
        /// 选择物资List
        /// </summary>
        private ObservableCollection<object> _selectGoodsLists;


        /// <summary>
        /// Lazily created, so the getter never returns null.
        /// </summary>
        public ObservableCollection<object> SelectGoodsLists
        {
            get
            {
                if (_selectGoodsLists == null)
                    _selectGoodsLists = new ObservableCollection<object>();
                return _selectGoodsLists;
            }
            set
            { _selectGoodsLists = value; RaisePropertyChanged("SelectGoodsLists"); }
        }
        /// <summary>
        /// This collection is either refilled in place by GoodsCategoryInfoUnitList or replaced
        /// through the setter by the catalogue searches.
        /// </summary>
        private ObservableCollection<GoodsCategoryInfoUnitModel> _tuGoodsInfoUnitList;
        /// <summary>
        /// 物资实体
        /// </summary>
        public ObservableCollection<GoodsCategoryInfoUnitModel> TuGoodsInfoUnitList
        {
            get
            {
                if (_tuGoodsInfoUnitList == null)
                    _tuGoodsInfoUnitList = new ObservableCollection<GoodsCategoryInfoUnitModel>();
                return _tuGoodsInfoUnitList;
            }
            set
            { _tuGoodsInfoUnitList = value; RaisePropertyChanged("TuGoodsInfoUnitList"); }
        }
      
        ObservableCollection<GoodsCategoryInfoUnitModel> _GoodsInfoUnitList;

        public ObservableCollection<GoodsCategoryInfoUnitModel> GoodsInfoUnitList
        {
            get
            {
                if (_GoodsInfoUnitList == null)
                    _GoodsInfoUnitList = new ObservableCollection<GoodsCategoryInfoUnitModel>();
                return _GoodsInfoUnitList;
            }
            set
            { _GoodsInfoUnitList = value; RaisePropertyChanged("GoodsInfoUnitList"); }
        }

        /// <summary>
        /// One shared filter object for the catalogue searches; values set on it persist from one
        /// search to the next.
        /// </summary>
        private GoodsCategoryInfoUnitModel _selectGoodsInfoUnit;
        /// <summary>
        /// 物资实体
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
            { _selectGoodsInfoUnit = value; RaisePropertyChanged("SelectGoodsInfoUnit"); }
        }
        /// <summary>
        /// 物资类别List表
        /// </summary>
        private ObservableCollection<GoodsCategoryModel> _YWGoodsCategoryList;


        public ObservableCollection<GoodsCategoryModel> YWGoodsCategoryList
        {
            get
            {
                if (_YWGoodsCategoryList == null)
                    _YWGoodsCategoryList = new ObservableCollection<GoodsCategoryModel>();
                return _YWGoodsCategoryList;
            }
            set
            { _YWGoodsCategoryList = value; RaisePropertyChanged("YWGoodsCategoryList"); }
        }
        private GoodsCategoryModel _YWGoodsCategoryItem;
        /// <summary>
        /// 物资类别
        /// </summary>
        public GoodsCategoryModel YWGoodsCategoryItem
        {
            // Never returns null, so the CategoryCode reads in Refresh, SearchCom and
            // GoodsCategoryInfoUnitList always have an object to read.
            get
            {
                if (_YWGoodsCategoryItem == null)
                    _YWGoodsCategoryItem = new GoodsCategoryModel();
                return _YWGoodsCategoryItem;
            }
            set
            { _YWGoodsCategoryItem = value; RaisePropertyChanged("YWGoodsCategoryItem"); }
        }

        /// <summary>
        /// 仓库名称
        /// </summary>
        private ObservableCollection<WarehouseModel> _WarehouseList;


        public ObservableCollection<WarehouseModel> WarehouseList
        {
            get
            {
                if (_WarehouseList == null)
                    _WarehouseList = new ObservableCollection<WarehouseModel>();
                return _WarehouseList;
            }
            set
            { _WarehouseList = value; RaisePropertyChanged("WarehouseList"); }
        }
        private WarehouseModel _SelectWarehouseItem;
        /// <summary>
        /// 仓库名称
        /// </summary>

        public WarehouseModel SelectWarehouseItem
        {
            get
            {
                // Until the view sets a selection, this returns an empty model with no
                // WarehouseCode, which sends SearchCom to the catalogue branch when IsXSCK is
                // true.
                if (_SelectWarehouseItem == null) { _SelectWarehouseItem = new WarehouseModel(); }
                return _SelectWarehouseItem;
            }
            set
            { _SelectWarehouseItem = value; RaisePropertyChanged("SelectWarehouseItem"); }
        }

        RelayCommand _searchCommand;
        public ICommand SearchCommand
        {
            get
            {
                // Created once on first access; the command parameter is ignored.
                return _searchCommand ?? (_searchCommand = new RelayCommand(
                  param =>
                  {
                      SearchCom();
                  }
                    ));
            }
        }
        /// <summary>
        /// 按钮查询
        /// </summary>
        public void SearchCom()
        {
            // In the IsXSCK case the warehouse comes from the current selection, so choosing the
            // placeholder clears WarehouseCode.
            if (IsXSCK)
            {
                WarehouseCode = SelectWarehouseItem.WarehouseCode;
            }
            // The stock-detail query uses the quoted single code, like the warehouse-code branch
            // of Refresh.
            if (!string.IsNullOrWhiteSpace(WarehouseCode))
            {
                string warehouseCode = "'" + WarehouseCode + "'";
                GoodsCategoryInfoUnitList(warehouseCode);
            }
            else
            {
                // Unlike the catalogue branch of Refresh, this branch also sends GoodsNameInfo as
                // the name filter.
                SelectGoodsInfoUnit.GoodsState = (short)1;
                SelectGoodsInfoUnit.GoodsName = GoodsNameInfo;
                //根据所选物资父类名称检索
                SelectGoodsInfoUnit.CategoryCode = YWGoodsCategoryItem.CategoryCode;
                SelectGoodsInfoUnit.HotelCode = UserCommon.StockUsers.GetStockUser().HotelCode;
                TuGoodsInfoUnitList = StockConnect.SearchGoodsCategoryInfoUnitForList(SelectGoodsInfoUnit);
            }
        }
    }
}

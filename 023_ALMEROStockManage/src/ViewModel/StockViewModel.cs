/*
 * Holds the view models behind three stock screens: a paged stock search with totals and Excel
 * export, a per-item stock detail view, and a supplier list filtered by a category tree. Every
 * query goes through ServiceConnect.StockConnect and is scoped to the hotel code of the current
 * StockUsers user. Results are stored in properties that raise change notifications for binding.
 * In StockSearchVM, Refresh and the export source each rebuild the same filter from SearchText,
 * SelectedWarehouseList, the selected category and IsSearchZero. In SupplierVM, FreshCategory
 * rebuilds the category tree before Refresh reloads the suppliers for the current tree selection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GalaSoft.MvvmLight.Messaging;
using System.Printing;
using System.Windows.Input;
using System.Windows;
using ALMERO.StockManage.ChildWindow;
using ALMERO.StockManage.ServiceConnect;
using ALMERO.StockManage.View;
using GalaSoft.MvvmLight;
using MELREVIO.Controls;
using MELREVIO.Shared;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Thread;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using StockModels.ModelSet;
using StockModels.PageSplit;
namespace ALMERO.StockManage.ViewModel
{
    /// <summary>
    /// Search view model: Init loads the warehouses and categories offered for filtering, then
    /// Refresh pages the matching stock rows and sums the totals over every match.
    /// </summary>
    public class StockSearchVM : BaseViewModel
    {

        /// <summary>
        /// 仓管管理仓库时，仓管管理的仓库集合
        /// </summary>
        List<WarehouseManagerModel> _managerList = new List<WarehouseManagerModel>();
        /// <summary>
        /// 是否启用仓管管理仓库
        /// </summary>
        private bool _isUsingWarehouseManager;
        /// <summary>
        /// Receives the quoted, comma-joined warehouse code string each time Refresh or
        /// CreateExportDataSoure builds a filter, so it holds the codes of the most recent query or
        /// export.
        /// </summary>
        public string selectedWarehouseCode;
        /// <summary>
        /// 查询按钮
        /// </summary>
        private RelayCommand _searchCommand;
        /// <summary>
        /// Cache for the export command; ExecExportComm creates it on first access.
        /// </summary>
        public RelayCommand _ExecExportComm;


        /// <summary>
        /// 查询查询是否显示库存为0的商品
        /// </summary>
        private bool _isSearchZero;

        /// <summary>
        /// 是否正在进行异步操作
        /// </summary>
        private bool _IsBusy;
        /// <summary>
        /// 查询所有酒店下的所有仓库列表
        /// </summary>
        private Dictionary<string, object> _WarehouseList;
        /// <summary>
        /// 下拉框中选中的仓库
        /// </summary>
        private Dictionary<string, object> _SelectedWarehouseList;
        /// <summary>
        /// 根据货品信息编码查询
        /// </summary>
        private string _SearchText;
        /// <summary>
        /// 选中的货品库存信息
        /// </summary>
        private StoreModel _SelectGoodsStore;
        /// <summary>
        /// 货品库存列表
        /// </summary>
        private ObservableCollection<StoreModel> _GoodsStoreList;
        /// <summary>
        /// 查询的总数量
        /// </summary>
        private decimal? _SumStockNum;
        /// <summary>
        /// 总金额
        /// </summary>
        private decimal? _SumStockMoney;
        /// <summary>
        /// 库存分页
        /// </summary>
        private DataPage<StoreModel> _page;
        /// <summary>
        /// 选中的货品类别
        /// </summary>
        private GoodsCategoryModel _SelectGoodsCategory = new GoodsCategoryModel();
        /// <summary>
        /// 货品类別列表
        /// </summary>
        private ObservableCollection<GoodsCategoryModel> _GoodsCategoryList = new ObservableCollection<GoodsCategoryModel>();
        /// <summary>
        /// Init must run before Refresh so the warehouse and category lists exist. At this point no
        /// warehouse is selected yet, so this first query carries a null WarehouseCodeList.
        /// </summary>
        public StockSearchVM()
        {
            Init();
            this.Refresh(StockConstants.PageIndex);
        }

        /// <summary>
        /// Fills WarehouseList (name mapped to code) and GoodsCategoryList. When the "W-EJCK"
        /// parameter is "1" and the user is not "admin", WarehouseList holds only the warehouses
        /// assigned to that user.
        /// </summary>
        void Init()
        {
            // Single() throws unless the parameter query returns exactly one row, so the screen
            // cannot be built when that parameter is missing or duplicated.
            string ajust = ServiceConnect.StockConnect.SearchSysParameterForList(new StockSysParaModel() { Code = "W-EJCK", HotelCode = StockUsers.GetStockUser().HotelCode }).Single().FirstValue;
            // ToLower makes the admin comparison ignore case, so "Admin" or "ADMIN" also skip the
            // restriction.
            if (ajust == "1" && StockUsers.GetStockUser().UserId.ToLower() != "admin")
            {
                //仓管管理仓库
                _isUsingWarehouseManager = true;
                _managerList = ServiceConnect.StockConnect.SearchWarehouseManagerForList(new WarehouseManagerModel { HotelCode = StockUsers.GetStockUser().HotelCode, UserId = StockUsers.GetStockUser().UserId }).ToList();
            }
            var list = ServiceConnect.StockConnect.SearchWarehouseForList(new WarehouseModel { HotelCode = StockUsers.GetStockUser().HotelCode });
            if (_isUsingWarehouseManager)
            {
                // Keeps a warehouse only if some manager row has the same WarehouseCode. For
                // example, with warehouses W1, W2, W3 and manager rows for W1 and W3, only W1 and
                // W3 remain.
                list = list.Where(x => _managerList.Where(y => x.WarehouseCode == y.WarehouseCode).FirstOrDefault() != null).ToObservableCollection();
            }
            foreach (var item in list)
            {
                 // The warehouse name is the dictionary key, so two warehouses with the same name
                 // make Add throw. This adds through the getter and raises no WarehouseList change
                 // notification.
                 this.WarehouseList.Add(item.WarehouseName, item.WarehouseCode);
            }
            GoodsCategoryList = ServiceConnect.StockConnect.SearchGoodsCategoryForList(new GoodsCategoryModel { HotelCode = StockUsers.GetStockUser().HotelCode });
            // The "全部" entry is placed first and has no CategoryCode, so choosing it sends a null
            // CategoryCode to the search.
            GoodsCategoryList.Insert(0, new GoodsCategoryModel { CategoryName = "全部" });
        }
        /// <summary>
        /// 查询数据
        /// </summary>
        public void Refresh(int pageindex)
        {
            // Set before loading starts; only the completion callback passed to LoadData clears
            // it.
            IsBusy = true;
            StoreModel store = new StoreModel();
            // Builds the filter, loads the requested page into Page and GoodsStoreList, and then
            // computes the totals, all inside the load delegate.
            new AsyncLoadData().LoadData(() =>
            {
                store.GoodsName = this.SearchText;
                // Each selected code is wrapped in single quotes and followed by a comma. For
                // example, W1 and W2 give "'W1','W2',", and the TrimEnd below turns that into
                // "'W1','W2'".
                foreach (var item in this.SelectedWarehouseList.Values)
                {
                    store.WarehouseCodeList = store.WarehouseCodeList + "\'" + item + "\',";
                }
                // With no warehouse selected the string is never started, so it stays null instead
                // of being trimmed.
                store.WarehouseCodeList = store.WarehouseCodeList == null ? null : store.WarehouseCodeList.TrimEnd(new char[] { ',' });
                this.selectedWarehouseCode = store.WarehouseCodeList;
                store.CategoryCode = _SelectGoodsCategory.CategoryCode;
                store.HotelCode = StockUsers.GetStockUser().HotelCode;
                // TotalNum is not a quantity here; it is a flag, 1 when IsSearchZero is true and 0
                // otherwise.
                store.TotalNum = IsSearchZero == true ? 1 : 0;//是否显示库存为0的
                // PageUtil is created with 1, and PageIndex is then overwritten with the requested
                // page. The page size comes from StockConstants.PageSize.
                this.Page = ServiceConnect.StockConnect.SearchGoodsStoreForList(store, new PageUtil(1) { PageIndex = pageindex, Pagesize = StockConstants.PageSize });
                this.GoodsStoreList = this.Page.List;
                // Reuses the same StoreModel, so the totals are computed over exactly the filter
                // used for the page.
                GetSum(store);
            }, () =>
            {
                IsBusy = false;
            });
        }

        /// <summary>
        /// Runs a second query with no PageUtil and sums TotalNum and TotalMoney over its List into
        /// the two total properties.
        /// </summary>
        void GetSum(StoreModel store)
        {
            var allPage = ServiceConnect.StockConnect.SearchGoodsStoreForList(store, null);
            // The totals are summed over the unpaged query, so they cover every matching row
            // rather than only the rows shown.
            this.SumStockNum = allPage.List.Sum(x => x.TotalNum);
            this.SumStockMoney = allPage.List.Sum(x => x.TotalMoney);
        }

        /// <summary>
        /// 查询命令
        /// </summary>
        public void SearchComm()
        {
            // The grid is emptied before the warehouse check, so a search with no warehouse
            // selected still clears the rows already shown.
            GoodsStoreList.Clear();
            // Searching requires at least one warehouse. Without one, a warning is shown and
            // Refresh is not called.
            if (SelectedWarehouseList.Count <=0)
            {
                NotificationShowMessage.NotificationShow.ShowWarningBox("请选择仓库！");
                return;
            }
            // A new search always starts again from StockConstants.PageIndex rather than from the
            // current page.
            Refresh(StockConstants.PageIndex);
        }
        /// <summary>
        /// 查询
        /// </summary>
        public ICommand SearchCommand
        {
            get
            {
                // The command is created once on first access and then reused. Its parameter is
                // ignored.
                return _searchCommand ?? (_searchCommand = new RelayCommand((param) =>
                {
                    this.SearchComm();
                }));
            }
        }

        public ICommand ExecExportComm
        {
            get
            {
                return _ExecExportComm ?? (_ExecExportComm = new RelayCommand((param) =>
                {
                    exportMethod();
                }));
            }
        }

        /// <summary>
        /// 导出
        /// </summary>
        void exportMethod()
        {
            // Exports under the title "库存查询", using the column map from CreateDic. Rows are pulled
            // through CreateExportDataSoure and passed through DataTransformFunc, and the callback
            // shows a message that the export is running in the background. The 1000 passed here
            // equals the Pagesize used in CreateExportDataSoure.
            MELREVIO.Shared.Utils.ExportToExcel.ExcelPartial<StoreModel, List<StoreModel>>("库存查询", CreateDic(), CreateExportDataSoure, DataTransformFunc, () =>
            {
                MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowInformationBox("正在后台导出中，请稍后");
            }, null, 1000, 10000);
        }


        /// <summary>
        /// Rebuilds the same filter as Refresh from the current screen state, then fetches one
        /// block of 1000 rows. exeCount goes into the PageUtil constructor, the same slot
        /// SupplierVM.Refresh fills with its page index.
        /// </summary>
        private List<StoreModel> CreateExportDataSoure(int exeCount)
        {
            StoreModel store = new StoreModel();
            store.GoodsName = this.SearchText;
            foreach (var item in this.SelectedWarehouseList.Values)
            {
                store.WarehouseCodeList = store.WarehouseCodeList + "\'" + item + "\',";
            }
            store.WarehouseCodeList = store.WarehouseCodeList == null ? null : store.WarehouseCodeList.TrimEnd(new char[] { ',' });
            this.selectedWarehouseCode = store.WarehouseCodeList;
            store.CategoryCode = _SelectGoodsCategory.CategoryCode;
            store.HotelCode = StockUsers.GetStockUser().HotelCode;
            store.TotalNum = IsSearchZero == true ? 1 : 0;//是否显示库存为0的
            // The export's block size is fixed at 1000 and does not follow
            // StockConstants.PageSize.
            DataPage<StoreModel> dataPage = ServiceConnect.StockConnect.SearchGoodsStoreForList(store, new PageUtil(exeCount) { Pagesize = 1000 });
            return dataPage.List.ToList();
        }

        /// <summary>
        /// Maps StoreModel member names, such as GoodsName, TotalNum and TotalMoney, to the Chinese
        /// column headers used in the export.
        /// </summary>
        Dictionary<string, string> CreateDic()
        {
            return new Dictionary<string, string>
            {
                { "GoodsName", "货品名称" },
                { "GoodsSpell", "货品简码" },
                { "CategoryName", "货品类别" },
                { "UnitName", "库存单位" },
                { "AveragePrice", "平均单价" },
                { "TotalNum", "库存数" },
                { "TotalMoney", "库存金额" }
            };
        }

        /// <summary>
        /// Returns every value unchanged, whatever the column name.
        /// </summary>
        private object DataTransformFunc(string name, object value)
        {
            object obj = null;
            obj = value;
            return obj;
        }
        #region 公共属性
        public bool IsSearchZero
        {
            get { return _isSearchZero; }
            set
            {
                // Unlike most setters here, this one and IsBusy raise PropertyChanged only when
                // the value actually changes.
                if (_isSearchZero != value)
                {
                    _isSearchZero = value;
                    RaisePropertyChanged("IsSearchZero");
                }
            }
        }

        public bool IsBusy
        {
            get { return _IsBusy; }
            set
            {
                if (_IsBusy != value)
                {
                    _IsBusy = value;
                    RaisePropertyChanged("IsBusy");
                }
            }
        }
        /// <summary>
        /// 下拉框中的仓库列表
        /// </summary>
        public Dictionary<string, object> WarehouseList
        {
            get
            {
                // Created empty on first read, so Init can add to it directly and callers never
                // see null.
                return _WarehouseList ?? (_WarehouseList = new Dictionary<string, object>());
            }
            set
            {
                _WarehouseList = value;
                RaisePropertyChanged("WarehouseList");
            }
        }
        /// <summary>
        /// 选择的仓库
        /// </summary>
        public Dictionary<string, object> SelectedWarehouseList
        {
            get
            {
                return _SelectedWarehouseList ?? (_SelectedWarehouseList = new Dictionary<string, object>());
            }
            set
            {
                _SelectedWarehouseList = value;
                RaisePropertyChanged("SelectedWarehouseList");
            }
        }
        /// <summary>
        /// 库存类别
        /// </summary>
        public ObservableCollection<GoodsCategoryModel> GoodsCategoryList
        {
            get
            {
                return _GoodsCategoryList;
            }
            set
            {
                _GoodsCategoryList = value;
                RaisePropertyChanged("GoodsCategoryList");
            }
        }
        public GoodsCategoryModel SelectGoodsCategory
        {
            get { return _SelectGoodsCategory; }
            set
            {
                _SelectGoodsCategory = value;
                RaisePropertyChanged("SelectGoodsCategory");
            }
        }
        /// <summary>
        /// 根据货品信息搜索
        /// </summary>
        public string SearchText
        {
            get { return _SearchText; }
            set
            {
                _SearchText = value;
                RaisePropertyChanged("SearchText");
            }
        }
        /// <summary>
        /// 选中的货品库存信息
        /// </summary>
        public StoreModel SelectGoodsStore
        {
            // Never returns null; an empty StoreModel is created when nothing has been set.
            get { return _SelectGoodsStore ?? (_SelectGoodsStore = new StoreModel()); }
            set
            {
                _SelectGoodsStore = value;
                RaisePropertyChanged("SelectGoodsStore");
            }
        }

        /// <summary>
        /// 货品库存列表
        /// </summary>
        public ObservableCollection<StoreModel> GoodsStoreList
        {
            get
            {
                return _GoodsStoreList ?? (_GoodsStoreList = new ObservableCollection<StoreModel>());
            }
            set
            {
                _GoodsStoreList = value;
                RaisePropertyChanged("GoodsStoreList");
            }
        }
        /// <summary>
        /// 查询总数量
        /// </summary>
        public decimal? SumStockNum
        {
            get { return _SumStockNum; }
            set
            {
                _SumStockNum = value;
                RaisePropertyChanged("SumStockNum");
            }
        }
        /// <summary>
        /// 查询总金额
        /// </summary>
        public decimal? SumStockMoney
        {
            get { return _SumStockMoney; }
            set
            {
                _SumStockMoney = value;
                RaisePropertyChanged("SumStockMoney");
            }
        }

        public DataPage<StoreModel> Page
        {
            // Before the first query this yields an empty DataPage rather than null.
            get { return _page ?? (_page = new DataPage<StoreModel>()); }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }
        #endregion
    }

    /// <summary>
    /// Shows every detail row of one goods item within the given warehouse filter, with the
    /// quantity and money summed across those rows.
    /// </summary>
    public class StockDetailVM : BaseViewModel
    {
        public StockDetailVM(StoreModel store)
        {
            Refresh(store);
        }

        public void Refresh(StoreModel store)
        {
            // Only GoodsCode and WarehouseCodeList are taken from the given store.
            // WarehouseCodeList arrives already in the quoted, comma-joined form that
            // StockSearchVM builds.
            this.StockDetailList = ServiceConnect.StockConnect.SearchGoodsStoreDatailForList(new StoreModel { GoodsCode = store.GoodsCode, WarehouseCodeList = store.WarehouseCodeList, HotelCode = StockUsers.GetStockUser().HotelCode });
            // First() throws when the detail query returns no rows, so the view model cannot be
            // built for an item with no detail rows.
            GoodsName = StockDetailList.First().GoodsName;
            GoodsSpell = StockDetailList.First().GoodsSpell;
            // Sums StockNum and StockMoney over all returned rows. Null values are skipped by the
            // nullable Sum, and the total is 0 when every value is null.
            StockCount = StockDetailList.Sum(x => x.StockNum);
            StockMoney = StockDetailList.Sum(x => x.StockMoney);
        }

        #region 公共属性
        /// <summary>
        /// 货品名称
        /// </summary>
        private string _GoodsName;
        public string GoodsName
        {
            get { return _GoodsName; }
            set
            {
                _GoodsName = value;
                RaisePropertyChanged("GoodsName");
            }
        }
        /// <summary>
        /// 货品简码
        /// </summary>
        private string _GoodsSpell;
        public string GoodsSpell
        {
            get { return _GoodsSpell; }
            set
            {
                _GoodsSpell = value;
                RaisePropertyChanged("GoodsSpell");
            }
        }

        /// <summary>
        /// 库存明细列表
        /// </summary>
        private ObservableCollection<StoreModel> _StockDetailList;
        public ObservableCollection<StoreModel> StockDetailList
        {
            get
            {
                return _StockDetailList;
            }
            set
            {
                _StockDetailList = value;
                RaisePropertyChanged("StockDetailList");
            }
        }
        /// <summary>
        /// 货品库存数量
        /// </summary>
        private decimal? _StockCount;
        public decimal? StockCount
        {
            get { return _StockCount; }
            set
            {
                _StockCount = value;
                RaisePropertyChanged("StockCount");
            }
        }
        /// <summary>
        /// 货品库存金额
        /// </summary>
        private decimal? _StockMoney;
        public decimal? StockMoney
        {
            get { return _StockMoney; }
            set
            {
                _StockMoney = value;
                RaisePropertyChanged("StockMoney");
            }
        }
        #endregion
    }

    /// <summary>
    /// Supplier view model: a single-root category tree on the left selects the CategoryCode that
    /// Refresh filters the paged supplier list by.
    /// </summary>
    public class SupplierVM : BaseViewModel
    {
        public SupplierVM()
        {
            // FreshCategory builds the tree and then calls Refresh(1), so the first supplier page
            // is loaded during construction.
            FreshCategory();
        }

        #region Supplier
        #region Properties
        /// <summary>
        /// Changing this does not reload the list by itself; CommandSwitchDisableState triggers the
        /// Refresh that applies it.
        /// </summary>
        private bool _isForbidden;
        /// <summary>
        /// 仅显示禁用？
        /// </summary>
        public bool IsForbidden
        {
            get { return _isForbidden; }
            set
            {
                _isForbidden = value;
                RaisePropertyChanged("IsForbidden");
            }
        }
        private SupplierModel _SupplierModelItem;
        /// <summary>
        /// 供应商列表
        /// </summary>
        public ObservableCollection<SupplierModel> SupplierModelList
        {
            get { return _SupplierModelList ?? (_SupplierModelList = new ObservableCollection<SupplierModel>()); }
            set
            {
                _SupplierModelList = value;
                RaisePropertyChanged("SupplierModelList");
            }
        }
        private ObservableCollection<SupplierModel> _SupplierModelList;

        /// <summary>
        /// 选中的供应商
        /// </summary>
        public SupplierModel SupplierModelItem
        {
            get { return _SupplierModelItem; }
            set
            {
                _SupplierModelItem = value;
                RaisePropertyChanged("SupplierModelItem");
            }
        }

        /// <summary>
        /// 分页查询数据集
        /// </summary>
        public DataPage<SupplierModel> Page
        {
            get { return _page ?? (_page = new DataPage<SupplierModel>()); }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }
        private DataPage<SupplierModel> _page;


        private ObservableCollection<TreeNode> _treeViewList;
        private TreeNode _selecteDeptsTree;
        private ICommand _commandAddGroupItem;
        private ICommand _commandRemoveGroupItem;
        private ICommand _commandEditGroupItem;
        private ICommand _commandSetSelectedItem;

        #endregion

        #region Commands
        /// <summary>
        /// 添加供应商分类
        /// </summary>
        public ICommand CommandAddGroupItem
        {
            // Commands are created lazily and then cached; the add, remove and edit commands take
            // no parameter.
            get { return _commandAddGroupItem ?? (_commandAddGroupItem = new GalaSoft.MvvmLight.Command.RelayCommand(AddGroupItemFunc)); }
        }

        /// <summary>
        /// 删除供应商分类
        /// </summary>
        public ICommand CommandRemoveGroupItem
        {
            get { return _commandRemoveGroupItem ?? (_commandRemoveGroupItem = new GalaSoft.MvvmLight.Command.RelayCommand(RemoveGroupItemFunc)); }
        }

        /// <summary>
        /// 编辑供应商分类
        /// </summary>
        public ICommand CommandEditGroupItem
        {
            get
            {
                return _commandEditGroupItem ?? (_commandEditGroupItem = new GalaSoft.MvvmLight.Command.RelayCommand(EditGroupItemFunc));
            }
        }

        public ICommand CommandSetSelectedItem
        {
            get
            {
                // The typed command receives the clicked TreeNode as its parameter.
                return _commandSetSelectedItem ?? (_commandSetSelectedItem = new GalaSoft.MvvmLight.Command.RelayCommand<TreeNode>(SetSelectedItemFunc));
            }
        }
        #endregion

        /// <summary>
        /// 树
        /// </summary>
        public ObservableCollection<TreeNode> TreeViewList
        {
            get { return _treeViewList; }
            set
            {
                _treeViewList = value;
                RaisePropertyChanged("TreeViewList");
            }
        }
        /// <summary>
        /// 左侧供应商分类，当前选中项
        /// </summary>
        public TreeNode SelectedDeptsTreeItem
        {
            get
            {
                return _selecteDeptsTree;
            }
            set
            {
                _selecteDeptsTree = value;
                RaisePropertyChanged("SelectedDeptsTreeItem");
            }
        }

        /// <summary>
        /// 添加供应商分类
        /// </summary>
        private void AddGroupItemFunc()
        {
            // Passing null opens the dialog for a new category; EditGroupItemFunc passes the
            // selected node's Code instead.
            Window win = new AddOrEditSupplierCategoryView(null);
            win.Owner = Application.Current.MainWindow;
            // ShowDialog blocks until the dialog closes. Its result is ignored, so the tree is
            // reloaded even when the user cancels.
            win.ShowDialog();
            FreshCategory();
        }
        /// <summary>
        /// 编辑供应商分类
        /// </summary>
        private void EditGroupItemFunc()
        {
            if (!PreCheck(SelectedDeptsTreeItem, "修改"))
                return;
            // PreCheck has already ensured the node has a non-blank Code and is Editable.
            Window win = new AddOrEditSupplierCategoryView(SelectedDeptsTreeItem.Code);
            win.Owner = Application.Current.MainWindow;
            win.ShowDialog();
            FreshCategory();
        }

        /// <summary>
        /// 删除供应商分类
        /// </summary>
        private void RemoveGroupItemFunc()
        {
            if (!PreCheck(SelectedDeptsTreeItem, "删除"))
                return;
            // Captures the selection before the confirmation box, so the node that was checked is
            // the one deleted.
            var x = SelectedDeptsTreeItem;
            if (WUMessageBox.Show("提示", "确定删除选择项？") == true)
            {
                var model = new SupplierCategoryModel();
                model.Code = x.Code;
                var result = ServiceConnect.StockConnect.DeleteSupplierCategory(model);
                // The service returns a status string. On success that string itself is shown;
                // StockConstants.ERROR2 means suppliers are still bound to the category; any other
                // value is shown as a warning.
                if (result == StockConstants.SUCCESS)
                {
                    NotificationShowMessage.NotificationShow.ShowSuccessBox(result);
                    FreshCategory();
                }
                else if (result == StockConstants.ERROR2)
                {
                    NotificationShowMessage.NotificationShow.ShowWarningBox("该供应商分类下绑定了供应商，不允许删除！");
                }
                else
                {
                    NotificationShowMessage.NotificationShow.ShowWarningBox(result);
                }
            }
        }

        private void SetSelectedItemFunc(TreeNode item)
        {
            // A null parameter leaves both the selection and the list unchanged.
            if (item == null)
                return;
            SelectedDeptsTreeItem = item;
            this.Refresh(1);
        }
        /// <summary>
        /// Returns true only for a node with a non-blank Code that is Editable. The root "全部分类"
        /// node and system categories get a warning naming the action; other nodes with a blank
        /// Code are rejected without a message.
        /// </summary>
        bool PreCheck(TreeNode item, string notify)
        {
            if (item == null)
            {
                NotificationShowMessage.NotificationShow.ShowWarningBox("请选择分类");
                return false;
            }
            // The root built by FreshCategory has no Code and this exact name, which is how it is
            // recognised here.
            if (string.IsNullOrWhiteSpace(item.Code) && item.Name == "全部分类")
            {
                NotificationShowMessage.NotificationShow.ShowWarningBox("不允许" + notify + "全部分类");
                return false;
            }
            if (string.IsNullOrWhiteSpace(item.Code))
            {
                return false;
            }
            // Editable is false for categories whose SystemDefault is 1, as well as for the root.
            if (!item.Editable)
            {
                NotificationShowMessage.NotificationShow.ShowWarningBox("不允许" + notify + "系统数据");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Reloads the categories, rebuilds the tree, keeps the current selection only if its Code
        /// is still among the categories, and reloads the first supplier page.
        /// </summary>
        public void FreshCategory()
        {
            var supplierCategoryModels = ServiceConnect.StockConnect.SearchSupplierCategoryTreeNodes(new SupplierCategoryModel { HotelCode = StockUsers.GetStockUser()?.HotelCode });
            // The tree always has this one root with a null Code, and every category returned by
            // the service becomes its direct child, so the tree is two levels deep.
            var allDeps = new TreeNode { Name = "全部分类", Editable = false };
            // SystemDefault 1 marks a category as not editable; any other value leaves it
            // editable.
            var subs = supplierCategoryModels.Select(t => new TreeNode { Name = t.Name, Code = t.Code, Editable = t.SystemDefault != 1 }).ToObservableCollection();
            allDeps.List = subs;
            TreeViewList = new ObservableCollection<TreeNode>(new List<TreeNode> { allDeps });
            // The selection is cleared when the selected category has been deleted. It is also
            // cleared when the root was selected, since no child normally has a null Code. In both
            // cases Refresh then runs with a null CategoryCode.
            if (SelectedDeptsTreeItem == null || subs.All(x => x.Code != SelectedDeptsTreeItem.Code))
            {
                SelectedDeptsTreeItem = null;
            }
            // Always goes back to page 1 after the tree is rebuilt.
            Refresh(1);
        }

        #region

        /// <summary>
        /// 查询关键字
        /// </summary>
        public string SearchText
        {
            get { return _searchText; }
            set
            {
                _searchText = value;
                RaisePropertyChanged("SearchText");
            }
        }
        private string _searchText;

        public ICommand CommandSearch
        {
            get { return _commandSearch ?? (_commandSearch = new GalaSoft.MvvmLight.Command.RelayCommand(SearchFunc)); }
        }
        private ICommand _commandSearch;

        /// <summary>
        /// 新增联系单位
        /// </summary>
        public ICommand CommandAddSupplier
        {
            get { return _commandAddSupplier ?? (_commandAddSupplier = new GalaSoft.MvvmLight.Command.RelayCommand(AddSupplierFunc)); }
        }
        private ICommand _commandAddSupplier;

        /// <summary>
        /// 编辑联系单位
        /// </summary>
        public ICommand CommandEditSupplier
        {
            get { return _commandEditSupplier ?? (_commandEditSupplier = new GalaSoft.MvvmLight.Command.RelayCommand<SupplierModel>(EditSupplierFunc)); }
        }
        private ICommand _commandEditSupplier;

        /// <summary>
        /// 切换联系单位状态
        /// </summary>
        public ICommand CommandSwitchSupplierState
        {
            get { return _commandSwitchSupplierState ?? (_commandSwitchSupplierState = new GalaSoft.MvvmLight.Command.RelayCommand<SupplierModel>(SwitchSupplierStateFunc)); }
        }
        private ICommand _commandSwitchSupplierState;

        public ICommand CommandSwitchDisableState
        {
            get { return _commandSwitchDisableState ?? (_commandSwitchDisableState = new GalaSoft.MvvmLight.Command.RelayCommand(SwitchDisableStateFunc)); }
        }
        private ICommand _commandSwitchDisableState;
        #endregion
        private void SearchFunc()
        {
            Refresh(1);
        }

        private void AddSupplierFunc()
        {
            // The new supplier is prefilled with the selected category's Code, which is null when
            // nothing or the root is selected. It passes false where EditSupplierFunc passes true.
            Window win = new AddSupplier(new SupplierModel { CategoryCode = SelectedDeptsTreeItem?.Code }, false);
            win.Owner = Application.Current.MainWindow;
            win.ShowDialog();
            Refresh(1);
        }

        private void EditSupplierFunc(SupplierModel model)
        {
            if (model == null)
                return;
            // The bound row itself is passed to the dialog. The list is reloaded afterwards,
            // whatever the dialog result.
            Window win = new AddSupplier(model, true);
            win.Owner = Application.Current.MainWindow;
            win.ShowDialog();
            Refresh(1);
        }

        /// <summary>
        /// The target is taken from the command parameter, so the row whose toggle was clicked
        /// is changed.
        /// </summary>
        private void SwitchSupplierStateFunc(SupplierModel model)
        {
            try
            {

                // Only Id and the new Stop value are sent; the other fields of the copy stay as a
                // new SupplierModel has them.
                SupplierModel tmp = new SupplierModel();
                tmp.Id = model.Id;
                tmp.Stop = model.Stop;
                string operate = "";
                // Stop 1 becomes 0 and is reported as "禁用"; any other value becomes 1 and is
                // reported as "启用". For example, a row with Stop 0 is sent with Stop 1.
                if (model.Stop == 1)
                {
                    tmp.Stop = 0;
                    operate = "禁用";
                }
                else
                {
                    tmp.Stop = 1;
                    operate = "启用";
                }

                // The state change is sent through DeleteSupplier, which returns whether it
                // succeeded. Only on success is the list reloaded, and it goes back to page 1.
                bool result = ServiceConnect.StockConnect.DeleteSupplier(tmp);
                if (result)
                {
                    NotificationShowMessage.NotificationShow.ShowSuccessBox(operate + StockConstants.SUCCESS);
                    this.Refresh(1);
                }
                else
                {
                    NotificationShowMessage.NotificationShow.ShowErrorBox(operate + StockConstants.Failure);
                }
            }
            catch (Exception)
            {

                // A null row throws on model.Id. The rethrow passes the exception on with its
                // original stack.
                throw;
            }
        }

        private void SwitchDisableStateFunc()
        {
            Refresh(1);
        }

        /// <summary>
        /// Builds a supplier query for the user's hotel from the current state and loads the
        /// requested page into Page and SupplierModelList.
        /// </summary>
        public void Refresh(int pageIndex = 1)
        {
            try
            {
                SupplierModel model = new SupplierModel();
                model.HotelCode = StockUsers.GetStockUser().HotelCode;
                // When IsForbidden is false the query asks only for suppliers with Stop 1. When it
                // is true, Stop stays as a new SupplierModel has it.
                if (!IsForbidden)
                {
                    model.Stop = 1;
                }
                // A null selection, or the root node with its null Code, sends no CategoryCode.
                model.CategoryCode = SelectedDeptsTreeItem?.Code;
                // Blank or whitespace-only text leaves SupplierTitle unset, so it does not narrow
                // the search.
                if (!string.IsNullOrWhiteSpace(SearchText))
                {
                    model.SupplierTitle = SearchText;
                }
                // Unlike StockSearchVM, the page index goes straight into the PageUtil
                // constructor. The page size is StockConstants.PageSize.
                Page = ServiceConnect.StockConnect.SearchSupplierForList(model, new PageUtil(pageIndex) { Pagesize = StockConstants.PageSize });
                SupplierModelList = Page.List;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        /// <summary>
        /// 树节点
        /// </summary>
        public class TreeNode
        {
            /// <summary>
            /// 下级列表
            /// </summary>
            public ObservableCollection<TreeNode> List { get; set; }

            /// <summary>
            /// 类别名称
            /// </summary>
            public string Name { get; set; }

            /// <summary>
            /// 类别编码
            /// </summary>
            public string Code { get; set; }

            /// <summary>
            /// 能不能编辑
            /// </summary>
            public bool Editable { get; set; }
        }

    }
}

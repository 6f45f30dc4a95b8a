/*
 * Backs the add/edit goods dialog: it loads units, warehouses and categories and, for an existing
 * goods, its unit relations and warehouse links, then validates the edits and saves them through
 * StockConnect. The constructor runs InitList, InitCategory and Refresh in that order, because
 * Refresh reads the warehouse lists and the manager flag that InitList fills. When the W-EJCK
 * system parameter is "1" and the user is not admin, _isUsingManager and _managerWarehouseList
 * limit which warehouse rows can be added or edited. Save builds the main unit from
 * ManualInputUnit, appends it to UnitRelaList and sends goods, units and an add/update flag in one
 * call. A successful save can close the dialog through a Messenger "Close" message.
 */
using ALMERO.StockManage.ChildWindow;
using ALMERO.StockManage.ServiceConnect;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Controls.ValidationRules;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using StockModels.ModelSet;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using RelayCommand = MELREVIO.Shared.BaseModel.RelayCommand;

namespace ALMERO.StockManage.ViewModel
{
    /// <summary>
    /// 添加商品vm
    /// </summary>
    public class AddGoodsVM : BaseViewModel, IValidationExceptionHandler
    {
        #region 变量
        /// <summary>
        /// True for a new goods, false when editing. It picks the category source in InitCategory,
        /// decides whether Refresh loads from the server, and sets the CU flag and Creater or
        /// Modifier in Save.
        /// </summary>
        private bool _isAdd;
        /// <summary>
        /// Set only in InitList, when the W-EJCK parameter is "1" and the user is not admin;
        /// Refresh and _AddWarehouseCom then work from _managerWarehouseList instead of every
        /// warehouse.
        /// </summary>
        private bool _isUsingManager = false;
        private RelayCommand _AddDeputyUnitCommand;
        private RelayCommand _SaveCommand;
        private RelayCommand _ContinueSaveCommand;
        private RelayCommand _AddWarehouseCommand;
        /// <summary>
        /// 手工输入的单位
        /// </summary>
        private string _manualInputUnit;
        /// <summary>
        /// 选中的商品和单位
        /// </summary>
        private GoodsUnitModel _selectedGoodsUnit;
        /// <summary>
        /// 分类vm
        /// </summary>
        private GoodsCategoryModel _goodsCategoryItem;
        /// <summary>
        /// 分类
        /// </summary>
        private ObservableCollection<GoodsCategoryModel> _goodsCategory;
        /// <summary>
        /// 选择的分类
        /// </summary>
        private ComboxTreeCommom _seleteGoodsCategoryItem;
        /// <summary>
        /// 单位list
        /// </summary>
        private ObservableCollection<GoodsUnitModel> _goodsUnitList;
        /// <summary>
        /// 添加的副单位list
        /// </summary>
        private ObservableCollection<GoodsUnitRelaModel> _unitRelaListList;
        /// <summary>
        /// 添加货品vm
        /// </summary>
        private GoodsModel _goods;
        /// <summary>
        /// 添加关联仓库
        /// </summary>

        private ObservableCollection<GoodsRelateWarehouseModel> _goodsWarehouseList;
        /// <summary>
        /// 仓库list
        /// </summary>
        private ObservableCollection<WarehouseModel> _allWarehouseList;

        /// <summary>
        /// 管理人员分配仓库list
        /// </summary>
        private List<WarehouseModel> _managerWarehouseList = new List<WarehouseModel>();
        /// <summary>
        /// 检查值是否为空
        /// </summary>
        private bool _isValid = true;

        /// <summary>
        /// 主单位是否可编辑
        /// </summary>
        private bool _IsMainUnitEditable = true;

        /// <summary>
        /// 下拉树形菜单list
        /// </summary>
        private ObservableCollection<ComboxTreeCommom> _treeViewList = new ObservableCollection<ComboxTreeCommom>();
        #endregion

        #region Constructor
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="goods"></param>
        public AddGoodsVM(GoodsModel goods, bool isAdd, GoodsCategoryModel model)
        {
            // Set before InitCategory runs, because in add mode the preselected category is read
            // from this property.
            GoodsCategoryItem = model;
            _isAdd = isAdd;
            // InitList must come before Refresh, which reads AllWarehouseList,
            // _managerWarehouseList and _isUsingManager.
            InitList();
            InitCategory(goods);
            Refresh(goods);
        }
        #endregion

        #region Methods
        /// <summary>
        /// 初始化List
        /// </summary>
        public void InitList()
        {
            //加载单位列表
            GoodsUnitList = StockConnect.SearchGoodsUnitForList(new GoodsUnitModel());
            //加载仓库列表
            AllWarehouseList = StockConnect.SearchWarehouseForList(new WarehouseModel() { HotelCode = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode });
            // Reads the W-EJCK system parameter for this hotel. Single expects exactly one
            // matching row and throws if there are none or several.
            StockSysParaModel smodel = new StockSysParaModel();
            smodel.Code = "W-EJCK";
            smodel.HotelCode = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode;
            StockSysParaModel paraModel = StockConnect.SearchSysParameterForList(smodel).Single();
            if (paraModel.FirstValue == "1")
            {
                // A user id of "admin" in any letter case skips the restriction, so
                // _isUsingManager stays false and every warehouse is offered.
                if (StockUsers.GetStockUser().UserId.ToLower() != "admin")
                {
                    WarehouseManagerModel modells = new WarehouseManagerModel();
                    modells.HotelCode = StockUsers.GetStockUser().HotelCode;
                    modells.UserId = StockUsers.GetStockUser().UserId;
                    var managerWarehouseList = StockConnect.SearchWarehouseManagerForList(modells);
                    // Keeps the WarehouseModel objects from AllWarehouseList, not the manager
                    // records, and only those whose code appears among the user's manager records.
                    // With warehouses A, B and C and a manager record for B only, the list becomes
                    // [B].
                    foreach (WarehouseModel w in AllWarehouseList)
                    {
                        var data = managerWarehouseList.Where(x => { return x.WarehouseCode == w.WarehouseCode; }).FirstOrDefault();
                        if (data != null)
                        {
                            _managerWarehouseList.Add(w);
                        }
                    }
                    // The flag is raised even when the user manages no warehouse; in that case
                    // _AddWarehouseCom offers an empty choice list.
                    _isUsingManager = true;
                }
            }
        }

        /// <summary>
        /// 初始化商品分类
        /// </summary>
        public void InitCategory(GoodsModel goods)
        {
            GoodsCategoryList = StockConnect.SearchGoodsCategoryForList(new GoodsCategoryModel() { HotelCode = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode });
            TreeViewList.Clear();
            foreach (GoodsCategoryModel item in GoodsCategoryList)
            {
                ComboxTreeCommom com = new ComboxTreeCommom();
                com.Code = item.CategoryCode;
                com.Title = item.CategoryName;
                com.ParentCode = item.CategoryParentCode;
                TreeViewList.Add(com);
            }
            // Bind returns only the root nodes, so this assignment replaces the flat list with the
            // tree.
            TreeViewList = Bind(TreeViewList);
            ComboxTreeCommom com1 = new ComboxTreeCommom();
            // In add mode the category passed to the constructor is preselected; in edit mode the
            // goods' own category is. Only Code and Title are set, on a new node rather than one
            // taken from the tree.
            if (_isAdd)
            {
                com1.Code = GoodsCategoryItem.CategoryCode;
                com1.Title = GoodsCategoryItem.CategoryName;
            }
            else
            {
                com1.Code = goods.CategoryCode;
                com1.Title = goods.CategoryName;
            }
            SeleteGoodsCategoryItem = com1;
        }

        /// <summary>
        /// 刷新数据
        /// </summary>
        /// <param name="goods">GoodsModel</param>
        private void Refresh(GoodsModel goods)
        {
            Goods = goods;
            if (_isAdd == false)
            {
                // Edit mode reloads the goods by Id from the server and replaces the passed object
                // with the first result.
                goods = StockConnect.SearchGoods(new GoodsModel() { Id = goods.Id })[0];
                Goods = goods;
                var unitRelaLists = StockConnect.SearchGoodsUnitRelaForList(new GoodsUnitRelaModel() { GoodsCode = goods.GoodsCode });
                // The unit with IsMainCode 1 fills the main-unit box. First throws if the goods
                // has no such unit.
                this.ManualInputUnit = unitRelaLists.Where(x => x.IsMainCode == 1).First().UnitName;
                foreach (var item in unitRelaLists)
                {
                    // Units that are already saved are shown disabled; only extra units added in
                    // this dialog stay editable.
                    item.IsEnabled = false;
                }
                // The main unit is kept out of UnitRelaList. Save adds it back, built from
                // ManualInputUnit.
                UnitRelaList = unitRelaLists.Where(x => x.IsMainCode != 1).ToObservableCollection<GoodsUnitRelaModel>();
                foreach (GoodsRelateWarehouseModel item in goods.WarehouseList)
                {
                    // In manager mode, a linked warehouse the user does not manage stays in the
                    // list but its row is disabled.
                    if (_isUsingManager)
                    {
                        var warehouse = _managerWarehouseList.Where(x => { return x.WarehouseCode == item.WarehouseCode; }).FirstOrDefault();
                        if (warehouse == null)
                        {
                            item.IsEnable = false;
                        }
                    }

                    // A row's choices are the warehouses in _managerWarehouseList plus the row's
                    // own warehouse, in AllWarehouseList order. For example, manager list [B] and
                    // a row linked to C give [B, C]. With an empty manager list, only the row's
                    // own warehouse is offered.
                    item.WarehouseList = AllWarehouseList.Where(x =>
                    {
                        var warehouse = _managerWarehouseList.Where(y => { return y.WarehouseCode == x.WarehouseCode; }).FirstOrDefault();
                        return warehouse != null || x.WarehouseCode == item.WarehouseCode;
                    }).ToList();
                    // The selection is taken from AllWarehouseList, the same objects as in the
                    // row's choices. It is null if that warehouse code is no longer listed.
                    item.SelectedWarehouse = AllWarehouseList.Where(x => x.WarehouseCode == item.WarehouseCode).FirstOrDefault();
                }
                // The rows edited above become the dialog's warehouse list.
                this.GoodsWarehouseList = Goods.WarehouseList.ToObservableCollection();
            }
        }

        /// <summary>
        /// 绑定tree数据
        /// </summary>
        /// <param name="nodes">数据集合</param>
        /// <returns></returns>
        private ObservableCollection<ComboxTreeCommom> Bind(ObservableCollection<ComboxTreeCommom> nodes)
        {
            ObservableCollection<ComboxTreeCommom> treeList = new ObservableCollection<ComboxTreeCommom>();
            for (var i = 0; i < nodes.Count; i++)
            {
                // Nodes whose ParentCode is "0" are roots. Every other node goes under the node
                // FindParent finds, and a node whose parent code matches nothing ends up in no
                // tree. For example, A (code 1, parent 0) and B (code 2, parent 1) give [A], with
                // B in A.Children and B.Parent set to A.
                if (nodes[i].ParentCode == "0")
                {
                    treeList.Add(nodes[i]);
                }
                else
                {
                    // FindParent searches the full flat list as well as each node's children, so a
                    // parent that is listed after its child is still found.
                    ComboxTreeCommom val = FindParent(nodes, nodes[i].ParentCode.ToString());
                    if (val != null)
                    {
                        nodes[i].Parent = val;
                        val.Children.Add(nodes[i]);
                    }
                }
            }
            return treeList;
        }

        /// <summary>
        /// 递归找到父结点
        /// </summary>
        /// <param name="nodes">源数据集合</param>
        /// <param name="id">要查找的ID</param>
        /// <returns></returns>
        private ComboxTreeCommom FindParent(ObservableCollection<ComboxTreeCommom> nodes, string id)
        {
            // Depth-first search that returns the first node whose Code equals id. It returns null
            // for a null collection or when nothing matches.
            if (nodes == null)
            {
                return null;
            }
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].Code == id)
                {
                    return nodes[i];
                }
                ComboxTreeCommom treeNode = FindParent(nodes[i].Children, id);
                if (treeNode != null)
                {
                    return treeNode;
                }
            }
            return null;
        }
        /// <summary>
        /// 保存方法
        /// </summary>
        /// <param name="close"></param>
        /// <returns></returns>
        private string Save(bool close)
        {
            string s = "";
            // While IsValid is false nothing is checked or saved and "" is returned. Otherwise the
            // checks below run in order, and the first one that fails shows a warning and returns
            // "" before anything is sent.
            if (this.IsValid)
            {
                if (string.IsNullOrEmpty(this.ManualInputUnit))
                {
                    NotificationShow.ShowWarningBox("主单位不允许为空！");
                    return s;
                }
                //验证库存上限-下限
                foreach (GoodsRelateWarehouseModel item in GoodsWarehouseList)
                {
                    // Upper 5 with lower 5 is rejected, and so is upper 3 with lower 5. A lower
                    // limit of 0 skips the check, whatever the upper limit is.
                    if (item.StockUpper <= item.StockLower && item.StockLower != 0)
                    {
                        NotificationShow.ShowWarningBox("库存上限必须大于库存下限！");
                        return s;
                    }
                }

                // The check uses the trimmed length: 64 or more characters are rejected and 63
                // pass.
                if (this.ManualInputUnit.Trim().Length >= 64)
                {
                    NotificationShow.ShowWarningBox("主单位长度过长！");
                    return s;
                }


                // With nothing picked, the lazy getter returns an empty node whose Title is null.
                // A Code of "0" is also rejected.
                if (this.SeleteGoodsCategoryItem.Title == null || this.SeleteGoodsCategoryItem.Code == "0")
                {
                    NotificationShow.ShowWarningBox("货品分类不允许为空！");
                    return s;
                }

                // At this point only the extra units are counted, because the main unit has not
                // yet been added.
                List<GoodsUnitRelaModel> unitIsStock = (from x in this.UnitRelaList where x.IsStockCode == 1 select x).ToList();
                if (unitIsStock.Count > 1)
                {
                    NotificationShow.ShowWarningBox("只允许设置一个库存单位！");
                    return s;
                }
                if ((from x in this.UnitRelaList where x.UnitName == null select x).ToList().Count > 0)
                {
                    NotificationShow.ShowWarningBox("副单位不允许为空！");
                    return s;
                }

                // A ratio of zero or less is rejected. New rows start at 1.
                if ((from x in this.UnitRelaList where x.Ratio <= 0 select x).ToList().Any())
                {
                    NotificationShow.ShowWarningBox("副单位比例错误！");
                    return s;
                }
                foreach (var item in GoodsWarehouseList)
                {

                    if (item.SelectedWarehouse.WarehouseCode == null)
                    {
                        string error = "关联仓库不许为空";
                        NotificationShow.ShowWarningBox(error);
                        return s;
                    }
                }
                // Rows are grouped by the code of their selected warehouse. Two rows that both
                // pick code W make a group of 2, so the save is refused.
                var data = this.GoodsWarehouseList.GroupBy(x => { return x.SelectedWarehouse.WarehouseCode; }).Where(y => { return y.Count() > 1; });
                if (data.Count() > 0)
                {
                    string error = "关联仓库重复";
                    NotificationShow.ShowWarningBox(error);
                    return s;
                }
                // The main unit becomes the stock unit only when no extra unit is one. No extra
                // unit ticked gives 1, and one ticked gives 0. Together with the check above, this
                // leaves exactly one stock unit.
                short? IsStockCode = (unitIsStock.Count == 0 ? (short?)1 : (short?)0);
                GoodsUnitRelaModel modelRela = new GoodsUnitRelaModel()
                {
                    IsMainCode = 1,
                    Ratio = 1,
                    UnitName = this.ManualInputUnit,
                    IsStockCode = IsStockCode
                };
                // UnitRelaList now holds the main unit too. The branches below that report an
                // error remove it again.
                this.UnitRelaList.Add(modelRela);

                this.Goods.GoodsState = 1;
                this.Goods.HotelCode = StockUsers.GetStockUser().HotelCode;
                this.Goods.CategoryCode = SeleteGoodsCategoryItem.Code;
                this.Goods.GoodsName = Goods.GoodsName.Trim();
                this.Goods.WarehouseList = this.GoodsWarehouseList.ToList();
                // 0 is sent for an add and 1 for an update.
                int CU = 0;
                if (_isAdd == true)
                {
                    this.Goods.Creater = StockUsers.GetStockUser().UserId;
                }
                else
                {
                    CU = 1;
                    this.Goods.Modifier = StockUsers.GetStockUser().UserId;
                }
                s = StockConnect.SaveGoods(this.Goods, this.UnitRelaList.ToList(), CU);
                // A reply ending in ERROR2 gives a warning, exactly SUCCESS gives a success box,
                // and exactly Failure gives an error box. Any other reply is returned without a
                // message.
                if (s.EndsWith(StockConstants.ERROR2))
                {
                    this.UnitRelaList.Remove(modelRela);
                    NotificationShow.ShowWarningBox(s);
                }
                else if (s.Equals(StockConstants.SUCCESS))
                {
                    NotificationShow.ShowSuccessBox(s);
                    if (close)
                    {
                        // The message goes only to recipients registered for the AddGoods type.
                        Messenger.Default.Send<string, AddGoods>("Close");
                    }
                }
                else if (s.Equals(StockConstants.Failure))
                {
                    this.UnitRelaList.Remove(modelRela);
                    NotificationShow.ShowErrorBox(s);
                }
            }
            return s;
        }
        #endregion

        #region Properties

        /// <summary>
        /// 添加副单位
        /// </summary>
        public ICommand AddDeputyUnitCommand
        {
            get
            {
                // The command is created on first read and cached.
                return this._AddDeputyUnitCommand ?? (this._AddDeputyUnitCommand = new RelayCommand((param) => _AddDeputyUnitCom()));
            }
        }
        private void _AddDeputyUnitCom()
        {
            // Counts only the rows in UnitRelaList, so with three extra units the fourth is
            // refused.
            if (UnitRelaList.Count > 2)
            {
                NotificationShow.ShowWarningBox("副单位不允许超过三个!");
                return;
            }
            // A new extra unit starts at ratio 1 so it passes the positive-ratio check until it is
            // edited, and is no stock unit until its 库存单位 box is ticked.
            GoodsUnitRelaModel model = new GoodsUnitRelaModel() { Ratio = 1, IsStockCode = 0 };
            this.UnitRelaList.Add(model);
        }


        /// <summary>
        /// 删除副单位list表中一栏
        /// </summary>
        public RelayCommand<object> RemoveItemCommand
        {
            get
            {
                // A new command is built on every read. RemoveItemCom removes the row passed as
                // parameter; a parameter of another type becomes null and removes nothing.
                return new RelayCommand<object>(RemoveItemCom);
            }
        }
        public void RemoveItemCom(object obj)
        {
            GoodsUnitRelaModel model = obj as GoodsUnitRelaModel;
            this.UnitRelaList.Remove(model);
        }

        /// <summary>
        /// 保存
        /// </summary>
        public ICommand SaveCommand
        {
            get
            {
                return this._SaveCommand ?? (this._SaveCommand = new RelayCommand(param => _SaveCom()));
            }
        }
        private void _SaveCom()
        {
            // Passing true closes the dialog after a successful save.
            this.Save(true);
        }

        /// <summary>
        /// 连续保存方法
        /// </summary>
        public ICommand ContinueSaveCommand
        {
            get
            {
                return this._ContinueSaveCommand ?? (this._ContinueSaveCommand = new RelayCommand(param => _ContinueSaveCom()));
            }
        }
        private void _ContinueSaveCom()
        {
            // After a successful save the form is cleared for the next entry. Goods set to null
            // gives a fresh GoodsModel on the next read through the lazy getter. InitList reloads
            // units and warehouses. The warehouse rows and the selected category are left as they
            // were.
            if (Save(false).Equals(StockConstants.SUCCESS))
            {
                this.Goods = null;
                this.InitList();
                this.UnitRelaList = null;
                this.SelectedGoodsUnit = null;
                this.ManualInputUnit = null;
            }
        }

        /// <summary>
        /// 添加仓库
        /// </summary>
        public ICommand AddWarehouseCommand
        {
            get
            {
                return this._AddWarehouseCommand ?? (this._AddWarehouseCommand = new RelayCommand((param) => _AddWarehouseCom()));
            }
        }

        private void _AddWarehouseCom()
        {
            GoodsRelateWarehouseModel model = null;
            // New rows offer only active warehouses (WarehouseState 1), taken from the user's
            // managed warehouses in manager mode and from all warehouses otherwise.
            if (_isUsingManager)
            {
                model = new GoodsRelateWarehouseModel()
                {
                    WarehouseList = _managerWarehouseList.Where(x =>
                    {
                        return x.WarehouseState == 1;
                    }).ToList(),
                    IsInWarehouse = 1
                };
            }
            else
            {
                model = new GoodsRelateWarehouseModel()
                {
                    WarehouseList = AllWarehouseList.Where(x =>
                    {
                        return x.WarehouseState == 1;
                    }).ToList(),
                    IsInWarehouse = 1
                };
            }


            // The first choice is preselected when any exists; otherwise SelectedWarehouse stays
            // null.
            if (model.WarehouseList?.Count > 0)
            {
                model.SelectedWarehouse = model.WarehouseList.FirstOrDefault();
            }
            GoodsWarehouseList.Add(model);
        }


        /// <summary>
        /// 删除仓库
        /// </summary>
        public RelayCommand<object> RemoveWarehouseItemCommand
        {
            get
            {
                return new RelayCommand<object>(RemoveWarehouseCom);
            }
        }
        public void RemoveWarehouseCom(object obj)
        {
            // A parameter that is not a GoodsRelateWarehouseModel becomes null and removes
            // nothing.
            GoodsRelateWarehouseModel model = obj as GoodsRelateWarehouseModel;
            this.GoodsWarehouseList.Remove(model);
        }
        /// <summary>
        /// 检查输入是否合法
        /// </summary>
        public bool IsValid
        {
            get { return this._isValid; }
            set
            {
                // A change notice is raised only when the value actually changes.
                if (value == _isValid) return;
                this._isValid = value;
                this.RaisePropertyChanged("IsValid");
            }
        }

        /// <summary>
        /// IsMainUnitEditable
        /// </summary>
        public bool IsMainUnitEditable
        {
            get { return this._IsMainUnitEditable; }
            set { this._IsMainUnitEditable = value; }
        }
        /// <summary>
        /// 手工输入的单位
        /// </summary>
        public string ManualInputUnit
        {
            get { return this._manualInputUnit; }
            set { this._manualInputUnit = value; this.RaisePropertyChanged("ManualInputUnit"); }
        }

        /// <summary>
        /// 选中的商品和单位
        /// </summary>
        public GoodsUnitModel SelectedGoodsUnit
        {
            // This getter and the other lazy getters below create an empty object when the field
            // is null, so callers never read null from them.
            get { return this._selectedGoodsUnit ?? (this._selectedGoodsUnit = new GoodsUnitModel()); }
            set
            {
                this._selectedGoodsUnit = value;
                this.RaisePropertyChanged("SelectedGoodsUnit");
            }
        }
        /// <summary>
        /// 添加物品的分类
        /// </summary>
        public GoodsCategoryModel GoodsCategoryItem
        {
            get
            {
                return _goodsCategoryItem;
            }
            set
            {
                this._goodsCategoryItem = value;
                this.RaisePropertyChanged("GoodsCategoryItem");
            }
        }

        /// <summary>
        /// 商品分类
        /// </summary>
        public ObservableCollection<GoodsCategoryModel> GoodsCategoryList
        {
            get { return this._goodsCategory ?? (this._goodsCategory = new ObservableCollection<GoodsCategoryModel>()); }
            set
            {
                this._goodsCategory = value;
                this.RaisePropertyChanged("GoodsCategoryList");
            }
        }
        /// <summary>
        /// 选择的分类
        /// </summary>
        public ComboxTreeCommom SeleteGoodsCategoryItem
        {
            get
            {
                return _seleteGoodsCategoryItem ?? (this._seleteGoodsCategoryItem = new ComboxTreeCommom());
            }
            set
            {
                this._seleteGoodsCategoryItem = value;
                this.RaisePropertyChanged("SeleteGoodsCategoryItem");
            }
        }

        /// <summary>
        /// 树形菜单
        /// </summary>
        public ObservableCollection<ComboxTreeCommom> TreeViewList
        {
            get
            {
                return _treeViewList;
            }
            set
            {
                this._treeViewList = value;
                this.RaisePropertyChanged("TreeViewList");
            }
        }
        /// <summary>
        /// 单位List
        /// </summary>
        public ObservableCollection<GoodsUnitModel> GoodsUnitList
        {
            get { return this._goodsUnitList ?? (this._goodsUnitList = new ObservableCollection<GoodsUnitModel>()); }
            set { this._goodsUnitList = value; this.RaisePropertyChanged("GoodsUnitList"); }
        }
        /// <summary>
        /// 副单位List
        /// </summary>
        public ObservableCollection<GoodsUnitRelaModel> UnitRelaList
        {
            // Setting this to null, as continuous save does, yields a fresh empty list on the next
            // read.
            get { return this._unitRelaListList ?? (this._unitRelaListList = new ObservableCollection<GoodsUnitRelaModel>()); }
            set { this._unitRelaListList = value; this.RaisePropertyChanged("UnitRelaList"); }
        }

        /// <summary>
        /// 添加的商品
        /// </summary>
        public GoodsModel Goods
        {
            get { return this._goods ?? (this._goods = new GoodsModel()); }
            set
            {
                this._goods = value;
                this.RaisePropertyChanged("Goods");
            }
        }
        /// <summary>
        /// 关联仓库list
        /// </summary>
        public ObservableCollection<GoodsRelateWarehouseModel> GoodsWarehouseList
        {
            get { return this._goodsWarehouseList ?? (this._goodsWarehouseList = new ObservableCollection<GoodsRelateWarehouseModel>()); }
            set
            {
                this._goodsWarehouseList = value;
                this.RaisePropertyChanged("GoodsWarehouseList");
            }
        }

        /// <summary>
        /// 仓库List
        /// </summary>
        public ObservableCollection<WarehouseModel> AllWarehouseList
        {
            // Unlike the other lists, this one has no lazy default and is null until InitList
            // assigns it.
            get { return this._allWarehouseList; }
            set { this._allWarehouseList = value; this.RaisePropertyChanged("AllWarehouseList"); }
        }
        #endregion
    }
}

/*
 * Backs a dish-picking screen for an order. Init loads the site's shelved, non-deleted dishes into
 * AllDishList and builds a category tree from the dish types. Search and SearchBy then replace
 * DishList with filtered copies of AllDishList, so the master list is never changed by browsing.
 * Picking a dish adds a copy of it to SelectList and recomputes its SumMoney. Set menus (IsPackage
 * 1) and group menus (IsPackage 2) also get detail lines that are tied to their parent line by a
 * shared MenuAndDetailGuid. Confirming sets flag and sends the "CloseSelectDishWin" message
 * through the default messenger.
 */
using ALMERO.Common;
using ALMERO.Common.Control;
using ALMERO.FrontManage.ChildView;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.Food;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;

namespace ALMERO.FrontManage.ViewModel
{
    public class SelectDishVM : BaseViewModel
    {
        /// <summary>
        /// Stays 0 until confirmMethod sets it to 1, just before the close message is sent.
        /// </summary>
        public int flag = 0;
        /// <summary>
        /// is_banquet is compared to 1 when a line is added; if it matches, the new line's OrderNum
        /// is set to tableCount instead of the model's own count.
        /// </summary>
        private short? is_banquet;
        private short? tableCount;
        private short? _orderType;

        /// <summary>
        /// Init reads only _orderType, so _orderType must be assigned before Init runs; is_banquet
        /// and tableCount are used only later, when dishes are picked.
        /// </summary>
        public SelectDishVM(short? is_banquet, short? count, short? orderType)
        {
            _orderType = orderType;
            Init();
            this.is_banquet = is_banquet;
            tableCount = count;
        }
        private void Init()
        {
            // The query asks for all types and names (both null), with IsDelete 0 and IsHitShelve
            // 1, for the current user's hotel and site.
            var disheslist = ServiceConnect.SysConnect.SelectDishTable(new DishModel()
            {
                HotelCode = User.GetSiteCode().HotelCode,
                SiteCode = User.GetSiteCode().SiteCode,
                DishName = null,
                DishTypeCode = null,
                IsDelete = 0,
                IsHitShelve = 1,
            });
            // For the snac order type, dishes with IsTemporary 1 or IsWeighDish 1 are dropped from
            // the list; every other order type keeps the full result.
            AllDishList = _orderType == (int)OrderTypeEnum.snac ? ((IEnumerable<SelectDishInfoModel>)disheslist).Where(x => x.IsTemporary != 1 && x.IsWeighDish != 1).ToObservableCollection() : ((IEnumerable<SelectDishInfoModel>)disheslist).ToObservableCollection();
            // DishList gets a copy of the list, so later filtering only swaps DishList and leaves
            // AllDishList whole as the source for every search.
            DishList = AllDishList.Copy();
            var typelist = new ObservableCollection<DishTypeModel>();
            ServiceConnect.SysConnect.SearchDishType(new DishTypeModel()
            {
                IsDelete = 0,
                HotelCode = User.GetSiteCode().HotelCode,
                SiteCode = User.GetSiteCode().SiteCode,

            }).ToList().ForEach(x =>
            {
                typelist.Add(x);
            });
            DishTypelList = typelist;
            // Clearing first means the tree is rebuilt from scratch if Init runs again, rather
            // than adding to old nodes.
            TreeViewList.Clear();
            foreach (var item in DishTypelList.ToList())
            {
                // Each dish type becomes a flat node: TypeCode is used as the node code and
                // ParentCode as the parent link. Bind then nests the nodes by those links.
                var deptTree = new DeptsTree();
                deptTree.Id = item.Id;
                deptTree.DeptCode = item.TypeCode;
                deptTree.DeptName = item.TypeName;
                deptTree.ParentId = item.ParentCode;
                deptTree.Remark = item.Remark;
                TreeViewList.Add(deptTree);
            }
            // TreeViewList is replaced by the roots that Bind returns, so after this it holds only
            // top-level nodes, with all other nodes nested under them.
            TreeViewList = Bind(TreeViewList);
        }
        /// <summary>
        /// Turns the flat node list into a forest and returns only the roots. It also inserts a
        /// root node with DeptCode "0" into the passed-in list, so the caller's collection is
        /// changed as well.
        /// </summary>
        private ObservableCollection<DeptsTree> Bind(ObservableCollection<DeptsTree> nodes)
        {
            var nodeList = new ObservableCollection<DeptsTree>();
            // The inserted node has DeptCode "0", which Search treats as "show every dish".
            // ParentId "-1" is the marker that makes a node a root.
            nodes.Insert(0, new DeptsTree { DeptCode = "0", DeptName = "所有分类", ParentId = "-1" });
            for (int i = 0; i < nodes.Count; i++)
            {
                // Nodes are handled in list order, and any node with ParentId "-1" goes straight
                // into the result as a root.
                if (nodes[i].ParentId == "-1")
                {
                    nodeList.Add(nodes[i]);
                    continue;
                }
                // The parent is searched for through the whole subtree from the flat list. A node
                // whose ParentId matches no DeptCode is silently left out of the tree, and
                // ParentId.ToString() requires ParentId to be non-null.
                var parent = FindDownward(nodes, nodes[i].ParentId.ToString());
                if (parent != null)
                {
                    parent.DeptsTreeList.Add(nodes[i]);
                }
            }
            return nodeList;
        }
        /// <summary>
        /// Depth-first search by DeptCode. Each node is checked before its children, so the first
        /// match in pre-order wins; it returns null when nodes is null or nothing matches.
        /// </summary>
        private DeptsTree FindDownward(ObservableCollection<DeptsTree> nodes, string id)
        {
            if (nodes == null)
                return null;
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].DeptCode == id)
                {
                    return nodes[i];
                }
                var node = FindDownward(nodes[i].DeptsTreeList, id);
                if (node != null)
                {
                    return node;
                }
            }
            return null;
        }
        /// <summary>
        /// Shared scratch list filled by GetDishTypeList. Search must clear it before each use, or
        /// type codes from an earlier search would still count.
        /// </summary>
        private List<string> strList = new List<string>();
        /// <summary>
        /// Adds the node's own code, then walks its children. A child with its own children is
        /// handled by recursion, which adds that child's code and its subtree; a leaf child's code
        /// is added directly. The result is the same strList instance each time.
        /// </summary>
        private List<string> GetDishTypeList(DeptsTree deptsTree)
        {
            strList.Add(deptsTree.DeptCode);
            foreach (var child in deptsTree.DeptsTreeList)
            {
                if (child.DeptsTreeList.Count > 0)
                {
                    GetDishTypeList(child);
                    continue;
                }
                strList.Add(child.DeptCode);
            }
            return strList;
        }
        /// <summary>
        /// For node code "0" or a null code, DishList is reset to a copy of every loaded dish. Any
        /// other node shows dishes whose DishTypeCode is the node's code or any code below it. For
        /// example, picking type A with child B, which has child C, shows dishes of A, B and C.
        /// </summary>
        public void Search(DeptsTree deptsTree)
        {
            if (deptsTree.DeptCode != null && deptsTree.DeptCode != "0")
            {
                strList.Clear();
                GetDishTypeList(deptsTree);
                // The matches are copied, so edits to DishList items do not reach AllDishList.
                var list = AllDishList.Where(x => strList.Contains(x.DishTypeCode)).ToList().Copy();
                DishList = list.ToObservableCollection();
                return;
            }
            DishList = AllDishList.Copy();
        }
        /// <summary>
        /// A null or empty dishName leaves DishList as it is, so clearing the text does not restore
        /// the full list.
        /// </summary>
        public void SearchBy(string dishName)
        {
            if (!string.IsNullOrEmpty(dishName))
            {
                // DishName, DishNumber and BarCode are matched case-sensitively, while ShortName
                // is lower-cased on both sides. BarCode is the only field checked for null, so
                // DishName, ShortName and DishNumber must be non-null on every loaded dish.
                var list = AllDishList.Where(x => x.DishName.Contains(dishName)
                    || x.ShortName.ToLower().Contains(dishName.ToLower())
                    || x.DishNumber.Contains(dishName)
                    || (x.BarCode != null && x.BarCode.Contains(dishName))).ToList().Copy();
                DishList = list.ToObservableCollection();
            }
        }
        /// <summary>
        /// Master list from the last Init. Searches read from it and never write to it.
        /// </summary>
        private ObservableCollection<SelectDishInfoModel> _AllDishList = new ObservableCollection<SelectDishInfoModel>();
        public ObservableCollection<SelectDishInfoModel> AllDishList
        {
            get { return _AllDishList; }
            set
            {
                _AllDishList = value;
                RaisePropertyChanged("AllDishList");
            }
        }
        /// <summary>
        /// The list the user browses. Search and SearchBy replace the whole collection rather than
        /// editing it in place.
        /// </summary>
        private ObservableCollection<SelectDishInfoModel> _DishList = new ObservableCollection<SelectDishInfoModel>();
        public ObservableCollection<SelectDishInfoModel> DishList
        {
            get { return _DishList; }
            set
            {
                _DishList = value;
                RaisePropertyChanged("DishList");
            }
        }
        private ObservableCollection<ALMERO.SvcModel.Food.DishTypeModel> _dishTypelList = null;
        public ObservableCollection<ALMERO.SvcModel.Food.DishTypeModel> DishTypelList
        {
            // The getter creates and keeps an empty collection on first read, so callers never get
            // null.
            get { return _dishTypelList = (_dishTypelList ?? new ObservableCollection<ALMERO.SvcModel.Food.DishTypeModel>()); }
            set
            {
                _dishTypelList = value;
                RaisePropertyChanged("DishTypelList");
            }
        }
        private ALMERO.SvcModel.Food.DishTypeModel _selectDishType = null;
        public ALMERO.SvcModel.Food.DishTypeModel SelectDishType
        {
            // Same lazy pattern as DishTypelList: reading it creates an empty DishTypeModel if
            // none was set.
            get { return _selectDishType = (_selectDishType ?? new ALMERO.SvcModel.Food.DishTypeModel()); }
            set
            {
                _selectDishType = value;
                RaisePropertyChanged("SelectDishType");
            }
        }
        private string _SearchText;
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
        /// The chosen order lines. Items here are copies, so changing their counts, prices or notes
        /// does not affect the browsing lists.
        /// </summary>
        private ObservableCollection<SelectDishInfoModel> _SelectList = new ObservableCollection<SelectDishInfoModel>();
        public ObservableCollection<SelectDishInfoModel> SelectList
        {
            get { return _SelectList; }
            set
            {
                _SelectList = value;
                RaisePropertyChanged("SelectList");
            }
        }
        private ObservableCollection<DeptsTree> _treeViewList = new ObservableCollection<DeptsTree>();
        public ObservableCollection<DeptsTree> TreeViewList
        {
            get { return _treeViewList; }
            set
            {
                _treeViewList = value;
                RaisePropertyChanged("TreeViewList");
            }
        }
        private MELREVIO.Shared.BaseModel.RelayCommand _SelectDishComm = null;
        public ICommand SelectDishComm
        {
            // Quick-add of the first dish shown in DishList. The command is created once and
            // cached.
            get { return _SelectDishComm ?? (_SelectDishComm = new MELREVIO.Shared.BaseModel.RelayCommand((param) => { SelectDishCom(); })); }
        }
        public void SelectDishCom()
        {
            if (DishList.Count > 0)
            {
                // Duplicates are checked by DishName here, not DishCode as ClickCom does, and only
                // the first visible dish is ever added.
                if (SelectList.Where(x => x.DishName == DishList.First().DishName).Count() == 0)
                {
                    // 同点击菜品（ClickCom）：加入副本并算出金额，否则改单按空金额保存、改数量也会改到浏览列表里的菜
                    var model = DishList.First().Copy();
                    SelectList.Add(model);
                    RefushSumMoney(model);
                }
            }
        }
        /// <summary>
        /// A new command object is built on every read of this property; the same holds for the
        /// other GalaSoft command properties below.
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand<object> ClickDishCom
        {
            get
            {
                return new GalaSoft.MvvmLight.Command.RelayCommand<object>(ClickCom);
            }
        }
        /// <summary>
        /// Adds the clicked dish to SelectList as a copy, with a path for each IsPackage value: 0
        /// for an ordinary dish, 1 for a set menu and 2 for a group menu. Each path ends by
        /// recomputing the total of the line it worked on.
        /// </summary>
        public void ClickCom(object o)
        {
            var model = (o as SelectDishInfoModel).Copy();
            // Lines already in the order with the same DishCode; this decides between adding a new
            // line and raising the count of an existing one.
            List<SelectDishInfoModel> SelectItem = SelectList.Where(c => c.DishCode == model.DishCode).ToList();
            if (model.IsPackage == 0)
            {
                if (SelectItem.Count() <= 0)
                {
                    if (model.IsTemporary == 1)
                    {
                        // A temporary dish first goes through the TempDishView dialog. If the
                        // dialog returns false, the total is computed on the copy, the method
                        // returns, and nothing is added to the order.
                        if (!TempDishMethod(model))
                        {
                            RefushSumMoney(model);
                            return;
                        }
                    }
                    if (is_banquet == 1)//宴会
                    {
                        // For a banquet, the count is set to the number of tables, so one click
                        // orders the dish for every table.
                        model.OrderNum = tableCount;
                    }
                    SelectList.Add(model);
                }
                else
                {
                    // A temporary dish is never merged with an existing line. Each confirmed
                    // dialog adds a separate line, even when the DishCode is already in the order.
                    if (model.IsTemporary == 1)
                    {
                        if (!TempDishMethod(model))
                        {
                            RefushSumMoney(model);
                            return;
                        }
                        SelectList.Add(model);
                    }
                    else
                    {
                        // An ordinary dish already in the order has its count raised by one and
                        // its total recomputed. Single() needs exactly one line with this
                        // DishCode.
                        SelectItem.Single().OrderNum += 1;
                        RefushSumMoney(SelectItem.Single());
                    }
                }
            }
            else if (model.IsPackage == 1)
            {
                // The set menu's detail lines are loaded from the service by its DishCode and the
                // dish's own hotel and site codes.
                var menuDishDetailList = ServiceConnect.SysConnect.SelectDishMenuByDishCode(new DishModel()
                {
                    DishCode = model.DishCode,
                    IsPackage = 1,
                    HotelCode = model.HotelCode,
                    SiteCode = model.SiteCode
                }).EasylistDishs;
                // Only the fixed details (IsAlternative 0) go into the menu; alternatives are
                // offered later through EasyMenuReplaceMethod.
                SetMenuDishDetail(model, menuDishDetailList.Where(x => x.IsAlternative == 0).ToObservableCollection());
                if (is_banquet == 1)
                {
                    model.OrderNum = tableCount;
                }
                SelectList.Add(model);
            }
            else if (model.IsPackage == 2)
            {
                // A group menu opens a modal dialog for choosing its items. If the dialog is
                // cancelled (IsSuccess false), the method returns and nothing is added.
                var win = new ChildView.GroupMenuSelectDishView(new DishModel()
                {
                    DishCode = model.DishCode,
                    SiteCode = model.SiteCode,
                    HotelCode = model.HotelCode,
                    IsHitShelve = 1,
                    IsPackage = 2,
                });
                win.ShowDialog();
                if (win.vm.IsSuccess)
                {
                    SetMenuDishDetail(model, win.vm.AllSelectedDishList);
                }
                else
                {
                    return;
                }
                if (is_banquet == 1)//宴会
                {
                    model.OrderNum = tableCount;
                }
                SelectList.Add(model);
            }
            // Reached by the set-menu and group-menu paths and by the add paths for ordinary
            // dishes. It sets SumMoney from Price, OrderNum and any cooking extras.
            RefushSumMoney(model);
        }
        /// <summary>
        /// Replaces the parent line's detail list. Each detail is rebuilt as its own line, with
        /// price, unit and type taken from the current dish list, and every detail shares one new
        /// guid with the parent.
        /// </summary>
        private void SetMenuDishDetail(SelectDishInfoModel orderItem, ObservableCollection<MenuDishDetailModel> menuDishList)
        {
            orderItem.IsShowDetail = true;
            orderItem.MenuDishDetail.Clear();
            // One query fetches every shelved dish for the site, so each detail can be looked up
            // without a call per item.
            var dishAllList = ServiceConnect.SysConnect.SearchDish(new DishModel()
            {
                DishCode = null,
                IsHitShelve = 1,
                HotelCode = User.GetSiteCode().HotelCode,
                SiteCode = User.GetSiteCode().SiteCode,
            }, null).List;
            // A 32-character hex guid (the dashes are removed). It links every detail to the
            // parent through MenuAndDetailGuid; EasyMenuReplaceMethod and AlterDish match lines on
            // it.
            string menuAndDetailGuid = Guid.NewGuid().ToString().Replace("-", "");
            foreach (var menuDishDetailModel in menuDishList)
            {
                // A detail whose DishCode is not among the shelved dishes is skipped, so the menu
                // may end up with fewer details than the service listed.
                var mainDish = dishAllList.Where(x => x.DishCode == menuDishDetailModel.DishCode).FirstOrDefault();
                if (mainDish != null)
                {
                    var model = new SelectDishInfoModel();
                    // Quantity is Amount times SelectedCount. When SelectedCount is null, as for
                    // set-menu details that are not picked through the group dialog, OrderNum
                    // is Amount alone.
                    model.OrderNum = (int)menuDishDetailModel.Amount.Value * (menuDishDetailModel.SelectedCount ?? 1);
                    model.DishName = mainDish.DishName;
                    model.Price = mainDish.Price;
                    model.DishCode = mainDish.DishCode;
                    model.DishTypeCode = mainDish.DishTypeCode;
                    model.UnitTitle = mainDish.UnitTitle;
                    model.HotelCode = User.GetSiteCode().HotelCode;
                    model.SiteCode = User.GetSiteCode().SiteCode;
                    // MenuCode and OrderNumber on the detail line are what EasyMenuReplaceMethod
                    // later uses to find the matching menu position.
                    model.MenuCode = orderItem.DishCode;
                    model.MenuAndDetailGuid = menuAndDetailGuid;
                    model.OrderNumber = menuDishDetailModel.OrderNumber;
                    // A temporary dish inside a menu opens the TempDishView dialog, but the
                    // dialog's result is ignored and the detail is added either way.
                    if (mainDish.IsTemporary == 1)
                    {
                        TempDishMethod(model);
                    }
                    orderItem.MenuDishDetail.Add(model);
                }
            }
            // The parent gets the same guid as its details, so a detail can find its parent line
            // in SelectList.
            orderItem.MenuAndDetailGuid = menuAndDetailGuid;
        }
        /// <summary>
        /// Opens the TempDishView dialog for the given line and waits for it to close. It returns
        /// the dialog's flag, which callers treat as "confirmed".
        /// </summary>
        public bool TempDishMethod(SelectDishInfoModel selectDishInfoModel)
        {
            var addWin = new TempDishView(selectDishInfoModel);
            addWin.ShowDialog();
            return addWin.flag;
        }
        public GalaSoft.MvvmLight.Command.RelayCommand<object> DeleteItemCom
        {
            get
            {
                return new GalaSoft.MvvmLight.Command.RelayCommand<object>(DeleteCom);
            }
        }
        /// <summary>
        /// Removes exactly the passed instance; a null or a line from another list leaves
        /// SelectList unchanged.
        /// </summary>
        public void DeleteCom(object o)
        {
            SelectDishInfoModel item = o as SelectDishInfoModel;
            SelectList.Remove(item);
        }
        public MELREVIO.Shared.BaseModel.RelayCommand _ConfirmComm = null;
        public ICommand ConfirmComm
        {
            get { return _ConfirmComm ?? (_ConfirmComm = new MELREVIO.Shared.BaseModel.RelayCommand((param) => { confirmMethod(); })); }
        }
        /// <summary>
        /// flag is set before the message is sent, so whatever handles the close already sees flag
        /// as 1.
        /// </summary>
        private void confirmMethod()
        {
            this.flag = 1;
            Messenger.Default.Send<string>("CloseSelectDishWin");
        }
        public GalaSoft.MvvmLight.Command.RelayCommand<object> EasyMenuReplaceCommand
        {
            get
            {
                return new GalaSoft.MvvmLight.Command.RelayCommand<object>(EasyMenuReplaceMethod);
            }
        }
        /// <summary>
        /// Swaps one detail of a set menu for an alternative, then recomputes the parent's price.
        /// If the parent is not a set menu, it opens the group-menu dialog instead.
        /// </summary>
        private void EasyMenuReplaceMethod(object o)
        {
            var selectedDishInfo = o as SelectDishInfoModel;
            if (null == selectedDishInfo)
            {
                return;
            }
            // Looks up the parent menu by the detail's MenuCode. A non-null dishModel means the
            // parent is a set menu (IsPackage 1).
            var dish = ServiceConnect.SysConnect.SelectDishMenuByDishCode(new DishModel()
            {
                DishCode = selectedDishInfo.MenuCode,
                SiteCode = User.GetSiteCode().SiteCode,
                HotelCode = User.GetUser().HotelCode,
                SearchTime = DateTime.Now,
                IsPackage = 1
            });
            if (null != dish.dishModel)
            {
                // Finds the menu position by OrderNumber. The position must exist, because
                // ChangeDishType is read without a null check.
                var menuDishDetail = dish.EasylistDishs.Where(x => x.OrderNumber == selectedDishInfo.OrderNumber).FirstOrDefault();
                if (menuDishDetail.ChangeDishType == (int)MenuDishDetailChangeTypeEnum.不更换)
                {
                    NotificationShow.ShowWarningBox("无备选菜");
                    return;
                }
                // The current DishCode is passed so that, for a detail that was already replaced,
                // the original dish is offered again and the current one is left out.
                var alternativeDishList = GetMenuDishDetailModels(menuDishDetail, selectedDishInfo.DishCode).ToObservableCollection();
                if (alternativeDishList.Count == 0)
                {
                    NotificationShow.ShowWarningBox("无备选菜");
                    return;
                }
                // The parent line is the SelectList entry with the same guid. Because SelectList
                // holds parents rather than details, this finds the menu line that
                // CountDifferencePrice will reprice.
                var dishItem = SelectList.Where(x => x.MenuAndDetailGuid == selectedDishInfo.MenuAndDetailGuid).FirstOrDefault();
                // Passes the current detail price, or 0 when it is null.
                var win = new EasyMenuReplaceDish(alternativeDishList, selectedDishInfo.DishName, selectedDishInfo.Price ?? (int?)null ?? 0);
                win.ShowDialog();
                if (win.vm.IsSave)
                {
                    // The chosen dish is looked up again with IsHitShelve 1 and IsDelete 0, to get
                    // its current unit and price.
                    var selectedDish = ServiceConnect.SysConnect.SearchDish(new DishModel()
                    {
                        DishCode = win.vm.SelectEasyMenuDish.DishCode,
                        IsHitShelve = 1,
                        HotelCode = User.GetSiteCode().HotelCode,
                        SiteCode = User.GetSiteCode().SiteCode,
                        IsDelete = 0
                    }, null).List.FirstOrDefault();
                    // A chosen dish since taken off the shelf or deleted is refused, as an order with one is.
                    if (selectedDish == null)
                    {
                        NotificationShow.ShowWarningBox("菜品已下架或删除,不允许替换！");
                        return;
                    }

                    // The detail line is changed in place; OrderNum, MenuCode, OrderNumber and the
                    // guid stay the same.
                    selectedDishInfo.DishName = win.vm.SelectEasyMenuDish.DishName;
                    selectedDishInfo.DishCode = win.vm.SelectEasyMenuDish.DishCode;
                    selectedDishInfo.UnitTitle = selectedDish.UnitTitle;
                    selectedDishInfo.Price = selectedDish.Price;
                    if (selectedDish.IsTemporary == 1)
                    {
                        TempDishMethod(selectedDishInfo);
                    }
                    // Repricing runs after the swap, so the new detail price is included in the
                    // parent's total.
                    CountDifferencePrice(dishItem);
                }
            }
            else
            {
                //组合菜
                var itemDish = SelectList.Where(x => x.MenuAndDetailGuid == selectedDishInfo.MenuAndDetailGuid).FirstOrDefault();
                // The group-menu dialog is reopened only when the line has a guid and the service
                // finds an IsPackage 2 menu with its DishCode.
                if (IsGroupMenu(itemDish))
                {
                    GroupMenuChangeDish(itemDish);
                }
            }
        }
        public GalaSoft.MvvmLight.Command.RelayCommand<object> SnackAlterDishCom
        {
            get
            {
                return new GalaSoft.MvvmLight.Command.RelayCommand<object>(SnackAlterDishComMethod);
            }
        }
        /// <summary>
        /// For the payment order type this does nothing. Otherwise it opens the ReserveAlterDish
        /// dialog for the line, passing this view model to it.
        /// </summary>
        private void SnackAlterDishComMethod(object o)
        {
            if (_orderType == (int)OrderTypeEnum.payment)
            {
                return;
            }
            var win = new ReserveAlterDish(o as SelectDishInfoModel, this);
            win.Owner = Application.Current.MainWindow;
            win.ShowDialog();
        }
        /// <summary>
        /// Reopens the group-menu dialog in edit mode for an existing line. If the dialog reports
        /// success, the details are rebuilt with a new guid. It returns true whatever the dialog's
        /// result.
        /// </summary>
        private bool GroupMenuChangeDish(SelectDishInfoModel selectedDish)
        {
            var win = new ChildView.GroupMenuSelectDishView(new DishModel()
            {
                DishCode = selectedDish.DishCode,
                SiteCode = User.GetSiteCode().SiteCode,
                HotelCode = User.GetUser().HotelCode,
                SearchTime = DateTime.Now,
                IsPackage = 2
            }, 1, selectedDish);
            win.Owner = Application.Current.MainWindow;
            win.ShowDialog();
            if (win.vm.IsSuccess)
            {
                SetMenuDishDetail(selectedDish, win.vm.AllSelectedDishList);
            }
            return true;
        }
        /// <summary>
        /// True only when the line has a MenuAndDetailGuid and the service returns a menu with
        /// IsPackage 2 for its DishCode; any other case returns false without calling the service.
        /// </summary>
        private bool IsGroupMenu(SelectDishInfoModel selectedDish)
        {
            if (!string.IsNullOrEmpty(selectedDish.MenuAndDetailGuid))
            {
                if (ServiceConnect.SysConnect.SelectDishMenuByDishCode(new DishModel()
                {
                    DishCode = selectedDish.DishCode,
                    SiteCode = User.GetSiteCode().SiteCode,
                    HotelCode = User.GetUser().HotelCode,
                    SearchTime = DateTime.Now,
                    IsPackage = 2
                }).dishModel != null)
                {
                    return true;
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// Applies a remark and a cooking-option list to each SelectList line matching both the
        /// DishCode and the guid of e. For each match, SumMoney and CookAndRemark are rebuilt from
        /// scratch, and the old CookList is replaced.
        /// </summary>
        public void AlterDish(SelectDishInfoModel e, List<DishCookingDetailModel> cookList)
        {
            foreach (SelectDishInfoModel DishItem in SelectList)
            {
                if (DishItem.DishCode == e.DishCode && e.MenuAndDetailGuid == DishItem.MenuAndDetailGuid)
                {
                    DishItem.Remark = e.Remark;
                    // OrderNum must be non-null here. Cooking extras are added once per line, not
                    // once per unit.
                    DishItem.SumMoney = DishItem.OrderNum.Value * DishItem.Price;
                    StringBuilder sb;
                    sb = new StringBuilder();
                    if (!string.IsNullOrEmpty(DishItem.Remark))
                    {
                        sb.Append(DishItem.Remark);
                    }
                    DishItem.CookList.Clear();
                    if (cookList.Count > 0)
                    {
                        var cookMoney = 0;
                        // One guid per edit links the line to its cooking entries through
                        // CookAndDishGuid.
                        var guid = Guid.NewGuid().ToString().Replace("-", "");
                        foreach (var item in cookList)
                        {
                            cookMoney += item.AddMoney ?? 0;
                            // Each option becomes a one-unit line priced at its AddMoney, so
                            // RefushSumMoney can add them up later.
                            DishItem.CookList.Add(new SelectDishInfoModel()
                            {
                                OrderNum = 1,
                                DishName = item.CookName,
                                Price = item.AddMoney,
                                DishCode = item.CookCode,
                                DishFlag = (int)DishFlagEnum.点菜属性菜品,
                                HotelCode = User.GetSiteCode().HotelCode,
                                SiteCode = User.GetSiteCode().SiteCode,
                                CookAndDishGuid = guid,
                            });
                            if (sb.Length > 0)
                            {
                                sb.Append("、");
                            }
                            sb.Append(item.CookName);
                            sb.Append("(");
                            // AddMoney is shown divided by 100. For example, remark "less salt"
                            // with options X (200) and Y (350) gives "less salt、X(2)、Y(3.5)". With
                            // OrderNum 2 and Price 1500, SumMoney is 3000 + 550 = 3550.
                            sb.Append(item.AddMoney / 100.0);
                            sb.Append(")");


                        }
                        DishItem.SumMoney = DishItem.SumMoney + cookMoney;
                        DishItem.CookAndDishGuid = guid;
                    }
                    // If there is no remark and no options, CookAndRemark is cleared to null
                    // rather than set to an empty string.
                    DishItem.CookAndRemark = sb.Length == 0 ? (string)null : sb.ToString();
                }
            }
        }
        public GalaSoft.MvvmLight.Command.RelayCommand<object> DishAmountChangeCommand
        {
            get
            {
                return new GalaSoft.MvvmLight.Command.RelayCommand<object>(DishAmountChangeMethod);
            }
        }
        /// <summary>
        /// Runs after a count is edited in the view and recomputes only that line's total; a null
        /// argument is ignored.
        /// </summary>
        private void DishAmountChangeMethod(object o)
        {
            var orderItem = o as SelectDishInfoModel;
            if (null == orderItem)
            {
                return;
            }
            RefushSumMoney(orderItem);
        }
        /// <summary>
        /// SumMoney is Price times OrderNum, plus the sum of the CookList prices (a null price
        /// counts as 0). For example, Price 1200, OrderNum 3 and one cooking option at 200 give
        /// 3800. If Price or OrderNum is null, the result stays null even with extras.
        /// </summary>
        private void RefushSumMoney(SelectDishInfoModel model)
        {
            model.SumMoney = model.Price * model.OrderNum;
            if (model.CookList.Count > 0)
            {
                int cookMoney = 0;
                foreach (SelectDishInfoModel CookItem in model.CookList)
                {
                    cookMoney += CookItem.Price ?? 0;
                }
                model.SumMoney = model.SumMoney + cookMoney;
            }
        }
        #region 更换备选菜
        /// <summary>
        /// Builds the replacement choices for one menu position, using the query that matches its
        /// ChangeDishType. Any other ChangeDishType value gives an empty list.
        /// </summary>
        private List<MenuDishDetailModel> GetMenuDishDetailModels(MenuDishDetailModel mainDish, string dishCode)
        {
            List<MenuDishDetailModel> alternativeDishList = new List<MenuDishDetailModel>();
            // For 指定菜, only the alternatives listed for this menu position are offered.
            if (mainDish.ChangeDishType == (int)MenuDishDetailChangeTypeEnum.指定菜)
            {
                alternativeDishList = ServiceConnect.SysConnect.SelectEasyMenuDishDetailForList(new MenuDishDetailModel()
                {
                    MenuCode = mainDish.MenuCode,
                    OrderNumber = mainDish.OrderNumber,
                    IsAlternative = 1,
                    SearchTime = DateTime.Now
                });
            }
            else if (mainDish.ChangeDishType == (int)MenuDishDetailChangeTypeEnum.指定类别)
            {
                // For 指定类别, the alternatives come from the category query, which is keyed by the
                // same menu code and position.
                alternativeDishList = ServiceConnect.SysConnect.SelectEasyMenuDishDetailWithSellOutByTypeCodeForList(new MenuDishDetailModel()
                {
                    MenuCode = mainDish.MenuCode,
                    OrderNumber = mainDish.OrderNumber,
                    IsAlternative = 1,
                    SearchTime = DateTime.Now
                });
            }
            else if (mainDish.ChangeDishType == (int)MenuDishDetailChangeTypeEnum.全部菜)
            {
                // For 全部菜, every dish at the hotel and site is a candidate, regardless of menu
                // position.
                alternativeDishList = ServiceConnect.SysConnect.SelectAllDishEasyMenuDishDetailWithSellOutForList(new MenuDishDetailModel()
                {
                    HotelCode = User.GetUser().HotelCode,
                    SiteCode = User.GetSiteCode().SiteCode,
                    SearchTime = DateTime.Now
                });
            }
            if (alternativeDishList.Count > 0)
            {
                // When the detail already shows a substitute, the original dish is added back and
                // the first entry with the current code is removed. For example, original A
                // replaced by B gives the alternatives [B, C] plus A, minus B, so [C, A].
                if (dishCode != mainDish.DishCode)
                {
                    alternativeDishList.Add(mainDish);
                    var itemDish = alternativeDishList.Where(x => x.DishCode == dishCode).FirstOrDefault();
                    alternativeDishList.Remove(itemDish);
                }
            }
            return alternativeDishList;
        }
        #endregion
        #region 计算差价
        /// <summary>
        /// Reprices a set-menu line after a substitution, only when the menu has IsDifferencePrice
        /// 1. It always starts from the menu's base price, so repeated swaps do not add up. List[0]
        /// needs the lookup to return at least one dish.
        /// </summary>
        private void CountDifferencePrice(SelectDishInfoModel menuDish)
        {
            //主菜品
            var mainDish = ServiceConnect.SysConnect.SearchDish(new DishModel()
            {
                HotelCode = User.GetUser().HotelCode,
                SiteCode = User.GetSiteCode().SiteCode,
                DishCode = menuDish.DishCode
            }, null).List[0];
            //子菜品列表
            if (mainDish.IsDifferencePrice == 1)
            {
                // Sums OrderNum times Price over the details; details with a null count or price
                // add nothing.
                var subDishListPrice = menuDish.MenuDishDetail.Sum(x => x.OrderNum * x.Price) ?? 0;
                int? defferencePrice = subDishListPrice - (mainDish.EasyMenuFullPrice ?? 0);
                if (defferencePrice > 0)
                {
                    // Only an excess is charged. For example, base Price 8800, EasyMenuFullPrice
                    // 10000 and details totalling 10500 give a difference of 500, so Price becomes
                    // 9300; details totalling 9500 keep it at 8800.
                    menuDish.Price = mainDish.Price + defferencePrice;
                }
                else
                {
                    menuDish.Price = mainDish.Price;
                }
                // The line total is recomputed from the new price without cooking extras, unlike
                // RefushSumMoney.
                menuDish.SumMoney = menuDish.OrderNum * menuDish.Price;
            }
        }
        #endregion
    }
}

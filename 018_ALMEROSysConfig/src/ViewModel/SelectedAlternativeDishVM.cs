/*
 * Lets the user choose what may replace a main menu dish: nothing, anything, a set of ticked dish
 * categories, or a list of picked dishes. Construction loads the site's dish categories into a
 * tree, and every node is wired to Dept_PropertyChanged so that ticking a node pushes its state
 * down to its descendants. It then restores the earlier choice from the main dish's ChangeDishType
 * and CodeList. Dishes come in through a modal picker into _AllSelectedDishList, and DishList
 * holds the view of that list filtered by name or number. Confirming validates the choice, records
 * it in Flag, SelectedDishTypeList or AllSelectedDishList, and closes the host window.
 */
using ALMERO.Common;
using ALMERO.Common.Control;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Command;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;

namespace ALMERO.SysConfig.ViewModel
{
    public class SelectedAlternativeDishVM : BaseViewModel
    {
        /// <summary>
        /// Site used by every category and dish query and handed to the dish picker.
        /// </summary>
        string _siteCode;

        /// <summary>
        /// Closed by ConfirmCommandFunc once the choice passes validation.
        /// </summary>
        Window _hostWindow;

        /// <summary>
        /// Its ChangeDishType and CodeList seed the initial state, and its OrderNumber and MenuCode
        /// are copied onto each added alternative.
        /// </summary>
        MenuDishDetailModel _mainDish;

        /// <summary>
        /// Result code set on confirm: 3 no change, 4 any change, 2 ticked categories, 1 picked
        /// dishes. These are the same values Init reads from ChangeDishType. It keeps its previous
        /// value if the window closes without a successful confirm.
        /// </summary>
        public int Flag { get; set; }

        /// <summary>
        /// Full list of alternative dishes. DishList is only a filtered projection of it, so
        /// additions and deletions must reach this list or the next filter undoes them.
        /// </summary>
        private List<MenuDishDetailModel> _AllSelectedDishList = new List<MenuDishDetailModel>();

        /// <summary>
        /// Forwarded to the dish picker; the constructor always overwrites the default of 3.
        /// </summary>
        short _dishType = 3;

        #region Command

        /// <summary>
        /// The commands are created on first read and cached in these fields.
        /// </summary>
        ICommand _addDishCommand;

        ICommand _delCommand;

        ICommand _confirmCommand;

        #endregion

        /// <summary>
        /// Init runs here, so all fields must be assigned first; mainDish must be non-null because
        /// Init reads its ChangeDishType.
        /// </summary>
        public SelectedAlternativeDishVM(Window hostWindow, string siteCode, MenuDishDetailModel mainDish,short dishType)
        {
            _hostWindow = hostWindow;
            _siteCode = siteCode;
            _mainDish = mainDish;
            _dishType = dishType;
            Init();
        }

        private void Init()
        {
            // Only non-deleted categories of this site are loaded; the hotel code here comes from
            // User.GetSiteCode().
            ObservableCollection<DishTypeModel> dishTypeModels = SysConnect.SearchDishType(new DishTypeModel
            {
                IsDelete = 0,
                HotelCode = User.GetSiteCode().HotelCode,
                SiteCode = _siteCode
            });

            TreeViewList.Clear();
            foreach (DishTypeModel dishTypeModel in dishTypeModels)
            {
                DeptsTree val = new DeptsTree
                {
                    Id = dishTypeModel.Id,
                    DeptCode = dishTypeModel.TypeCode,
                    DeptName = dishTypeModel.TypeName,
                    ParentId = dishTypeModel.ParentCode,
                    Remark = dishTypeModel.Remark
                };
                // Each node is subscribed while the list is still flat, so after Bind nests the
                // nodes, ticking any of them still reaches Dept_PropertyChanged.
                val.PropertyChanged += new PropertyChangedEventHandler(this.Dept_PropertyChanged);
                TreeViewList.Add(val);
            }
            // After Bind, TreeViewList holds only the top-level nodes, starting with the synthetic
            // root that Bind adds.
            TreeViewList = Bind(TreeViewList);

            // With no stored ChangeDishType, the dialog opens on "no change" with category mode
            // selected.
            if (_mainDish.ChangeDishType != null)
            {
                switch (_mainDish.ChangeDishType)
                {
                    // Case 1 treats CodeList as dish codes. The service returns those dishes,
                    // which become both the full list and the displayed list.
                    case 1:
                        AssigonChangedChecked = true;
                        DishChecked = true;

                        _AllSelectedDishList = SysConnect
                            .SelectEasyBackUpDetailByForList(new MenuDishDetailModel
                            {
                                HotelCode = User.GetUser().HotelCode,
                                SiteCode = _siteCode,
                                CodeList = _mainDish.CodeList
                            });
                        DishList = _AllSelectedDishList.ToObservableCollection();

                        break;
                    // Case 2 treats CodeList as category codes and ticks the tree starting below
                    // the synthetic root.
                    case 2:
                        AssigonChangedChecked = true;
                        DishTypeChecked = true;

                        var m = TreeViewList.FirstOrDefault();
                        InitDishTypeChekcedState(m);
                        break;
                    // Cases 3 and 4 only set the radio state; any unknown code is handled like 3.
                    case 3:
                        NoChangedChecked = true;
                        DishTypeChecked = true;
                        break;
                    case 4:
                        AnyChangedChecked = true;
                        DishTypeChecked = true;
                        break;
                    default:
                        NoChangedChecked = true;
                        DishTypeChecked = true;
                        break;
                }
            }
            else
            {
                NoChangedChecked = true;
                DishTypeChecked = true;
            }
        }

        /// <summary>
        /// 监听节点字段变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Dept_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            DeptsTree deptsTree;
            // Only IsSelected changes are acted on; other notifications from nodes are ignored.
            if ((deptsTree = (sender as DeptsTree)) != null && e.PropertyName == "IsSelected")
            {
                this.SetDishTypeCheckedState(deptsTree);
            }
        }

        /// <summary>
        /// 设置子节点的选中状态
        /// </summary>
        /// <param name="deptsTree"></param>
        private void SetDishTypeCheckedState(DeptsTree deptsTree)
        {
            try
            {
                // Copies the parent's state to every descendant, depth first. If the node raises
                // PropertyChanged for this assignment, Dept_PropertyChanged also recurses into the
                // same subtree, and the second pass writes the same values.
                foreach (DeptsTree deptsTree2 in deptsTree.DeptsTreeList)
                {
                    if (deptsTree2.DeptsTreeList.Count > 0)
                    {
                        deptsTree2.IsSelected = deptsTree.IsSelected;

                        this.SetDishTypeCheckedState(deptsTree2);
                    }
                    else
                    {
                        deptsTree2.IsSelected = deptsTree.IsSelected;
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Filled on confirm by GetSelectedDishTypeList and created lazily, so readers never get
        /// null.
        /// </summary>
        private List<DeptsTree> _selectedDishTypeList;
        public List<DeptsTree> SelectedDishTypeList
        {
            get { return _selectedDishTypeList ?? (_selectedDishTypeList = new List<DeptsTree>()); }
            set { _selectedDishTypeList = value; }
        }

        /// <summary>
        /// Walks depth first below the given node and appends every ticked node whose ParentId is
        /// not "-1", which the synthetic root carries. Both branch and leaf categories are added;
        /// for example, root → A (ticked) → A1 (ticked), A2 yields [A, A1].
        /// </summary>
        private void GetSelectedDishTypeList(DeptsTree deptsTree)
        {
            if (deptsTree == null)
                return;

            foreach (var item in deptsTree.DeptsTreeList)
            {
                if (item.DeptsTreeList.Count > 0 && item.ParentId != "-1")
                {
                    if (item.IsSelected)
                        SelectedDishTypeList.Add(item);
                    GetSelectedDishTypeList(item);
                }
                else
                {
                    if (item.IsSelected && item.ParentId != "-1")
                        SelectedDishTypeList.Add(item);
                }
            }
        }

        /// <summary>
        /// Sets each node below the given one to whether its DeptCode appears in
        /// _mainDish.CodeList. A parent is assigned before its children are visited, so any cascade
        /// from the parent is then overwritten by each child's own membership. For example, with
        /// only "A" listed, A becomes true and may cascade true to A1, but the recursion then sets
        /// A1 back to false.
        /// </summary>
        private void InitDishTypeChekcedState(DeptsTree deptsTree)
        {
            if (deptsTree == null)
                return;
            foreach (DeptsTree deptsTree2 in deptsTree.DeptsTreeList)
            {
                if (deptsTree2.DeptsTreeList.Count > 0)
                {
                    if (_mainDish.CodeList.Contains(deptsTree2.DeptCode))
                    {
                        deptsTree2.IsSelected = true;
                    }
                    else
                    {
                        deptsTree2.IsSelected = false;
                    }
                    this.InitDishTypeChekcedState(deptsTree2);
                }
                else
                {
                    if (_mainDish.CodeList.Contains(deptsTree2.DeptCode))
                    {
                        deptsTree2.IsSelected = true;
                    }
                    else
                    {
                        deptsTree2.IsSelected = false;
                    }
                }
            }
        }

        private ObservableCollection<DeptsTree> _treeViewList = new ObservableCollection<DeptsTree>();
        /// <summary>
        /// Init replaces the whole collection after Bind; the setter raises the change for the tree
        /// binding.
        /// </summary>
        public ObservableCollection<DeptsTree> TreeViewList
        {
            get { return _treeViewList; }
            set
            {
                _treeViewList = value;
                RaisePropertyChanged("TreeViewList");
            }
        }

        /// <summary>
        /// Inserts a synthetic "all categories" (所有分类) root with DeptCode "0" and ParentId "-1" at
        /// index 0 of the flat input, which mutates the caller's list. Every node with ParentId
        /// "-1" becomes top-level. Every other node is appended to the DeptsTreeList of the node
        /// whose DeptCode equals its ParentId, so categories with ParentId "0" hang under the root.
        /// A node whose parent code matches nothing is left out of the result.
        /// </summary>
        private ObservableCollection<DeptsTree> Bind(ObservableCollection<DeptsTree> nodes)
        {
            ObservableCollection<DeptsTree> observableCollection = new ObservableCollection<DeptsTree>();
            DeptsTree val = new DeptsTree
            {
                DeptCode = "0",
                DeptName = "所有分类",
                ParentId = "-1"
            };
            // The root is subscribed too, so ticking it cascades to every category.
            val.PropertyChanged += new PropertyChangedEventHandler(this.Dept_PropertyChanged);
            nodes.Insert(0, val);
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].ParentId == "-1")
                {
                    observableCollection.Add(nodes[i]);
                }
                else
                {
                    // The search covers the whole flat list, including later nodes, so parents
                    // need not come before their children.
                    DeptsTree deptsTree = this.FindDownward(nodes, nodes[i].ParentId.ToString());
                    if (deptsTree != null)
                    {
                        deptsTree.DeptsTreeList.Add(nodes[i]);
                    }
                }
            }
            return observableCollection;
        }

        /// <summary>
        /// Returns the first node in depth-first order whose DeptCode equals id, or null when nodes
        /// is null or nothing matches.
        /// </summary>
        private DeptsTree FindDownward(ObservableCollection<DeptsTree> nodes, string id)
        {
            if (nodes == null)
            {
                return null;
            }
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].DeptCode == id)
                {
                    return nodes[i];
                }
                DeptsTree deptsTree = this.FindDownward(nodes[i].DeptsTreeList, id);
                if (deptsTree != null)
                {
                    return deptsTree;
                }
            }
            return null;
        }

        /// <summary>
        /// Rebuilds DishList from the full list. Empty filter text shows everything; otherwise it
        /// keeps dishes whose name or number contains the text as a case-sensitive substring, so
        /// "12" keeps number "A120".
        /// </summary>
        public void Refrsh()
        {
            if (string.IsNullOrEmpty(DishNameStr))
            {
                DishList = _AllSelectedDishList.ToObservableCollection();
            }
            else
            {
                DishList = _AllSelectedDishList.Where(x=>x.DishName.Contains(DishNameStr)|| x.DishNumber.Contains(DishNameStr)).ToObservableCollection();
            }
        }

        public ICommand AddDishCommand
        {
            get
            {
                // The command parameter is ignored.
                return _addDishCommand ?? (_addDishCommand = new MELREVIO.Shared.BaseModel.RelayCommand((parm) =>
                {
                    this.AddDishCommandFunc();
                }));
            }
        }

        /// <summary>
        /// Opens the picker modally, then merges its selection into the full list. Dish codes
        /// already present are skipped, so picking a dish twice adds nothing. New entries get
        /// amount 1, IsAlternative 1, and the main dish's OrderNumber and MenuCode. An empty or
        /// null selection leaves both lists untouched.
        /// </summary>
        private void AddDishCommandFunc()
        {
            int num = 1;
            var view = new ChildWindow.MenuSelectDish(new YUSubjectionBusiness
            {
                SiteCode = this._siteCode,
                HotelCode = User.GetUser().HotelCode
            }, this._dishType, 1);
            view.Owner = Application.Current.MainWindow;
            view.ShowDialog();

            if (view._vm.SelectDishesItemList != null && view._vm.SelectDishesItemList.Count > 0)
            {
                foreach (SelectDishInfoModel selectModel in view._vm.SelectDishesItemList)
                {
                    var item = _AllSelectedDishList.Where(x => x.DishCode == selectModel.DishCode).FirstOrDefault();
                    if (item == null)
                    {
                        MenuDishDetailModel val = new MenuDishDetailModel();
                        val.OrderNumber = _mainDish.OrderNumber;
                        val.DishName = selectModel.DishName;
                        val.DishCode = selectModel.DishCode;
                        val.Amount = (decimal)num;
                        val.Price = selectModel.Price;
                        val.IsAlternative = 1;
                        val.MenuCode = _mainDish.MenuCode;
                        val.DishNumber = selectModel.DishNumber;
                        val.DishTypeName = selectModel.TypeName;
                        _AllSelectedDishList.Add(val);
                    }
                }
                // Same filter as Refrsh, so a newly added dish shows only if it matches the
                // current search text.
                if (string.IsNullOrEmpty(DishNameStr))
                {
                    DishList = _AllSelectedDishList.ToObservableCollection();
                }
                else
                {
                    DishList = _AllSelectedDishList.Where(x => x.DishName.Contains(DishNameStr) || x.DishNumber.Contains(DishNameStr)).ToObservableCollection();
                }
            }
        }

        public ICommand DelCommand
        {
            get
            {
                // The parameter is the dish of the row being deleted.
                return _delCommand ?? (_delCommand = new GalaSoft.MvvmLight.Command.RelayCommand<MenuDishDetailModel>(DelCommandFunc));
            }
        }

        /// <summary>
        /// Removes the dish from both the visible list and the full list so a later filter cannot
        /// bring it back. Both removals match through the element's Equals.
        /// </summary>
        public void DelCommandFunc(MenuDishDetailModel obj)
        {
            try
            {
                DishList.Remove(obj);
                _AllSelectedDishList.Remove(obj);
            }
            catch (Exception)
            {

            }
        }

        public ICommand ConfirmCommand
        {
            get
            {
                return _confirmCommand ?? (_confirmCommand = new MELREVIO.Shared.BaseModel.RelayCommand((parm) =>
                {
                    this.ConfirmCommandFunc();
                }));
            }
        }

        /// <summary>
        /// Checks the radio flags in the order no change, any change, assigned, and the first true
        /// one wins. In category mode, Flag becomes 2 and the ticked categories are collected
        /// before the emptiness check; an empty result warns and keeps the window open. Dish mode
        /// counts the full list, not just the visible rows. If no radio is set, the window closes
        /// with Flag unchanged.
        /// </summary>
        private void ConfirmCommandFunc()
        {
            if (NoChangedChecked)
            {
                Flag = 3;
            }
            else if (AnyChangedChecked)
            {
                Flag = 4;
            }
            else if (AssigonChangedChecked)
            {
                if (DishTypeChecked)
                {
                    Flag = 2;
                  
                    // Collection starts from the first top-level node, the synthetic root.
                    var dish = TreeViewList.FirstOrDefault();
                    GetSelectedDishTypeList(dish);

                    if (SelectedDishTypeList.Count() == 0)
                    {
                        // Warns that the alternative category list must not be empty.
                        NotificationShow.ShowWarningBox("备选菜类不能未空，请添加备选菜类！");
                        return;
                    }
                }
                else
                {
                    if (_AllSelectedDishList.Count() == 0)
                    {
                        NotificationShow.ShowWarningBox("备选菜不能未空，请添加备选菜！");
                        return;
                    }
                    Flag = 1;
                }

            }
            _hostWindow.Close();
        }

        /// <summary>
        /// Returns the live list instance that this view model edits.
        /// </summary>
        public List<MenuDishDetailModel> AllSelectedDishList { get { return _AllSelectedDishList; } }

        #region properties
        /// <summary>
        /// Setting one radio flag does not clear the others; ConfirmCommandFunc resolves overlaps
        /// by its checking order.
        /// </summary>
        private bool _noChangedChecked;
        public bool NoChangedChecked
        {
            get { return _noChangedChecked; }
            set
            {
                _noChangedChecked = value;
                RaisePropertyChanged("NoChangedChecked");
            }
        }

        private bool _anyChangedChecked;
        public bool AnyChangedChecked
        {
            get { return _anyChangedChecked; }
            set
            {
                _anyChangedChecked = value;
                RaisePropertyChanged("AnyChangedChecked");
            }
        }

        private bool _assigonChangedChecked;
        public bool AssigonChangedChecked
        {
            get { return _assigonChangedChecked; }
            set
            {
                _assigonChangedChecked = value;
                RaisePropertyChanged("AssigonChangedChecked");
            }
        }

        private bool _dishTypeChecked;
        /// <summary>
        /// Chooses between category mode and dish mode; only this flag is read on confirm.
        /// </summary>
        public bool DishTypeChecked
        {
            get { return _dishTypeChecked; }
            set
            {
                _dishTypeChecked = value;
                RaisePropertyChanged("DishTypeChecked");
            }
        }

        private bool _dishChecked;

        public bool DishChecked
        {
            get { return _dishChecked; }
            set
            {
                _dishChecked = value;
                RaisePropertyChanged("DishChecked");
            }
        }

        private ObservableCollection<MenuDishDetailModel> _dishList;
        /// <summary>
        /// Created empty on first read; Refrsh and AddDishCommandFunc replace it wholesale, and the
        /// setter notifies the binding.
        /// </summary>
        public ObservableCollection<MenuDishDetailModel> DishList
        {
            get { return _dishList ?? (_dishList = new ObservableCollection<MenuDishDetailModel>()); }
            set
            {
                _dishList = value;
                RaisePropertyChanged("DishList");
            }
        }

        private string _dishNameStr;
        /// <summary>
        /// Setting the text does not filter by itself; Refrsh must be called.
        /// </summary>
        public string DishNameStr
        {
            get { return _dishNameStr; }
            set
            {
                _dishNameStr = value;
                RaisePropertyChanged("DishNameStr");
            }
        }
       
        #endregion
    }
}

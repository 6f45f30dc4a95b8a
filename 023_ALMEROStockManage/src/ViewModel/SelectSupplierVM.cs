/*
 * View model for a supplier picker hosted in a window, with a category tree and a paged supplier
 * list filtered by category, name text and a forbidden switch. Construction builds the tree and
 * loads page 1. Choosing a tree node, searching or toggling the switch each rerun Refresh from
 * page 1 with the current filter properties. Confirm closes the host with IsOk true only when the
 * selected supplier has a category, and Close closes it with IsOk false, so IsOk and
 * SupplierModelItem hold the outcome once the window has closed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using StockModels.ModelSet;
using ALMERO.StockManage.ServiceConnect;


namespace ALMERO.StockManage.ViewModel
{
    public class SelectSupplierVM : BaseViewModel
    {
        /// <summary>
        /// Closed by both ConfirmFunc and CloseCommandFunc.
        /// </summary>
        System.Windows.Window _host;
        public SelectSupplierVM(System.Windows.Window hostWindow)
        {
            _host = hostWindow;
            FreshCategory();
        }
      
        public void FreshCategory()
        {
            // Categories are fetched for the current user's hotel, and each one becomes a child
            // under a single root node.
            ObservableCollection<SupplierCategoryModel> list = StockConnect.SearchSupplierCategoryTreeNodes(new SupplierCategoryModel() { HotelCode = StockUsers.GetStockUser()?.HotelCode });
            // The root has no Code, so selecting it leaves CategoryCode null in Refresh and no
            // category filter is applied.
            TreeNode AllData = new TreeNode() { Name = "全部分类", Editable = false };
            var childList = list.Select(t =>
            {
                var node = new TreeNode() { Name = t.Name, Code = t.Code };
                // Categories with SystemDefault 1 are marked not editable; any other value, 0
                // included, gives an editable node.
                node.Editable = t.SystemDefault != 1;
                return node;
            }).ToObservableCollection();
            AllData.List = childList;
            TreeViewList = new ObservableCollection<TreeNode>(new List<TreeNode>() { AllData });
            // After a reload, the old selection is kept only if a child with the same Code still
            // exists; otherwise it is cleared, so Refresh does not filter by a category that is
            // gone.
            if (SelectedDeptsTreeItem == null || childList.All(x => x.Code != SelectedDeptsTreeItem.Code))
            {
                SelectedDeptsTreeItem = null;
            }
            Refresh(1);
        }

        /// <summary>
        /// Builds a SupplierModel as the query filter from the current properties and asks
        /// StockConnect for one page. pageIndex defaults to 1, and every caller in this class
        /// passes 1, so any filter change restarts at the first page.
        /// </summary>
        public void Refresh(int pageIndex = 1)
        {
            try
            {
                SupplierModel model = new SupplierModel();
                // With IsForbidden false, the filter sets Stop to 1; with it true, Stop keeps its
                // default value. A null selection gives a null CategoryCode, and blank or
                // whitespace SearchText adds no name filter.
                model.HotelCode = StockUsers.GetStockUser().HotelCode;
                //状态
                if (!IsForbidden) { model.Stop = 1; }
                //分类
                model.CategoryCode = SelectedDeptsTreeItem?.Code;
                //供应商名称
                if (!string.IsNullOrWhiteSpace(SearchText)) { model.SupplierTitle = SearchText; }

                // Page is replaced as a whole and SupplierModelList is taken from its List, so
                // both properties raise change notification for their bindings.
                Page = StockConnect.SearchSupplierForList(model, new StockModels.PageSplit.PageUtil(pageIndex)
                {
                    Pagesize = StockConstants.PageSize,
                });
                SupplierModelList = Page.List;
            }
            catch (Exception ex)
            {
                throw;
            }

        }

       
       
        private bool _isForbidden;
        public bool IsForbidden
        {
            get { return _isForbidden; }
            set { _isForbidden = value; RaisePropertyChanged("IsForbidden"); }
        }

        private ObservableCollection<SupplierModel> _SupplierModelList;
        public ObservableCollection<SupplierModel> SupplierModelList
        {
            get
            {
                // Created lazily, so bindings read an empty collection rather than null before the
                // first load; a null assigned through the setter is replaced on the next get.
                if (_SupplierModelList == null)
                {
                    _SupplierModelList = new ObservableCollection<SupplierModel>();
                }
                return _SupplierModelList;
            }
            set { _SupplierModelList = value; RaisePropertyChanged("SupplierModelList"); }
        }

        private SupplierModel _SupplierModelItem;
        public SupplierModel SupplierModelItem
        {
            get { return _SupplierModelItem; }
            set { _SupplierModelItem = value; RaisePropertyChanged("SupplierModelItem"); }
        }

        private DataPage<SupplierModel> _page;
        public DataPage<SupplierModel> Page
        {
            // Same lazy pattern: an empty DataPage is returned until Refresh assigns a real one.
            get => _page ?? (_page = new DataPage<SupplierModel>());
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }
        /// <summary>
        /// Plain auto-property with no change notification; ConfirmFunc sets it true and
        /// CloseCommandFunc sets it false, just before the host window closes.
        /// </summary>
        public bool IsOk { get; set; }
        #region 树形图php
        private ICommand _commandSetSelectedItem;
        public ICommand CommandSetSelectedItem
        {
            get
            {
                // Created once on first read and reused afterwards; its parameter is the TreeNode
                // passed in from the view.
                return _commandSetSelectedItem ?? (_commandSetSelectedItem = new RelayCommand<TreeNode>(SetSelectedItemFunc));
            }
        }

        private ObservableCollection<TreeNode> _treeViewList;
        public ObservableCollection<TreeNode> TreeViewList
        {
            get { return _treeViewList; }
            set { _treeViewList = value; RaisePropertyChanged("TreeViewList"); }
        }

        private TreeNode _selecteDeptsTree;
        public TreeNode SelectedDeptsTreeItem
        {
            get { return _selecteDeptsTree; }
            set { _selecteDeptsTree = value; RaisePropertyChanged("SelectedDeptsTreeItem"); }
        }

        /// <summary>
        /// Node shape for the category tree: the root's List holds the categories, and category
        /// nodes are built without a List, so the tree has two levels.
        /// </summary>
        public class TreeNode
        {
            public ObservableCollection<TreeNode> List { get; set; }
            public string Name { get; set; }
            public string Code { get; set; }
            public bool Editable { get; set; }
        }
        #endregion
        private void SetSelectedItemFunc(TreeNode item)
        {
            // A null parameter leaves both the selection and the list unchanged.
            if (item == null)
                return;
            SelectedDeptsTreeItem = item;
            Refresh(1);
            return;
        }
        #region 搜索功能
        private string _searchText;
        public string SearchText
        {
            get { return _searchText; }
            set { _searchText = value; RaisePropertyChanged("SearchText"); }
        }

        private ICommand _commandSearch;
        public ICommand CommandSearch
        {
            get
            {
                return _commandSearch ?? (_commandSearch = new RelayCommand(SearchFunc));
            }
        }

        private ICommand _commandSwitchDisableState;
        public ICommand CommandSwitchDisableState
        {
            get
            {
                return _commandSwitchDisableState ?? (_commandSwitchDisableState = new RelayCommand(SwitchDisableStateFunc));
            }
        }
        private void SearchFunc()
        {
            Refresh(1);
        }
        /// <summary>
        /// Does not flip IsForbidden itself; it reloads page 1 with whatever IsForbidden holds at
        /// that moment.
        /// </summary>
        private void SwitchDisableStateFunc()
        {
            Refresh(1);
        }
        #endregion
        #region 确认
        private ICommand _confirmCommand;
        public ICommand ConfirmCommand
        {
            get
            {
                return _confirmCommand ?? (_confirmCommand = new RelayCommand(ConfirmFunc));
            }
        }
        private void ConfirmFunc()
        {
            // The check is on the selected supplier's CategoryCode, so a row with no category is
            // rejected just like no selection, and the window stays open.
            if (SupplierModelItem?.CategoryCode == null)
            {
                NotificationShow.ShowWarningBox("请选择供应商");
                return;
            }
            IsOk = true;
            _host.Close();
            return;
        }
        #endregion
        #region 关闭
        private ICommand _closeCommand;
        public ICommand CloseCommand
        {
            get
            {
                return _closeCommand ?? (_closeCommand = new RelayCommand(CloseCommandFunc));
            }
        }
        private void CloseCommandFunc()
        {
            // Closing with IsOk false keeps a cancelled pick distinct from a confirmed one, even
            // if a row is still selected.
            IsOk = false;
            _host.Close();
        }
        #endregion  
    }
}

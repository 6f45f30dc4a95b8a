/*
 * Backs a dialog that adds a goods category or edits one, including its parent category. The
 * constructor records the mode and the category, then Init loads the current user's hotel
 * categories, builds the parent picker's tree and preselects a parent. Save checks the input,
 * sends a freshly built model to the add or modify service call and reports the outcome in a
 * message box. SaveFunc then either closes the host window or resets the dialog for another new
 * category under the same parent.
 */
using ALMERO.StockManage.ServiceConnect;
using MELREVIO.Controls;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Controls.ValidationRules;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using StockModels.ModelSet;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace ALMERO.StockManage.ViewModel
{
    /// <summary>
    /// 新增或修改货品分类
    /// </summary>
    public class AddGoodsTypeVM : BaseViewModel, IValidationExceptionHandler
    {
        /// <summary>
        /// Window that CancelFunc, and SaveFunc after a plain save, close.
        /// </summary>
        private Window _hostWindow;

        private ObservableCollection<GoodsCategoryModel> _goodsCategory;
        /// <summary>
        /// 货品分类列表
        /// </summary>
        public ObservableCollection<GoodsCategoryModel> GoodsCategoryList
        {
            // Created lazily and empty, so the tree building and the parent lookups in
            // IsSelfOrDescendant can read it before any load has run.
            get
            {
                if (_goodsCategory == null)
                {
                    _goodsCategory = new ObservableCollection<GoodsCategoryModel>();
                }
                return _goodsCategory;
            }
            set
            {
                _goodsCategory = value;
                RaisePropertyChanged("GoodsCategoryList");
            }
        }
        /// <summary>
        /// Parent chosen in the picker; null means the category is saved as top level, with parent
        /// code "0".
        /// </summary>
        private ComboxTreeCommom _seleteGoodsCategoryItem = new ComboxTreeCommom();
        /// <summary>
        /// 选中的上级分类
        /// </summary>
        public ComboxTreeCommom SeleteGoodsCategoryItem
        {
            get
            {
                return _seleteGoodsCategoryItem;
            }
            set
            {
                _seleteGoodsCategoryItem = value;
                RaisePropertyChanged("SeleteGoodsCategoryItem");
            }
        }

        /// <summary>
        /// Edited in place by the bound form; Save reads its name, id and remark but sends a
        /// separate model.
        /// </summary>
        private GoodsCategoryModel _goodsCategoryItem;
        /// <summary>
        /// 要修改的货品分类
        /// </summary>
        public GoodsCategoryModel GoodsCategoryItem
        {
            get
            {
                return _goodsCategoryItem;
            }
            set
            {
                _goodsCategoryItem = value;
                RaisePropertyChanged("GoodsCategoryItem");
            }
        }

        /// <summary>
        /// After Init this holds only root nodes, with every other node reached through Children.
        /// </summary>
        ObservableCollection<ComboxTreeCommom> _treeViewList = new ObservableCollection<ComboxTreeCommom>();
        /// <summary>
        /// 下拉单选列表
        /// </summary>
        public ObservableCollection<ComboxTreeCommom> TreeViewList
        {
            get
            {
                return _treeViewList;
            }
            set
            {
                _treeViewList = value;
                RaisePropertyChanged("TreeViewList");
            }
        }

        /// <summary>
        /// Nothing in this class raises a change for this flag, and Save refuses to run while it is
        /// false, which is also its default.
        /// </summary>
        public bool IsValid { get; set; }

        private bool _isAdd;
        /// <summary>
        /// 是添加还是修改功能
        /// </summary>
        public bool IsAdd
        {
            get
            {
                return _isAdd;
            }

            // Private, so the mode changes only here or in SaveFunc, and each change also resets
            // the window title.
            private set
            {
                _isAdd = value;
                Title = (_isAdd ? "新增" : "修改") + "货品分类";
            }
        }

        /// <summary>
        /// IsAdd and GoodsCategoryItem must be set before Init, because Init's edit branch reads
        /// both of them.
        /// </summary>
        public AddGoodsTypeVM(GoodsCategoryModel categoryModel, bool isAdd, GoodsCategoryModel parentCategoryModel, Window host)
        {
            _hostWindow = host;
            IsAdd = isAdd;
            GoodsCategoryItem = categoryModel;
            Init(parentCategoryModel);
        }

        private string _title;
        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;

                RaisePropertyChanged("Title");
            }
        }

        public ICommand CommandSave
        {
            get
            {
                // Each command is built once on first read and then cached; this one takes a bool
                // parameter that SaveFunc reads as its create-another flag.
                return _commandSave ?? (_commandSave = new GalaSoft.MvvmLight.Command.RelayCommand<bool>(SaveFunc));
            }
        }

        private ICommand _commandSave;

        public ICommand CommandCancel
        {
            get
            {
                return _commandCancel ?? (_commandCancel = new GalaSoft.MvvmLight.Command.RelayCommand(CancelFunc));
            }
        }

        private ICommand _commandCancel;

        /// <summary>
        /// Rebuilds the picker from the service on every call, so categories saved since the dialog
        /// opened also appear.
        /// </summary>
        public void Init(GoodsCategoryModel parentCategoryModel)
        {
            GoodsCategoryList = StockConnect.SearchGoodsCategoryForList(new GoodsCategoryModel() { HotelCode = StockUsers.GetStockUser().HotelCode });
            // Flat copies are added first; Bind then links them and replaces the collection with
            // only the roots.
            TreeViewList.Clear();
            foreach (var item in GoodsCategoryList)
            {
                ComboxTreeCommom CommoditycleOptionData = new ComboxTreeCommom();
                CommoditycleOptionData.Code = item.CategoryCode;
                CommoditycleOptionData.Title = item.CategoryName;
                CommoditycleOptionData.ParentCode = item.CategoryParentCode;
                TreeViewList.Add(CommoditycleOptionData);
            }
            TreeViewList = Bind(TreeViewList);
            ComboxTreeCommom selModel;
            // An explicit parent becomes a new node that is not one of the tree's own instances.
            if (parentCategoryModel != null)
            {
                selModel = new ComboxTreeCommom();
                selModel.Code = parentCategoryModel.CategoryCode;
                selModel.ParentCode = parentCategoryModel.CategoryParentCode;
                selModel.Title = parentCategoryModel.CategoryName;
            }
            else
            {
                selModel = new ComboxTreeCommom();
                if (!IsAdd)
                {
                    // Editing a top-level category leaves an empty, non-null node: its null Code
                    // saves as "0" and its null Title never equals a name.
                    if (GoodsCategoryItem.CategoryParentCode != null && GoodsCategoryItem.CategoryParentCode != "0")
                    {
                        selModel.Code = GoodsCategoryItem.CategoryParentCode;
                        selModel.Title = GoodsCategoryList.FirstOrDefault(x => x.CategoryCode == GoodsCategoryItem.CategoryParentCode)?.CategoryName;
                    }
                }
                else
                {
                    // In add mode with no parent given, nothing is preselected.
                    selModel = null;
                }
            }
            SeleteGoodsCategoryItem = selModel;
        }

        /// <summary>
        /// 保存
        /// </summary>
        public bool Save()
        {
            // Each check that fails returns false before any service call is made.
            if (!IsValid)
            {
                return false;
            }

            // The name is trimmed before comparing, so "Food " under a parent called "Food" is
            // rejected.
            if (SeleteGoodsCategoryItem != null && SeleteGoodsCategoryItem.Title == GoodsCategoryItem.CategoryName.Trim())
            {
                NotificationShow.ShowWarningBox("分类名称不能和上级分类名称一样！");
                return false;
            }

            // A category cannot be its own parent or sit under one of its own descendants.
            if (SeleteGoodsCategoryItem != null && IsSelfOrDescendant(SeleteGoodsCategoryItem.Code))
            {
                NotificationShow.ShowWarningBox("不能选择此上级分类！");
                return false;
            }
            // A new model carries only the listed fields, so other values on GoodsCategoryItem are
            // not sent.
            GoodsCategoryModel categoryModel = new GoodsCategoryModel();
            categoryModel.Id = GoodsCategoryItem.Id;
            categoryModel.CategoryName = GoodsCategoryItem.CategoryName.Trim();
            categoryModel.CategoryParentCode = SeleteGoodsCategoryItem?.Code ?? "0";
            categoryModel.Remark = GoodsCategoryItem.Remark;
            categoryModel.HotelCode = StockUsers.GetStockUser().HotelCode;
            string result = "";
            bool flag = false;

            if (IsAdd)
            {
                categoryModel.Creater = StockUsers.GetStockUser().UserId;
                result = StockConnect.AddGoodsCategory(categoryModel);
            }
            else
            {
                categoryModel.Modifier = StockUsers.GetStockUser().UserId;
                result = StockConnect.ModifyGoodsCategory(categoryModel);
            }
            // The error suffix is tested before the exact success value; any other reply is shown
            // as an error and counts as failure.
            if (result.EndsWith(StockConstants.ERROR2))
            {
                NotificationShow.ShowWarningBox(result);
                flag = false;
            }
            else if (result.Equals(StockConstants.SUCCESS))
            {
                NotificationShow.ShowSuccessBox(result);
                flag = true;
            }
            else
            {
                NotificationShow.ShowErrorBox(result);
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Root nodes are those with parent code "0". Each other node is attached to its parent
        /// found anywhere in the flat list, so list order does not matter. A node whose parent code
        /// matches no entry is left out of the result.
        /// </summary>
        ObservableCollection<ComboxTreeCommom> Bind(ObservableCollection<ComboxTreeCommom> nodes)
        {
            //一级节点的父编码始终是"0"
            ObservableCollection<ComboxTreeCommom> treeModels = new ObservableCollection<ComboxTreeCommom>();
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].ParentCode == "0")
                {
                    treeModels.Add(nodes[i]);
                }
                else
                {
                    ComboxTreeCommom parent = FindParent(nodes, nodes[i].ParentCode.ToString());
                    if (parent != null)
                    {
                        nodes[i].Parent = parent;
                        parent.Children.Add(nodes[i]);
                    }
                }
            }

            return treeModels;
        }

        /// <summary>
        /// Depth-first search through nodes and their Children; returns the first node whose Code
        /// matches, or null.
        /// </summary>
        private ComboxTreeCommom FindParent(ObservableCollection<ComboxTreeCommom> nodes, string id)
        {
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
                ComboxTreeCommom parent = FindParent(nodes[i].Children, id);
                if (parent != null)
                {
                    return parent;
                }
            }
            return null;
        }

        /// <summary>
        /// Walks upward from the candidate parent through parent codes. With A&gt;B&gt;C and B
        /// being edited, choosing C gives C, then B, a match, so true. Choosing A gives A, then
        /// "0", so the walk stops and returns false.
        /// </summary>
        private bool IsSelfOrDescendant(string code)
        {
            // The walk stops at "0" or at a code missing from the list, and after Count+1 steps,
            // so looping parent data cannot spin forever.
            for (int i = 0; i <= GoodsCategoryList.Count && code != null && code != "0"; i++)
            {
                if (code == GoodsCategoryItem.CategoryCode)
                {
                    return true;
                }
                string current = code;
                // The current code is copied because the lambda captures the variable, and code is
                // reassigned in the same step.
                code = GoodsCategoryList.FirstOrDefault(x => x.CategoryCode == current)?.CategoryParentCode;
            }
            return false;
        }

        /// <summary>
        /// Closes without saving; whatever the form changed in GoodsCategoryItem stays changed.
        /// </summary>
        private void CancelFunc()
        {
            _hostWindow.Close();
        }

        /// <summary>
        /// Nothing happens if Save fails, so the dialog stays open with its input.
        /// </summary>
        private void SaveFunc(bool createNew)
        {
            if (Save())
            {
                if (createNew)
                {
                    // A blank item and add mode reset the form and title for the next entry.
                    GoodsCategoryItem = new GoodsCategoryModel();
                    IsAdd = true;
                    // The last chosen parent is passed back to Init, so the next category defaults
                    // to the same place in the tree.
                    Init(SeleteGoodsCategoryItem == null ? null : new GoodsCategoryModel() { CategoryCode = SeleteGoodsCategoryItem.Code, CategoryParentCode = SeleteGoodsCategoryItem.ParentCode, CategoryName = SeleteGoodsCategoryItem.Title });
                }
                else
                {
                    _hostWindow.Close();
                }
            }
        }
    }
}

/*
 * Backs the add/edit dialog for dish categories. The constructor stores the category being edited
 * and calls Refresh, which loads every category of the current hotel and that category's site,
 * builds a parent/child tree for the dropdown and preselects a parent node. In edit mode the
 * preselected parent is the category's own parent; in add mode it is the category passed in.
 * Saving validates the name, turns the selected node into ParentCode ("0" for a top-level
 * category), then calls either the add or the modify service and closes the dialog by message on
 * success.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using ALMERO.Common;
using ALMERO.SvcModel.Food;
using MELREVIO.Controls.ValidationRules;
using GalaSoft.MvvmLight.Messaging;
using ALMERO.SysConfig.ChildWindow;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Controls.CustomControls;
using SvcConnect = ALMERO.Services.ServiceConnect.SysConnect;
using MELREVIO.Controls.NotificationShowMessage;

namespace ALMERO.SysConfig.ViewModel
{
    public class AddDishTypeManageVM : MELREVIO.Shared.BaseModel.BaseViewModel, MELREVIO.Controls.ValidationRules.IValidationExceptionHandler
    {
        private bool _isValid = true;

        private bool _isEdit;

        /// <summary>
        /// After Refresh this holds only top-level nodes; deeper categories are reached through
        /// each node's Children.
        /// </summary>
        private ObservableCollection<ComboxTreeCommom> _treeViewList = new ObservableCollection<ComboxTreeCommom>();

        /// <summary>
        /// DishType is assigned before Refresh runs because Refresh reads DishType.SiteCode. A null
        /// editDishType still works here, since the DishType getter supplies an empty model, whose
        /// SiteCode is then null.
        /// </summary>
        public AddDishTypeManageVM(DishTypeModel editDishType, bool isEdit, DishTypeModel addDishType)
        {
            DishType = editDishType;
            _isEdit = isEdit;
            Refresh(addDishType);//刷新树菜单下拉
        }

        /// <summary>
        /// 刷新树菜单
        /// </summary>
        /// <param name="parentDishTypeModel"></param>
        public void Refresh(DishTypeModel parentDishTypeModel)
        {
            // The flat result is kept in DishTypeModelList so that edit mode can look up the
            // parent's name by code a few lines below.
            DishTypeModelList = SvcConnect.SearchDishType(new DishTypeModel()
            {
                HotelCode = User.GetUser().HotelCode,
                SiteCode = DishType.SiteCode
            }).ToList();
            // The collection is refilled flat first, with one node per category, and Bind then
            // links the nodes and replaces it with the root-only list.
            TreeViewList.Clear();
            foreach (DishTypeModel item in DishTypeModelList)
            {
                ComboxTreeCommom cItem = new ComboxTreeCommom();
                cItem.Code = item.TypeCode;
                cItem.Title = item.TypeName;
                cItem.ParentCode = item.ParentCode;
                TreeViewList.Add(cItem);
            }
            TreeViewList = Bind(TreeViewList);
            // A node left with a null Code means "no parent"; at save time that becomes ParentCode
            // "0", a top-level category.
            ComboxTreeCommom sc = new ComboxTreeCommom();
            if (_isEdit)  //编辑
            {
                // Both null and "0" count as top level, so no parent is preselected for them.
                if (DishType.ParentCode != null && DishType.ParentCode != "0")
                {
                    sc.Code = DishType.ParentCode;
                    sc.Title = DishTypeModelList.Where(x => x.TypeCode == DishType.ParentCode).FirstOrDefault().TypeName;
                }
            }
            else  //新增
            {
                if (parentDishTypeModel != null)
                {
                    sc.Code = parentDishTypeModel.TypeCode;
                    sc.ParentCode = parentDishTypeModel.ParentCode;
                    // The title is trimmed because _SaveCom compares it with the trimmed new name.
                    sc.Title = parentDishTypeModel.TypeName.Trim();

                }
            }
            SeleteDishTypeItem = sc;
        }

        #region 命令
        /// <summary>
        /// 保存操作
        /// </summary>
        private MELREVIO.Shared.BaseModel.RelayCommand _SaveCommand;
        public ICommand SaveCommand
        {
            get
            {
                return _SaveCommand ??
                    (_SaveCommand = new RelayCommand((param) =>
                    {
                        _SaveCom();
                    }));
            }
        }
        private void _SaveCom()
        {
            try
            {
                // When validation has set IsValid to false, the whole save is skipped without any
                // message.
                if (IsValid)
                {
                    if (string.IsNullOrWhiteSpace(DishType.TypeName))
                    {
                        NotificationShow.ShowWarningBox("分类名称不能为空！");
                        return;
                    }

                    // This rejects a name equal to the selected parent's title. For example,
                    // parent "Drinks" and a new name " Drinks " are rejected after the name is
                    // trimmed.
                    if (SeleteDishTypeItem != null && SeleteDishTypeItem.Title == DishType.TypeName.Trim())
                    {
                        NotificationShow.ShowWarningBox("部门名称不能和上级部门名称一样！");
                        return;
                    }
                    // TypeName was checked above; a TypeNumber never entered stays null.
                    DishType.TypeName = DishType.TypeName.Trim();
                    DishType.TypeNumber = DishType.TypeNumber?.Trim();
                    // A selected node with a Code makes the category its child. With an empty node
                    // or no node at all, ParentCode becomes "0". For example, selecting a node
                    // whose Code is "A01" stores "A01".
                    if (SeleteDishTypeItem != null && SeleteDishTypeItem.Code != null)
                    {
                        DishType.ParentCode = SeleteDishTypeItem.Code;
                    }
                    else { DishType.ParentCode = "0"; }
                    DishType.HotelCode = DishType.HotelCode;
                    DishType.SiteCode = DishType.SiteCode;
                    var res = "";
                    if (!_isEdit)
                    {
                        // Only new categories get a code from the serial service; in edit mode the
                        // existing TypeCode is sent unchanged.
                        DishType.TypeCode = SvcConnect.GetSerialCode("DCPFL");
                        DishType.Creater = User.GetUser().UserId;
                        res = SvcConnect.AddDishType(DishType);
                    }
                    else
                    {
                        DishType.Modifier = User.GetUser().UserId;
                        res = SvcConnect.ModifyDishType(DishType);
                    }
                    // A result ending with ERROR2 shows a warning, SUCCESS shows success and
                    // closes the dialog, and Failure shows an error. Any other string shows
                    // nothing and leaves the dialog open.
                    if (res.EndsWith(Constants.ERROR2)) { NotificationShow.ShowWarningBox(res); }
                    else if (res.Equals(Constants.SUCCESS))
                    {
                        NotificationShow.ShowSuccessBox(res);
                        // With MVVM Light's Send<TMessage, TTarget>, the "Close" message reaches
                        // only recipients of type AddDishTypeManage.
                        Messenger.Default.Send<string, AddDishTypeManage>("Close");
                    }
                    else if (res.Equals(Constants.Failure)) { NotificationShow.ShowErrorBox(res); }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region 私有成员

        /// <summary>
        /// 递归构造菜单树
        /// </summary>
        /// <param name="nodes"></param>
        /// <returns></returns>
        private ObservableCollection<ComboxTreeCommom> Bind(ObservableCollection<ComboxTreeCommom> nodes)
        {
            // Root nodes (ParentCode "0") go into the returned list. Every other node is attached
            // to the node whose Code matches its ParentCode, searched across the whole flat list,
            // so the input order does not matter. Example: A(0), C(parent B), B(parent A) gives A
            // → B → C. A node whose parent code matches nothing is left out of the tree.
            ObservableCollection<ComboxTreeCommom> list = new ObservableCollection<ComboxTreeCommom>();
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].ParentCode == "0")
                {
                    list.Add(nodes[i]);
                }
                else
                {
                    ComboxTreeCommom f = FindParent(nodes, nodes[i].ParentCode.ToString());
                    if (f != null)
                    {
                        nodes[i].Parent = f;
                        f.Children.Add(nodes[i]);
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// This is a depth-first search that returns the first node whose Code equals id, checking
        /// each node before its Children. A null list yields null.
        /// </summary>
        private ComboxTreeCommom FindParent(ObservableCollection<ComboxTreeCommom> nodes, string id)
        {
            if (nodes == null) return null;
            for (int i = 0; i < nodes.Count; i++)
            {
                ComboxTreeCommom node = nodes[i];
                if (nodes[i].Code == id)
                {
                    return node;
                }
                else
                {
                    ComboxTreeCommom sonNode = FindParent(nodes[i].Children, id);
                    if (sonNode != null)
                    {
                        return sonNode;
                    }
                }
            }
            return null;
        }

        #endregion

        #region 公有属性
        /// <summary>
        /// 输入验证标识
        /// </summary>
        public bool IsValid
        {
            get
            {
                return _isValid;
            }
            set
            {
                // Equal values return early, so no redundant change notification is raised.
                if (value == _isValid)
                    return;
                _isValid = value;
                RaisePropertyChanged("IsValid");
            }
        }
        private DishTypeModel _dishType;
        public DishTypeModel DishType
        {
            get
            {
                // The model is created on first read, so bindings and Refresh never see null.
                return _dishType ?? (_dishType = new DishTypeModel());
            }
            set
            {
                _dishType = value;
                RaisePropertyChanged("DishType");
            }
        }

        private List<DishTypeModel> _dishTypeModelList;
        public List<DishTypeModel> DishTypeModelList
        {
            get
            {
                // The list is created on first read, so callers always get a list, at worst an
                // empty one.
                if (_dishTypeModelList == null)
                {
                    _dishTypeModelList = new List<DishTypeModel>();
                }
                return _dishTypeModelList;
            }
            set
            {
                _dishTypeModelList = value;
                RaisePropertyChanged("DishTypeModelList");
            }
        }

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
        /// Refresh sets this to a newly built node carrying only Code, ParentCode and Title, not to
        /// one of the nodes in TreeViewList.
        /// </summary>
        private ComboxTreeCommom _seleteDishTypeItem;
        /// <summary>
        /// 下拉框树选择项
        /// </summary>
        public ComboxTreeCommom SeleteDishTypeItem
        {
            get
            {
                return _seleteDishTypeItem;
            }
            set
            {
                _seleteDishTypeItem = value;
                RaisePropertyChanged("SeleteDishTypeItem");
            }
        }
        #endregion
    }
}

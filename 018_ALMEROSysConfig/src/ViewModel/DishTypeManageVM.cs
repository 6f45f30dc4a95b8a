/*
 * Backs a dish-category management screen: on construction it loads the sites linked to the
 * current user, selects the first one, then queries that site's non-deleted categories and turns
 * the flat result into a tree. Refresh copies each category into a DeptsTree node, and Bind links
 * children to parents by matching ParentId to DeptCode under a synthetic "全部分类" root with code
 * "0". The delete command, ChangedSelectedTreeView and SelectDishTypeByDishCode all work on that
 * tree and on SelectBusinessSiteInfo, so init has to run before Refresh and before any tree
 * operation. Every category search passes the selected site's code.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.User;
using MELREVIO.Shared.BaseModel;
using ALMERO.Services.ServiceConnect;
using MELREVIO.Controls.CustomControls;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using ALMERO.Common.Control;
using MELREVIO.Controls.NotificationShowMessage;
using ALMERO.Common;

namespace ALMERO.SysConfig.ViewModel
{
    public class DishTypeManageVM : BaseViewModel
    {
        #region 私有变量

        /// <summary>
        /// Flat category list from the last search; Refresh rebuilds the tree from it, while
        /// SelectDishTypeByDishCode overwrites it with a filtered list without touching the tree.
        /// </summary>
        private ObservableCollection<DishTypeModel> _dishTypeModelList;
        private DishTypeModel _dishTypeItem;
        private ObservableCollection<YUSubjectionBusiness> _businessSiteInfoList;
        private YUSubjectionBusiness _selectBusinessSiteInfo;
        /// <summary>
        /// Filled in init with the code of every site the service returns, in service order.
        /// </summary>
        private List<string> _siteCodeList; 

        #endregion

        public DishTypeManageVM()
        {
            // init must come first because Refresh reads SelectBusinessSiteInfo.SiteCode, which
            // init sets to the first site; with no sites, the lazy getter supplies an empty
            // YUSubjectionBusiness instead.
            init();
            Refresh();
        }

        #region 业务界面属性

        private ObservableCollection<DeptsTree> _treeViewList = new ObservableCollection<DeptsTree>();
        private DeptsTree _selectDeptsTree;

        /// <summary>
        /// 菜品类型
        /// </summary>
        public ObservableCollection<DishTypeModel> DishTypeList
        {
            // Lazily creates an empty collection on first read so bindings never see null; this
            // path raises no change notification.
            get { return _dishTypeModelList ?? (_dishTypeModelList = new ObservableCollection<DishTypeModel>()); }
            set
            {
                _dishTypeModelList = value;
                this.RaisePropertyChanged("DishTypeList");
            }
        }

        /// <summary>
        /// 菜品类型
        /// </summary>
        public DishTypeModel DishTypeItem
        {
            get { return _dishTypeItem ?? (_dishTypeItem = new DishTypeModel()); }
            set
            {
                _dishTypeItem = value;
                this.RaisePropertyChanged("DishTypeItem");
            }
        }
        /// <summary>
        /// 门店列表
        /// </summary>
        public ObservableCollection<YUSubjectionBusiness> BusinessSiteInfoList
        {
            get { return _businessSiteInfoList ?? (_businessSiteInfoList = new ObservableCollection<YUSubjectionBusiness>()); }
            set
            {
                _businessSiteInfoList = value;
                this.RaisePropertyChanged("BusinessSiteInfoList");
            }
        }
        /// <summary>
        /// 选中门店
        /// </summary>
        public YUSubjectionBusiness SelectBusinessSiteInfo
        {
            // If init stored null because no sites came back, this getter replaces it with a new
            // empty YUSubjectionBusiness, so reading SiteCode here never hits a null object.
            get { return _selectBusinessSiteInfo ?? (_selectBusinessSiteInfo = new YUSubjectionBusiness()); }
            set
            {
                _selectBusinessSiteInfo = value;
                this.RaisePropertyChanged("SelectBusinessSiteInfo");
            }
        }
        /// <summary>
        /// 门店编码列表
        /// </summary>
        public List<string> SiteCodeList
        {
            get
            {
                // Assigns through the property setter rather than the field, so the first read
                // also raises PropertyChanged for SiteCodeList.
                return _siteCodeList ?? (SiteCodeList = new List<string>());
            }
            set
            {
                _siteCodeList = value;
                RaisePropertyChanged("SiteCodeList");
            }
        }

        /// <summary>
        /// 菜品分类树集合（如有子菜品分类一并加载）
        /// </summary>
        public ObservableCollection<DeptsTree> TreeViewList
        {
            // Created eagerly with the field; Refresh clears it, refills it with flat nodes, then
            // replaces it with the root-only collection that Bind returns.
            get { return _treeViewList; }
            set
            {
                _treeViewList = value;
                this.RaisePropertyChanged("TreeViewList");
            }
        }
        /// <summary>
        /// 菜品分类树选中项
        /// </summary>
        public DeptsTree SelectDeptsTree
        {
            // Stays null until the view sets it; the delete handler checks for that.
            get { return _selectDeptsTree; }
            set
            {
                _selectDeptsTree = value;
                this.RaisePropertyChanged("SelectDeptsTree");
            }
        }


        #endregion

        #region 方法

        #region 方法

        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh(string typeCode = null)
        {
            try
            {
                // Fetches only categories with IsDelete 0 for the user's hotel and the selected
                // site.
                DishTypeList = SysConnect.SearchDishType(new DishTypeModel
                {
                    HotelCode = ALMERO.Common.User.GetUser().HotelCode,
                    IsDelete = 0,
                    SiteCode = SelectBusinessSiteInfo.SiteCode
                });
                // Clearing first keeps nodes from a previous site from lingering; mapping TypeCode
                // to DeptCode and ParentCode to ParentId is what lets Bind match children to
                // parents.
                TreeViewList.Clear();
                foreach (var dept in DishTypeList.ToList())
                {
                    DeptsTree deptsTree = new DeptsTree();
                    deptsTree.Id = dept.Id;
                    deptsTree.DeptCode = dept.TypeCode;
                    deptsTree.DeptName = dept.TypeName;
                    deptsTree.ParentId = dept.ParentCode;
                    deptsTree.Remark = dept.Remark;
                    deptsTree.Number = dept.TypeNumber;
                    deptsTree.SerialNo = dept.SerialNo;
                    TreeViewList.Add(deptsTree);
                }

                // Bind inserts the root into the flat collection and returns a new collection
                // holding only top-level nodes; assigning it raises PropertyChanged so the view
                // rebinds to the tree.
                TreeViewList = Bind(TreeViewList);
            }
            catch (Exception)
            { 
                throw;
            }
        }
        /// <summary>
        /// 初始化门店列表
        /// </summary>
        private void init()
        {
            try
            {
                // Searches with BusinessType 1 and State 1, using the user id as BusinessCode
                // together with the user's hotel code.
                BusinessSiteInfoList = UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness
                {
                    BusinessCode = ALMERO.Common.User.GetUser().UserId,
                    BusinessType = (short)1,
                    State = 1,
                    HotelCode = ALMERO.Common.User.GetUser().HotelCode
                });

                BusinessSiteInfoList.ToList().ForEach(x =>
                {
                    SiteCodeList.Add(x.SiteCode);
                });
                // Defaults to the first site; FirstOrDefault yields null on an empty list, which
                // the lazy getter then turns into an empty object.
                SelectBusinessSiteInfo = BusinessSiteInfoList.FirstOrDefault();
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// 删除菜品类型
        /// </summary>
        public RelayCommand<object> DeleteTreeViewItemCommand
        {
            get
            {
                // Each read builds a new command instance; DeleteExecDept makes it always
                // executable, so the handler does its own selection checks.
                return new RelayCommand<object>(DeleteTreeViewItemHandle, DeleteExecDept);
            }
        }

        void DeleteTreeViewItemHandle(object obj)
        {

            // The guards run in order: no selection, then a node with neither Id nor name, then
            // the synthetic root, which Bind creates with no Id and the name "全部分类".
            if (SelectDeptsTree == null)
            {
                NotificationShow.ShowWarningBox("请选择您要删除的菜品分类！");
                return;
            }

            if (SelectDeptsTree.Id == null && SelectDeptsTree.DeptName == null)
            {
                NotificationShow.ShowWarningBox("请选择您要删除的菜品分类！");
                return;
            }

            if (SelectDeptsTree.Id == null && SelectDeptsTree.DeptName == "全部分类")
            {
                NotificationShow.ShowWarningBox("不能删除全部分类！");
                return;
            }


            // Nothing happens unless the confirmation box returns true; false or null cancel.
            if (UMessageBox.Show(Constants.TOOLTIPTITLE, Constants.TOOLTIPDEL) == true)
            {
                // Finds the selected node's parent by matching its ParentId against DeptCode
                // anywhere in the tree, so the node can be detached from the parent's child list
                // after deletion.
                DeptsTree deptTable = FindDownward(TreeViewList, SelectDeptsTree.ParentId);



                // Deletion goes ahead only when the parent has a code or a name.
                if (!(string.IsNullOrEmpty(deptTable.DeptCode)) || !(string.IsNullOrEmpty(deptTable.DeptName)))
                {
                    string result = SysConnect.DeleteDishType(new DishTypeModel
                    {
                        TypeName = SelectDeptsTree.DeptName,
                        TypeCode = SelectDeptsTree.DeptCode,
                        Id = SelectDeptsTree.Id
                    });

                    // The service returns a status string: Constants.SUCCESS, Constants.Failure,
                    // or another message, which is shown as a warning.
                    if (result.Equals(Constants.SUCCESS))
                    {
                        // Detaches the node at once, then Refresh reloads and rebuilds the whole
                        // tree from the service.
                        deptTable.DeptsTreeList.Remove(SelectDeptsTree);
                        NotificationShow.ShowSuccessBox(Constants.SUCCESS);
                        Refresh();
                    }
                    else if (result.Equals(Constants.Failure))
                    {
                        NotificationShow.ShowErrorBox(result);
                    }
                    else
                    {
                        NotificationShow.ShowWarningBox(result);
                    }
                }
            }

        }


        /// <summary>
        /// Can-execute predicate for the delete command; returning true keeps it enabled at all
        /// times.
        /// </summary>
        bool DeleteExecDept(object oo)
        {
            return true;
        }

        /// <summary>
        /// Finishes the edit of the first node, in depth-first order, whose IsVisibility is true;
        /// does nothing when no node has it set.
        /// </summary>
        public void ChangedSelectedTreeView()
        {
            DeptsTree deptTable = FindDownwardEdit(TreeViewList);

            if (deptTable == null)
            {
                return;
            }
            else
            {
                #region 添加功能
                // A node flagged IsAddFlag is dropped from its parent's child list; if no parent
                // is found, it stays in the tree.
                if (deptTable.IsAddFlag == true)
                {
                    DeptsTree deptParent = FindDownward(TreeViewList, deptTable.ParentId);
                    if (deptParent != null)
                    {
                        deptParent.DeptsTreeList.Remove(deptTable);
                    }
                }
                #endregion
                #region 修改功能
                else
                {
                    // Otherwise reloads the stored name by TypeCode and site code, overwriting the
                    // node's current DeptName; with several matches the last one wins, and with
                    // none the name is left as it was.
                    DishTypeModel dishtype = new DishTypeModel();
                    dishtype.TypeCode = deptTable.DeptCode;
                    dishtype.SiteCode = SelectBusinessSiteInfo.SiteCode;
                    var dishTypelist = SysConnect.SearchDishType(dishtype);
                    foreach (var item in dishTypelist)
                    {
                        deptTable.DeptName = item.TypeName;
                    }
                    // Clearing IsVisibility means the next call finds a different node or none.
                    deptTable.IsVisibility = false;
                }
                #endregion
            }
        }

        /// <summary>
        /// 根据菜品分类编码查询菜品
        /// </summary>
        public void SelectDishTypeByDishCode(DeptsTree dept)
        {
            try
            {
                // "0" is the code Bind gives the synthetic root, so selecting the root sends null
                // as WhereTypeCode instead of that code; only DishTypeList is replaced, and the
                // tree stays as it is.
                DishTypeList = SysConnect.SearchDishType(new DishTypeModel
                {
                    HotelCode = ALMERO.Common.User.GetUser().HotelCode,
                    IsDelete = 0,
                    SiteCode = SelectBusinessSiteInfo.SiteCode,
                    WhereTypeCode = dept.DeptCode == "0" ? null : dept.DeptCode
                });

            }
            catch (Exception)
            {
                throw;
            }
        }

        #region 树形结构处理

        /// <summary>
        /// 树结构绑定
        /// </summary>
        /// <returns></returns>
        ObservableCollection<DeptsTree> Bind(ObservableCollection<DeptsTree> nodes)
        {
            // Result receives only nodes whose ParentId is "-1"; every other node is attached to
            // its parent's DeptsTreeList, so the whole tree hangs off those roots.
            ObservableCollection<DeptsTree> result = new ObservableCollection<DeptsTree>();
            // Mutates the caller's collection: the root with code "0" and ParentId "-1" goes to
            // index 0, so categories whose ParentCode is "0" end up directly under it.
            nodes.Insert(0, new DeptsTree()
            {
                DeptCode = "0",
                DeptName = "全部分类",
                ParentId = "-1"
            });
            ///子节点查找父节点的依据是：
            ///子节点的ParentId与父节点的DeptCode相同
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].ParentId == "-1")
                {
                    result.Add(nodes[i]);
                    continue;
                }

                // Searches the whole flat list, so a child is attached even when its parent comes
                // later in the list, and a node whose parent code matches nothing is left out of
                // the tree. Example: A (code "01", parent "0") and B (code "0101", parent "01")
                // give root → A → B.
                DeptsTree dept = FindDownward(nodes, nodes[i].ParentId.ToString());//获取子节点父级节点
                if (dept != null)
                {
                    dept.DeptsTreeList.Add(nodes[i]);
                }
            }
            return result;
        }

        /// <summary>
        /// 通过菜品分类编码查找菜品分类
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        DeptsTree FindDownward(ObservableCollection<DeptsTree> nodes, string id)
        {
            // Depth-first, pre-order search returning the first node whose DeptCode equals id; an
            // exhausted list yields null, and the null check also covers nodes without a child
            // list.
            if (nodes == null) return null;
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
        /// 通过IsVisibility查找要更新的菜类
        /// </summary>
        /// <returns></returns>
        DeptsTree FindDownwardEdit(ObservableCollection<DeptsTree> nodes)
        {
            // Same depth-first walk as FindDownward, but matches the first node with IsVisibility
            // set, which ChangedSelectedTreeView treats as the node being edited.
            if (nodes == null) return null;
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].IsVisibility)
                {
                    return nodes[i];
                }

                var node = FindDownwardEdit(nodes[i].DeptsTreeList);
                if (node != null)
                {
                    return node;
                }
            }
            return null;
        }
        #endregion
    }
}

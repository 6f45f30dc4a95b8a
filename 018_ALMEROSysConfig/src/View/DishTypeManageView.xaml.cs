/*
 * Code-behind for the dish category tree page, backed by a DishTypeManageVM set as DataContext.
 * Choosing a site reloads the tree through Refresh(null). Selecting a tree node stores it on the
 * view model and may trigger further loading. The add and edit buttons open AddDishTypeManage:
 * adding passes false with the selected node as context, and editing passes true with a model
 * copied from the stored node. After either dialog closes, the tree reloads whatever the dialog
 * result.
 */
using ALMERO.Common.Control;
using ALMERO.SvcModel.Food;
using ALMERO.SysConfig.ChildWindow;
using ALMERO.SysConfig.ViewModel;
using MELREVIO.Controls.NotificationShowMessage;
using System;
using System.Windows;
using System.Windows.Controls;

namespace ALMERO.SysConfig.View
{
    /// <summary>
    /// DishTypeManageView.xaml 的交互逻辑
    /// </summary>
    public partial class DishTypeManageView : UserControl
    {
        #region 私有属性

        private DishTypeManageVM _vm;

        #endregion

        public DishTypeManageView()
        {
            InitializeComponent();
            _vm = new DishTypeManageVM();
            this.DataContext = _vm;
        }

        #region 赋值后台操作

        //下拉框选择点击事件
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                _vm.SelectBusinessSiteInfo = selectBusiness.SelectedItem as ALMERO.SvcModel.User.YUSubjectionBusiness;
                // The tree reload is called with null, as in the add and edit handlers, after the
                // new site has been stored.
                _vm.Refresh(null);
            }
        }

        //点击查询
        private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Selections that are not DeptsTree nodes, including a cleared selection, are ignored.
            DeptsTree tree = TreeView.SelectedItem as DeptsTree;
            if (tree == null)
            {
                return;
            }
            // The node is kept on the view model because the edit handler reads it from
            // SelectDeptsTree rather than from the TreeView.
            _vm.SelectDeptsTree = tree;
            // Nodes whose IsVisibility is false call ChangedSelectedTreeView. Nodes whose
            // IsAddFlag is false load their dish types through SelectDishTypeByDishCode. The two
            // checks are independent, so a node can trigger both calls.
            if (!tree.IsVisibility)
            {
                _vm.ChangedSelectedTreeView();
            }
            if (!tree.IsAddFlag)
            {
                _vm.SelectDishTypeByDishCode(tree);
            }
        }

        /// <summary>
        /// 添加窗体
        /// </summary>
        private void AddDishType_Click(object sender, RoutedEventArgs e)
        {
            // If the view model field is unset, it is recovered from DataContext.
            if (_vm == null)
            {
                _vm = this.DataContext as DishTypeManageVM;
            }
            DishTypeModel model = null;
            DeptsTree tree = TreeView.SelectedItem as DeptsTree;
            // The selected node's code, name and parent become the third argument to the dialog,
            // which is null when no node is selected. The first argument is a new model carrying
            // only the hotel code and the current site code, so a site must be selected.
            if (tree != null)
            {
                model = new DishTypeModel
                {
                    TypeCode = tree.DeptCode,
                    TypeName = tree.DeptName,
                    ParentCode = tree.ParentId,
                };
            }
            else
            {
                model = null;
            }
            AddDishTypeManage window = new AddDishTypeManage(new DishTypeModel() { HotelCode = ALMERO.Common.User.GetUser().HotelCode, SiteCode = _vm.SelectBusinessSiteInfo.SiteCode }, false, model);
            window.ShowDialog();
            if (_vm != null)
            {
                _vm.Refresh(null);
            }
        }

        /// <summary>
        /// 编辑窗体
        /// </summary>
        private void EidtDishType_Click(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
            {
                _vm = this.DataContext as DishTypeManageVM;
            }
            if (!(sender is Button))
            {
                return;
            }
            // Editing requires a stored node that has an Id or a name. A node with no Id named
            // "全部分类" is the all-categories entry and is refused with its own warning.
            DeptsTree tree = _vm.SelectDeptsTree;
            if (tree == null)
            {
                NotificationShow.ShowWarningBox("请选择您要修改的菜品分类！");
                return;
            }
            if (tree.Id == null && tree.DeptName == null)
            {
                NotificationShow.ShowWarningBox("请选择您要修改的菜品分类！");
                return;
            }
            if (tree.Id == null && tree.DeptName.Equals("全部分类"))
            {
                NotificationShow.ShowWarningBox("不能修改全部分类！");
                return;
            }
            // The edit model copies every editable field from the node, plus the current site
            // code. The mode flag is true and no parent context is passed.
            AddDishTypeManage window = new AddDishTypeManage(new DishTypeModel
            {
                Id = tree.Id,
                TypeCode = tree.DeptCode,
                TypeName = tree.DeptName,
                ParentCode = tree.ParentId,
                Remark = tree.Remark,
                SiteCode = _vm.SelectBusinessSiteInfo.SiteCode,
                TypeNumber = tree.Number,
                SerialNo = tree.SerialNo
            }, true, null);
            window.ShowDialog();
            if (_vm != null)
            {
                _vm.Refresh(null);
            }
        }
        #endregion
    }
}

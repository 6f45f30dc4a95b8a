/*
 * Window for choosing alternative dishes for a main dish. Its view model is built from this
 * window, the site code, the main dish and a dish type. Selecting a tree node copies that node's
 * IsSelected value down to all of its descendants, and any change in the search text asks the view
 * model to refresh.
 */
using System;
using System.Windows;
using ALMERO.Common.Control;
using ALMERO.SvcModel.Food;
using ALMERO.SysConfig.ViewModel;
using MahApps.Metro.Controls;

namespace ALMERO.SysConfig.ChildWindow
{
    /// <summary>
    /// SelectedAlternativeDishView.xaml 的交互逻辑
    /// </summary>
    public partial class SelectedAlternativeDishView : MetroWindow
    {
        public SelectedAlternativeDishVM _vm;
        public SelectedAlternativeDishView(string siteCode,MenuDishDetailModel mainDish, short dishType)
        {
            InitializeComponent();
            _vm = new SelectedAlternativeDishVM(this, siteCode, mainDish, dishType);
            DataContext = _vm;
        }

        /// <summary>
        /// 关闭查询列表窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            var d = (tree.SelectedItem as DeptsTree);
            if (d == null)
            {
                return;
            }
            this.GetDishTypeList(d);
        }

        //递归实现全选操作
        private void GetDishTypeList(DeptsTree deptsTree)
        {
            // Walks depth first: a child with its own children takes the parent's value and passes
            // it on, and a leaf just takes it. For example, selecting a checked type node with two
            // subgroups checks both subgroups and every dish in them, and an unchecked node clears
            // them the same way. Any exception ends the walk in the empty catch, and nodes already
            // visited keep their new value.
            try
            {
                foreach (DeptsTree childNode in deptsTree.DeptsTreeList)
                {
                    if (childNode.DeptsTreeList.Count > 0)
                    {
                        childNode.IsSelected = deptsTree.IsSelected;
                        this.GetDishTypeList(childNode);
                    }
                    else
                    {
                        childNode.IsSelected = deptsTree.IsSelected;
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        private void txtSearch_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            _vm.Refrsh();
        }
    }
}

/*
 * Dish-picking window over MenuSelectDishVM. Typing filters the view model's dish list, and
 * choosing a tree node runs the view model's search for that node. The picks in
 * SelectDishesItemList survive only when OK closed the window, because cancel and any other close
 * clear them.
 */
using ALMERO.Common.Control;
using ALMERO.SvcModel.User;
using ALMERO.SysConfig.ViewModel;
using MahApps.Metro.Controls;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace ALMERO.SysConfig.ChildWindow
{
    /// <summary>
    /// MenuSelectDish.xaml 的交互逻辑
    /// </summary>
    public partial class MenuSelectDish : MetroWindow
    {
        public MenuSelectDishVM _vm;

        /// <summary>
        /// Set only by OK; the closing handler reads it to decide whether the picks are kept.
        /// </summary>
        private bool _isOk = false;

        public MenuSelectDish(YUSubjectionBusiness selectBusinessSiteInfo,short? type = null,int isAlternativeDish=0)
        {
            InitializeComponent();
            _vm = new MenuSelectDishVM(selectBusinessSiteInfo,type, isAlternativeDish);
            this.DataContext = _vm;
        }

        private void txtSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            var txt = sender as TextBox;
            // An empty box restores the full list instead of searching with an empty string.
            if (!string.IsNullOrEmpty(txt.Text))
            {
                _vm.SearchBy(txt.Text);
            }
            else
            {
                _vm.DishList = _vm.AllDishList;
            }
        }

        private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // A missing selection or a node that is not a DeptsTree leaves the list unchanged.
            var d = (tree.SelectedItem as DeptsTree);
            if (d == null)
            {
                return;
            }
            _vm.Search(d);
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            _vm.SelectDishesItemList.Clear();
            this.Close();
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            _isOk = true;
            this.Close();
        }

        private void MetroWindow_Closing(object sender, CancelEventArgs e)
        {
            if (!_isOk)
            {
                _vm.SelectDishesItemList.Clear();
            }
        }
    }
}

/*
 * Dialog that sets IsGroupDish on each ordered dish, backed by a DishBelongToViewVM over the given
 * dish list. The two bulk buttons rebuild the view model through Init with a true or false flag,
 * while the combo box handler edits IsGroupDish directly on the list items. Callers read flag
 * after closing to see whether Save closed the window.
 */
using ALMERO.FrontManage.ViewModel;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Messaging;
using MahApps.Metro.Controls;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace ALMERO.FrontManage.ChildView
{
    /// <summary>
    /// DishBelongToView.xaml 的交互逻辑
    /// </summary>
    public partial class DishBelongToView : MetroWindow
    {
        public bool flag = false;
        public DishBelongToViewVM _vm;
        public DishBelongToView(List<YUOrderDishes> orderDishesList)
        {
            InitializeComponent();
            this.Owner = System.Windows.Application.Current.MainWindow;
            _vm = new DishBelongToViewVM(orderDishesList);
            this.DataContext = _vm;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            flag = true;
            this.Close();
        }

        private void AllGroupOutDish_Click(object sender, RoutedEventArgs e)
        {
            _vm.Init(_vm.OrderDishesList.ToList(), true);
        }

        private void AllGroupInDish_Click(object sender, RoutedEventArgs e)
        {
            _vm.Init(_vm.OrderDishesList.ToList(), false);
        }

        private void SelectGroup_Click(object sender, SelectionChangedEventArgs e)
        {
            // Acts only when a previous selection was replaced, so an initial selection that
            // removes nothing changes no dish.
            if(e.RemovedItems.Count > 0)
            {
                SelectDishBelongModel model = (sender as ComboBox).SelectedItem as SelectDishBelongModel;
                if(model != null)
                {
                    foreach(var item in _vm.OrderDishesList.ToList())
                    {
                        // Every list entry sharing the current row's DishCode gets the same value,
                        // so repeated lines of one dish move together: "团餐内" sets IsGroupDish to
                        // 1, and any other choice sets it to null.
                        if(item.DishCode == _vm.OrderDishesItem.DishCode)
                        {
                            if (model.Name == "团餐内")
                                item.IsGroupDish = 1;
                            else
                                item.IsGroupDish = null;
                        }
                    }
                }
            }
        }
    }
}

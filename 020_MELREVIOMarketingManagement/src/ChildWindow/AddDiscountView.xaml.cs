/*
 * Provides a dialog window for adding or editing a discount. The constructor picks the title from
 * isAdd, builds an AddDiscountViewVM from the given model and makes it the DataContext, then
 * listens for string messages that close or re-activate the window. Code-behind handlers switch
 * the layout between whole-order and per-dish discounts, show or hide DataGrid row details from
 * expanders, push a dish type's rate down to its dishes, and scroll the grid by a fixed step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using ALMERO.SvcModel.Marketing;
using MELREVIO.MarketingManagement.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using MahApps.Metro.Controls;

namespace MELREVIO.MarketingManagement.ChildWindow
{
    /// <summary>
    /// AddDiscountView.xaml 的交互逻辑
    /// </summary>
    public partial class AddDiscountView : MetroWindow
    {
        /// <summary>
        /// Created in the constructor; every handler below reads it.
        /// </summary>
        public AddDiscountViewVM vm;
        public AddDiscountView(DiscountModel discountModel,bool isAdd)
        {
            InitializeComponent();
            // Integer division centres a 600-wide span on the primary screen, e.g. a width of 1920
            // gives Left = 960 - 300 = 660.
            int width = (int)SystemParameters.PrimaryScreenWidth;
            this.Left = width / 2 - 300;
            if (isAdd)
            {
                this.Title = "新增折扣";
            }
            else
            {
                this.Title = "修改折扣";
            }
            vm = new AddDiscountViewVM(discountModel,isAdd);
            this.DataContext = vm;
            // The window is the recipient, so it hears every string broadcast on the default
            // messenger; only these two values act.
            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "AddDiscountViewClose")
                {
                    this.Close();
                }
                if (msg == "AddDiscountViewActivate")
                {
                    this.Activate();
                }
            });
        }

        //折扣类型变化的时候，改变高度
        private void SelectType_Changed(object sender, SelectionChangedEventArgs e)
        {
            // "全单折扣" sets DiscountType 0, shows the rate field and shrinks the window to 320. Any
            // other choice sets type 1, shows the dish grid and grows the window to 710.
            if (vm.SelectedDiscountType.Equals("全单折扣"))
            {
                vm.DiscountRateVisibility = Visibility.Visible;
                vm.DiscountDishDetaiVisibility = Visibility.Collapsed;
                vm.Discount.DiscountType = 0;
                this.Height = 320;
            }
            else
            {
                vm.DiscountRateVisibility = Visibility.Collapsed;
                vm.DiscountDishDetaiVisibility = Visibility.Visible;
                vm.Discount.DiscountType = 1;
                // Defaults the rate to 100 only when none is set, so an existing rate survives the
                // switch.
                if(!vm.Discount.DiscountRate.HasValue)
                {
                    vm.Discount.DiscountRate = 100;
                }
                this.Height = 710;
            }
        }

        //设置行的内容  改变行的详细信息的高度
        private void Expander_Expanded(object sender, RoutedEventArgs e)
        {
            // The expander sits inside a row, so the search climbs the visual tree to the
            // enclosing DataGridRow and toggles its details.
            this.FindVisualParent<DataGridRow>(sender as Expander).DetailsVisibility = Visibility.Visible;
        }
        private void Expander_Collapsed(object sender, RoutedEventArgs e)
        {
            this.FindVisualParent<DataGridRow>(sender as Expander).DetailsVisibility = Visibility.Collapsed;
        }
        /// <summary>
        /// Returns the nearest ancestor of type T, or null once the root is passed. The child
        /// itself is never tested.
        /// </summary>
        public T FindVisualParent<T>(DependencyObject child) where T : DependencyObject
        {
            DependencyObject dependencyObject = VisualTreeHelper.GetParent(child);
            if (dependencyObject == null)
            {
                return null;
            }

            T parent = dependencyObject as T;
            if (parent != null) return parent;
            else return FindVisualParent<T>(dependencyObject);
        }
        
        //取消按钮
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        //保存按钮
        private void SaveClick(object sender, RoutedEventArgs e)
        {
            // Save reports through IsSuccess. On failure the window stays open and is brought back
            // to the front.
            vm.Save();
            if (vm.IsSuccess)
            {
                this.Close();
            }
            else
            {
                this.Activate();
            }
        }

        //折扣率变化的时候，改变菜品的折扣
        private void Rate_Changed(object sender, TextChangedEventArgs e)
        {
            // Editing a dish type's rate overwrites the rate of each dish in its DishList. Boxes
            // bound to anything else are ignored.
            DiscountDishTypeAndDishModel item = (sender as TextBox).DataContext as DiscountDishTypeAndDishModel;
            if (item != null)
            {
                foreach (var model in item.DishList)
                {
                    model.DiscountRate = item.DiscountRate;
                }
            }
        }

        //设置datagrid的滚动速度
        public List<T> GetChildObjects<T>(DependencyObject obj) where T : FrameworkElement
        {
            // Depth-first, parent before its descendants, so nested matches are included too. obj
            // itself is not tested.
            DependencyObject child = null;
            List<T> childList = new List<T>();

            for (int i = 0; i <= VisualTreeHelper.GetChildrenCount(obj) - 1; i++)
            {
                child = VisualTreeHelper.GetChild(obj, i);

                if (child is T)
                {
                    childList.Add((T)child);
                }
                childList.AddRange(GetChildObjects<T>(child));
            }
            return childList;
        }
        private void dataGrid2_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            try
            {
                // Searches dataGrid rather than the sender and uses the first ScrollViewer found
                // in that order.
                List<ScrollViewer> listAllFE = GetChildObjects<ScrollViewer>(dataGrid);
                if (listAllFE.Count <= 0)
                {
                    return;
                }
                ScrollViewer sv = listAllFE[0];//直接获取第一个scrollview
                // Only the sign of Delta counts: a negative value moves down 15 and a positive
                // value moves up 15, whatever its size.
                double d = e.Delta;
                double verticalPos = sv.VerticalOffset;
                if (d < 0)
                {
                    sv.ScrollToVerticalOffset(verticalPos += 15);
                }
                else
                {
                    sv.ScrollToVerticalOffset(verticalPos -= 15);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}

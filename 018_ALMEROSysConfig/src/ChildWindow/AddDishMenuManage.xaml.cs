/*
 * Dialog for adding or editing a set-meal dish. The constructor builds AddDishMenuManageVM from
 * the passed dish and isAdd flag and makes it the DataContext, and the handlers mostly forward to
 * that view model. The recommendation level is held as a count of selected items in
 * recommendationlist. The constructor selects the first N items, ListMouseDown rebuilds the
 * selection from a click, and both save handlers write the count back to Dish.Recommendation
 * before calling Save. Continue-add resets the dish so the same window can enter another menu in
 * add mode, and result turns true after any successful save.
 */
using ALMERO.SvcModel.Food;
using ALMERO.SysConfig.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls;
using MELREVIO.Shared.Utils;
using MahApps.Metro.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;


namespace ALMERO.SysConfig.ChildWindow
{
    /// <summary>
    /// AddDishMenuManage.xaml 的交互逻辑
    /// </summary>
    public partial class AddDishMenuManage : MetroWindow
    {
        AddDishMenuManageVM _vm;
        public bool result;
        public AddDishMenuManage(DishModel dish, bool isAdd)
        {
            InitializeComponent();
            _vm = new AddDishMenuManageVM(this, dish, isAdd);
            this.DataContext = _vm;
            if (!isAdd)
            {
                this.Title = "修改套餐";
            }
            // An IsPackage of 2 selects the group layout; any other value selects the easy layout.
            if (dish.IsPackage != 2)
            {
                EasyDishMenuRbtn.IsChecked = true;
            }
            else
            {
                GroupDishMenuRbtn.IsChecked = true;
            }

            // Other parts of the program can bring this window to the front by sending the string
            // "AddDishMenuManageSetActivate"; any other string is ignored.
            Messenger.Default.Register<string>(this, msg =>
            {
                if (msg == "AddDishMenuManageSetActivate")
                {
                    this.Activate();
                }
            });

            if (_vm.Dish.Recommendation !=null)
            {
                // Items are selected by their index text, so a Recommendation of 3 adds "0", "1"
                // and "2".
                for (int i = 0; i < _vm.Dish.Recommendation; i++)
                {
                    recommendationlist.SelectedItems.Add(i.ToString());
                }
            }

        }

        private void SaveClick(object sender, RoutedEventArgs e)
        {
            if (!Validation()) { return; }

            // The stored recommendation is the number of selected items, not an item index.
            int number = recommendationlist.SelectedItems.Count;
            _vm.Dish.Recommendation = number;

            // When Save returns false the window stays open and result keeps its value.
            if (_vm.Save())
            {
                result = true;
                Close();
            }
        }

        private void ContinueAddClick(object sender, RoutedEventArgs e)
        {
            if (!Validation()) { return; }

            int number = recommendationlist.SelectedItems.Count;
            _vm.Dish.Recommendation = number;

            if (_vm.Save())
            {
                result = true;
                // After a successful save the fields and detail lists are cleared for the next
                // entry, and the dish number is fetched anew from the view model.
                recommendationlist.SelectedItems.Clear();
                _vm.Dish.DishNumber = _vm.GetMenuDishNumber();
                _vm.Dish.DishName = string.Empty;
                _vm.Dish.ShortName = string.Empty;
                _vm.Dish.DishSummary = string.Empty; ;
                _vm.EasyDishMenuDetailModelList = null;
                _vm.SelectEasyDishMenuDetail = null;
                _vm.SelctedCharacter = null;
                _vm.GroupMenuDetailList = null;
                _vm.SelectGroupMenuDish = null;
                // A window opened for editing switches to add mode here, with the add title and
                // both type radio buttons enabled again, so the next save goes through the add
                // path.
                if (!_vm.IsAdd)
                {
                    this.Title = "新增套餐";
                    _vm.IsAdd = true;
                    _vm.IsEnabledEasyDishMenuRbtn = true;
                    _vm.IsEnabledGroupMenuRbtn = true;
                }
                // EasyCountTotal runs only after the lists and selections are reset, so it sees
                // the emptied state.
                _vm.EasyCountTotal();

                this.Activate();
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Each text change regenerates the short name from the full name through
        /// GetPingyin.Convert. A blank or whitespace-only name leaves the short name unchanged.
        /// </summary>
        private void GetShortNameClick(object sender, TextChangedEventArgs e)
        {
            TextBox txt = sender as TextBox;
            if (!string.IsNullOrWhiteSpace(txt.Text))
            {
                GetPingyin pinyin = new GetPingyin();
                txtShort.Text = pinyin.Convert(txt.Text, false);
            }
        }

        private void ListMouseDown(object sender, MouseButtonEventArgs e)
        {
            int SelectItemCount = 0;
            // Only clicks on a Path shape inside an item count; the parent lookups start from
            // that shape, and a click anywhere else is ignored.
            var inner = e.OriginalSource as System.Windows.Shapes.Path;

            ListBoxItem item = inner == null ? null : WPFHelper.VisualHelper.GetParentObject<ListBoxItem>(inner);
            var listBox = item == null ? null : WPFHelper.VisualHelper.GetParentObject<ListBox>(item);
            if (listBox != null && listBox.Name == "recommendationlist")
            {

                // Clicking the item at index k selects items 0 to k-1. Clicking index 3 gives a
                // count of 3, and clicking the first item clears the selection, giving 0.
                SelectItemCount = recommendationlist.ItemContainerGenerator.IndexFromContainer(item);
                recommendationlist.SelectedItems.Clear();

                for (int i = 0; i < SelectItemCount; i++)
                {
                    recommendationlist.SelectedItems.Add(i.ToString());
                }
            }
        }

        /// <summary>
        /// Returns false and focuses the first control whose binding in the bg group has a
        /// validation error. It returns true otherwise, including when the group reports an error
        /// but no single expression carries one.
        /// </summary>
        public bool Validation()
        {
            bool val = false;
            if (bg.BindingGroup.HasValidationError)
            {
                System.Windows.Data.BindingExpressionBase bindingExpression = bg.BindingGroup.BindingExpressions.FirstOrDefault(x => x.HasValidationError);
                if (bindingExpression != null)
                {
                    (bindingExpression.Target as FrameworkElement).Focus();
                    val = false;
                }
                else val = true;
            }
            else val = true;
            return val;
        }


        /// <summary>
        /// 取消会员价时清空会员价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void memberPrice_Checked(object sender, RoutedEventArgs e)
        {
            // Unchecking the member-price box sets MemberPrice to null.
            if (!memberPrice.IsChecked.Value)
            {
                _vm.Dish.MemberPrice = null;
            }
        }

        private void AddDishPhoto_Click(object sender, RoutedEventArgs e)
        {

        }

        private void EasyDishMenuRbtn_Checked(object sender, RoutedEventArgs e)
        {
            // Checked events change only visibility on the view model; the other radio button's
            // unchecked state needs no handling here.
            if (((RadioButton)sender).IsChecked == true)
            {
                _vm.EasyVisibility = Visibility.Visible;
                _vm.GroupVisibility = Visibility.Collapsed;
            }
            
        }

        private void GroupDishMenuRbtn_Checked(object sender, RoutedEventArgs e)
        {
            if (((RadioButton)sender).IsChecked == true)
            {
                _vm.EasyVisibility = Visibility.Collapsed;
                _vm.GroupVisibility = Visibility.Visible;
            }

        }

        private void EasyChoice_Click(object sender, RoutedEventArgs e)
        {
            _vm.EasyChoiceCommandFun();
        }

        private void EasyDelete_Click(object sender, RoutedEventArgs e)
        {
            _vm.EasyDeleteCommandFun();
        }

        /// <summary>
        /// 小类新增
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddGroup_Click(object sender, RoutedEventArgs e)
        {
            _vm.GroupAddCommand();
        }

        private void AddGroupMenuDish_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as Button;
            // The clicked button's DataContext is the group row. Its container is selected before
            // the view model call, so the list selection matches the clicked group when
            // AddGroupMenuDishFun runs.
            object item = (e.OriginalSource as FrameworkElement).DataContext;
            ListBoxItem listBoxItem = (ListBoxItem)(groupListBox.ItemContainerGenerator.ContainerFromItem(item));
            listBoxItem.IsSelected = true;
            _vm.AddGroupMenuDishFun();
        }

        private void DeleteGroup_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as Button;
            // As with adding, the clicked group's row is selected first, so the list selection
            // matches that group when DeleteGroupFun runs.
            object item = (e.OriginalSource as FrameworkElement).DataContext;
            ListBoxItem listBoxItem = (ListBoxItem)(groupListBox.ItemContainerGenerator.ContainerFromItem(item));
            listBoxItem.IsSelected = true;
            _vm.DeleteGroupFun();
        }

        private void groupListDish_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Row headers show 1-based numbers, so the row at index 0 shows 1.
            e.Row.Header = e.Row.GetIndex() + 1;
        }

        private void DeleteGroupDish_Click(object sender, RoutedEventArgs e)
        {
            _vm.DeleteGroupDish();
        }

        /// <summary>
        /// 递归 查找所有子级
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public List<T> GetChildObjects<T>(DependencyObject obj) where T : FrameworkElement
        {
            // Walks the visual tree depth-first and lists each match before its own descendants.
            // The object passed in is not itself included.
            DependencyObject child = null;
            List<T> childList = new List<T>();

            for (int i = 0; i <= VisualTreeHelper.GetChildrenCount(obj) - 1; i++)
            {
                child = VisualTreeHelper.GetChild(obj, i);

                if (child is T)
                {
                    childList.Add((T)child);
                }
                // Every child is searched recursively whether or not it matched, so matches nested
                // inside other matches are collected too.
                childList.AddRange(GetChildObjects<T>(child));
            }
            return childList;
        }

        private void groupListDish_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            try
            {
                // The first ScrollViewer found under groupListBox is scrolled by a fixed 15 units
                // per wheel event, whatever the size of Delta. A negative Delta scrolls down, and
                // any exception is discarded.
                List<ScrollViewer> ls = GetChildObjects<ScrollViewer>(groupListBox);
                if (ls.Count <= 0)
                {
                    return;
                }
                ScrollViewer csp = ls[0] as ScrollViewer;
                double result = e.Delta;
                double n = csp.VerticalOffset;
                if (result < 0)
                {
                    csp.ScrollToVerticalOffset(n += 15);
                }
                else
                {
                    csp.ScrollToVerticalOffset(n -= 15);
                }
            }
            catch (Exception)
            {

            }
        }

        private void Cmb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The detail lists are cleared only when a previous item is replaced, so an initial
            // selection with nothing removed keeps them.
            if (e.RemovedItems.Count > 0)
            {
                _vm.EasyDishMenuDetailModelList.Clear();
                _vm.GroupMenuDetailList.Clear();
            }
        }
    }
}

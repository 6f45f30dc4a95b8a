/*
 * Runs the dialog that adds or edits a cooking method, using AddDishCookViewVM. The messenger
 * handler closes the window with result set to true on "Close", and brings the window forward on
 * "AddDishCookViewSetActivate". Typing a name fills the short-name box from GetPingyin.Convert.
 * The search box and the dish-type tree filter the view model's dish list. The price box's key
 * handler lets through only digits, decimal points and editing keys.
 */
using ALMERO.SvcModel.Food;
using ALMERO.SysConfig.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Shared.Utils;
using MahApps.Metro.Controls;
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ALMERO.SysConfig.ChildWindow
{
    public partial class AddDishCookView : MetroWindow
    {
        public AddDishCookViewVM vm;
        public bool result = false;
        public AddDishCookView(DishCookingModel dishCookingModel, bool isAdd)
        {
            this.InitializeComponent();
            vm = new AddDishCookViewVM(dishCookingModel, isAdd);
            this.DataContext = vm;
            if (!isAdd)
            {
                this.Title = "修改做法";
            }
            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "Close")
                {
                    result = true;
                    this.Close();
                    // The return stops a "Close" message from also reaching the activate check.
                    return;
                }
                if (msg == "AddDishCookViewSetActivate")
                {
                    this.Activate();
                }
            });
        }



        /// <summary>
        /// Despite the name, this handles TextChanged. Blank or whitespace text leaves the short
        /// name unchanged.
        /// </summary>
        private void GetShortNameClick(object sender, TextChangedEventArgs e)
        {
            var tb = sender as TextBox;
            if (!string.IsNullOrWhiteSpace(tb.Text))
            {
                var pingyingHelper = new GetPingyin();
                string add = pingyingHelper.Convert(tb.Text, false);
                // The short code is capped at four characters. A converted result of "abcdef"
                // becomes "abcd", while "ab" is used as is.
                if (add.Length > 4)
                {
                    txtShort.Text = add.Substring(0, 4);
                }
                else
                {
                    txtShort.Text = add;
                }
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void txtSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            var tb = sender as TextBox;
            if (!string.IsNullOrEmpty(tb.Text))
            {
                vm.SearchBy(tb.Text);
            }
            else
            {
                // Empty text restores the full list from AllDishList instead of searching with an
                // empty string.
                vm.DishList = vm.AllDishList;
            }
        }

        private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Only DishTypeModel nodes start a search by type code. A null or other selection
            // leaves the list unchanged.
            DishTypeModel m = tree.SelectedItem as DishTypeModel;
            if (m == null)
            {
                return;
            }
            vm.Search(m.TypeCode);
        }

        //textbox数字事件
        private void addPrice_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key pressed with Shift held is swallowed, which also blocks the symbols on the
            // digit keys.
            if ((Keyboard.Modifiers & ModifierKeys.Shift) != 0)
            {
                e.Handled = true;
                return;
            }
            // Keys outside both digit ranges are dropped unless they are Delete, Back, Tab,
            // Return, the left or right arrow, or a decimal point.
            if ((e.Key < Key.D0 || e.Key > Key.D9) && (e.Key < Key.NumPad0 || e.Key > Key.NumPad9))
            {
                if (e.Key != Key.Delete
                    && e.Key != Key.Back
                    && e.Key != Key.Tab
                    && e.Key != Key.Return
                    && e.Key != Key.Left
                    && e.Key != Key.Right
                    && e.Key != Key.Decimal
                    && e.Key != Key.OemPeriod
                    )
                {
                    e.Handled = true;
                }
            }
        }
    }
}

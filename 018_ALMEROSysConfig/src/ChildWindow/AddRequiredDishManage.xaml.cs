/*
 * Backs the required-dish add/edit window. The constructor builds the view model, fills the dish
 * combo box from its DishList and, when editing, preselects the stored dish. Typing in the
 * editable combo box filters the list by short name or dish name. Choosing a dish copies its code,
 * unit and prices into the RequiredDish being edited. The window closes on any string message from
 * the default Messenger and sets result only for "Close".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ALMERO.SvcModel.Food;
using ALMERO.SysConfig.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using MahApps.Metro.Controls;
using System.Collections.ObjectModel;

namespace ALMERO.SysConfig.ChildWindow
{
    /// <summary>
    /// AddRequiredDishManage.xaml 的交互逻辑
    /// </summary>
    public partial class AddRequiredDishManage : MetroWindow
    {
        AddRequiredDishManageVM _vm;
        public bool result = false;

        public AddRequiredDishManage(RequiredDishModel requiredDish, bool isAdd)
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;
            if (!isAdd)
            {
                this.Title = "修改必选菜品";
            }
            _vm = new AddRequiredDishManageVM(requiredDish, isAdd);
            this.DataContext = _vm;
            // InitDish reads _vm.DishList, so it must run after the view model is created.
            InitDish(requiredDish,isAdd);
            Messenger.Default.Register<String>(this, (msg) =>
            {
                if (msg == "Close")
                {
                    result = true;
                }
                this.Close();
            }
            );
        }
        private void InitDish(RequiredDishModel requiredDish, bool isAdd)
        {
            this.dishCombox.ItemsSource = _vm.DishList;
            if (!isAdd)
            {
                // Editing expects a dish whose name equals the stored DishName; First throws when
                // none matches.
                this._vm.SelectedDish = _vm.DishList.Where(x => x.DishName.Equals(requiredDish.DishName)).First();
            }
        }
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }


        private void FilterKeyUp(object sender, KeyEventArgs e)
        {
            if (this.dishCombox.Text != null)
            {
                // Clearing the text restores the full list. With empty text, a Space key then
                // filters by an empty string, which every name contains, so the full list stays.
                if (string.IsNullOrWhiteSpace(this.dishCombox.Text.Trim()))
                {
                    this.dishCombox.ItemsSource = this._vm.DishList;
                }
                // Only Space triggers this case-sensitive name filter; other keys leave the
                // current ItemsSource as it is.
                if (e.Key == Key.Space)
                {
                    List<BaseDishInfoModel> list = new List<BaseDishInfoModel>();
                    list = this._vm.DishList.ToList().FindAll(p => p.DishName.Contains(this.dishCombox.Text.Trim()));
                    this.dishCombox.ItemsSource = list;
                }
            }
            else
            {
                this.dishCombox.ItemsSource = this._vm.DishList;
            }
        }
        private void DishSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedDish is set to null when the text is cleared in dishCombox_KeyUp, so a
            // null selection is skipped here.
            if (this._vm.SelectedDish != null && !string.IsNullOrWhiteSpace(this._vm.SelectedDish.DishCode))
            {
                this._vm.RequiredDish.DishCode = this._vm.SelectedDish.DishCode;
                this._vm.RequiredDish.UnitTitle = this._vm.SelectedDish.UnitTitle;
                this._vm.RequiredDish.Price = this._vm.SelectedDish.Price;
                this._vm.RequiredDish.MemberPrice = this._vm.SelectedDish.MemberPrice;
            }
        }
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Type 2 hides txtNum; any other type shows it again.
            if (_vm.SeletedRequiredType.Type.Equals(2))
            {
                this.txtNum.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                this.txtNum.Visibility = System.Windows.Visibility.Visible;
            }
        }

        private void dishCombox_KeyUp(object sender, KeyEventArgs e)
        {
            //触发上下键盘事件，跳过
            if (e.Key == Key.Down || e.Key == Key.Up)
            {
                e.Handled = true;
                this.dishCombox.Focus();
                return;
            }

            if (this.dishCombox.Text == null)
            {
                return;
            }

            if (e.Key == Key.Left || e.Key == Key.Right)
            {
                return;
            }

            ObservableCollection<BaseDishInfoModel> pos = this._vm.DishList;

            var editBox =
                TreeHelper.FindChild<TextBox>(this.dishCombox, "PART_EditableTextBox");
            // The typed text is saved before ItemsSource changes and written back below, with the
            // caret moved to its end, so typing continues where it stopped.
            var cursorPos = this.dishCombox.Text;

            if (!string.IsNullOrWhiteSpace(this.dishCombox.Text))
            {
                // When DishList is empty, the ItemsSource is left untouched.
                if (pos.Count != 0)
                {
                    //此处进行模糊搜索以(快捷属性)和(名称)
                    var searchList = pos.Where(x => x.ShortName.Contains(dishCombox.Text.ToUpper()) ||
                                                    x.DishName.Contains(dishCombox.Text)).ToList();
                    // ShortName is matched against the upper-cased text and DishName against the
                    // raw text, so typing "hs" finds a short name containing "HS". No match leaves
                    // the drop-down empty.
                    if (searchList.Any())
                    {
                        this.dishCombox.ItemsSource = searchList;
                    }
                    else this.dishCombox.ItemsSource = null;
                }
            }
            else
            {
                // Whitespace-only text counts as empty here too.
                this.dishCombox.ItemsSource = pos;
                this._vm.SelectedDish = null;
            }

            // The drop-down opens after every key that reaches this point, even when no dish
            // matched.
            this.dishCombox.IsDropDownOpen = true;
            this.dishCombox.Text = cursorPos;
            if (editBox != null) editBox.SelectionStart = cursorPos.Length;
        }
    }
}

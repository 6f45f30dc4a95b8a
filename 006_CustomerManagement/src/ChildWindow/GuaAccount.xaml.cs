/*
 * Dialog code-behind that lists GuaAccountVM results for one unit name and lets the user tick
 * rows. The constructor stores the unit name and type, builds the view model from them, and closes
 * the window when the string "CloseGuaAccount" arrives through the default messenger. Searching
 * passes the unit name and the two date pickers' dates to SearchData. The row and header check
 * boxes keep each item's IsChecked and the header box in step, and they point the public
 * SelectedList at the view model's GuaAccountList. The confirm button clears both before closing.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CustomerManagement.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Server.NewModel.Hotel;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace CustomerManagement.ChildWindow
{
    public partial class GuaAccount : RadWindow
    {
        GuaAccountVM _vm;

        /// <summary>
        /// The check box handlers assign the view model's GuaAccountList itself here, so later
        /// IsChecked changes on its items show through this field too.
        /// </summary>
        public ObservableCollection<UnitResultPara> SelectedList;
        string unit = null;

        int _type = 0;

        public GuaAccount(string unitname, int type)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            _vm = new GuaAccountVM(unitname, type);
            unit = unitname;
            _type = type;
            this.DataContext = _vm;

            Messenger.Default.Register<string>(this, (paraSring) =>
            {
                if (paraSring == "CloseGuaAccount")
                {
                    this.Close();
                }
            });
        }

        /// <summary>
        /// 查询
        /// </summary>
        private void SearchData_Click(object sender, RoutedEventArgs e)
        {
            string name = null;
            // An empty unit name is passed on as null, so SearchData receives either a non-empty
            // name or null.
            if (!string.IsNullOrEmpty(unit))
                name = unit;

            _vm.SearchData(name, BegainTime.SelectedDate, EndTime.SelectedDate);
        }

        /// <summary>
        /// 确定
        /// </summary>
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            _vm.GuaAccountList = null;
            SelectedList = null;
            this.Close();
        }

        /// <summary>
        /// 列表单个复选框被点击
        /// </summary>
        private void ck_ckiterm_click(object sender, RoutedEventArgs e)
        {
            CheckBox ck = sender as CheckBox;

            var item = ck.DataContext as UnitResultPara;

            // Selecting the row first matters because the code below updates the view model's
            // SelectedGuaAccount rather than the item bound to the check box.
            if (e.OriginalSource is CheckBox)
            {
                //选中该行
                ((e.OriginalSource as CheckBox).ParentOfType<GridViewRow>()).IsSelected = true;
            }

            if (item != null)
            {
                // Ticking a row ticks the header box only once no item in GuaAccountList is left
                // unticked; unticking any row always clears the header box.
                if (ck.IsChecked.Value)
                {
                    _vm.SelectedGuaAccount.IsChecked = true;
                    // For example, with three rows of which two are already ticked, ticking the
                    // third leaves zero unticked, and the header box becomes ticked.
                    if (_vm.GuaAccountList.Where(cc => cc.IsChecked == false).Count() == 0)
                    {
                        ck_allselect.IsChecked = true;
                    }
                }
                else
                {
                    _vm.SelectedGuaAccount.IsChecked = false;
                    ck_allselect.IsChecked = false;
                }
            }
            SelectedList = _vm.GuaAccountList;
        }

        /// <summary>
        /// 列表复选框全选
        /// </summary>
        private void ck_ckall_click(object sender, RoutedEventArgs e)
        {
            _vm = this.DataContext as GuaAccountVM;
            // A null or empty list is left as is, but SelectedList is still pointed at it below.
            if (_vm.GuaAccountList != null && _vm.GuaAccountList.Count > 0)
            {
                if (ck_allselect.IsChecked == true)
                {
                    foreach (var item in _vm.GuaAccountList)
                    {
                        item.IsChecked = true;
                    }
                }
                else
                {
                    foreach (var item in _vm.GuaAccountList)
                    {
                        item.IsChecked = false;
                    }
                }
            }
            SelectedList = _vm.GuaAccountList;
        }
    }
}

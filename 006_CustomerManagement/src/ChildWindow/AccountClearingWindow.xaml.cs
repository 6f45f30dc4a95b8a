/*
 * Code-behind for a clearing window that matches selected account charges against receipts through
 * an AccountClearingViewModel. Row check boxes and the select-all box maintain _AccountCount and
 * _AccountSum as running totals. Every selection or receipt change then recomputes _Mean as the
 * plain sum of receipt amounts minus _AccountSum. Clicking a rebate in RadLBRebate asks the view
 * model to add a receipt for it. Saving closes the window only when the view model reports
 * success.
 */
using CustomerManagement.Bussiness;
using CustomerManagement.ViewModel;
using Model.HotelModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls;

namespace CustomerManagement.ChildWindow
{
    public partial class AccountClearingWindow : RadWindow
    {
        /// <summary>
        /// Set in the constructor and reassigned from DataContext by the select-all and remove
        /// handlers.
        /// </summary>
        AccountClearingViewModel _vm;
        public AccountClearingWindow(UnitAccountModel unitaccount)
        {
            InitializeComponent();
            this.Owner = System.Windows.Application.Current.MainWindow;
            this._vm = new AccountClearingViewModel(unitaccount);
            this.DataContext = _vm;
        }
        /// <summary>
        /// 账户费用check改变事件
        /// </summary>
        private void ck_ckroom_Click(object sender, RoutedEventArgs e)
        {
            // The clicked box's DataContext is the row; anything other than an AClearingModel is
            // ignored.
            AClearingModel clr = (sender as CheckBox).DataContext as AClearingModel;
            if (clr != null)
            {
                // _IsChecked is read as the new state: checking adds one row and its Money and
                // sets select-all once no row is unchecked.
                if (clr._IsChecked)
                {
                    _vm._AccountCount++;
                    _vm._AccountSum = _vm._AccountSum + Convert.ToDecimal(clr._UnitAccount.Money);
                    if (_vm._UnitAccountList.Where(o => o._IsChecked == false).Count() == 0)
                    {
                        ck_allselect.IsChecked = true;
                    }
                }
                else
                {
                    // Unchecking removes the row and its Money, and any unchecked row left clears
                    // select-all.
                    _vm._AccountCount--;
                    _vm._AccountSum = _vm._AccountSum - Convert.ToDecimal(clr._UnitAccount.Money);
                    if (_vm._UnitAccountList.Where(o => o._IsChecked == false).Count() > 0)
                    {
                        ck_allselect.IsChecked = false;
                    }
                }
                decimal money = new decimal();
                foreach (var item in _vm._ReceivablesList)
                {
                    money = money + item._Money;
                }
                // For example, receipts of 500 and 100 with 450 selected give _Mean = 600 - 450 =
                // 150.
                _vm._Mean = money - _vm._AccountSum;
            }
        }
        /// <summary>
        /// 全选
        /// </summary>
        private void ck_allselect_Click(object sender, RoutedEventArgs e)
        {
            _vm = this.DataContext as AccountClearingViewModel;
            // A null or empty account list leaves totals and _Mean untouched.
            if (_vm._UnitAccountList != null && _vm._UnitAccountList.Count > 0)
            {
                if (ck_allselect.IsChecked == true)
                {
                    // Totals restart from zero so a repeated select-all does not double count.
                    _vm._AccountCount = 0;
                    _vm._AccountSum = 0;
                    foreach (var item in _vm._UnitAccountList)
                    {
                        item._IsChecked = true;
                        _vm._AccountCount++;
                        _vm._AccountSum = _vm._AccountSum + Convert.ToDecimal(item._UnitAccount.Money);
                    }
                }
                else
                {
                    // Unchecking subtracts every row's Money and decrements the count once per
                    // row, regardless of whether it was checked.
                    foreach (var item in _vm._UnitAccountList)
                    {
                        item._IsChecked = false;
                        _vm._AccountCount--;
                        _vm._AccountSum = _vm._AccountSum - Convert.ToDecimal(item._UnitAccount.Money);
                    }
                }
                decimal money = new decimal();
                foreach (var item in _vm._ReceivablesList)
                {
                    money = money + item._Money;
                }
                _vm._Mean = money - _vm._AccountSum;
            }
        }
        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            // On false the window stays open and the button stays enabled.
            if (_vm.Save())
            {
                this.Close();
            }
        }
        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        private void Money_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Same recalculation as the other handlers, run whenever a receipt amount's text
            // changes.
            decimal money = new decimal();
            foreach (var item in _vm._ReceivablesList)
            {
                money = money + item._Money;
            }
            _vm._Mean = money - _vm._AccountSum;
        }
        private void Btn_Remove_Click(object sender, RoutedEventArgs e)
        {
            // The receipt to drop is the clicked button's DataContext.
            _vm = this.DataContext as AccountClearingViewModel;
            RadButton btn = sender as RadButton;
            ReceivablesModel rm = btn.DataContext as ReceivablesModel;
            // Removing a receipt recomputes the difference from the remaining receipts.
            _vm._ReceivablesList.Remove(rm);
            decimal money = new decimal();
            foreach (var item in _vm._ReceivablesList)
            {
                money = money + item._Money;
            }
            _vm._Mean = money - _vm._AccountSum;
        }
        /// <summary>
        /// Runs for the numeric control's value changes; the event arguments are not used.
        /// </summary>
        private void Money_ValueChanged(object sender, Telerik.Windows.Controls.RadRangeBaseValueChangedEventArgs e)
        {
            decimal money = new decimal();
            foreach (var item in _vm._ReceivablesList)
            {
                money = money + item._Money;
            }
            _vm._Mean = money - _vm._AccountSum;
        }
        private void RadLBRebate_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The current selection in RadLBRebate is passed straight to AddReceivable.
            RebateModel reb = RadLBRebate.SelectedItem as RebateModel;
            _vm.AddReceivable(reb);
        }
    }
}

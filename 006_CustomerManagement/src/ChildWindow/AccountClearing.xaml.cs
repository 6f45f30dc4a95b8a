/*
 * Code-behind for a clearing window that settles selected account charges against a list of
 * receipts. Row check boxes and the select-all box keep the view model's _AccountCount and
 * _AccountSum as running totals. The receipt handlers then recompute _Mean as net receipts minus
 * _AccountSum, so every path that changes a selection or a receipt ends by refreshing _Mean. F1,
 * or a click on the image named helpBtn, opens a help topic chosen by the view model's
 * UnitOrInter. The save buttons call the view model and close the window only when the call
 * returns true.
 */
using CustomerManagement.Bussiness;
using CustomerManagement.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Hotel;
using Model.HotelModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Telerik.Windows.Controls;

namespace CustomerManagement.ChildWindow
{
    public partial class AccountClearing : RadWindow
    {
        /// <summary>
        /// Shared by all handlers; the select-all and remove handlers reassign it from DataContext,
        /// which the constructor set to this same instance.
        /// </summary>
        AccountClearingVM _vm;
        public AccountClearing(UnitAccountModel unitaccount, THAccountBook accountbook)
        {
            InitializeComponent();
            this.Owner = System.Windows.Application.Current.MainWindow;
            MouseLeftButtonDown += new MouseButtonEventHandler(RadWindow_MouseLeftButtonDown);
            this.KeyDown += new System.Windows.Input.KeyEventHandler(Window_KeyDown);
            this._vm = new AccountClearingVM(unitaccount, accountbook);
            this.DataContext = _vm;
            // An "IsCheck" message unchecks the select-all box without touching any row or total.
            Messenger.Default.Register<string>(this, (paraSring) =>
                {
                    if (paraSring == "IsCheck")
                    {
                        ck_allselect.IsChecked = false;
                    }
                });
        }
        /// <summary>
        ///窗体健盘按下事件
        /// </summary>
        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Polls the current F1 state rather than e.Key, so any key pressed while F1 is held
            // also opens help.
            if (Keyboard.IsKeyDown(System.Windows.Input.Key.F1))
            {
                HelpAction();
            }
        }
        private void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Point currentPoint = e.GetPosition(sender as UIElement);
            // Returning Stop after the first result means only the topmost visual under the
            // pointer decides whether help opens.
            VisualTreeHelper.HitTest(this, null, func =>
            {
                if (func.VisualHit is Image && (func.VisualHit as Image).Name == "helpBtn")
                {
                    HelpAction();
                }
                return HitTestResultBehavior.Stop;
            }, new PointHitTestParameters(currentPoint));
        }
        private void HelpAction()
        {
            string systemStartupPath = System.AppDomain.CurrentDomain.BaseDirectory;
            string keyword = "中介.html#7.8.2.2";
            // The default topic is kept unless UnitOrInter contains 单位, which switches to the
            // other topic in the same help file.
            if (_vm.UnitOrInter.Contains("单位"))
            {
                keyword = "单位.html#7.7.3.2";
            }
            System.Windows.Forms.Help.ShowHelp(null, systemStartupPath + "帮助手册.chm", System.Windows.Forms.HelpNavigator.Topic, keyword);
        }
        /// <summary>
        /// 账户费用check改变事件
        /// </summary>
        private void ck_ckroom_Click(object sender, RoutedEventArgs e)
        {
            // The row is the check box's DataContext; clicks on rows of any other type change
            // nothing.
            AClearingModel clr = (sender as CheckBox).DataContext as AClearingModel;
            if (clr != null)
            {
                // _IsChecked is treated as the state after the click: checking adds one row and
                // its Money to the running totals, and select-all is set once no row is left
                // unchecked.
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
                    // Unchecking takes the row and its Money back out, and any remaining unchecked
                    // row clears select-all.
                    _vm._AccountCount--;
                    _vm._AccountSum = _vm._AccountSum - Convert.ToDecimal(clr._UnitAccount.Money);
                    if (_vm._UnitAccountList.Where(o => o._IsChecked == false).Count() > 0)
                    {
                        ck_allselect.IsChecked = false;
                    }
                }
                // Receipts are summed here with the refund rule used in Money_ValueChanged.
                decimal money = new decimal();
                foreach (var item in _vm._ReceivablesList)
                {
                    if (item._Rebate._RebateCode.Contains("YW-DWJS-TK"))
                    {
                        money = money - item._Money;
                    }
                    else
                    {
                        money = money + item._Money;
                    }
                }
                // For example, receipts of 500 and 100, where the 100 has a code containing
                // YW-DWJS-TK, net to 400; with 300 selected, _Mean is 100.
                _vm._Mean = money - _vm._AccountSum;
            }
        }
        /// <summary>
        /// 全选
        /// </summary>
        private void ck_allselect_Click(object sender, RoutedEventArgs e)
        {
            _vm = this.DataContext as AccountClearingVM;
            // A null or empty account list leaves the totals and _Mean unchanged.
            if (_vm._UnitAccountList != null && _vm._UnitAccountList.Count > 0)
            {
                if (ck_allselect.IsChecked == true)
                {
                    // Totals are reset before adding, so selecting all a second time does not
                    // count rows twice.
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
                    // row, whatever each row's earlier state.
                    foreach (var item in _vm._UnitAccountList)
                    {
                        item._IsChecked = false;
                        _vm._AccountCount--;
                        _vm._AccountSum = _vm._AccountSum - Convert.ToDecimal(item._UnitAccount.Money);
                    }
                }
                // Same refund sign rule as Money_ValueChanged.
                decimal money = new decimal();
                foreach (var item in _vm._ReceivablesList)
                {
                    if (item._Rebate._RebateCode.Contains("YW-DWJS-TK"))
                    {
                        money = money - item._Money;
                    }
                    else
                    {
                        money = money + item._Money;
                    }
                }
                _vm._Mean = money - _vm._AccountSum;
            }
        }
        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            // Btn_Account is disabled while Save runs and re-enabled only when Save returns false;
            // success closes the window.
            Btn_Account.IsEnabled = false;
            if (_vm.Save())
            {
                this.Close();
            }
            else
            {
                Btn_Account.IsEnabled = true;
            }
        }
        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        private void Money_TextChanged(object sender, TextChangedEventArgs e)
        {
            // A plain sum of every receipt's _Money with no sign change for refund codes, then
            // minus the selected total.
            decimal money = new decimal();
            foreach (var item in _vm._ReceivablesList)
            {
                money = money + item._Money;
            }
            _vm._Mean = money - _vm._AccountSum;
        }
        private void Btn_Remove_Click(object sender, RoutedEventArgs e)
        {
            // Reads the view model from DataContext because the clicked button carries only its
            // receipt row.
            _vm = this.DataContext as AccountClearingVM;
            RadButton btn = sender as RadButton;
            ReceivablesModel rm = btn.DataContext as ReceivablesModel;
            _vm._ReceivablesList.Remove(rm);
            // Money_ValueChanged reads neither argument, so passing nulls just reruns the
            // refund-aware recalculation on the remaining receipts.
            Money_ValueChanged(null, null);
        }
        /// <summary>
        /// 记账并退出按钮
        /// </summary>
        private void BtnAdd_Click(object sender, RoutedEventArgs e)
        {
            // Btn_Save is held disabled during SaveAddAccount and re-enabled only on failure.
            Btn_Save.IsEnabled = false;
            if (_vm.SaveAddAccount())
            {
                this.Close();
            }
            else
            {
                Btn_Save.IsEnabled = true;
            }
        }
        private void Money_ValueChanged(object sender, TextChangedEventArgs e)
        {
            decimal money = new decimal();
            foreach (var item in _vm._ReceivablesList)
            {
                // Receipts whose rebate code contains YW-DWJS-TK count as refunds and are
                // subtracted: 200 ordinary plus 50 refund gives 150 before _AccountSum is taken
                // off.
                if (item._Rebate._RebateCode.Contains("YW-DWJS-TK"))
                {
                    money =money-item._Money;
                }
                else
                {
                    money = money + item._Money;
                }
            }
            _vm._Mean = money - _vm._AccountSum;
        }
    }
}

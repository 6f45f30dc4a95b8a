/*
 * Settles a unit's account: the window binds an AccountClearingVM built from the unit summary and
 * the account book, and keeps the view model's selection figures in step with a grid. Each grid
 * selection change, money edit and removed receivable makes the view model recalculate its
 * difference. The selected totals are written before that call, so CalcMean sees current numbers.
 * The two save buttons close the window only when their view-model save returns true.
 */
using ALMERO.SvcModel.Hotel;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.UnitManagement.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace MELREVIO.UnitManagement.ChildWindow
{
    /// <summary>
    /// 财务结算（结账）
    /// </summary>
    public partial class AccountClearingView : MahApps.Metro.Controls.MetroWindow
    {
        private AccountClearingVM _vm;
        public AccountClearingView(UnitSumAccModel prounit, HAccountBook accountbook)
        {
            InitializeComponent();
            // Owned by the main window, this dialog stays above it and closes when the main window
            // closes.
            this.Owner = Application.Current.MainWindow;
            _vm = new AccountClearingVM(prounit, accountbook);
            this.DataContext = _vm;
            this.dataGrid.SelectedItemsChanged += new RoutedEventHandler(ChangedHandler);
        }

        private void BtnAdd_Click(object sender, RoutedEventArgs e)
        {
            // Btn_Save stays disabled while SaveAddAccount runs and is re-enabled only when the
            // save fails, because a successful save closes the window.
            this.Btn_Save.IsEnabled = false;
            if (_vm.SaveAddAccount())
            {
                this.Close();
            }
            else
            {
                this.Btn_Save.IsEnabled = true;
            }

        }

        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            // Btn_Account is held disabled while Save runs and is released again only on a false
            // result.
            this.Btn_Account.IsEnabled = false;
            if (_vm.Save())
            {

                this.Close();
            }
            else
            {
                this.Btn_Account.IsEnabled = true;
            }
        }

        private void Money_ValueChanged(object sender, TextChangedEventArgs e)
        {
            _vm.CalcMean();
        }

        private void CalcMean()
        {
            var changAccount = 0.00M;
            var sum1 = _vm.ReceivablesList.Where(x => !x.BusinessType.Contains("YW-DWJS-TK")).Sum(y => y.Money.Value);
            var sum2 = _vm.ReceivablesList.Where(x => x.BusinessType.Contains("YW-DWJS-TK")).Sum(y => y.Money.Value);

            changAccount = sum1 - sum2;

            _vm.Mean = changAccount - _vm.AccountSum;
        }

        /// <summary>
        /// Rebuilds SelectUnitAccount from scratch on every selection change, so it mirrors the
        /// grid's current selection. Example: two selected rows of 100 and 50 give AccountCount 2
        /// and AccountSum 150; with nothing selected, the nullable Sum yields 0, so .Value still
        /// has a value.
        /// </summary>
        private void ChangedHandler(object sender, RoutedEventArgs e)
        {
            _vm.SelectUnitAccount.Clear();
            _vm.AccountCount = ((System.Collections.ObjectModel.ObservableCollection<Object>)(this.dataGrid.SelectedItemsSource)).Count;
            ((System.Collections.ObjectModel.ObservableCollection<Object>)(this.dataGrid.SelectedItemsSource)).ToList().ForEach(x =>
            {
                _vm.SelectUnitAccount.Add((HUnitAccount)x);
            });
            _vm.AccountSum = _vm.SelectUnitAccount.Sum(x => x.Money).Value;

            _vm.CalcMean();
        }

        private void Remove_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            MELREVIO.Server.Models.Hotel.THUnitAccount item = btn.DataContext as MELREVIO.Server.Models.Hotel.THUnitAccount;
            // The row leaves the receivables list before the recalculation, so the difference no
            // longer includes its money.
            _vm.ReceivablesList.Remove(item);
            _vm.CalcMean();
        }

        /// <summary>
        /// 补写：改选结算方式时先记下结算方式，随后单选钮的 SettleTypeCommand 按它重取挂账
        /// </summary>
        private void SettleType_Checked(object sender, RoutedEventArgs e)
        {
            // Checked can be raised while InitializeComponent is still running, before _vm is
            // assigned, so that call is skipped.
            if (_vm == null) return;
            // The radio button's Tag carries the settle type as a number; a Tag that is not
            // numeric makes Convert.ToInt32 throw.
            _vm.SettleType = Convert.ToInt32(((FrameworkElement)sender).Tag);
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}

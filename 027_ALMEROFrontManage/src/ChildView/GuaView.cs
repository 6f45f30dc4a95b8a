/*
 * Opens a window that hands a protocol unit number, an account set and the order's dishes,
 * surcharges and operations to a new GuaVM, and binds the window to it. A checkbox shows or hides
 * a rounding-off box. Unchecking it sets the amount to 0 and puts Receivable back to the balance
 * Ye. Each value written back from that box is checked against the view model's limits, and then
 * Receivable and ActualReceipt are recomputed. The public result flag becomes true only when the
 * view model sends "CloseGua", so a cancel or any other close leaves it false.
 */
using ALMERO.FrontManage.ViewModel;
using MahApps.Metro.Controls;
using ALMERO.FrontManage.Model;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using ALMERO.FrontPrint;
using MELREVIO.Shared;
using ALMERO.Common;
using ALMERO.SvcModel.User;
using MELREVIO.Server.Models;
using ALMERO.SvcModel.Food;
using int32u = System.UInt32;
using GalaSoft.MvvmLight.Messaging;
using System.Windows.Threading;
using MELREVIO.Server.Models.User;

namespace ALMERO.FrontManage.ChildView
{
    /// <summary>
    /// GuaView.xaml 的交互逻辑
    /// </summary>
    public partial class GuaView : MetroWindow
    {
        internal GuaVM _vm;
        public bool result = false;
        
        public GuaView(string protocolunitNo,OrderAccountsSet accountSet, List<YUOrderDishes> OrderDishesList, List<OrderSurcharge> OrderSurchargeList , List<YUOperation> OperationList)
        {
            InitializeComponent();
            // With the main window as Owner, this window stays above it and is minimized together
            // with it.
            this.Owner = Application.Current.MainWindow;
            this._vm = new GuaVM(protocolunitNo,accountSet,  OrderDishesList, OrderSurchargeList, OperationList);
            this.DataContext = this._vm;
            // Only "CloseGua" closes this window and sets result to true.
            Messenger.Default.Register<string>(this, msg =>
            {
                if (msg == "CloseGua")
                {
                    result = true;
                    this.Close();
                }
            });
        }

        #region 取消ML
        /// <summary>
        /// 取消ML
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #endregion

        #region 计算为了取消ML的拉帐金额
        /// <summary>
        /// 为了取消ML的拉帐金额
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            if (IsMLChecked.IsChecked.Value)
            {              
                txtML.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                txtML.Visibility = System.Windows.Visibility.Hidden;
                // The text is set to "0" so the box shows zero again if the checkbox is ticked
                // later.
                txtML.Text = "0";
                _vm.RemoveOddment = 0;
                _vm.Receivable = _vm.OrderAccountsInfo.Ye;
            }
        }
        #endregion

        #region 取消ML文本框值改变
        /// <summary>
        /// 取消ML文本框值改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtML_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            // RemoveOddment is in fen and limits is in yuan. For example, 250 fen gives 2.50. A
            // limit of 0 forbids rounding-off, and an amount above the limit resets to 0 and
            // restores Receivable to the full balance.
            if (_vm.RemoveOddment == null || _vm.RemoveOddment < 0)
            {
                _vm.RemoveOddment = 0;
            }

            //为了取消ml的时候使用的单位是分
            var vv = (_vm.RemoveOddment) / 100.00;
            // Both sides are rounded to 2 places before comparing. With limits 2, an entry of 200
            // gives 2.00 and is allowed, while 201 gives 2.01 and is reset.
            if (_vm.limits == 0 || (_vm.limits > 0 && Math.Round((decimal)vv, 2) > Math.Round((decimal)_vm.limits, 2)))
            {
                this._vm.RemoveOddment = 0;
                _vm.Receivable = _vm.OrderAccountsInfo.Ye;
                _vm.ActualReceipt = _vm.Receivable;
                return;
            }
            // The balance minus the amount is floored at 0. For example, Ye 80 with RemoveOddment
            // 100 gives 0, not -20, and Ye 100 with 30 gives 70.
            _vm.Receivable = _vm.OrderAccountsInfo.Ye - _vm.RemoveOddment >= 0 ? _vm.OrderAccountsInfo.Ye - _vm.RemoveOddment : 0;

            //ML金额后实收金额加载到实收计算金额
            _vm.ActualReceipt = _vm.Receivable;
        }
        #endregion

        private void MetroWindow_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // A click on the window background moves focus to clickbtn, which takes it away from
            // any text box being edited.
            clickbtn.Focus();
        }
    }
}

/*
 * Hosts a payment-collection dialog configured by a type string, with amounts held in a
 * CollectionVM built from the order's account set, dishes, surcharges and operations. The layout
 * is set before the view model exists. As the rounding-off and received-amount boxes update their
 * sources, the code-behind keeps Receivable, ActualReceipt and Change consistent. Receivable
 * follows Ye minus the rounding amount, and Change is ActualReceipt minus Receivable, never below
 * 0.
 */
using GalaSoft.MvvmLight.Messaging;
using ALMERO.FrontManage.Model;
using ALMERO.FrontManage.ViewModel;
using MahApps.Metro.Controls;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using ALMERO.SvcModel.User;

namespace ALMERO.FrontManage.ChildView
{
    /// <summary>
    /// CollectionView.xaml 的交互逻辑
    /// </summary>
    public partial class CollectionView : MetroWindow
    {
        internal CollectionVM _vm;
        /// <summary>
        /// Cancel leaves this false.
        /// </summary>
        public bool result = false;
        public CollectionView(string type, OrderAccountsSet accountSet,
            List<YUOrderDishes> OrderDishesList, List<OrderSurcharge> OrderSurchargeList, List<YUOperation> OperationList)
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;
            // InitView touches only controls and Title, so it can run before the view model exists
            // but must come after InitializeComponent.
            InitView(type);
            _vm = new CollectionVM(type, accountSet, OrderDishesList, OrderSurchargeList, OperationList);
            this.DataContext = _vm;
            // Only "CloseCollection" closes this window; it also sets result to true.
            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "CloseCollection")
                {
                    this.result = true;
                    this.Close();
                }
            });
        }

        /// <summary>
        /// 根据收款方式初始化界面
        /// </summary>
        /// <param name="type"></param>
        private void InitView(string type)
        {
            // Types other than "cash" and "bank_card" keep the XAML defaults for the title, the
            // change area and the input width.
            switch (type)
            {
                case "cash"://现金
                    this.Title = "现金";
                    change.Visibility = Visibility.Visible;
                    break;
                case "bank_card":
                    this.Title = "银行卡";
                    // Card payments hide the change area and widen the received-amount box to 370.
                    change.Visibility = Visibility.Collapsed;
                    txtActual.Width = 370;
                    break;
            }
        }


        private void MetroWindow_MouseDown(object sender, MouseButtonEventArgs e)
        {
            clickbtn.Focus();
        }

        //抹零复选框
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            if ((bool)IsMLChecked.IsChecked)
            {
                txtML.Visibility = Visibility.Visible;
            }
            else
            {
                // Unchecking resets the box to 0 and Receivable to the full Ye.
                txtML.Visibility = Visibility.Hidden;
                txtML.Text = "0";
                _vm.RemoveOddment = 0;
                _vm.Receivable = _vm.OrderAccountsInfo.Ye;
            }
        }


        //抹零金额
        private void txtML_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            // A missing or negative amount is treated as 0 before the limit check.
            if (_vm.RemoveOddment == null || _vm.RemoveOddment < 0)
            {
                _vm.RemoveOddment = 0;
            }
            //抹零大于实际抹零额度，默认抹零为0
            var m_lvalue = _vm.RemoveOddment / (double)100;
            // The amount divided by 100 is rounded to two decimals and checked against limits, and
            // a limit of 0 rejects any amount. Example: amount 30 gives 0.30, which passes against
            // limits 0.5. A rejected amount also clears Change.
            var limit = _vm.limits;
            if (_vm.limits == 0 || (_vm.limits > 0 && Math.Round((decimal)m_lvalue, 2) > Math.Round((decimal)limit, 2)))
            {
                _vm.RemoveOddment = 0;
                _vm.Receivable = _vm.OrderAccountsInfo.Ye;
                _vm.ActualReceipt = _vm.Receivable;
                _vm.Change = 0;
                return;
            }
            // An accepted amount sets Receivable to Ye minus the amount, floored at 0, and
            // ActualReceipt equal to it, so Change restarts at 0. Example: Ye 86.5 and amount 0.5
            // give 86.
            var ss = _vm.OrderAccountsInfo.Ye - _vm.RemoveOddment;
            _vm.Receivable = ss >= 0 ? ss : 0;
            _vm.ActualReceipt = _vm.Receivable;
            _vm.Change = 0;
        }


        //实际收到金额
        private void txtActual_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            // Negative input is forced to 0 before change is computed.
            if (_vm.ActualReceipt < 0)
            {
                _vm.ActualReceipt = 0;
            }
            // Change is the excess over Receivable, floored at 0: received 100 against 86 gives
            // 14, and received 80 gives 0.
            var ss = _vm.ActualReceipt - _vm.Receivable;
            _vm.Change = ss >= 0 ? ss : 0;
        }

        private void CancelClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus lands on the received-amount box with its text selected, so typing replaces
            // it.
            txtActual.Focus();
            txtActual.SelectAll();
        }
    }
}

/*
 * Hosts a member-card payment dialog whose state lives in a BrushMemCardVM built from the order's
 * account set, dishes, surcharges, operations and member number. The constructor picks the focused
 * input by payment mode and switches the layout for automatic card reading. It also listens for a
 * "CloseBrushMem" message, the only path here that sets result to true. The rounding-off handlers
 * rewrite Receivable and ActualReceipt on the view model from OrderAccountsInfo.Ye. The recharge
 * button reruns the member lookup after a top-up that reports a result.
 */
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using ALMERO.Common;
using ALMERO.Common.Module.VerifyWindow;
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
using MELREVIO.MemberManagement.ChildWindow;

namespace ALMERO.FrontManage.ChildView
{
    /// <summary>
    /// BrushMemCardView.xaml 的交互逻辑
    /// </summary>
    public partial class BrushMemCardView : MetroWindow
    {
        /// <summary>
        /// Public, so code holding the window can reach the view model and its values.
        /// </summary>
        public BrushMemCardVM _vm;
        /// <summary>
        /// Stays false unless the "CloseBrushMem" message arrives; closing through cancel leaves it
        /// false.
        /// </summary>
        public bool result;
        public BrushMemCardView(OrderAccountsSet accountSet,
            List<YUOrderDishes> OrderDishesList, List<OrderSurcharge> OrderSurchargeList, List<YUOperation> OperationList, string memberNo)
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;
            _vm = new BrushMemCardVM(accountSet, OrderDishesList, OrderSurchargeList, OperationList, memberNo);
            this.DataContext = _vm;
            if (_vm.isTwoPayment)
            {
                txtSearch.Focus();//输入框得到焦点
            }
            else
            {

                _hidpaidup.Focus();//输入框得到焦点
            }
            // Must run after _vm is assigned, because it reads isAutoCheckOut from it.
            ShowAutoReadCardTip();
            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "CloseBrushMem")//关闭 查看会员
                {
                    result = true;
                    this.Close();
                }

            });
            // The view model's timer is stopped when the window closes, whatever route closed it.
            this.Closed += (s, e) =>
            {
                this.Close();
                //停止定时器
                _vm.StopTimer();
            };
        }

        /// <summary>
        ///  //弹出自动读卡界面
        /// </summary>
        private void ShowAutoReadCardTip()
        {
            // In automatic checkout the manual amount input is disabled, the two buttons and the
            // password field are hidden, and the auto-read panel is shown instead.
            if (_vm.isAutoCheckOut)
            {
                _hidpaidup.IsEnabled = false;
                _hidbt1.Visibility = System.Windows.Visibility.Collapsed;
                _hidbt2.Visibility = System.Windows.Visibility.Collapsed;
                _hidPassWd.Visibility = System.Windows.Visibility.Collapsed;
                _showAutoReadCard.Visibility = System.Windows.Visibility.Visible;
            }
        }

        //取消获取焦点
        private void MetroWindow_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Clicking empty window space moves focus to clickbtn, taking it away from whichever
            // text box held it.
            clickbtn.Focus();
        }

        //关闭
        private void CancelClick(object sender, RoutedEventArgs e)
        {
            this.Close();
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
                // Unchecking discards any rounding-off amount: the box goes back to 0 and
                // Receivable goes back to the full Ye.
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
            // The entered amount is divided by 100, and both sides are rounded to two decimals
            // before being compared with limits. A limit of 0 rejects any amount. Example:
            // RemoveOddment 150 gives 1.50, which exceeds limits 1, so everything resets to Ye.
            var limit = _vm.limits;
            if (_vm.limits == 0 || (_vm.limits > 0 && Math.Round((decimal)m_lvalue, 2) > Math.Round((decimal)limit, 2)))
            {
                _vm.RemoveOddment = 0;
                _vm.Receivable = _vm.OrderAccountsInfo.Ye;
                _vm.ActualReceipt = _vm.Receivable;
                return;
            }
            // Within the limit, Receivable becomes Ye minus the amount, clamped at 0, and
            // ActualReceipt follows it; for example Ye 98 and amount 8 give 90.
            var ss = _vm.OrderAccountsInfo.Ye - _vm.RemoveOddment;
            _vm.Receivable = ss >= 0 ? ss : 0;
            _vm.ActualReceipt = _vm.Receivable;
        }

        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void Bt_Recharge_Click(object sender, RoutedEventArgs e)
        {
            // A member must be loaded; without a card number the recharge flow stops with a
            // warning.
            if (string.IsNullOrWhiteSpace(_vm.Member?.CardNo))
            {
                NotificationShow.ShowWarningBox("请选择会员！");
                return;
            }
            // Without the recharge permission the operator must pass a VerifyAuthority dialog, and
            // if it does not report success nothing further happens.
            if (!User.VerifyRolePerm(Constants.CYTSQX0047))  // 充值权限
            {
                var v = new VerifyAuthority(Constants.CYTSQX0047) { Owner = Application.Current.MainWindow };
                v.ShowDialog();
                if (!v.IsSuccess)
                {
                    return;
                }
            }
            // The recharge window gets the current card number and decimal.Zero as its second
            // argument.
            var recharge = new MELREVIO.MemberManagement.ChildWindow.RechargeActionView(_vm.Member.CardNo, decimal.Zero) { Owner = Application.Current.MainWindow };
            recharge.ShowDialog();
            if (recharge.HasResult)
            {
                // The search text is set back to this card number and the member refreshed only
                // after the recharge window reports a result.
                _vm.SearchText = _vm.Member.CardNo;
                _vm.RefreshMem();

            }
        }
    }
}

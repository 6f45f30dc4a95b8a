/*
 * Takes an order's balance through an Alipay or WeChat payment in a modal window bound to
 * ThirdPayVM. The type string sets the window title and is passed with the account set to the view
 * model, which holds the amounts shown. Edits to the rounding-off box txtML change RemoveOddment,
 * Receivable and ActualReceipt on the view model. SetCode_Click unlocks the authorization code
 * box, and Collection_Click then submits the code. The public result field tells the caller the
 * outcome: the "CloseThirdPay" message sets it to true, and the self-help tool dialog sets it to
 * its own isSuccess, each just before the window closes.
 */
using ALMERO.FrontManage.Model;
using ALMERO.FrontManage.ReserveChildView;
using ALMERO.FrontManage.ViewModel;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Messaging;
using MahApps.Metro.Controls;
using ALMERO.Common;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
namespace ALMERO.FrontManage.ChildView
{
    /// <summary>
    /// 账单支付弹出框
    /// </summary>
    public partial class ThirdPayView : MetroWindow
    {
        ThirdPayVM _vm;
        /// <summary>
        /// Read by the caller once the window has closed; it stays false when either cancel button
        /// closes the window.
        /// </summary>
        public bool result = false;

        public ThirdPayView(string type,OrderAccountsSet accountSet)
        {
            this.InitializeComponent();
            InitView(type);
            // Owned by the main window, so it stays in front of that window.
            this.Owner = Application.Current.MainWindow;
            _vm = new ThirdPayVM(type, accountSet);
            this.DataContext = _vm;
            // Only "CloseThirdPay" closes this window; it also sets result to true, which tells
            // the caller the payment went through.
            Messenger.Default.Register<string>(this, msg =>
            {
                if (msg == "CloseThirdPay")
                {
                    result = true;
                    this.Close();
                }
            });
        }

        /// <summary>
        /// 加载时选中金额输入框
        /// </summary>
        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            money.Focus();
            money.SelectAll();
        }

        private void MetroWindow_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Clicking anywhere on the window moves keyboard focus to clickbtn, away from any text
            // box being edited.
            clickbtn.Focus();
        }

        // 初始化界面
        private void InitView(string type)
        {
            switch (type)
            {
                case "alipay":
                    Title = "支付宝支付";
                    break;
                case "wechat":
                    Title = "微信支付";
                    break;
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void CancelClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so an indeterminate box is handled like an unchecked
            // one.
            if (IsMLChecked.IsChecked == true)
            {
                txtML.Visibility = Visibility.Visible;
            }
            else
            {
                // Unchecking clears any rounding-off and restores the amount due to the full
                // balance Ye.
                txtML.Visibility = Visibility.Hidden;
                txtML.Text = "0";
                _vm.RemoveOddment = 0;
                _vm.Receivable = _vm.OrderAccountsInfo.Ye;
            }
        }

        private void txtML_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            // An empty or negative rounding amount is treated as zero.
            if (_vm.RemoveOddment == null || _vm.RemoveOddment < 0)
            {
                _vm.RemoveOddment = 0;
            }
            // RemoveOddment is held in hundredths, so 50 becomes 0.50 before it is compared with
            // limits.
            double saveTotalValue = (double)_vm.RemoveOddment.Value / 100;
            // A negative limit passes neither test below, so any amount is accepted without a cap.
            double count = _vm.limits;
            // A limit of 0 allows no rounding-off at all. Any amount over a positive limit,
            // compared to two decimals, is reset to 0 and the amounts due go back to the full balance.
            if (_vm.limits == 0 || _vm.limits > 0 && Math.Round((decimal)saveTotalValue, 2) > Math.Round((decimal)count, 2))
            {
                _vm.RemoveOddment = 0;
                _vm.Receivable = _vm.OrderAccountsInfo.Ye;
                _vm.ActualReceipt = _vm.Receivable;
                return;
            }
            // Example: Ye 1000, RemoveOddment 50 and limits 1 give 0.50 ≤ 1.00, so Receivable is
            // 950; a null Ye gives a null result, which the next line turns into 0.
            int? money = _vm.OrderAccountsInfo.Ye - _vm.RemoveOddment;
            // A deduction larger than the balance is clamped to 0 instead of going negative.
            _vm.Receivable = money >= 0 ? money : 0;
            _vm.ActualReceipt = _vm.Receivable;
        }

        /// <summary>
        /// 确认
        /// </summary>
        private void Collection_Click(object sender, RoutedEventArgs e)
        {
            // A blank authorization code does nothing.
            if (string.IsNullOrWhiteSpace(code.Text.Trim()))
                return;
            noticeTxt.Text = "支付中，请稍等。。。";
            // The box is locked while the payment runs, and SetCode_Click clears it and unlocks it
            // again.
            code.IsEnabled = false;
            _vm.Collection();
        }

        /// <summary>
        /// 设置授权码
        /// </summary>
        private void SetCode_Click(object sender, RoutedEventArgs e)
        {
            // CheckData must pass before a code can be entered; after that the button offers to
            // reset the code.
            if (!_vm.CheckData())
                return;
            (sender as Button).Content = "重置授权码";
            code.IsEnabled = true;
            code.Text = "";
            code.Focus();
        }

        private void BtnTool_Click(object sender, RoutedEventArgs e)
        {
            // Builds an unsettled receipt record for this order with the current user, site and
            // hotel.
            YUAccounts accounts = new YUAccounts();
            accounts.OrderNo = _vm.OrderAccountsInfo.UOrder.OrderNo;
            accounts.CheckoutState = 1;//未结账
            accounts.AccAttr = 1;//收款
            accounts.Creater = ALMERO.Common.User.GetUser().UserId;
            accounts.SiteCode = ALMERO.Common.User.GetSiteCode().SiteCode;
            accounts.HotelCode = ALMERO.Common.User.GetUser().HotelCode;
            // Any SettleType other than "alipay" or "wechat" leaves the business type, payment
            // method and remark unset.
            if (_vm.SettleType == "alipay")
            {
                accounts.BusinessType = Constants.JS_SK_AliPay;
                accounts.PaymentMethod = Constants.ZFFS_AliPay;
                accounts.BusinessDetail = "支付宝收款";
                accounts.Remark = "支付宝收款";
            }
            else if (_vm.SettleType == "wechat")
            {
                accounts.BusinessType = Constants.JS_SK_WXinPay;
                accounts.BusinessDetail = "微信收款";
                accounts.PaymentMethod = Constants.ZFFS_WXinPay;
                accounts.Remark = "微信收款";
            }
            AddAccountForPay order = new AddAccountForPay()
            {
                TableNum = _vm.OrderAccountsInfo.UOrder.TableNumber,
                Num = _vm.OrderAccountsInfo.UOrder.DinerNum.ToString(),
                CreateTime = _vm.OrderAccountsInfo.UOrder.CreateTime.Value.ToString("yyyy-MM-dd"),
                Remark = accounts.Remark
            };
            // Passes 2 for Alipay and 1 for any other type; ShowDialog blocks until the tool
            // closes.
            var tool = new SelfHelpToolForPay(accounts,order, _vm.out_trade_no, _vm.SettleType == "alipay" ? 2 : 1, "订单收款");
            tool.ShowDialog();
            // result tells the caller whether the helper dialog reported a completed payment.
            result = tool.isSuccess;
            Close();

        }

        /// <summary>
        /// 取消
        /// </summary>
        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}

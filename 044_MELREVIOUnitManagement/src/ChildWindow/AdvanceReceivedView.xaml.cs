/*
 * Takes an advance payment for a protocol unit. The window binds an AdvanceReceivedVM built from
 * the unit summary, and it closes itself when the string message "AdvanceReceivedClose" arrives
 * through the default messenger. For scan payments, one button checks the amount and opens the
 * authorization-code box, and a second button passes the code on to the view model. The tool
 * button builds an account record from the logged-in user and opens a self-service payment dialog.
 * It records the payment only when that dialog reports success.
 */
using ALMERO.SvcModel.Hotel;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.MemberManagement.ChildWindow;
using MELREVIO.UnitManagement.ServerConnect;
using MELREVIO.UnitManagement.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace MELREVIO.UnitManagement.ChildWindow
{
    /// <summary>
    /// 单位预收款
    /// </summary>
    public partial class AdvanceReceivedView : MahApps.Metro.Controls.MetroWindow
    {
        public AdvanceReceivedView(UnitSumAccModel prounit)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            _vm = new AdvanceReceivedVM(prounit);
            this.DataContext = _vm;
            // Registering with this window as recipient lets any sender close it by sending the
            // string AdvanceReceivedClose.
            Messenger.Default.Register<string>(this, (cmdSring) =>
            {
                if (cmdSring == "AdvanceReceivedClose")
                {
                    this.Close();
                }
            });
        }
        #region 支付宝、微信预收款
        private AdvanceReceivedVM _vm;
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // A null amount passes the <= test, because lifted comparisons with null are false, so
            // the null check catches it; zero or negative amounts are also rejected.
            if (_vm.AdvanceMoney <= 0 || _vm.AdvanceMoney == null)
            {
                MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowErrorBox("收款无效！");
                return;
            }
            (sender as Button).Content = "重置授权码";
            AuthCode.IsEnabled = true;
            AuthCode.Text = "";
            AuthCode.Focus();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(AuthCode.Text.Trim()))
            {
                return;
            }
            // 提示框绑定视图模型的 NoticeTxt（支付结果也写在那里），故经它显示
            _vm.NoticeTxt = "支付中，请稍等。。。";
            // The box is locked so the code cannot be edited while the payment is running.
            AuthCode.IsEnabled = false;
            _vm.AliOrWxinButton_Click();
        }
        /// <summary>
        /// 补写：收款方式单选钮的 Tag 为 CollectionType（1 现金、2 银行卡、3 支票、4 支付宝、5 微信）
        /// </summary>
        private void PayType_Checked(object sender, RoutedEventArgs e)
        {
            if (_vm == null) return;
            _vm.CollectionType = System.Convert.ToInt32(((FrameworkElement)sender).Tag);
        }

        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #endregion

        private void BtnTool_Click(object sender, RoutedEventArgs e)
        {
            HUnitAccount arrivemodel = new HUnitAccount()
            {
                CustomType = 0,
                Creater = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().UserId,
                SiteCode = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().SiteCode,
                HotelCode = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode,
                BusinessSource = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().BusinessSource
            };
            string modulename = "";
            string name = "";

            // Without an archive number, the name and module name stay empty and no unit lookup is
            // made.
            if (!string.IsNullOrWhiteSpace(_vm.UnitAccount.ArchivesNo))
            {
                arrivemodel.CustomAcc = _vm.UnitAccount.ArchivesNo;
                modulename = "单位预收款";
                var unitModel = ServiceConnect.SearchProtocolUnitForList(new ALMERO.SvcModel.User.ProtocolUnitModel() { ArchivesNo = _vm.UnitAccount.ArchivesNo }, null, false).List;

                if (unitModel.Count > 0)
                {
                    name = unitModel.First().Name;
                }
                else
                {
                    MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("单位不存在或被删除，请确认");
                    return;
                }
            }
            // Only types 4 and 5 set a business type; any other value leaves BusinessType,
            // BusinessDetail and Remark unset.
            if (_vm.CollectionType == 4)
            {
                arrivemodel.BusinessType = "YW-DWYSK-AliPay";
                arrivemodel.BusinessDetail = "预收款-支付宝";
                arrivemodel.Remark = "支付宝预收款";
            }

            else if (_vm.CollectionType == 5)
            {
                arrivemodel.BusinessType = "YW-DWYSK-WXinPay";
                arrivemodel.BusinessDetail = "预收款-微信";
                arrivemodel.Remark = "微信预收款";
            }
            AddAccountForPay childcontrol = new AddAccountForPay() { Name = name, Remark = arrivemodel.Remark };


            // The pay type passed on is 2 for Alipay (type 4) and 1 for everything else.
            SelfHelpToolForPay dialog = new SelfHelpToolForPay(arrivemodel, childcontrol, _vm.out_trade_no, _vm.CollectionType == 4 ? 2 : 1, modulename);
            dialog.ShowDialog();

            // The payment is recorded only when the record has an order number after the dialog
            // closes and isSuccess is true; otherwise the window stays open.
            if (!string.IsNullOrEmpty(arrivemodel.OrderNo))
            {
                //判断扣钱是否成功
                if (dialog.isSuccess == true)
                {
                    _vm.BalanceProUnit(DateTime.Now, dialog.relationId, arrivemodel.BusinessType, arrivemodel.OrderNo, dialog.actMoney);
                    this.Close();
                }
            }
        }
    }
}

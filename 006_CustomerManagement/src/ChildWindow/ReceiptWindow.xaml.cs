/*
 * A recharge window built around a ReceiptVM that is created from a rebate, an amount and a unit
 * account. It closes itself when the messenger carries the close-window notification. The customer
 * button opens a single-selection SelectCustomer dialog, passes the chosen customer to the VM and
 * calls ChangedCust. The recharge button requires a card number and the TSQX0017 permission, then
 * opens RechargeActionView and reloads the VIP data if that dialog produced a result.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using CustomerManagement.ViewModel;
using Telerik.Windows;
using Telerik.Windows.Controls;
using System.Windows.Media.Effects;
using Common;
using Common.Event;
using Common.CommonView;
using Model.UserModels;
using CustomerManagement.Bussiness;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Server.Models.Hotel;
using System.Linq;
using Common.Control;
using MELREVIO.CommonBusiness;
using MELREVIO.MemberManagement.ChildWindow;
using CheckIn.ChildWindow;
using CheckIn.ViewModel;

namespace CustomerManagement.ChildWindow
{
    //会员卡充值
    public partial class ReceiptWindow : RadWindow
    {
        GuestState guestState;

        /// <summary>
        ///ReceiptVM
        /// </summary>
        private ReceiptVM _vm;

        /// <summary>
        /// 会员卡充值窗口
        /// </summary>
        public ReceiptWindow(RebateModel rebate, decimal accSum, Model.HotelModels.UnitAccountModel unitAccount)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            // Any sender's NotificationMessage with this text closes this window.
            Messenger.Default.Register<NotificationMessage>(this, msg =>
            {
                if (msg.Notification.Equals("关闭窗口"))
                    this.Close();
            });

            this._vm = new CustomerManagement.ViewModel.ReceiptVM(rebate, accSum, unitAccount);
            this.DataContext = this._vm;
        }

        /// <summary>
        /// 选择客人按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectMember_Click(object sender, RoutedEventArgs e)
        {

            #region SelectCustomer客人查找

            // Opens the picker with state 4 in single-selection mode. ShowDialog blocks until the
            // picker closes.
            var selectCustomer = new SelectCustomer(new GuestState { State = 4, SelectionMode = System.Windows.Controls.SelectionMode.Single, StateList = { 4 } });
            selectCustomer.Owner = Application.Current.MainWindow;
            selectCustomer.ShowDialog();
            if (selectCustomer != null)
            {
                if (selectCustomer._Customer != null)
                {
                    // Each returned customer is assigned in turn, so the last one is the one kept.
                    foreach (CheckInCustomer list in selectCustomer._Customer)
                    {
                        this._vm.SelectCustomer = list;
                    }
                }

                // ChangedCust runs even when no customer was chosen, once the picker has closed.
                this._vm.ChangedCust();
            }

            #endregion
        }


        void selectVm_ReturnSelect(object sender, EventArgs e)
        {
            // Reads the chosen customer from the SelectKY sender's SelectKyViewMode, then
            // refreshes the VM the same way the picker path does.
            _vm.SelectCustomer = ((sender as SelectKY).DataContext as SelectKyViewMode).SelectCustomer;
            _vm.ChangedCust();
        }

        /// <summary>
        //取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 充值按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Recharge_Click(object sender, RoutedEventArgs e)
        {

            #region 条件校验
            //若未选择会员则不能充值
            if (string.IsNullOrEmpty(this._vm.CardNo))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs
                    {
                        Message = "请先选择会员!"
                    }
                );
                return;
            }

            // Runs after the card check, so a missing member is reported before a missing
            // permission.
            if (!User.VerifyRolePerm("TSQX0017"))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "您没有会员充值权限!" });
                return;
            }
            #endregion

            var rechargeView = new RechargeActionView(_vm.CardNo, 0)
            {
                Owner = Application.Current.MainWindow
            };
            rechargeView.ShowDialog();
            // The VIP data is reloaded only when the recharge dialog reports a result. A cancelled
            // recharge leaves the shown data unchanged.
            if (rechargeView.HasResult) this._vm.GetVipData();
        }
    }
}

/*
 * Refund dialog for a unit account, with ProUnitRefundVM doing the save. BtnOk_Click saves, then
 * copies the chosen method and amount into public fields for the caller. Cash and bank refunds
 * close at once with Result true. Ali and WeChat refunds keep the window open until the view model
 * sends "CloseProUnitRefund".
 */
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.UnitManagement.ServerConnect;
using MELREVIO.UnitManagement.ViewModel;
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using GalaSoft.MvvmLight.Messaging;

namespace MELREVIO.UnitManagement.ChildWindow
{
    /// <summary>
    /// ProUnitRefundView.xaml 的交互逻辑
    /// </summary>
    public partial class ProUnitRefundView : MetroWindow
    {
        public ProUnitRefundVM _vm;
        public bool isCashRefund = true;
        public bool IsAli = false;
        public bool IsWx = false;
        public bool IsBank = false;
        public decimal? money = null;
        public bool Result;

        public ProUnitRefundView(ALMERO.SvcModel.Hotel.UnitSumAccModel accountlist, decimal accSum,string accBookCode)
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;
            _vm = new ProUnitRefundVM(accountlist, accSum, accBookCode);
            DataContext = _vm;
            // Only "CloseProUnitRefund" closes the window and sets Result, so the refund counts as
            // done only then.
            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "CloseProUnitRefund")
                {
                    this.Result = true;
                    this.Close();
                }
            });

        }
        /// <summary>
        /// 取消事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        //确定退款
        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {


            // The button is disabled before SaveAccounts runs, so a second click cannot save
            // twice.
            BtnOk.IsEnabled = false;
            //第一步保存
            var resBool = _vm.SaveAccounts();

            if (resBool)  //成功
            {
                // These fields are copied only after a successful save, so the caller sees the
                // method and amount that were saved.
                isCashRefund = _vm.IsCash;
                IsBank = _vm.IsBank;
                IsAli = _vm.IsAli;
                IsWx = _vm.IsWXin;
                money = _vm.RefundMoney;
                if (isCashRefund||IsBank)
                {
                    this.Result = true;
                    Close();
                }
            }
            else
            {
                // On failure the flags keep their last values. On a first attempt isCashRefund is
                // still true, so the button comes back. After an earlier Ali or WeChat save, both
                // flags are false and the button stays disabled.
                if (isCashRefund||IsBank)
                {
                    BtnOk.IsEnabled = true;
                }
            }

        }

    }
}

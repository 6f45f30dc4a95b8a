/*
 * Dialog for settling with another payment method, run by OtherSettleReceiptVM, which is built
 * from the method, the sum and the unit code. The view model ends the dialog with the
 * "CloseOtherSettle" message. Cancel closes it with Result left false.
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
using ALMERO.SvcModel.Hotel;

namespace MELREVIO.UnitManagement.ChildWindow
{
    /// <summary>
    /// OtherSettleReceiptView.xaml 的交互逻辑
    /// </summary>
    public partial class OtherSettleReceiptView : MetroWindow
    {
        public OtherSettleReceiptVM _vm;
        public bool Result;
        public string ActualMoney = "1";

        public OtherSettleReceiptView(string payMethod, decimal accSum, string proUnit)
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;
            _vm = new OtherSettleReceiptVM(payMethod, accSum, proUnit);
            DataContext = _vm;
            // Only "CloseOtherSettle" closes this window and marks it a success.
            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "CloseOtherSettle")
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
        private void txtMoney_LostFocus(object sender, RoutedEventArgs e)
        {
            var txt = sender as TextBox;
            // The typed amount reaches the view model only when the box loses focus, so a value
            // still being edited is not yet in ActualMoney. The text goes across unparsed.
            _vm.ActualMoney = txt.Text;
        }
    }
}

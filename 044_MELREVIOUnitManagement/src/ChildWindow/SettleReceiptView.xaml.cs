/*
 * Settlement receipt dialog for a unit, with SettleReceiptVM built from the account sum. The view
 * model ends it with "CloseSettleReceipt", which sets Result. Cancel closes it with Result false.
 * The amount box feeds the view model's ActualMoney when it loses focus.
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
    /// SettleReceiptView.xaml 的交互逻辑
    /// </summary>
    public partial class SettleReceiptView : MetroWindow
    {
        public SettleReceiptVM _vm;
        public bool Result;

        public SettleReceiptView(decimal accSum)
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;
            _vm = new SettleReceiptVM(accSum);
            DataContext = _vm;
            // Only "CloseSettleReceipt" closes the window, sets Result and marks the receipt as
            // entered.
            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "CloseSettleReceipt")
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
            // Only losing focus copies the text, so a value still being typed is not in
            // ActualMoney yet. The text is passed unparsed.
            _vm.ActualMoney = txt.Text;
        }
    }
}

/*
 * Confirmation window that binds a new AgainConfirmVM as its data context and closes on Cancel or
 * when the default Messenger sends the string "AgainConfirmVMClose".
 */
using System.Windows;
using System.Windows.Controls;
using ALMERO.StockManage.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using MahApps.Metro;
using MahApps.Metro.Controls;



namespace ALMERO.StockManage.ChildWindow
{
    /// <summary>
    /// AgainComfirm.xaml 的交互逻辑
    /// </summary>
    public partial class AgainComfirm : MahApps.Metro.Controls.MetroWindow
    {
        /// <summary>
        /// Public, so code holding the window can reach the view model it binds to.
        /// </summary>
        public AgainConfirmVM _vm=null;
        public AgainComfirm()
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;
            _vm = new AgainConfirmVM();
            DataContext = _vm;
            // CancelAllotView listens for the same string, so one send closes every registered
            // window of either kind.
            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "AgainConfirmVMClose")
                {
                    this.Close();
                }
            });
        }
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}

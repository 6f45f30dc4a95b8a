/*
 * Confirmation-style window that binds a new CancelAllotVM, shows prompt text the caller can
 * replace, and closes on Cancel or on the "AgainConfirmVMClose" string message, the same one
 * AgainComfirm closes on.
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
    /// CancelAllotView.xaml 的交互逻辑
    /// </summary>
    public partial class CancelAllotView : MahApps.Metro.Controls.MetroWindow
    {
        public CancelAllotVM _vm=null;
		public CancelAllotView(string content)
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;
            _vm = new CancelAllotVM();
            DataContext = _vm;
            // A null content keeps the text declared in XAML; any other value replaces it.
            this.txt.Text= content == null ? this.txt.Text : content;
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

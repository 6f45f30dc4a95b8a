/*
 * Import window that binds a new ImportGoodsVM and closes itself when the default Messenger sends
 * that same view model instance as a message.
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
    /// ImportGoods.xaml 的交互逻辑
    /// </summary>
    public partial class ImportGoods : MahApps.Metro.Controls.MetroWindow
    {
        private ImportGoodsVM _vm = null;
		public ImportGoods()
        {
            InitializeComponent();
            _vm = new ImportGoodsVM();
            this.DataContext = _vm;
            this.Owner = Application.Current.MainWindow;
            Messenger.Default.Register<ImportGoodsVM>(this, (o) =>
            {
                // Comparing against _vm means a message carrying another ImportGoods window's view
                // model leaves this one open.
                if (_vm == o)
                    this.Close();
            });
            // Unregisters on Unloaded, so once the window goes away it stops receiving
            // ImportGoodsVM messages.
            this.Unloaded += (s, e) =>
                {
                    Messenger.Default.Unregister<ImportGoodsVM>(this);
                };
        }
    }
}

/*
 * Dialog that hosts a CopyDishToTableVM built from a relation code and an order number, owned by
 * the main window. It closes from the cancel button or when a messenger string equal to
 * "CloseCopyDishToTable" arrives, which lets the view model close it without holding a reference
 * to the window.
 */
using ALMERO.FrontManage.ViewModel;
using MELREVIO.Controls.NotificationShowMessage;
using GalaSoft.MvvmLight.Messaging;
using MahApps.Metro.Controls;
using System.Windows;


namespace ALMERO.FrontManage.ChildView
{
    /// <summary>
    /// CopyDishToTable.xaml 的交互逻辑
    /// </summary>
    public partial class CopyDishToTable : MetroWindow
    {
        CopyDishToTableVM _VM;
        public CopyDishToTable(string relaCode, string orderNo)
        {
            InitializeComponent();
            this.Owner = System.Windows.Application.Current.MainWindow;
            _VM = new CopyDishToTableVM(relaCode, orderNo);
            this.DataContext = _VM;

            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "CloseCopyDishToTable")
                    this.Close();
            });
        }

        private void CancelClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}

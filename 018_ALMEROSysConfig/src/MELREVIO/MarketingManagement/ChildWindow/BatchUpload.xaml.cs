/*
 * Code-behind for a batch-upload child window owned by the application's main window. It gives the
 * window a fresh BatchUploadVM as its DataContext and subscribes to messenger broadcasts of
 * BatchUploadVM. The window closes when the broadcast instance is its own view model.
 */
using System.Windows;
using System.Windows.Controls;
using ALMERO.SysConfig.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using MahApps.Metro.Controls;

namespace MELREVIO.MarketingManagement.ChildWindow
{
    /// <summary>
    /// BatchUploadView.xaml 的交互逻辑
    /// </summary>
    public partial class BatchUploadView : MetroWindow
    {
        public BatchUploadVM ViewModel
        {
            // If the DataContext holds no BatchUploadVM, the getter creates one and stores it
            // through the setter.
            get { return this.DataContext as BatchUploadVM ?? (ViewModel = new BatchUploadVM()); }
            set { this.DataContext = value; }
        }
        public BatchUploadView()
        {
            this.InitializeComponent();
            ViewModel = new BatchUploadVM();
            this.Owner = Application.Current.MainWindow;
            //注册VM
            Messenger.Default.Register<BatchUploadVM>(this, (a) =>
            {
                // Compares by reference, so messages from other BatchUploadVM instances leave this
                // window open.
                if (ViewModel == a)
                {
                    this.Close();
                }
            });
        }
    }
}

/*
 * Code-behind for a child window owned by the application's main window; its only handled action,
 * the cancel button, closes it.
 */
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;

namespace ALMERO.SysConfig.ChildWindow
{
    /// <summary>
    /// AddTableTypeManage.xaml 的交互逻辑
    /// </summary>
    public partial class AddTableTypeManage : MetroWindow
    {
        public AddTableTypeManage()
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}

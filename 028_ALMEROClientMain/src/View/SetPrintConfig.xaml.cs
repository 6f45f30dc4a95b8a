/*
 * Edits the print settings through SetPrintConfigVM: OK saves through OkAddOrEdit and closes the
 * window, and Cancel closes it without saving.
 */
using System.Windows;

namespace ALMERO.Client.Main.View
{
    using MahApps.Metro.Controls;
    using ALMERO.Client.Main.ViewModel;
    /// <summary>
    /// SetPrintConfig.xaml 的交互逻辑
    /// </summary>
    public partial class SetPrintConfig : MetroWindow
    {
        private SetPrintConfigVM _printSetVm;
        public SetPrintConfig()
        {
            this.InitializeComponent();
            _printSetVm = new SetPrintConfigVM();
            //在代码后台中为UserControl设置其DataContext为ViewModel  
            this.DataContext = _printSetVm;
        }

        private void Btn_Ok_Click(object sender, RoutedEventArgs e)
        {
            // The window closes once OkAddOrEdit returns, because no result is checked.
            _printSetVm.OkAddOrEdit();
            Close();
        }

        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}

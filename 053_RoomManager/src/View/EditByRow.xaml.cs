/*
 * A dialog, owned by the main window, that binds to an EditByRowVm and saves changes for a whole
 * row in one batch. It closes on success; on failure it shows an error and stays open.
 */
using System.Windows;
using System.Windows.Controls;
using RoomManager.ViewModel;
using Telerik.Windows.Controls;
using Common.Event;


namespace RoomManager.View
{
    /// <summary>
    /// EditByRow.xaml 的交互逻辑
    /// </summary>
    public partial class EditByRow : RadWindow
    {
        private EditByRowVm _vm;
        public EditByRow()
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            _vm = new EditByRowVm();
            this.DataContext = _vm;
        }

        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            if (_vm.BatchSaveByRow())
            {
                this.Close();
            }
            else
            {
                // A null owner is passed here, and the window is left open so the user can retry
                // or close it.
                CustomShowMessage.ShowMessage(null,new EventHandlerArgs{Message = "批量修改行失败"});
            }    
       }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}

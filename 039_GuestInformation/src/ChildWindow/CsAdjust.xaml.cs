/*
 * Dialog for adjusting a guest's stored time. The guest is handed to CsAdjustViewModel, which is
 * bound as the data context and does the saving. The window shows a success message and closes
 * only when Save returns true; otherwise it stays open.
 */
using System.Windows;
using Common;
using Common.Event;
using GuestInformation.ViewModel;
using MELREVIO.Server.Models.User;
using Telerik.Windows.Controls;

namespace GuestInformation.ChildWindow
{
    /// <summary>
    /// 存时调整
    /// </summary>
    public partial class CsAdjust : RadWindow
    {
        private CsAdjustViewModel _vm;
        public CsAdjust(TUGuest guest)
        {
            InitializeComponent();
            _vm = new CsAdjustViewModel(guest);
            DataContext = _vm;
            Owner = (System.Windows.Controls.ContentControl)Application.Current.MainWindow;
        }

        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            if (_vm.Save())
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "存时调整成功！" });
                Close();
            }
        }

        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}

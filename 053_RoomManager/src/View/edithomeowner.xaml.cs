/*
 * A homeowner add/edit dialog over an EditHomeOwnerVm, with the mode chosen by isAdd. OK checks
 * the required fields, then saves, and records the outcome in IsRef for the caller to read after
 * the window closes. A separate modal window lets the user pick rooms from the view model's
 * RoomList.
 */
using System.Windows;
using System.Windows.Controls;
using RoomManager.Bussiness;
using RoomManager.ViewModel;
using Telerik.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Server.NewModel.User;
using Common.Event;
using Common.CommonView;


namespace RoomManager.View
{
    /// <summary>
    /// EditHomeOwner.xaml 的交互逻辑
    /// </summary>
    public partial class EditHomeOwner : RadWindow
    {
        private EditHomeOwnerVm _vm;
        /// <summary>
        /// True only after a successful save; cancel and a failed save set it to false, and any
        /// other way of closing leaves its previous value.
        /// </summary>
        public bool IsRef;
        public EditHomeOwner(TUOwner owner,bool isAdd)
        {
            InitializeComponent();
            _vm = new EditHomeOwnerVm(owner, isAdd);
            this.DataContext = _vm;
        }


        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // Name and CertNo are required, and whitespace-only counts as empty; SaveHomeOwner is
            // not called until both are filled.
            if (string.IsNullOrWhiteSpace(_vm.Owner.Name)||string.IsNullOrWhiteSpace(_vm.Owner.CertNo))
            {

                CustomShowMessage.ShowMessage(this,new EventHandlerArgs(){Message = "必填项不能为空"});
                return;
            }
            if (_vm.SaveHomeOwner())
            {
                IsRef = true;
                this.Close();
            }
            else
            {
                IsRef = false;
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            IsRef = false;
            this.Close();
        }

        private void AddButton_Click(object sender, RoutedEventArgs e)
        {
            // The picker is modal and owned by the main window, and its result is not read here.
            SelectRoomWindow wd = new SelectRoomWindow(_vm.RoomList);
            wd.Owner = Application.Current.MainWindow;
            wd.ShowDialog();
       }
    }
}

/*
 * Shows a credit check-in dialog over the main window, backed by a CreditCheckInVm built from the
 * room model. The order button asks the view model to handle the order and closes only if IsOk is
 * then true.
 */
using Common;
using Model;
using Model.RoomModels;
using RoomManager.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace RoomManager.ChildWindow
{
    public partial class CreditCheckIn : Telerik.Windows.Controls.RadWindow
    {
        CreditCheckInVm _creditVm;
        public CreditCheckIn(RoomMaxStateModel _maxmodel)
        {
            this.Owner = (ContentControl)Application.Current.MainWindow;
            InitializeComponent();
            _creditVm = new CreditCheckInVm(_maxmodel);
            this.DataContext = _creditVm;
        }

        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void OrderBtn_Click(object sender, RoutedEventArgs e)
        {
            if (_creditVm != null)
            {
                _creditVm.DealwithOrder();
                // If processing fails, IsOk stays false and the window stays open.
                if (_creditVm.IsOk)
                    this.Close();                  
            }
        }
    }
}

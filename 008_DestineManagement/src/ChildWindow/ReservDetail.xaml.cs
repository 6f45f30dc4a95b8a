/*
 * Booking-detail dialog whose view model is built from the passed booking. Close only closes the
 * window. The room-info button switches the view model to check-in display by setting ShowCKInfo
 * before calling ShowCheckInInfo.
 */
using System.Windows;
using System.Windows.Controls;
using DestineManagement.ViewModel;
using Model.UserModels;
using Telerik.Windows.Controls;

namespace DestineManagement.ChildWindow
{
    /// <summary>
    /// 预订详情弹出界面
    /// </summary>
    public partial class ReservDetail : RadWindow
    {
        private ReservDetailVm _depositVm;

        public ReservDetail(DestineManagementBusModel model)
        {
            InitializeComponent();

            Owner = Application.Current.MainWindow;
            _depositVm = new ReservDetailVm(model);
            this.DataContext = _depositVm;
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 显示办理入住数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnRoomInfo_Click(object sender, RoutedEventArgs e)
        {
            if (_depositVm != null)
            {
                // The flag is set before the load and is never reset here, so repeated clicks
                // simply repeat both steps.
                _depositVm.ShowCKInfo = true;
                _depositVm.ShowCheckInInfo();
            }
        }
    }
}

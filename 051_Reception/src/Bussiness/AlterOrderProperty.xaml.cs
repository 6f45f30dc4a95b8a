/*
 * Dialog for changing the properties of an existing order, backed by one AlterOrderPropertyVm that
 * the constructor creates, binds as the DataContext and initializes from the room-state model
 * passed by the caller. The handlers pass user actions to that view model: confirming, choosing a
 * guest, viewing the room-price breakdown, picking a check-in standard or a price code. A key-up
 * shows a tip popup, and a 2-second timer closes it again on the UI thread.
 */
using System;
using System.Linq;
using System.Windows;
using Reception.ViewModel;
using Telerik.Windows.Controls;
using Model;
using System.Windows.Controls;
using System.Windows.Input;
using Common.CommonView;
using Model.UserModels;
using MELREVIO.Server.Models.Hotel;
using System.Timers;
using System.Windows.Threading;

namespace Reception.Bussiness
{
    /// <summary>
    /// AlterOrderProperty.xaml 的交互逻辑
    /// </summary>
    public partial class AlterOrderProperty : RadWindow
    {
        /// <summary>
        /// The single view model used by every handler and by the XAML bindings, since it is also
        /// the DataContext.
        /// </summary>
        private AlterOrderPropertyVm orderPropertyVm;

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, not the UI thread, which is
        /// why timer_Elapsed goes through the Dispatcher.
        /// </summary>
        private Timer timer = new Timer(2000);//响应计时器
        public AlterOrderProperty(RoomMaxStateModel _maxmodel)
        {
            InitializeComponent();

            this.Owner = (ContentControl)(Application.Current.MainWindow);

            orderPropertyVm = new AlterOrderPropertyVm();

            this.DataContext = orderPropertyVm;

            // Init runs last, after the view model is bound, and receives the room-state model
            // given to the constructor.
            orderPropertyVm.Init(_maxmodel);


        }

        private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            if (orderPropertyVm != null)
            {
                orderPropertyVm.Confirm();
                // When Confirm leaves IsOk false, the dialog stays open so the user can correct
                // the input and confirm again.
                if (orderPropertyVm.IsOk)
                    this.Close();
            }
        }

        private void UIElement_OnKeyUp(object sender, KeyEventArgs e)
        {
            // The popup opens right away; only its closing is left to the timer.
            tipPopup.IsOpen = true;
            //计时器相应
            timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
            timer.Start();
            e.Handled = true;//禁止冒泡到输入框
        }
        /// <summary>
        /// 计时器响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Stopping first makes the timer fire once per Start, so the popup closes about 2000
            // ms after the key-up.
            timer.Stop();
            // Invoke blocks until ClosePopup has run on the UI thread, the only thread that may
            // change the popup.
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(ClosePopup));
        }
        /// <summary>
        /// 提示框关闭
        /// </summary>
        private void ClosePopup()
        {
            tipPopup.IsOpen = false;
        }

        /// <summary>
        /// 选择客人
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadButton_Click_SelectKy(object sender, RoutedEventArgs e)
        {
            // Single selection, listing guests in sign, check-in or booking state.
            // GuestState 没有 SIGN/CHECKIN/BOOK 常量：按 SelectCustomerVm 的编码取 4 会员、2 单位、3 中介（同 DestineMeetingVM 选客户）
            SelectCustomer view = new SelectCustomer(new GuestState() { State = 4, SelectionMode = System.Windows.Controls.SelectionMode.Single,StateList={4,2,3} }, Common.Constants.U_CheckIn);
            view.Owner = (ContentControl)(Application.Current.MainWindow);
            // ShowDialog blocks until the guest picker closes, so _Customer is read only after the
            // user has finished choosing.
            view.ShowDialog();
            if (view != null)
            {
                if (view._Customer != null)
                {
                    // With single selection there is at most one item; if several came back, the
                    // last one would win.
                    foreach (var item in view._Customer)
                    {
                         orderPropertyVm.SelectCustomer=item;
                    }
                    // The room price is requested again with an empty argument before ChangedCust
                    // runs for the new guest.
                    orderPropertyVm.GetRoomPrice("");
                    orderPropertyVm.ChangedCust();
                }
            }
        }
        /// <summary>
        /// 查看房价明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Fjmx_Click(object sender, RoutedEventArgs e)
        {
           
            // The breakdown window shows the date list that the view model currently holds.
            BatchShowRoomPriceWin win = new BatchShowRoomPriceWin(orderPropertyVm.DateList);
            win.Owner = (ContentControl)(Application.Current.MainWindow);
            win.ShowDialog();

        }

        /// <summary>
        /// 选入住标准：用户选的标准交给视图模型；视图模型重填标准列表（Clear）时选中项变空，不写回
        /// </summary>
        private void RcbStandard_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var standard = ((RadComboBox)sender).SelectedItem as CheckInStandard;
            if (standard != null)
            {
                orderPropertyVm.SelectCheckInStandard = standard;
            }
        }

        private void Rcb_pricecode_DropDownClosed(object sender, EventArgs e)
        {
            // ChangedCust runs only when the closed drop-down shows a price-code item; closing it
            // with nothing shown does nothing.
            if (rcb_pricecode.SelectionBoxItem is THRoomPriceCode)
            {
                orderPropertyVm.ChangedCust();
            }
        }
    }
}

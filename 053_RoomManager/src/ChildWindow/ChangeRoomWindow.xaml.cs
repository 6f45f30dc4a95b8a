/*
 * Drives the room-change dialog for one stay through ChangeRoomViewModel, which is bound as
 * DataContext and does the pricing and saving. The constructor shows the manual price button only
 * to users with permission TSQX0023, and notes whether the stay has any price entry with IsUse 0.
 * Choosing a room opens the SelectRoom dialog for the remaining nights, and when exactly one room
 * comes back it is passed to the view model. The view model then fetches the standard price for
 * the new room type, with an upgrade flag when the type differs. Save closes the window only when
 * the view model's save succeeds.
 */
using CheckIn.ChildWindow;
using CheckIn.ViewModel;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.NewModel.Hotel;
using Common;
using Common.Event;
using Model;
using Model.UserModels;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using RoomManager.ViewModel;

namespace RoomManager.ChildWindow
{
    /// <summary>
    /// 换房窗口
    /// </summary>
    public partial class ChangeRoomWindow : RadWindow
    {
        ChangeRoomViewModel _vm;

        string orderType;
        private string _isHandPrice = "0";
        private bool hasNeedChangePrice = true;
        /// <summary>
        /// order_type is only stored here.
        /// </summary>
        public ChangeRoomWindow(RoomMaxStateModel _maxmodel,string order_type)
        {
            InitializeComponent();
            orderType = order_type;
            _vm = new ChangeRoomViewModel(_maxmodel);

            // Called before the permission check, and its return value is not used here.
            User.GetUser();
            if (User.VerifyRolePerm(Constants.TSQX0023))
            {
                this.Btn_ChangePrice.Visibility = Visibility.Visible;
            }
            else
            {
                this.Btn_ChangePrice.Visibility = Visibility.Collapsed;
            }
            if (!_maxmodel.PriceList.Where(x => x.IsUse == 0).Any())
            {
                // Stays true when at least one price entry has IsUse 0.
                hasNeedChangePrice = false;
            }
            this.Owner = Application.Current.MainWindow;

            this.DataContext = _vm;

            // Replaces Telerik's static localization manager with the grid resource strings, so
            // the change reaches Telerik controls beyond this window.
            Telerik.Windows.Controls.LocalizationManager.Manager = new Telerik.Windows.Controls.LocalizationManager() 
            { 
                ResourceManager = Model.Properties.GridViewResources.ResourceManager 
            };
        }

        /// <summary>
        /// 选择房间下拉框房间发生改变，用于选择房间后更改下拉框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TBox_SelectRoom_TextChanged(object sender, TextChangedEventArgs e)
        {
            _vm = this.DataContext as ChangeRoomViewModel;

            // DataContext may not be set yet when the text box fires during initialization.
            if (_vm == null)
            {
                return;
            }

            _vm.RefreshSelectRoom();
        }

        /// <summary>
        /// 手动改价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_ChangePrice_Click(object sender, RoutedEventArgs e)
        {
            // A manual price change needs a target room, so nothing happens until one is chosen.
            if (string.IsNullOrEmpty(_vm._SelectRoomNo))
            {
                return;
            }
            _vm.ChangePrice();
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            _vm = this.DataContext as ChangeRoomViewModel;

            // SaveChangeRoom returns whether the change was saved, and on false the window stays
            // open for correction.
            if (_vm.SaveChangeRoom())
            {
                this.Close();
            }
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 改活动价之后设置新活动价
        /// </summary>
        public decimal _newEventPrice { get; set; }

        /// <summary>
        /// 选择房间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_InSelectRoom_Click(object sender, RoutedEventArgs e)
        {
            _vm = this.DataContext as ChangeRoomViewModel;

            var _maxmodel = _vm._MaxStateModel;
            // Booking starts today if check-in was on an earlier day, otherwise at the recorded
            // check-in time. Both check-in and due check-out times must have values here.
            DateTime? bookTime = _maxmodel._check_in_time.Value.Date < DateTime.Now.Date ? (DateTime?)DateTime.Now : _maxmodel._check_in_time;
            // Nights run from the booking start date to the due check-out date. For example, a
            // check-in yesterday with check-out two days from today gives 2.
            int days = _maxmodel._due_check_out_time.Value.Date.Subtract(bookTime.Value.Date).Days;
            SelectRoom view = new SelectRoom(new SelectRoomPar() { SelectBoxType = false, SelectRoomType = "2", BookTime = bookTime, Days = days}, "");
            view.ShowDialog();

            ObservableCollection<RoomClient> backlist = (view.DataContext as SelectRoomViewModel).SelectRoomClientObc;
            // Zero or several chosen rooms are ignored, and only a single pick changes the target.
            if (backlist != null && backlist.Count == 1)
            {
                var order = ServiceConnect.UserConnect.SearchUOrder(new MELREVIO.Server.Models.User.TUOrder() { OrderNo = _vm._MaxStateModel._order_no }).FirstOrDefault();
                _vm._SelectRoomNo = backlist[0].Room.RoomNo;
                var newRoomType = backlist[0].Room.RoomTypeCode;
                _vm.NewRoomTypeCode = newRoomType;//新房型code
                // The same room type hides the upgrade option and prices without the upgrade flag.
                // A different type shows it and passes true. Both branches then mark the price as
                // changed.
                if (_vm._MaxStateModel._room_type_code == newRoomType)
                {
                    _vm.UpgradeVis = Visibility.Collapsed;
                    _vm.GetStandPrice(newRoomType, false);
                    _vm.SetIsChangePrice(true);
                }
                else
                {
                    _vm.UpgradeVis = Visibility.Visible;
                    _vm.GetStandPrice(newRoomType, true);
                    _vm.SetIsChangePrice(true);
                }
            }
        }
    }
}

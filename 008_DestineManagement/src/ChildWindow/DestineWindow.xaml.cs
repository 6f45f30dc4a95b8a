/*
 * Lets the user enter a room reservation in one of two modes, a fast form and a standard form,
 * swapped by two check boxes that show one grid and hide the other. Each constructor builds a
 * DestineViewModel from a different source and binds it as DataContext. Most handlers re-read
 * DataContext into _vm before calling into it, so the view model holds the reservation and its
 * room-line collections. This class only opens child dialogs, copies their results into room rows
 * and toggles controls. SelctRoomMethod opens the room picker and merges the chosen rooms into
 * whichever room-line collection the clicked button belongs to, using the stay length cached in
 * _days. A shared timer closes a tip popup two seconds after a key is released in the box that
 * raises UIElement_OnKeyUp.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Timers;
using System.Windows.Input;
using CheckIn.ChildWindow;
using CheckIn.ViewModel;
using Common;
using DestineManagement.ViewModel;
using MELREVIO.Server.Models.User;
using Model.UserModels;
using Telerik.Windows.Controls;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models;
using MELREVIO.Server.Models.Room;
using Common.Event;
using Common.Control;
using Customization;

namespace DestineManagement.ChildWindow
{
    public partial class DestineWindow : RadWindow
    {
        /// <summary>
        /// Refreshed from DataContext by most handlers, so after any of them it points at the view
        /// model the bindings use.
        /// </summary>
        private DestineViewModel _vm;
        /// <summary>
        /// Stay length in days passed to the room picker; the two select-room button handlers
        /// overwrite it from the reservation's Daynum before each SelctRoomMethod call, so the
        /// initial 1 applies only if SelctRoomMethod is called some other way.
        /// </summary>
        private int _days = 1; //最多住宿天数
        /// <summary>
        /// 2000 ms interval; used only to close tipPopup after typing.
        /// </summary>
        private Timer timer = new Timer(2000);

        /// <summary>
        /// Opens the window on an existing bus model in standard mode; the fast-mode check box is
        /// hidden and the standard one disabled, so the mode cannot be switched from this
        /// constructor's window.
        /// </summary>
        public DestineWindow(DestineManagementBusModel _destinebusmodel)
        {
            InitializeComponent();
            // Parents the window to the application's main window.
            Owner = (System.Windows.Controls.ContentControl)Application.Current.MainWindow;
            // Replaces the global Telerik LocalizationManager so grid texts come from this
            // project's GridViewResources; every Telerik control localized after this point is
            // affected, not just this window.
            LocalizationManager.Manager = new LocalizationManager
            {
                ResourceManager = global::DestineManagement.Properties.GridViewResources.ResourceManager
            };
            _vm = new DestineViewModel(_destinebusmodel);
            DataContext = _vm;
            // The earliest selectable date in each picker is the moment the window is built, so
            // past dates cannot be chosen.
            FastInTime.DisplayDateStart = DateTime.Now;
            FastKeepTime.DisplayDateStart = DateTime.Now;
            StandardInTime.DisplayDateStart = DateTime.Now;
            StandardKeepTime.DisplayDateStart = DateTime.Now;
            StandardOutTime.DisplayDateStart = DateTime.Now;
            FastDestineCheck.Visibility = Visibility.Hidden;
            StandardDestineCheck.IsEnabled = false;
            DestineView.Header = "标准预定";
            // A reservation that already carries a group name gets the group name box locked.
            if (!string.IsNullOrEmpty(_vm._uReserve.Groupname))
            {
                Tb_GroupName.IsEnabled = false;
            }
            
            // Same visibility swap as StandardDestineCheck_OnChecked.
            if (FastDestineGrid != null && StandardDestineGrid != null)
            {
                FastDestineGrid.Visibility = Visibility.Hidden;
                StandardDestineGrid.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Shows a message through CustomShowMessage and touches no reservation state.
        /// </summary>
        private void BtnNull_Click(object sender, RoutedEventArgs e)
        {
            CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs{Message = "功能待开发"});
        }

        /// <summary>
        /// Builds a blank reservation; unlike the bus-model constructor it leaves both mode check
        /// boxes usable and keeps the current LocalizationManager.
        /// </summary>
        public DestineWindow()
        {
            InitializeComponent();
            FastInTime.DisplayDateStart = DateTime.Now;
            FastKeepTime.DisplayDateStart = DateTime.Now;
            StandardInTime.DisplayDateStart = DateTime.Now;
            StandardKeepTime.DisplayDateStart = DateTime.Now;
            StandardOutTime.DisplayDateStart = DateTime.Now;
            Owner = (System.Windows.Controls.ContentControl)Application.Current.MainWindow;
            // Both card-making buttons are enabled only when the current user holds the
            // Constants.TSQX0051 permission.
            if (User.VerifyRolePerm(Constants.TSQX0051))
            {
                Btn_FastMakeCard.IsEnabled = true;
                Btn_SMakeCard.IsEnabled = true;
            }
            else
            {
                Btn_FastMakeCard.IsEnabled = false;
                Btn_SMakeCard.IsEnabled = false;
            }
            
            _vm = new DestineViewModel();
            DataContext = _vm;
            
        }

        /// <summary>
        /// Same setup as the parameterless constructor, but the view model is seeded from a
        /// RoomMinStateModel.
        /// </summary>
        public DestineWindow(Model.RoomMinStateModel _minmodel)
        {
            InitializeComponent();
            FastInTime.DisplayDateStart = DateTime.Now;
            FastKeepTime.DisplayDateStart = DateTime.Now;
            StandardInTime.DisplayDateStart = DateTime.Now;
            StandardKeepTime.DisplayDateStart = DateTime.Now;
            StandardOutTime.DisplayDateStart = DateTime.Now;
            Owner = (System.Windows.Controls.ContentControl)Application.Current.MainWindow;
            if (User.VerifyRolePerm(Constants.TSQX0051))
            {
                Btn_FastMakeCard.IsEnabled = true;
                Btn_SMakeCard.IsEnabled = true;
            }
            else
            {
                Btn_FastMakeCard.IsEnabled = false;
                Btn_SMakeCard.IsEnabled = false;
            }

            _vm = new DestineViewModel(_minmodel);
            DataContext = _vm;
        }

       
        #region  按钮处理
        private void Btn_FastSave_Click(object sender, RoutedEventArgs e)
        {
            // Disabled before saving so a second click cannot submit twice; the window closes only
            // when FastSave returns true, otherwise the button is re-enabled so the user can
            // correct input and retry.
            Btn_FastSave.IsEnabled = false;
            _vm = DataContext as DestineViewModel;
            if(_vm.FastSave())
            {
               Close();
            }
            else
            {
                Btn_FastSave.IsEnabled = true;
            }
        }
        private void Btn_FastCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        private void Btn_FastMakeCard_Click(object sender, RoutedEventArgs e)
        {
        }
        private void Btn_StandardSave_Click(object sender, RoutedEventArgs e)
        {
           // Same guard as the fast save: disabled during StandardDestineSave, re-enabled on
           // failure, window closed on success.
           Btn_StandardSave.IsEnabled = false;
            _vm = DataContext as DestineViewModel;
           if (_vm.StandardDestineSave())
           {
               Close();
           }
           else
           {
               Btn_StandardSave.IsEnabled = true;
           }
        }
        private void Btn_StandardCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        private void Btn_SMakeCard_Click(object sender, RoutedEventArgs e)
        {
        }
        private void FastDestineCheck_OnChecked(object sender, RoutedEventArgs e)
        {
            // Switches to fast mode by setting the header and showing the fast grid. The null
            // check covers Checked firing while the XAML is still loading, before the grid fields
            // are assigned.
            DestineView.Header = "快速预定";
            if (FastDestineGrid != null && StandardDestineGrid != null)
            {
                FastDestineGrid.Visibility = Visibility.Visible;
                StandardDestineGrid.Visibility = Visibility.Hidden;
            }
        }

        private void DelFastButton_OnClick(object sender, RoutedEventArgs e)
        {
            // The button lives in a row template, so its DataContext is that row's
            // ResserveRoomModel, which the view model removes from the fast list.
            var sd = sender as RadButton;
            _vm = DataContext as DestineViewModel;

            _vm.DeleteRoom(sd.DataContext as ResserveRoomModel);
        }
        private void DelStandarButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Same row lookup as the fast delete, but the row goes to DeleteStandarRoom for the
            // standard list.
            var sd = sender as RadButton;
            _vm = DataContext as DestineViewModel;

            _vm.DeleteStandarRoom(sd.DataContext as ResserveRoomModel);
        }
        private void StandardDestineCheck_OnChecked(object sender, RoutedEventArgs e)
        {
            // Mirror of the fast-mode handler: standard header, standard grid shown, fast grid
            // hidden.
            DestineView.Header = "标准预定";
            if (FastDestineGrid != null && StandardDestineGrid != null)
            {
                FastDestineGrid.Visibility = Visibility.Hidden;
                StandardDestineGrid.Visibility = Visibility.Visible;
            }
        }
        //选择客户信息窗体
        private void BtnSelectCustormer_Click(object sender, RoutedEventArgs e)
        {
            // The customer selector is opened with a GuestState whose State is 1; the chosen
            // customer comes back through its ReturnSelect event.
            GuestState gsValue = new GuestState(){State = 1};
            var selectWindow = new SelectKY(gsValue);
            selectWindow.ReturnSelect += selectVm_SelectCustormerSelect;
            // ShowDialog blocks until the selector closes.
            selectWindow.ShowDialog();
        }

        private void selectVm_SelectCustormerSelect(object sender, EventArgs e)
        {
            // Falls back to DataContext when _vm has not been set yet.
            if (_vm == null)
            {
                _vm = DataContext as DestineViewModel;
            }
            // The chosen customer is read from the selector's own SelectKyViewMode, not from the
            // event arguments.
            _vm.SelectCustomer = ((sender as SelectKY).DataContext as SelectKyViewMode).SelectCustomer;
            // If neither the hourly nor the preferential standard flag is set, the normal standard
            // is switched on, so at least one of the three is set before ChangedCust lets the view
            // model react to the new customer.
            if (!_vm.HourStandard && !_vm.PreferentialStandard)
            {
                _vm.NormalStandard = true;
            }
            _vm.ChangedCust();
        }
        #endregion

        private void Btn_AddRoom_Click(object sender, EventArgs e)
        {
            _vm = DataContext as DestineViewModel;
            // A new fast-mode line starts as one room with house plan Constants.FJFASK and no room
            // type; ChangedCust is then called so the view model can update for the new line.
            var model = new TUReserveRoom{Amount = 1};
            _vm._UReserveRoomList.Add(new ResserveRoomModel
                {
                    _ReserveRoom = model,
                    _SelectHousePlan = Constants.FJFASK
                });
            _vm.ChangedCust();
        }

        private void Btn_AddStandardRoom_Click(object sender, EventArgs e)
        {
            _vm = DataContext as DestineViewModel;
            // A new standard line starts as one room; unlike the fast line, no house plan is
            // preset.
            var model = new TUReserveRoom { Amount = 1 };
            _vm._StandardDestineRoomList.Add(new ResserveRoomModel
            {
                _ReserveRoom = model
            });
            _vm.ChangedCust();
        }

        private void BtnCustormer_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // Customer and group name are kept exclusive: any non-whitespace customer text
            // disables the group name box, and clearing it re-enables the box.
            if (!string.IsNullOrWhiteSpace(TbCustormer.Text))
            {
                Tb_GroupName.IsEnabled = false;
            }
            else
            {
                Tb_GroupName.IsEnabled = true;
            }
        }

       
        private void Tb_GroupName_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // Reverse direction of the customer rule; typing a group name also disables the
            // selector button, so no customer can be picked while a group name is present.
            if (!string.IsNullOrWhiteSpace((sender as System.Windows.Controls.TextBox).Text))
            {
                TbCustormer.IsEnabled = false;
                BtnSelectCustormer.IsEnabled = false;
            }
            else
            {
                TbCustormer.IsEnabled = true;
                BtnSelectCustormer.IsEnabled = true;
            }
        }
        #region 分房相关
        private void Btn_SelectRoom_Click(object sender, EventArgs e)
        {
            _vm = DataContext as DestineViewModel;
            var item = (sender as RadButton).DataContext as ResserveRoomModel;
            // The row takes the fast reservation's check-in time. Daynum.Value throws
            // InvalidOperationException when Daynum has no value, so the day count must be filled
            // before picking rooms.
            item._in_time = _vm._FastuReserve.InTime;
            _days = _vm._FastuReserve.Daynum.Value;
            SelctRoomMethod(item, _vm._UReserveRoomList);
        }
        private void Btn_Standard_SelectRoom_Click(object sender, EventArgs e)
        {
            _vm = DataContext as DestineViewModel;
            var item = (sender as RadButton).DataContext as ResserveRoomModel;
            // Standard counterpart: check-in time and day count come from _uReserve instead of
            // _FastuReserve.
            item._in_time = _vm._uReserve.InTime;
            _days = _vm._uReserve.Daynum.Value;
            SelctRoomMethod(item,_vm._StandardDestineRoomList);
        }

        public void  SelctRoomMethod(ResserveRoomModel item, ObservableCollection<ResserveRoomModel> _distineroomlist)
        {
            // Falls back to DataContext when _vm has not been set yet.
            if (_vm == null)
            {
                _vm = DataContext as DestineViewModel;
            }
            // The picker is filtered by the row's selected room type code, so a room type must be
            // chosen on the row first; it books from item._in_time for _days days.
            var selectWindow = new SelectRoom(new SelectRoomPar {Roomtype_code = item._SelectrRoomType.RoomTypeCode, SelectBoxType = true, IsBook = true, BookTime = item._in_time, Days = _days, SelectRoomType = "1"}, "");
            selectWindow.ShowDialog();
            // Read only after the modal dialog closes: the picked rooms are taken from the
            // picker's view model.
            var selectroomlist = (selectWindow.DataContext as SelectRoomViewModel).SelectRoomClientObc;

            // Removes the "(预离)" marker from each picked room number so the stored numbers and the
            // duplicate checks below compare bare numbers.
            foreach (var room in selectroomlist)
            {
                if (room.Room.RoomNo.Contains("(预离)"))
                {
                    room.Room.RoomNo = room.Room.RoomNo.Replace("(预离)", "");
                }
            }
            // Nothing is changed on the row when no room was picked.
            if (selectroomlist != null && selectroomlist.Count > 0)
            {

                // The room type list is reloaded from the server on each pick and copied into one
                // ObservableCollection shared by the clicked row and every row created below.
                var rrRoomTypes = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType());

                var redata = new ObservableCollection<TRRoomType>();
                foreach (TRRoomType m in rrRoomTypes)
                {
                    redata.Add(m);
                }
                item._rRoomTypeList = redata;
                // The row's type becomes the first picked room's type, matched by code in the
                // fresh list; FirstOrDefault leaves it null when that code is absent.
                item._SelectrRoomType = redata.FirstOrDefault(r => r.RoomTypeCode.Equals(selectroomlist[0].TRoomType.RoomTypeCode));
                item._RoomTypeTitle = selectroomlist[0].RoomType;
                item._ReserveRoom.RoomtypeCode = selectroomlist[0].TRoomType.RoomTypeCode;
                // The row's standard is reset to the view model's first CheckInStandardObc entry;
                // its code, name, room code and full price are copied into each row created below.
                item._SelectStandard = _vm.CheckInStandardObc.FirstOrDefault();
                // Price and requested amount are captured before Amount is overwritten, so the
                // branches compare against the count originally asked for.
                var price = item._ReserveRoom.Price;
                var b = item._ReserveRoom.Amount.Value;
                // The row takes the first picked room only when at least the requested number of
                // rooms was picked and no row in the list already carries that room number;
                // IsAmount false marks it as tied to one room.
                if (selectroomlist.Count >= b && _distineroomlist.Where(p => p._RoomNumber == selectroomlist[0].Room.RoomNo).Count() <= 0)
                {
                    item._RoomNumber = selectroomlist[0].Room.RoomNo;
                    item.IsAmount = false;
                    item._ReserveRoom.RoomCode = selectroomlist[0].Room.RoomCode;
                }
                // For order type "6" only the clicked row is updated; its amount and the extra
                // rows are left as they are.
                if (_vm._uReserve.OrderType == "6")
                {
                    return;
                }
                // Remaining unpicked count, floored at 1: Amount 5 with 2 picked gives 3, while
                // Amount 2 with 2 picked gives 1 rather than 0.
                item._ReserveRoom.Amount = b - selectroomlist.Count > 0 ? b - selectroomlist.Count : 1;
                //当选择的房间数量小于实际需求的房间数量
                if (selectroomlist.Count < b)
                {
                    for (int i = 0; i < selectroomlist.Count; i++)
                    {
                        var selectmodel = new ResserveRoomModel
                        {
                            _rRoomTypeList = redata,
                            _ReserveRoom = new TUReserveRoom(),
                            _RoomTypeTitle = selectroomlist[0].RoomType,
                            _SelectrRoomType = redata.FirstOrDefault(r => r.RoomTypeCode.Equals(selectroomlist[i].TRoomType.RoomTypeCode)),
                            _SelectStandard = new CheckInStandard()
                        };

                        selectmodel._SelectStandard.StandardCode = item._SelectStandard.StandardCode;
                        selectmodel._SelectStandard.StandardName = item._SelectStandard.StandardName;
                        selectmodel._SelectHousePlan = item._SelectHousePlan;
                        selectmodel._SelectStandard.RoomCode = item._SelectStandard.RoomCode;
                        
                        selectmodel._RoomNumber = selectroomlist[i].Room.RoomNo;
                        selectmodel.IsAmount = false;
                        selectmodel._ReserveRoom.RoomCode = selectroomlist[i].Room.RoomCode;
                        selectmodel._ReserveRoom.RoomtypeCode = selectroomlist[i].TRoomType.RoomTypeCode;
                        selectmodel._SelectStandard.FullPrice = item._SelectStandard.FullPrice ?? price;
                        selectmodel._ReserveRoom.Price = item._SelectStandard.FullPrice ?? price;
                        selectmodel._ReserveRoom.Amount = 1;
                        _distineroomlist.Add(selectmodel);
                    }
                }
                else if (selectroomlist.Count > b)
                {
                    for (int i = 1; i < selectroomlist.Count; i++)
                    {

                        var selectmodel = new ResserveRoomModel
                        {
                            _rRoomTypeList = redata,
                            _ReserveRoom = new TUReserveRoom(),
                            _RoomTypeTitle = selectroomlist[0].RoomType,
                            _SelectrRoomType = redata.FirstOrDefault(r => r.RoomTypeCode.Equals(selectroomlist[i].TRoomType.RoomTypeCode)),
                            _SelectStandard = new CheckInStandard()
                        };

                        selectmodel._SelectStandard.StandardCode = item._SelectStandard.StandardCode;
                        selectmodel._SelectStandard.StandardName = item._SelectStandard.StandardName;
                        selectmodel._SelectHousePlan = item._SelectHousePlan;
                        selectmodel._SelectStandard.RoomCode = item._SelectStandard.RoomCode;
                        selectmodel._SelectStandard.FullPrice = item._SelectStandard.FullPrice ?? price;
                        selectmodel._ReserveRoom.Price = item._SelectStandard.FullPrice ?? price;

                        if (i < selectroomlist.Count)
                        {
                            selectmodel._RoomNumber = selectroomlist[i].Room.RoomNo;
                            selectmodel.IsAmount = false;
                            selectmodel._ReserveRoom.RoomCode = selectroomlist[i].Room.RoomCode;
                            selectmodel._ReserveRoom.RoomtypeCode = selectroomlist[i].TRoomType.RoomTypeCode;
                            selectmodel._ReserveRoom.Amount = 1;
                        }
                        // A new row is only placed when no existing row already holds its room
                        // number, so picking a room that is already listed does not add a second
                        // line for it.
                        var roomnamer = _distineroomlist.Where(p => p._RoomNumber == selectmodel._RoomNumber);
                        var sdsasd = _distineroomlist.Where(x => x._SelectrRoomType.RoomTypeCode == selectmodel._SelectrRoomType.RoomTypeCode && x._RoomNumber == selectmodel._RoomNumber);

                        if (roomnamer.Count() <= 0)
                        {
                            if (sdsasd.Count() > selectroomlist.Count)
                            {
                                if (_distineroomlist[i + 1]._RoomNumber == null && _distineroomlist[i + 1]._SelectrRoomType.RoomTypeCode == selectmodel._SelectrRoomType.RoomTypeCode)
                                {
                                    _distineroomlist[i + 1] = selectmodel;
                                }
                            }
                            else
                            {
                                _distineroomlist.Add(selectmodel);
                            }
                        }
                    }
                }
                //当选择的房间数量等于实际预定需要房间数量
                else if (selectroomlist.Count == b)
                {
                    for (int i = 1; i < selectroomlist.Count; i++)
                    {
                        var selectmodel = new ResserveRoomModel
                        {
                            _rRoomTypeList = redata,
                            _ReserveRoom = new TUReserveRoom(),
                            _RoomTypeTitle = selectroomlist[0].RoomType,
                            _SelectrRoomType = redata.FirstOrDefault(r => r.RoomTypeCode.Equals(selectroomlist[i].TRoomType.RoomTypeCode)),
                            _SelectStandard = new CheckInStandard()
                        };

                        selectmodel._SelectStandard.StandardCode = item._SelectStandard.StandardCode;
                        selectmodel._SelectStandard.StandardName = item._SelectStandard.StandardName;
                        selectmodel._SelectStandard.RoomCode = item._SelectStandard.RoomCode;
                        selectmodel._SelectHousePlan = item._SelectHousePlan;
                        selectmodel._SelectStandard.FullPrice = item._SelectStandard.FullPrice ?? price;
                        selectmodel._RoomNumber = selectroomlist[i].Room.RoomNo;
                        selectmodel.IsAmount = false;
                        selectmodel._ReserveRoom.RoomCode = selectroomlist[i].Room.RoomCode;
                        selectmodel._ReserveRoom.RoomtypeCode = selectroomlist[i].TRoomType.RoomTypeCode;
                        selectmodel._ReserveRoom.Amount = 1;
                        selectmodel._ReserveRoom.Price = item._SelectStandard.FullPrice ?? price;
                        var roomnamer = _distineroomlist.Where(p => p._RoomNumber == selectmodel._RoomNumber);
                        
                        if (roomnamer.Count() <= 0)
                        {
                            _distineroomlist.Add(selectmodel);
                        }
                    }
                }
            }
        }
        #endregion
        //总价
        public void RoomType_SelectChanged(object sender, EventArgs e)
        {
            // Falls back to DataContext when _vm has not been set yet.
            if (_vm == null)
            {
                _vm = DataContext as DestineViewModel;
            }
            // Standard-list room type change: price is recalculated only when IsCreditCheckIn is
            // set, while roomNoChanged is called on every change.
            var rm = (sender as RadComboBox).DataContext as ResserveRoomModel;
            if(_vm.IsCreditCheckIn)
                _vm.PriceChanged(rm);
            _vm.roomNoChanged(rm);

        }
        //快速
        public void FastRoomType_SelectionChanged(object sender, EventArgs e)
        {
            if (_vm == null)
            {
                _vm = DataContext as DestineViewModel;
            }
                var rm = (sender as RadComboBox).DataContext as ResserveRoomModel;
                // Rows with no room type stop here with a message before any pricing runs.
                if (rm != null)
                {
                    if (rm._SelectrRoomType == null)
                    {
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs {Message = "房型没设置请设置房型"});
                        return;
                    }
                    // After pricing, IsChangedPrice is set true only when the house plan equals
                    // Constants.FJFASGFJ and false for any other plan.
                    _vm.FastPriceChanged(rm);
                    _vm.roomNoChanged(rm);
                    if (rm._SelectHousePlan != Constants.FJFASGFJ)
                    {
                        rm.IsChangedPrice = false;
                    }
                    else
                    {
                        rm.IsChangedPrice = true;
                    }
                }

        }


        /// <summary>
        /// 获取离开日期
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Days_KeyUp(object sender, KeyEventArgs e)
        {
            // Departure is check-in plus the entered days, keeping the time of day: check-in 14:00
            // with a value of 2 gives 14:00 two days later. Both Value reads throw when the
            // numeric box or the check-in picker is empty.
            double addDay = (sender as RadNumericUpDown).Value.Value;
            StandardOutTime.SelectedValue = StandardInTime.SelectedValue.Value.AddDays(addDay);
            // Focus moves on to the departure picker so the computed date is visible.
            StandardOutTime.Focus();
        }

        #region 客人姓名

        private void UIElement_OnKeyUp(object sender, KeyEventArgs e)
        {
            // Each key release opens the tip popup and starts the timer; marking the event handled
            // stops it from bubbling to parent elements.
            tipPopup.IsOpen = true;
            //定制弹出窗体的定时器关闭功能
            timer.Elapsed += timer_Elapsed;
            timer.Start();
            e.Handled = true;
        }

        /// <summary>
        /// 定时器关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        void timer_Elapsed(object sender, ElapsedEventArgs args)
        {
            // Elapsed runs on a thread-pool thread, so the timer is stopped to close the popup
            // once per start, and closing is marshalled to the UI thread through Dispatcher.Invoke
            // because the popup can only be changed on the thread that owns it.
            timer.Stop();
            Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,
                new Action(ClosePopup));
        }

        private void ClosePopup()
        {
            // Runs on the UI thread through the dispatcher call.
            tipPopup.IsOpen = false;
        }
        #endregion
    }
}

/*
 * Code-behind for a reservation-editing RadWindow. It builds a DestineBussinessViewModel from a
 * reservation model, from a room-state model, or from nothing, and passes most UI events on to it.
 * Both constructors set the owner window, set the view model as DataContext, and enable the SMS
 * checkbox only when a matching template exists. Several handlers reread DataContext into _vm
 * because Btn_FastSaveContinue_Click swaps in a new view model. SelctRoomMethod opens a room
 * picker and merges the picked rooms into the reservation's room rows. How it splits a row depends
 * on how the number picked compares with that row's Amount.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using CheckIn.ChildWindow;
using CheckIn.ViewModel;
using DestineManagement.ViewModel;
using DestineManagement.Bussiness;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using Model.UserModels;
using Telerik.Windows.Controls;
using System.Collections.ObjectModel;
using Help = System.Windows.Forms.Help;
using HelpNavigator = System.Windows.Forms.HelpNavigator;
using MessageBox = System.Windows.MessageBox;
using Application = System.Windows.Application;

namespace DestineManagement.ChildWindow
{
    public partial class DestineBussinessWindow : RadWindow
    {
        /// <summary>
        /// The view model behind DataContext. Handlers that might run after
        /// Btn_FastSaveContinue_Click replaced it refresh it from DataContext before use.
        /// </summary>
        DestineBussinessViewModel _vm;
        /// <summary>
        /// Set to true only by the first constructor's "Close" message handler, after the window
        /// has been closed, so callers can tell a message-driven close from others.
        /// </summary>
        public bool isRingClose;
        /// <summary>
        /// The second constructor never assigns this, so its SMS template search uses this
        /// initializer value.
        /// </summary>
        string _hotel_code = "";

        /// <summary>
        /// A 2000 ms timer that closes tipPopup about two seconds after a key-up. timer_Elapsed
        /// stops it, so each Start gives a single tick.
        /// </summary>
        private System.Timers.Timer timer = new System.Timers.Timer(2000);
        /// <summary>
        /// Main constructor. It wires the F1 and help-icon handlers, which the room-state
        /// constructor does not.
        /// </summary>
        public DestineBussinessWindow(DestineManagementBusModel dmb, string hotelcode, MELREVIO.Server.Models.User.TUGuestByPhone ringGuest, bool isChange = false, TheReserve2Meeting meetModel=null)
        {
            this.InitializeComponent();
            this.MouseLeftButtonDown += RadWindow_MouseLeftButtonDown;
            this.KeyDown += Window_KeyDown;
            this.Owner = Application.Current.MainWindow;
            _hotel_code = hotelcode;
            // The view model must exist before IsOpenDestine, which may write IsSendMsg on it.
            // _hotel_code must already be set because the template search reads it.
            this._vm = new DestineBussinessViewModel(dmb, hotelcode, ringGuest, isChange, meetModel);
            this.IsOpenDestine();
            this.DataContext = this._vm;
            // The pay checkbox is shown only when no existing reservation model is passed in.
            if (dmb == null)
            {
                CkPay.Visibility = Visibility.Visible;
            }
            if (dmb != null)
            {
              
                // For order type "8" the hourly and preferential standard buttons are disabled.
                if (dmb._Reserve.OrderType == "8")
                {
                    BtnHourStandard.IsEnabled = false;
                    BtnPreferentialStandard.IsEnabled = false;
                }
            }
            // Any string message "Close" sent through the default Messenger closes this window.
            // isRingClose is set only after Close returns.
            Messenger.Default.Register<string>(this, cmdSring =>
            {
                if (cmdSring == "Close")
                {
                    this.Close();
                    isRingClose = true;
                }
            });
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Keyboard.IsKeyDown is checked instead of e.Key, so any key press while F1 is held
            // also opens help.
            if (Keyboard.IsKeyDown(Key.F1))
            {
                string str = string.Empty;
                str =  AppDomain.CurrentDomain.BaseDirectory;
                HelpAction();
            }
        }


        private void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The hit test starts at the click point. The callback returns Stop after the first
            // result, so help opens only when the topmost visual there is the Image named helpBtn.
            Point pt = (e.GetPosition(sender as UIElement));
            VisualTreeHelper.HitTest(this, null, new HitTestResultCallback(func =>
            {
                if (func.VisualHit is Image && (func.VisualHit as Image).Name == "helpBtn")
                {
                    HelpAction();
                }
                return HitTestResultBehavior.Stop;
            }),
            new PointHitTestParameters(pt));
        }

        private void HelpAction()
        {
            string str = AppDomain.CurrentDomain.BaseDirectory;
            // Opens the CHM file next to the executable at a fixed topic, with no parent control.
            Help.ShowHelp(null, str + "帮助手册.chm", HelpNavigator.Topic, "预订.html#7.2.2.1");
        }

        /// <summary>
        /// Room-state constructor. It has no key or mouse handlers, and its Close handler leaves
        /// isRingClose unset.
        /// </summary>
        public DestineBussinessWindow(Model.RoomMinStateModel u_model)
        {
            this.InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            this._vm = new DestineBussinessViewModel(u_model);
            this.IsOpenDestine();
            this.DataContext = this._vm;

            Messenger.Default.Register<string>(this, cmdSring =>
            {
                if (cmdSring == "Close")
                {
                    this.Close();
                }
            });
        }

        private void IsOpenDestine()
        {
            // Falls back to DataContext if _vm has not been assigned yet.
            if (this._vm == null)
            {
                this._vm = this.DataContext as DestineBussinessViewModel;
            }
            // Searches for SMS templates with code 12 for this hotel and IsSend 1. Sending is
            // enabled only when at least one is found.
            var s_templet = new MELREVIO.Server.Models.Sms.TSTemplet { TempletCode = 12, HotelCode = this._hotel_code, IsSend = 1 };
            var stempletlist = ServiceConnect.SmsConnect.SearchSTemplet(s_templet);
            if (stempletlist.Any())
            {
                this.CkSend.IsEnabled = true;
            }
            else
            {
                this.CkSend.IsEnabled = false;
                // With no template, IsSendMsg is forced false as well, so a view-model default of
                // true cannot survive while the checkbox is disabled.
                this._vm.IsSendMsg = false;
            }
        }


        private void Tb_GroupName_TextChanged(object sender, TextChangedEventArgs e)
        {

        }



        private void Th_CertNo_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Each text composition must be letters or digits only. Anything else is blocked and
            // the whole CertNo box is cleared, so typing "-" after "AB12" leaves it empty.
            Regex regex = new Regex("^[A-Za-z0-9]+$");
            if (regex.IsMatch(e.Text))
                return;
            e.Handled = true;
            CertNo.Text = String.Empty;
        }

        private void UIElement_OnKeyUp(object sender, KeyEventArgs e)
        {
            // The tip popup opens on key-up and is closed later by the timer.
            tipPopup.IsOpen = true;//真值让它弹出来显示

            this.timer.Elapsed += timer_Elapsed;//设置委托过程
            this.timer.Start(); //开始记时
            e.Handled = true;
        }

        private void timer_Elapsed(object sender, EventArgs e)
        {
            // Stopping first makes the timer fire once per Start.
            timer.Stop();
            // Elapsed runs on a thread-pool thread, so the popup must be closed through the
            // window's Dispatcher.
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(ClosePopup));//由于 多线程刷新控件的方式。就只这么用。
        }

        private void ClosePopup()
        {
            tipPopup.IsOpen = false;
        }

        private void BtnSelectCustormer_Click(object sender, RoutedEventArgs e)
        {
            this._vm.BtnSelectCustormer_Click(sender, e);
        }


        private void StandardName_SelectionChanged(object sender, EventArgs e)
        {
            // If the selected item is not a CheckInStandard, the cast yields null and null is
            // passed to StandarSelectChang.
            this._vm = this.DataContext as DestineBussinessViewModel;
            var standard = (sender as RadComboBox).SelectedItem as CheckInStandard;
            this._vm.StandarSelectChang(standard);
        }

        private void selectVm_SelectCustormerSelect(object sender, EventArgs e)
        {
            if (this._vm == null)
            {
                this._vm = this.DataContext as DestineBussinessViewModel;
            }
            // Copies the customer chosen in the SelectKY control's own view model into this view
            // model, then lets ChangedCust react to it.
            this._vm.SelectCustomer = ((sender as SelectKY).DataContext as SelectKyViewMode).SelectCustomer;

            this._vm.ChangedCust();
        }



        private void Btn_FastSave_Click(object sender, RoutedEventArgs e)
        {
        }

        private void Btn_FastCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Day count passed as Days to the SelectRoom dialog in SelctRoomMethod.
        /// Btn_SelectRoom_Click updates it from the reservation's Daynum, and it starts at 1.
        /// </summary>
        private int _days = 1;

        private void Btn_SelectRoom_Click(object sender, EventArgs e)
        {
            this._vm = this.DataContext as DestineBussinessViewModel;
            ResserveRoomModel item = (sender as RadButton).DataContext as ResserveRoomModel;
            // The row's _in_time and _days are set before the batch call, because SelctRoomMethod
            // reads them as the dialog's BookTime and Days.
            item._in_time = this._vm._uReserve.InTime;
            _days = this._vm._uReserve.Daynum.Value;
            // The clicked row is wrapped in a one-item collection, as BatchSelctRoomMethod takes
            // both a row and a list.
            ObservableCollection<ResserveRoomModel> list = new ObservableCollection<ResserveRoomModel>();
            list.Add(item);
            this._vm.BatchSelctRoomMethod(item, list);
        }

        private void Btn_SelectEvent_Click(object sender, EventArgs e)
        {
            this._vm = this.DataContext as DestineBussinessViewModel;
            ResserveRoomModel item = (sender as RadComboBox).DataContext as ResserveRoomModel;
            // Rows whose IsHandPrice is 1 are skipped, so they keep their price.
            if (item._ReserveRoom.IsHandPrice != 1)
            {
                this._vm.Btn_SelectEvent_Click(item);
            }
        }

        /// <summary>
        /// Stores the box's current text as OldRemark, the baseline txtRemark_changed compares
        /// Remark with.
        /// </summary>
        private void txtRemark_before(object sender, RoutedEventArgs e)
        {
            if (sender != null)
            {
                TextBox txtRemark = sender as TextBox;

                ResserveRoomModel item = (sender as TextBox).DataContext as ResserveRoomModel;
                if (item._ReserveRoom.OldRemark != txtRemark.Text)
                {
                    item._ReserveRoom.OldRemark = txtRemark.Text;
                }
            }
        }

        private void txtRemark_changed(object sender, RoutedEventArgs e)
        {
            if (sender != null)
            {
                ResserveRoomModel item = (sender as TextBox).DataContext as ResserveRoomModel;
                // Sets isModifyRemark when Remark differs from the stored baseline. Nothing here
                // ever clears the flag again.
                if (item != null && item._ReserveRoom.OldRemark != item._ReserveRoom.Remark)
                {
                    item._ReserveRoom.isModifyRemark = true;

                }
            }
        }

        private void BtnRemark_Click(object sender, EventArgs e)
        {
            var item = ((sender as RadButton).DataContext as ResserveRoomModel);

            // Opens the remark editor modally with the row's current remark.
            var win = new CheckIn.ChildWindow.Remark(item._ReserveRoom.Remark);
            win.Owner = Application.Current.MainWindow;
            win.ShowDialog();
            if (win.DataContext is RemarkMV)
            {
                if (!((win.DataContext as RemarkMV).Cancel))
                {
                    // The previous remark becomes OldRemark before the new text is stored, so the
                    // flag below is set only when the text actually changed.
                    item._ReserveRoom.OldRemark = item._ReserveRoom.Remark;
                    item._ReserveRoom.Remark = ((win.DataContext as RemarkMV).Txtremark);
                    if (item._ReserveRoom.OldRemark != item._ReserveRoom.Remark)
                    {
                        item._ReserveRoom.isModifyRemark = true;
                    }
                }
            }
        }



        private void StandardOutTime_KeyDown(object sender, KeyEventArgs e)
        {
            // Marking every key as handled stops typing into the out-time field.
            e.Handled = true;
        }

        private void daysNumericUpDown_MouseEnter(object sender, MouseEventArgs e)
        {
            // Focus follows the pointer onto the day counter, and moves to Btn_FastSave when the
            // pointer leaves.
            daysNumericUpDown.Focus();
        }

        private void daysNumericUpDown_MouseLeave(object sender, MouseEventArgs e)
        {
            Btn_FastSave.Focus();
        }


        private void StandardInTime_KeyDown(object sender, KeyEventArgs e)
        {
            // Marking every key as handled stops typing into the in-time field.
            e.Handled = true;
        }


        /// <summary>
        /// 选房
        /// </summary>
        public void SelctRoomMethod(ResserveRoomModel item, ObservableCollection<ResserveRoomModel> _distineroomlist)
        {
            // One index is shared by the three loops below. The lambdas that capture it run inside
            // FirstOrDefault during each iteration.
            int i = 0;

            if (this._vm == null)
            {
                this._vm = this.DataContext as DestineBussinessViewModel;
            }
            // Modal room picker limited to the row's room type, booking date and day count.
            SelectRoom win = new SelectRoom(new SelectRoomPar { 
            Roomtype_code = item._SelectrRoomType.RoomTypeCode,
            SelectBoxType = true, 
            IsBook = true, 
            BookTime = item._in_time, 
            Days = this._days,
            SelectRoomType="1"
            }, "");
            win.ShowDialog();
            // The picked rooms are read from the dialog's view model after it closes.
            ObservableCollection<RoomClient> selectroomlist = (win.DataContext as SelectRoomViewModel).SelectRoomClientObc;

            foreach (RoomClient o in selectroomlist)
            {
                // Strips this marker from room numbers, so the duplicate checks below compare
                // plain numbers.
                if (o.Room.RoomNo.Contains("(预离)"))
                {
                    o.Room.RoomNo = o.Room.RoomNo.Replace("(预离)", "");
                }
            }
            if (selectroomlist != null && selectroomlist.Count > 0)
            {
                // Reloads all room types. The row and every new row get this list, and each row's
                // selected type is looked up in it.
                var rolist = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType());
                ObservableCollection<TRRoomType> ListSimp = new ObservableCollection<TRRoomType>();
                foreach (TRRoomType rt in rolist)
                {
                    ListSimp.Add(rt);
                }
                item._rRoomTypeList = ListSimp;
                item._SelectrRoomType = ListSimp.FirstOrDefault(r => r.RoomTypeCode.Equals(selectroomlist[0].TRoomType.RoomTypeCode));
                item._RoomTypeTitle = selectroomlist[0].RoomType;
                item._ReserveRoom.RoomtypeCode = selectroomlist[0].TRoomType.RoomTypeCode;
                item._SelectStandard = this._vm.CheckInStandardObc.FirstOrDefault();
                // The original price and amount are captured first. orginprice is the fallback
                // when the standard has no FullPrice.
                var orginprice = item._ReserveRoom.Price;
                int orginamont = item._ReserveRoom.Amount.Value;
                var ORoomCodelist = _distineroomlist.Where(p => p._RoomNumber == selectroomlist[0].Room.RoomNo);
                // The first picked room goes on this row only if at least Amount rooms were picked
                // and no row already has that number.
                if (selectroomlist.Count >= orginamont && ORoomCodelist.Count() <= 0)
                {
                    item._RoomNumber = selectroomlist[0].Room.RoomNo;
                    item.IsAmount = false;
                    item._ReserveRoom.RoomCode = selectroomlist[0].Room.RoomCode;
                }
                // For order type "6" only this row is updated. No amount is split off and no rows
                // are added.
                if (this._vm._uReserve.OrderType == "6")
                {
                    return;
                }
                // The row keeps the unpicked remainder, at least 1. Amount 5 with 2 picked gives
                // 3; amount 2 with 3 picked gives 1.
                item._ReserveRoom.Amount = orginamont - selectroomlist.Count > 0 ? orginamont - selectroomlist.Count : 1;
                // Fewer picked than Amount: this row stays unnumbered with the remainder. Each
                // picked room, from index 0, becomes its own row with Amount 1. Amount 5 with 2
                // picked gives a row of 3 plus two numbered rows.
                if (selectroomlist.Count < orginamont)
                {
                    for (i = 0; i < selectroomlist.Count; i++)
                    {
                        ResserveRoomModel selectmodel = new ResserveRoomModel
                        {
                            _rRoomTypeList = ListSimp,
                            _ReserveRoom = new TUReserveRoom(),
                            _RoomTypeTitle = selectroomlist[0].RoomType,
                            _SelectrRoomType = ListSimp.FirstOrDefault(r => r.RoomTypeCode.Equals(selectroomlist[i].TRoomType.RoomTypeCode)),
                            _SelectStandard = new CheckInStandard(),
                        };
                        // The standard's fields go into a new CheckInStandard per row, so the rows
                        // do not share the source row's standard object.
                        selectmodel._SelectStandard.StandardCode = item._SelectStandard.StandardCode;
                        selectmodel._SelectStandard.StandardName = item._SelectStandard.StandardName;
                        selectmodel._SelectHousePlan = item._SelectHousePlan;
                        selectmodel._SelectStandard.RoomCode = item._SelectStandard.RoomCode;
                        selectmodel._RoomNumber = selectroomlist[i].Room.RoomNo;
                        selectmodel.IsAmount = false;
                        selectmodel._ReserveRoom.RoomCode = selectroomlist[i].Room.RoomCode;
                        selectmodel._ReserveRoom.RoomtypeCode = selectroomlist[i].TRoomType.RoomTypeCode;
                        selectmodel._SelectStandard.FullPrice = item._SelectStandard.FullPrice ?? orginprice;
                        selectmodel._ReserveRoom.Price = item._SelectStandard.FullPrice ?? orginprice;
                        selectmodel._ReserveRoom.Amount = 1;
                        _distineroomlist.Add(selectmodel);

                    }
                }
                else if (selectroomlist.Count > orginamont)
                {
                    for (i = 1; i < selectroomlist.Count; i++)
                    {
                        ResserveRoomModel selectmodel = new ResserveRoomModel
                        {
                            _rRoomTypeList = ListSimp,
                            _ReserveRoom = new TUReserveRoom(),
                            _RoomTypeTitle = selectroomlist[0].RoomType,
                            _SelectrRoomType = ListSimp.FirstOrDefault(r => r.RoomTypeCode.Equals(selectroomlist[i].TRoomType.RoomTypeCode)),
                            _SelectStandard = new CheckInStandard(),
                        };
                        selectmodel._SelectStandard.StandardCode = item._SelectStandard.StandardCode;
                        selectmodel._SelectStandard.StandardName = item._SelectStandard.StandardName;
                        selectmodel._SelectHousePlan = item._SelectHousePlan;
                        selectmodel._SelectStandard.RoomCode = item._SelectStandard.RoomCode;
                        selectmodel._SelectStandard.FullPrice = item._SelectStandard.FullPrice ?? orginprice;
                        selectmodel._ReserveRoom.Price = item._SelectStandard.FullPrice ?? orginprice;
                        if (i < selectroomlist.Count)
                        {
                            selectmodel._RoomNumber = selectroomlist[i].Room.RoomNo;
                            selectmodel.IsAmount = false;
                            selectmodel._ReserveRoom.RoomCode = selectroomlist[i].Room.RoomCode;
                            selectmodel._ReserveRoom.RoomtypeCode = selectroomlist[i].TRoomType.RoomTypeCode;
                            selectmodel._ReserveRoom.Amount = 1;
                        }
                        // IsOR finds rows with the same room number. rcountlist finds rows with
                        // both the same type and the same number.
                        var IsOR = _distineroomlist.Where(p => p._RoomNumber == selectmodel._RoomNumber);
                        var rcountlist = _distineroomlist.Where(x => x._SelectrRoomType.RoomTypeCode == selectmodel._SelectrRoomType.RoomTypeCode && x._RoomNumber == selectmodel._RoomNumber);
                        if (IsOR.Count() <= 0)
                        {
                            // A room whose number is not yet listed is appended. When more rows
                            // match than rooms were picked, the row at i + 1 is replaced instead,
                            // but only if it is unnumbered and of the same type.
                            if (rcountlist.Count() > selectroomlist.Count)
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
                else if (selectroomlist.Count == orginamont)
                {
                    for (i = 1; i < selectroomlist.Count; i++)
                    {
                        ResserveRoomModel selectmodel = new ResserveRoomModel
                        {
                            _rRoomTypeList = ListSimp,
                            _ReserveRoom = new TUReserveRoom(),
                            _RoomTypeTitle = selectroomlist[0].RoomType,
                            _SelectrRoomType = ListSimp.FirstOrDefault(r => r.RoomTypeCode.Equals(selectroomlist[i].TRoomType.RoomTypeCode)),
                            _SelectStandard = new CheckInStandard(),
                        };
                        selectmodel._SelectStandard.StandardCode = item._SelectStandard.StandardCode;
                        selectmodel._SelectStandard.StandardName = item._SelectStandard.StandardName;
                        selectmodel._SelectStandard.RoomCode = item._SelectStandard.RoomCode;
                        selectmodel._SelectHousePlan = item._SelectHousePlan;
                        selectmodel._SelectStandard.FullPrice = item._SelectStandard.FullPrice ?? orginprice;
                        selectmodel._RoomNumber = selectroomlist[i].Room.RoomNo;
                        selectmodel.IsAmount = false;
                        selectmodel._ReserveRoom.RoomCode = selectroomlist[i].Room.RoomCode;
                        selectmodel._ReserveRoom.RoomtypeCode = selectroomlist[i].TRoomType.RoomTypeCode;
                        selectmodel._ReserveRoom.Amount = 1;
                        selectmodel._ReserveRoom.Price = item._SelectStandard.FullPrice ?? orginprice;
                        var IsROrexist = _distineroomlist.Where(x => x._RoomNumber == selectmodel._RoomNumber);

                        if (IsROrexist.Count() <= 0)
                        {
                            _distineroomlist.Add(selectmodel);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 付款方式失去焦点
        /// </summary>
        private void PaymentCb_LostFocus(object sender, EventArgs e)
        {
            // Uses the combo's typed text, so a payment method not in the list can be entered.
            string text = (sender as RadComboBox).Text;
            if (this._vm != null)
            {
               
                if (this._vm.SelectionPay != text)
                {
                    this._vm.SelectionPay = text;

                    // A changed payment text is also passed to CustomerHelp together with the view
                    // model's payment list.
                    CustomerHelp.Instance.AddNewPayMent(text, this._vm.PayModList);
                }
            }
        }

        private void Btn_FastSaveContinue_Click(object sender, EventArgs e)
        {
            // After a successful save, starts a new reservation that keeps the customer and the
            // saved reservation's other fields.
            if (this._vm.SaveContinue())
            {
                TUReserve th_re = this._vm._uReserve;
                CheckInCustomer cu = this._vm.SelectCustomer;
                // A fresh view model built with no reservation model supplies the default times
                // and day count copied below.
                this._vm = new DestineBussinessViewModel(null, _hotel_code, null, false);
                this._vm.SelectCustomer = cu;
                th_re.InTime = this._vm._uReserve.InTime;
                th_re.OutTime = this._vm._uReserve.OutTime;
                th_re.KeepTime = this._vm._uReserve.KeepTime;
                th_re.Daynum = this._vm._uReserve.Daynum;
                this._vm._uReserve = th_re.Copy();
                // The id and all order numbers are cleared, so the next save is treated as a new
                // reservation.
                this._vm._uReserve.Id = null;
                this._vm._uReserve.OrderNo = string.Empty;
                this._vm._uReserve.RelatedNo = string.Empty;
                this._vm._uReserve.MainRelatedNo = string.Empty;
                // If the saved reservation had a main related order, the new one is linked to it
                // and the customer data is refreshed.
                if (!string.IsNullOrEmpty(th_re.MainRelatedNo) && this._vm._uReserve.OrderNo != th_re.MainRelatedNo)
                {
                    this._vm.ConnectHandel(th_re.MainRelatedNo);
                    this._vm.ChangedCust();
                }
                // DataContext is swapped last, so the bindings pick up the fully prepared view
                // model.
                this.DataContext = this._vm;
            }
        }

        /// <summary>
        /// 右表选中的房间行交给视图模型
        /// </summary>
        // 补写：首次提交里视图模型的批量选房、自动选房、删除、批量备注、改价、制卡都读 SelectDestineRoomLists（右表选中的房间行），
        // 界面却没有写它的地方；按这些调用方写出。就地改写同一个集合：删除时视图模型按“移走一行、选中集合随之少一行”逐行删。
        private void DataGrid2_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            // The current view model is read from DataContext. If there is none, the selection is
            // ignored.
            this._vm = this.DataContext as DestineBussinessViewModel;
            if (this._vm == null)
            {
                return;
            }
            // The same collection is cleared and refilled rather than replaced, so the view
            // model's reference to it stays valid.
            this._vm.SelectDestineRoomLists.Clear();
            foreach (ResserveRoomModel item in this.DataGrid2.SelectedItems)
            {
                this._vm.SelectDestineRoomLists.Add(item);
            }
        }

        /// <summary>
        /// 房价码的选择
        /// </summary>
        private void Rcb_pricecode_SelectionChanged(object sender, EventArgs e)
        {
            // An empty room price code is ignored. Otherwise StandarSelectChang runs again with
            // the currently selected standard.
            if (string.IsNullOrEmpty(this._vm.RoomPriceCode.SelectedRoomPriceCode.RoomPriceCode))
            {
                return;
            }
            this._vm.StandarSelectChang(this._vm.SelectCheckInStandard);

        }

    }
}

/*
 * Code-behind for a check-in registration window built on Telerik RadWindow, with constructors for
 * a plain check-in type, a booking order, or a room model. Each constructor runs Init first, then
 * creates a CheckInNewVM, sets it as DataContext and subscribes to the "Close" message. Batch and
 * group panels are set up only after the view model exists. Event handlers mostly forward UI
 * events to that view model: searches, row buttons keyed by room number, price code and standard
 * changes, and timer shutdown on close. A few handlers edit the view model's MainGuest directly
 * from the text boxes and combo selections.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Input;
using Common;
using Telerik.Windows.Controls;
using Common.ShowWindow;
using CheckIn.ViewModel;
using System.Text.RegularExpressions;
using MELREVIO.Server.Models.User;
using Telerik.Windows.Controls.GridView;
using Model.UserModels;
using GalaSoft.MvvmLight.Messaging;
using Common.Control;

namespace CheckIn.ChildWindow
{
    /// <summary>
    /// 入住
    /// </summary>
    public partial class CheckInNew : RadWindow
    {
        /// <summary>
        /// Created in every constructor after Init, so handlers that run after construction can use
        /// it; SetMultBatchGroupSP and RowLoaded still check it for null.
        /// </summary>
        private CheckInNewVM _checkInVM;

        /// <summary>
        /// 入住登记
        /// </summary>
        /// <param name="checkType">入住类型</param>
        public CheckInNew(int checkType)
        {
            // Init must run first because it calls InitializeComponent, and the named controls
            // used below do not exist before that.
            Init();

            #region 界面

            _checkInVM = new CheckInNewVM(checkType);
            DataContext = _checkInVM;
            // No arguments, so in batch mode only the group panels are swapped and the method
            // returns before touching any booking data.
            RegisteClose();
            SetMultBatchGroupSP();

            #endregion
        }

        private void Init()
        {
            InitializeComponent();
            // Clicks anywhere on the window are hit-tested so that a click on the help image opens
            // the help file.
            this.MouseLeftButtonDown += RadWindow_MouseLeftButtonDown;
            this.KeyDown += Window_KeyDown;
            // Register button is enabled only when the current user has the permission checked by
            // VerifyRolePerm for this constant.
            this.Owner = Application.Current.MainWindow;
            //根据权限初始化窗口
            BtnRegister.IsEnabled = User.VerifyRolePerm(Constants.TSQX0002);
        }

        /// <summary>
        /// 入住登记单间订单
        /// </summary>
        /// <param name="busModel"></param>
        public CheckInNew(DestineManagementBusModel busModel)
        {
            Init();
            // Opened from a booking order, so the confirm button checks in every room of the order
            // together.
            btnCheckIn.Content = "全部入住";
            #region 界面

            _checkInVM = new CheckInNewVM(busModel);
              // Starting the counter at 0 makes the first text change or Enter in the search box
              // do nothing but raise the counter, so the prefilled booking name does not start a
              // guest search.
              _checkInVM.isshowSearchTextBoxchange = 0;
            DataContext = _checkInVM;

            // For orders whose type is "8", the hour, preferential and free standard buttons are
            // disabled.
            if(busModel._Reserve.OrderType == "8") {
                BtnHourStandard.IsEnabled = false;
                BtnPreferentialStandard.IsEnabled = false;
                BtnFreeStandard.IsEnabled = false;
            }
           
            SetMultBatchGroupSP(true, busModel);
            RegisteClose();

            // The warning is shown on Loaded, so it appears over a visible window. Only the dates
            // are compared: an arrival at 23:00 yesterday triggers it, an earlier hour today does
            // not.
            this.Loaded += (s, e) => {
                if (busModel._Reserve.InTime.HasValue)
                {
                    if (busModel._Reserve.InTime.Value.Date < DateTime.Now.Date)
                    {
                        UMessageBox.ShowNoCancel("提示", "该订单为过期入住订单，请关注天数和预离日期是否符合实际！");
                    }
                }
            };

            #endregion
        }
        /// <summary>
        /// Swaps the ordinary group panel for the batch group panel when the view model reports a
        /// batch booking or check-in. With booking data and a group reserve, it picks the team
        /// controls shown. If this order is not the main related order, the new-team and old-team
        /// controls are hidden, and the panel is enabled when ExistThisTeam finds no team for the
        /// main number. The main order itself shows only the new-team control. Outside batch mode,
        /// the plain team box is disabled for bookings.
        /// </summary>
        private void SetMultBatchGroupSP(bool isBook = false, DestineManagementBusModel dmodel = null)
        {
            if (_checkInVM != null && _checkInVM.IsBatchBookingOrCheckIn())//批量预订or入房_new
            {
                _ordinaryGroupSP.Visibility = Visibility.Collapsed;
                _multBatchGroupSP.Visibility = Visibility.Visible;
                // Without booking data the rest would need dmodel, so only the panel swap is done.
                if (!isBook && dmodel == null) return;
                _teamTxt.IsEnabled = false;
                if (dmodel._Reserve.Isgroup == 1)
                {
                    if (dmodel._Reserve.OrderNo != dmodel._Reserve.MainRelatedNo)
                    {
                        _newTeam.Visibility = Visibility.Collapsed;
                        _oldteamlist.Visibility = Visibility.Collapsed;
                        if (_checkInVM.ExistThisTeam(dmodel._Reserve.MainRelatedNo) == string.Empty)
                        {
                            _gongfusp.IsEnabled = true;
                        }
                    }
                    else
                    {
                        _newTeam.Visibility = Visibility.Visible;
                        _joinTeam.Visibility = Visibility.Collapsed;
                        _oldteamlist.Visibility = Visibility.Collapsed;
                    }
                }
            }
            else
                _teamTxt0.IsEnabled = isBook ? false : true;//批量预订or入房
        }

        /// <summary>
        /// 入住登记
        /// </summary>
        /// <param name="chenkInRoom"></param>
        public CheckInNew(CheckInRoomModel chenkInRoom)
        {
            Init();

            _checkInVM = new CheckInNewVM(chenkInRoom);
            DataContext = _checkInVM;
            RegisteClose();

            SetMultBatchGroupSP();
        }

        /// <summary>
        /// This overload does not call SetMultBatchGroupSP, so the group panels keep their XAML
        /// visibility.
        /// </summary>
        public CheckInNew(CheckInRoomModel chenkInRoom, int type)
        {
            Init();

            _checkInVM = new CheckInNewVM(chenkInRoom, type);
            DataContext = _checkInVM;
            RegisteClose();
        }

        /// <summary>
        /// F1 键按下处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Keyboard.IsKeyDown reads the live key state, so F1 opens help even while another key
            // raises the event.
            if (Keyboard.IsKeyDown(Key.F1))
            {
                var path = AppDomain.CurrentDomain.BaseDirectory;
                this.HelpAction();
            }
        }

        private void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Point btnPoint = e.GetPosition(sender as UIElement);
            // The hit test stops at the first visual under the pointer, so help opens only when
            // the topmost element there is the Image named "helpBtn".
            VisualTreeHelper.HitTest(this, null, new HitTestResultCallback((func) =>
            {
                if ((func.VisualHit is Image) && ((func.VisualHit as Image).Name == "helpBtn"))
                {
                    this.HelpAction();
                }
                return HitTestResultBehavior.Stop;
            }), new PointHitTestParameters(btnPoint));
        }

        void HelpAction()
        {
            var path = AppDomain.CurrentDomain.BaseDirectory;
            var anchor = "入住.html#7.3.1.1";
            // In modify mode the help opens at a different topic anchor in the same help file.
            if (_checkInVM.IsModify == true)
            {
                anchor = "入住.html#7.3.2.1";
            }

            System.Windows.Forms.Help.ShowHelp(null, path + "帮助手册.chm", System.Windows.Forms.HelpNavigator.Topic, anchor);
        }

        /// <summary>
        /// 关闭注册消息
        /// </summary>
        private void RegisteClose()
        {
            // Any string message equal to "Close" sent through the default Messenger closes this
            // window, which lets the view model close it without a reference to the view.
            Messenger.Default.Register<string>(this, cmdSring =>
            {
                if (cmdSring == "Close")
                {
                    this.Close();
                }
            });
        }

        /// <summary>
        /// 按回车可自动查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SearchTextBox_OnKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                // Enter searches only after the counter has passed 0, and each Enter raises the
                // counter. This counter is shared with FieldTextBox_TextChanged.
                if(_checkInVM.isshowSearchTextBoxchange > 0)
                {
                    string value = (sender as RadWatermarkTextBox).Text;
                        _checkInVM.TextChanged(value);
                }
                _checkInVM.isshowSearchTextBoxchange++;
            }
            if (GuestGridView.Items.Count > 0)
            {
                if (e.Key == Key.Down)
                {
                    // Down moves the selection one row down.
                    GuestGridView.SelectedIndex = GuestGridView.SelectedIndex + 1;
                }
                else if (e.Key == Key.Up)
                {
                    // Up does nothing when no row is selected (index -1), so the index never goes
                    // below -1.
                    if (GuestGridView.SelectedIndex < 0)
                        return;
                    GuestGridView.SelectedIndex = GuestGridView.SelectedIndex - 1;
                }

                if (GuestGridView.SelectedItem != null)
                {
                    GuestGridView.ScrollIntoView(GuestGridView.SelectedItem);
                }
            }
        }

        /// <summary>
        /// TextBox失去焦点事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SearchTextBox_OnLostFocus(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// TextBox内容发生改变时事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FieldTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Same skip-first rule as Enter: with the counter at 0 the change only raises it, and
            // later changes run the search with the box text.
            if (_checkInVM.isshowSearchTextBoxchange > 0)
            {
                string value = (sender as FieldTextBox).Text;
                    _checkInVM.TextChanged(value);
            }
_checkInVM.isshowSearchTextBoxchange++;
        }

        /// <summary>
        /// 点击DataGrid时，获取数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GuestGridView_OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Loads the clicked guest into the form through ResetBind with mode 0.
            // FieldTextBox_LostFocus uses mode -1.
            var guest = GuestGridView.SelectedItem as TUGuest;
            _checkInVM.ResetBind(guest, 0);
        }

        /// <summary>
        /// 失去焦点时，联动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FieldTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // The form values are copied into MainGuest itself, so the guest in the grid changes
            // as well.
            var guest = _checkInVM.MainGuest;
            guest.Name = this.SearchTextBox.Text;
            guest.CertNo = this.TxtCert_No.Text;
            guest.CertType = _checkInVM.SelectedCertType.CertType;
            guest.Sex = Convert.ToInt16(_checkInVM.SelectedSex.Id);
            guest.Nation = _checkInVM.SelectedNation.NationId;

            // Rebinding needs both a name and a certificate number. With either blank, the copied
            // values stay but nothing is rebound.
            if (!string.IsNullOrWhiteSpace(guest.Name) && !string.IsNullOrWhiteSpace(guest.CertNo))
            {
                _checkInVM.ResetBind(guest, -1);
            }
        }

        /// <summary>
        /// 验证输入的数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FieldTextBox1_LostFocus(object sender, RoutedEventArgs e)
        {
            // Clamps the box to a whole number from 0 to 10: "-3" becomes "0", "15" becomes "10",
            // "7" stays, and "abc" becomes "0".
            var txt = sender as FieldTextBox;
            var sttt = txt.Text.Trim();
            int r = 0;
            if (int.TryParse(sttt, out r))
            {
                if(r < 0)txt.Text = "0" ;
                if (r > 10) txt.Text = "10";
                return;
            }
            else
            {
                txt.Text = "0";
            }
        }

        /// <summary>
        /// 窗体关闭事件处理：关闭定时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadWindow_Closed(object sender, Telerik.Windows.Controls.WindowClosedEventArgs e)
        {
            // Both view model timers are stopped when the window closes.
            _checkInVM.StopTimerBeforeClosed();
            _checkInVM.StopTimer();
        }

        /// <summary>
        /// 入住标准绑定列表关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadComboBox_DropDownClosed(object sender, EventArgs e)
        {
            _checkInVM.CheckInStandardChange();
        }

        /// <summary>
        /// 预离时间禁止键盘输入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StandardOutTime_KeyDown(object sender, KeyEventArgs e)
        {
            // Every key press is marked handled, so no typed text reaches the leave-time picker.
            e.Handled = true;
        }

        private void daysNumericUpDown_MouseEnter(object sender, MouseEventArgs e)
        {
            // Focus follows the mouse onto the days control so it receives input while hovered,
            // and goes back to the check-in button on leave.
            daysNumericUpDown.Focus();
        }

        private void daysNumericUpDown_MouseLeave(object sender, MouseEventArgs e)
        {
            btnCheckIn.Focus();
        }

        /// <summary>
        /// 选中下拉框列表的值后改变对应的对象
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SexOrNationChanged(object sender, SelectionChangedEventArgs e)
        {
            var _guest = _checkInVM.MainGuest;
            // A sex id of 0 is replaced by 1 in the view model's selection and in the guest, so
            // the guest never keeps 0 from this handler.
            _guest.Sex = Convert.ToInt16(_checkInVM.SelectedSex.Id = (_checkInVM.SelectedSex.Id == 0 ? 1 : _checkInVM.SelectedSex.Id));
            _guest.Nation = _checkInVM.SelectedNation.NationId;
        }


        private void Th_CertNo_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            var arg = e.Text;
            // Checks only the newly typed text. A character that is not a letter or digit is
            // blocked and also clears the whole certificate number.
            var regex = new Regex("^[A-Za-z0-9]+$");
            if (!regex.IsMatch(arg))
            {
                e.Handled = true;
                TxtCert_No.Text = string.Empty;
            }
        }

        /// <summary>
        /// 当前 选中客人的绑定相关操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataGrid1_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangeEventArgs e)
        {
            try
            {
                var colls = _checkInVM.SelectCheckInLists;

                #region 修改后的逻辑

                // With several rows selected, the main guest is taken from the row with the lowest
                // RoomNo. With none selected, the first row of the full list is used.
                if (colls.Any())
                {
                    var firstItem = colls.First();
                    if (colls.Count > 1)
                    {
                        firstItem = colls.OrderBy(x => x.TrRoom.RoomNo).First();
                    }

                    _checkInVM.MainGuest = firstItem.TuGest;
                }
                else if (_checkInVM.CheckInList.Count > 0)
                {
                    _checkInVM.MainGuest = _checkInVM.CheckInList[0].TuGest;
                }

                #endregion
            }
            catch (Exception) { throw; }
        }


        /// <summary>
        /// 行加载时处理：预订入住时，不可编辑的行禁用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataGrid1_RowLoaded(object sender, RowLoadedEventArgs e)
        {
            if (e.DataElement == null)
            {
                return;
            }

            if (_checkInVM == null)
            {
                return;
            }
            // Only during a booking check-in are rows enabled or disabled, following IsYDEditable.
            // Other modes leave rows as they are.
            if (_checkInVM.IsDestineCheckIn)
            {
                try
                {
                    var item = e.DataElement as CTUCheckIn;
                    if (item != null)
                    {
                        if (!item.IsYDEditable)
                        {
                            e.Row.IsEnabled = false;
                        }
                        else
                            e.Row.IsEnabled = true;
                    }
                }
                catch (Exception) { throw; }
            }
        }

        private void Rcb_pricecode_DropDownClosed(object sender, EventArgs e)
        {
            _checkInVM.PriceCodeChange();
        }

        /// <summary>
        /// Overload with selection-change arguments, wired to a different event, that runs the same
        /// standard recalculation as the DropDownClosed handler above.
        /// </summary>
        private void RadComboBox_DropDownClosed(object sender, SelectionChangedEventArgs e)
        {
            _checkInVM.CheckInStandardChange();
        }

        private void Btn_together_Click(object sender, RoutedEventArgs e)
        {
            // Each row button takes its row's CTUCheckIn from the button's DataContext and passes
            // the room number to the view model command.
            var ctu = (e.Source as RadButton).DataContext as CTUCheckIn;
            _checkInVM.ExecAddTogether(ctu.TrRoom.RoomNo);
        }

        private void Btn_read_Click(object sender, RoutedEventArgs e)
        {
            var ctu = (e.Source as RadButton).DataContext as CTUCheckIn;
            _checkInVM.ExecHandReader(ctu.TrRoom.RoomNo);
        }

        private void Btn_remark_Click(object sender, RoutedEventArgs e)
        {
            var ctu = (e.Source as RadButton).DataContext as CTUCheckIn;
            _checkInVM.ExecRemark(ctu.TrRoom.RoomNo);
        }
        private void Btn_remove_Click(object sender, RoutedEventArgs e)
        {
            var ctu = (e.Source as RadButton).DataContext as CTUCheckIn;
            _checkInVM.ExecRemove(ctu.TrRoom.RoomNo);
        }

        private void Btn_ota_Click(object sender, RoutedEventArgs e)
        {
            var ctu = (e.Source as RadButton).DataContext as CTUCheckIn;
            _checkInVM.ExecOTANo(ctu.TrRoom.RoomNo);
        }

        private void PriceDetail_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the other row buttons, this passes the row's per-date room list instead of
            // the room number.
            CTUCheckIn ctu = (e.Source as RadButton).DataContext as CTUCheckIn;
            _checkInVM.PriceDetail(ctu.DateRoomList);
        }
    }
}

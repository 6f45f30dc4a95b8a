/*
 * Code-behind for the meeting reservation window. A DestineMeetingVM built from the incoming
 * booking model is the DataContext, and most handlers forward to it or edit its DestineMeetingList
 * rows directly. Remark edits are tracked per row through OldRemark and isModifyRemark. Changing a
 * reservation time, removing a row or confirming a new arrangement first clears the view model's
 * meeting data. A "Close" string sent through the default MVVM Light messenger closes the window
 * with DialogResult true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using ConferenceManage.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using Common.Event;
using System.Collections.ObjectModel;
using System.Windows.Controls.Primitives;
using Model.UserModels;
using MELREVIO.Server.Models.User;
using MELREVIO.Client.Services.ServiceConnect;
using DestineManagement.Bussiness;
using MELREVIO.Server.Models.Sms;
using Common;
using MELREVIO.Server.Models.Hotel;

namespace ConferenceManage.ChildWindow
{
    /// <summary>
    /// 预订会议
    /// </summary>
    public partial class DestineMeetingWindow : RadWindow
    {
        /// <summary>
        /// The view model shared by all handlers. Most handlers do nothing when it is null.
        /// </summary>
        private DestineMeetingVM _vm;
        /// <summary>
        /// 标志弹出窗口是否已经关闭
        /// </summary>
        public bool isRingClose = false;

        /// <summary>
        /// 构造预订
        /// </summary>
        /// <param name="dmb">预订传入</param>
        public DestineMeetingWindow(DestineManagementBusModel dmb)
        {
            InitializeComponent();

            base.Owner = Application.Current.MainWindow;
            _vm = new DestineMeetingVM(dmb);
            this.DataContext = _vm;

            // Any String message equal to "Close" that is sent on Messenger.Default, from
            // anywhere, closes this window as accepted. Other strings are ignored.
            Messenger.Default.Register<String>(this, (cmdSring) =>
           {
               if (cmdSring == "Close")
               {
                   DialogResult = true;
                   this.Close();
               }
           });
            IsOpenDestine();
            // With no booking model passed in, CkPay is shown. MeetingSchede_Click passes edit
            // mode only while CkPay stays collapsed.
            if (dmb == null)
                CkPay.Visibility = System.Windows.Visibility.Visible;

        }

        /// <summary>
        /// 是否开启短信发送
        /// </summary>
        private void IsOpenDestine()
        {
            if (_vm == null)
                _vm = this.DataContext as DestineMeetingVM;
            // Looks up SMS templates with TempletCode 12 that are marked IsSend = 1 for the
            // logged-in user's hotel. CkSend is enabled only if at least one such template is
            // returned.
            var sms = SmsConnect.SearchSTemplet(new TSTemplet
            {
                TempletCode = 12,
                HotelCode = (Common.User.GetUser() as THUser).HotelCode,
                IsSend = 1,
            });
            if (sms.Any())
            {

                CkSend.IsEnabled = true;
            }
            else
                CkSend.IsEnabled = false;
        }


        //选择客户卡
        private void BtnSelectCustormer_Click(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
                return;

            _vm.BtnSelectCustormer_Click(sender, e);
        }

        private void Btn_FastCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 备注改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtRemark_before(object sender, RoutedEventArgs e)
        {
            // Takes a snapshot of the box text into OldRemark before editing. txtRemark_changed
            // compares against this snapshot.
            if (sender != null)
            {
                TextBox box = sender as TextBox;
                ResserveRoomModel model = (sender as TextBox).DataContext as ResserveRoomModel;
                if (model._ReserveRoom.OldRemark != box.Text)
                    model._ReserveRoom.OldRemark = box.Text;
            }
        }
        private void txtRemark_changed(object sender, RoutedEventArgs e)
        {
            if (sender != null)
            {
                ResserveRoomModel model = (sender as TextBox).DataContext as ResserveRoomModel;
                // Flags the row as modified only if Remark differs from the snapshot. For example,
                // with OldRemark "a", typing "ab" sets isModifyRemark, and typing back to "a"
                // leaves the flag as it was.
                if (model != null && model._ReserveRoom.OldRemark != model._ReserveRoom.Remark)
                    model._ReserveRoom.isModifyRemark = true;
            }
        }

        #region 备注


        /// <summary>
        /// 查看备注
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnRemark_Click(object sender, EventArgs e)
        {//查看单笔的备注数据
            RadButton RBtn = sender as RadButton;
            // A button named "_single" edits one row's remark. Any other button applies one remark
            // to every row.
            if (RBtn.Name == "_single")
            {
                ResserveRoomModel model = RBtn.DataContext as ResserveRoomModel;
                CheckIn.ChildWindow.Remark remark = new CheckIn.ChildWindow.Remark(model._ReserveRoom.Remark);
                remark.Owner = Application.Current.MainWindow;
                remark.ShowDialog();
                CheckIn.ChildWindow.RemarkMV vm = remark.DataContext as CheckIn.ChildWindow.RemarkMV;
                // A cancelled dialog leaves the remark untouched. Otherwise the old value is kept
                // in OldRemark before it is overwritten.
                if (vm != null && !vm.Cancel)
                {
                    model._ReserveRoom.OldRemark = model._ReserveRoom.Remark;
                    model._ReserveRoom.Remark = vm.Txtremark;
                    if (model._ReserveRoom.OldRemark != model._ReserveRoom.Remark)
                        model._ReserveRoom.isModifyRemark = true;
                }
            }//查看全部
            else if (_vm != null && _vm.DestineMeetingList.Count > 0)
            {
                CheckIn.ChildWindow.Remark remark = new CheckIn.ChildWindow.Remark(string.Empty);
                remark.Owner = Application.Current.MainWindow;
                remark.ShowDialog();
                CheckIn.ChildWindow.RemarkMV vm = remark.DataContext as CheckIn.ChildWindow.RemarkMV;
                if (vm != null && !vm.Cancel)
                {
                    // Only rows whose remark actually changes are flagged. For example, with rows
                    // "x" and "y" and the entered text "y", only the first row gets
                    // isModifyRemark.
                    foreach (var vmItem in _vm.DestineMeetingList)
                    {
                        vmItem._ReserveRoom.OldRemark = vmItem._ReserveRoom.Remark;
                        vmItem._ReserveRoom.Remark = vm.Txtremark;
                        if (vmItem._ReserveRoom.OldRemark != vmItem._ReserveRoom.Remark)
                            vmItem._ReserveRoom.isModifyRemark = true;
                    }
                }
            }
            else
                Common.Event.CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "无数据可备注" });
        }

        #endregion
        //支付方式
        private void PaymentCb_LostFocus(object sender, EventArgs e)
        {
            String str = (sender as RadComboBox).Text;
            // Text typed into the payment combo becomes the selection when focus leaves. It is
            // also added to PayModList through CustomerHelp, so it becomes a choice in the list.
            if (_vm != null && _vm.SelectionPay != str)
            {
                _vm.SelectionPay = str;
                //添加直接输入的支付方式
                CustomerHelp.Instance.AddNewPayMent(str, _vm.PayModList);
            }
        }


        /// <summary>
        /// 会议安排的查询界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MeetingSchede_Click(object sender, EventArgs e)
        {
            if (_vm == null) return;
            //构造预订信息Copy
            TUReserve uvreserve = _vm._uReserve.Copy();

            //1.已经安排过会议，构造原始的Viewmodel
            List<MeetingViewModel> OriginData = null;

            // The earlier arrangement is reused only when it exists, rows exist, and its start and
            // end still equal the reservation's InTime and OutTime. Otherwise OriginData stays
            // null and scheduling starts fresh.
            if (_vm.OriginMeet != null && _vm.OriginMeet.MeetingListVMCopy.Count > 0 && _vm.DestineMeetingList.Count > 0)
            {
                OriginData = _vm.OriginMeet.MeetingListVMCopy;
                if (!(_vm.OriginMeet.StartTime == uvreserve.InTime
                  && _vm.OriginMeet.EndTime == uvreserve.OutTime))
                    OriginData = null;
            }


            //会议安排界面
            bool canedit = CkPay.Visibility == Visibility.Collapsed;
            ChildView.MeetingScheduling ms = new ChildView.MeetingScheduling(OriginData, uvreserve, canedit);
            ms.ShowDialog();
            MeetingSchedulingVM model = ms._VM;
            //添加预定内容
            if (ms.DialogResult == true)
            {
                // The existing meeting data is cleared before the new arrangement is applied.
                _vm.DeleteMeeting();
                _vm.SetMeetingScheduling(model);
            }
        }

        /// <summary>
        /// 选中状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Outtime_changed(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (e.RemovedItems.Count == 0)
                {//有些非界面操作，会导致状态改变
                    return;
                }
                if (_vm != null && _vm.DestineMeetingList.Count > 0)
                {
                    RadDateTimePicker rtime = sender as RadDateTimePicker;
                    //检查内容
                    if (_vm._meetingModel != null)
                    {
                        DateTime? time = null;
                        if (rtime.Name.Equals("_startTime"))
                            time = _vm._uReserve.InTime;
                        else
                            time = _vm._uReserve.OutTime;
                        //判断时间是否存在改变
                        if (!rtime.SelectedValue.HasValue || (time.HasValue && UserConnect.IsNotChangeTimeDur(rtime.SelectedValue.Value, time.Value)))
                            return;
                    }
                    _vm.DeleteMeeting();
                    // A new empty collection replaces the old one, so the view bound to
                    // DestineMeetingList shows no rows.
                    _vm.DestineMeetingList = new ObservableCollection<ResserveRoomModel>();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 删除明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnRmove_Click(object sender, EventArgs e)
        {
            ResserveRoomModel rm = (sender as RadButton).DataContext as ResserveRoomModel;
            if (rm != null && _vm != null)
            {
                // The row is removed from the list first. Then the arrangement data tied to that
                // row is deleted.
                _vm.DestineMeetingList.Remove(rm);
                //删除会议安排的数据
                _vm.DeleteMeeting(true, rm);
            }
        }
    }


}

/*
 * Turns the check-in form's state into per-room order records, picks the team, reservation and
 * check-in-type models for the selected mode, and backs the window's commands and bound
 * properties. CtorCheckInList fills each CTUCheckIn's guest, companions and TuOrder from shared
 * form values such as GuestSource, SelectedCustomer, OutTime, DayNum and the selected standard and
 * call level. The command handlers mostly change that shared state: CheckInList,
 * SelectCheckInLists, MainGuest, SelectedCustomer and GuestSource. Clearing the customer and
 * registering a member both follow the same reset order: room price code, then standard, then out
 * time, then each row's price. Partial check-in runs CheckIn(false) on a BackgroundWorker while
 * IsBusy is set.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Practices.Prism.Commands;
using System.ComponentModel;
using System.Linq;
using Model.UserModels;
using Common;
using Common.ViewModelBase;
using log4net;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Hotel;
using Telerik.Windows.Data;
using MELREVIO.Client.Services;
using Common.Utils;
using Model;
using System.Windows.Media.Imaging;
using System.Collections.ObjectModel;
using MELREVIO.MemberManagement;
using MELREVIO.MemberManagementChildView;
using MELREVIO.Server.NewModel.Common;
using System.Windows.Threading;

namespace CheckIn.ViewModel
{
    public partial class CheckInNewVM : BaseViewModel
    {
        /// <summary>
        /// Builds the list of rows to submit, either every row (isAllCheckIn true) or only the
        /// selected rows. It also writes the shared form values into each row's guest and TuOrder.
        /// The list is a new List, but it holds the same CTUCheckIn objects, so every change below
        /// also lands on the rows that CheckInList and SelectCheckInLists display. An empty
        /// selection gives back an empty list.
        /// </summary>
        private List<CTUCheckIn> CtorCheckInList(bool isAllCheckIn)
        {
            List<CTUCheckIn> inList = new List<CTUCheckIn>();
            if (isAllCheckIn)
            {
                inList = CheckInList.ToList();
            }
            else
            {
                inList = SelectCheckInLists.ToList();
            }

            // One converter is shared by the main guest and the companions of every row in the
            // loop.
            GetPingyin getPingyin = new GetPingyin();

            foreach (var checulist in inList)
            {
                //主客人校验
                if (string.IsNullOrWhiteSpace(checulist.TuGest.Name) || string.IsNullOrWhiteSpace(checulist.TuGest.CertNo))
                {
                    // A row whose guest lacks a name or certificate number borrows the reference
                    // guest's data. The reference is the selected row if there is one, otherwise
                    // the first row in the list. The reference row itself is not changed; it only
                    // sets MainGuest to that guest.
                    if (SelectedCheckInItem != null)
                    {
                        if (checulist.TrRoom.RoomNo != SelectedCheckInItem.TrRoom.RoomNo)
                        {
                            // Other rooms get a copy, not the same object, so later edits to one
                            // room's guest do not reach the other room.
                            checulist.TuGest = SelectedCheckInItem.TuGest.Copy();
                            checulist.TuGest.Mobile = SelectedCheckInItem.TuGest == null ? null : SelectedCheckInItem.TuGest.Mobile;
                        }
                        else
                        {
                            MainGuest = SelectedCheckInItem.TuGest;
                        }
                    }
                    else
                    {
                        if (checulist.TrRoom.RoomNo != inList[0].TrRoom.RoomNo)
                        {
                            // When nothing is selected, the borrowed copy has its mobile cleared.
                            // In the selected-row branch above, the mobile is carried over
                            // instead.
                            checulist.TuGest = inList[0].TuGest.Copy();
                            checulist.TuGest.Mobile = null;
                        }
                        else
                        {
                            MainGuest = inList[0].TuGest;
                        }
                    }
                }
                //性别校验
                if (checulist.TuGest.Sex == null)
                {
                    // A missing sex defaults to 1. The main guest's certificate type is then
                    // always overwritten with the selected type, while a companion's type is
                    // filled in only when it is null.
                    checulist.TuGest.Sex = 1;
                }
                //默认证件类型
                checulist.TuGest.CertType = SelectedCertType.CertType;
                //拼音
                checulist.TuGest.Spell = getPingyin.Convert(checulist.TuGest.Name, false);
                //同住人
                foreach (var tugest in checulist.Tutogethers)
                {
                    // Null entries in the companion list are skipped rather than removed.
                    if (tugest != null)
                    {
                        if (tugest.Sex == null) tugest.Sex = 1;
                        if (tugest.CertType == null) tugest.CertType = SelectedCertType.CertType;
                        tugest.Spell = getPingyin.Convert(tugest.Name, false);
                    }
                }

                //订单
                //主客人信息录入
                checulist.TuOrder.Name = checulist.TuGest.Name;
                // The order repeats the main guest's identity and the room's number and type, so
                // these lines must run after the guest defaults and the Spell above are set.
                checulist.TuOrder.CredTypeCode = checulist.TuGest.CertType;
                checulist.TuOrder.CredNo = checulist.TuGest.CertNo;
                checulist.TuOrder.Spell = checulist.TuGest.Spell;
                checulist.TuOrder.Email = checulist.TuGest.Email;
                checulist.TuOrder.RoomNo = checulist.TrRoom.RoomNo;
                checulist.TuOrder.RoomTypeCode = checulist.TrRoom.RoomTypeCode;
                // CheckInType is narrowed to short for the order but kept as a number. The team
                // model in CtorTeamReserveReserveRoomCheckInTypeModel turns it into a string
                // instead.
                checulist.TuOrder.StandardType = (short)CheckInType;
                //通用价
                checulist.TuOrder.Standard = SelectedCheckInStandard.StandardCode;
                //房价体系
                if (RoomPriceCode.SysConstant == "2")
                {
                    // The room price code is copied only when the price-code setting equals "2".
                    // Otherwise the order keeps whatever RoomPriceCode it already had.
                    checulist.TuOrder.RoomPriceCode = RoomPriceCode.SelectedRoomPriceCode.RoomPriceCode;
                }
                if (KeepGuestInfoSecret)
                {
                    checulist.TuOrder.KeepGuestInfoSecret = 1;
                }
                else
                {
                    checulist.TuOrder.KeepGuestInfoSecret = 0;
                }
                if (RoompriceSecrecy)
                {
                    checulist.TuOrder.RoompriceSecrecy = 1;
                }
                else
                {
                    checulist.TuOrder.RoompriceSecrecy = 0;
                }
                // The row's price plan is mapped to IsHandPrice: the FJFASGFJ plan gives 1, the
                // FJFAHDFJ plan gives 2 plus the row's selected activity code, and any other plan
                // gives 0.
                if (checulist.RoomPricePlan == Constants.FJFASGFJ)
                {
                    checulist.TuOrder.IsHandPrice = 1;
                }
                else if (checulist.RoomPricePlan == Constants.FJFAHDFJ)
                {
                    checulist.TuOrder.IsHandPrice = 2;
                    checulist.TuOrder.ActivityCode = checulist.SelectActivitytype.Event_code;
                }
                else
                {
                    checulist.TuOrder.IsHandPrice = 0;
                }
                // Every row in one submission gets the same source, channel, receptionist,
                // departure, call level and flags, because these come from single form values and
                // not from the row.
                checulist.TuOrder.MarketType = GuestSource;
                checulist.TuOrder.Channel = CheckInChannel;
                checulist.TuOrder.Receptionist = SelectThUser.UserId;
                checulist.TuOrder.DueCheckOutTime = OutTime;
                // A zero day count is stored as one day. For example, DayNum 0 gives Days 1, and
                // DayNum 3 stays 3.
                checulist.TuOrder.Days = DayNum == 0 ? 1 : DayNum;
                checulist.TuOrder.CallLevel = (short)SelectedCallLevel.CellCode;
                checulist.TuOrder.AccountTo = (short)(IsPaytoOther ? 1 : 0);
                checulist.TuOrder.FreeTalk = (short)(IsLocalCallFree ? 1 : 0);
                checulist.TuOrder.Salesman= SalesmanId;

                checulist.TuOrder.SaleManName = Salesman;
                checulist.TuOrder.ReceptionistName = SelectThUser.Name;
                //会员:客源
                //由会员客户选择界面获陆
                if (Constants.KYHY.Equals(GuestSource))
                {
                    // The customer code goes into only one account field, chosen by the guest
                    // source: member, unit or intermediary. Other sources leave all three fields
                    // as they were.
                    checulist.TuOrder.MemberAccNo= SelectedCustomer.CustomerCode;
                }
                else if (Constants.KYDW.Equals(GuestSource))//单位
                {
                    checulist.TuOrder.UnitAccNo = SelectedCustomer.CustomerCode;
                }
                else if (Constants.KYZJ.Equals(GuestSource))//中介
                {
                    checulist.TuOrder.MediCode = SelectedCustomer.CustomerCode;
                }
                // OrderSource is defaulted to "0" only when blank, so a source already on the
                // order is kept.
                if (string.IsNullOrWhiteSpace(checulist.TuOrder.OrderSource))
                {
                    checulist.TuOrder.OrderSource = "0";
                }

            }
            return inList;
        }

        /// <summary>
        /// Fills its four ref arguments from the selected tab (index 0 is an individual check-in,
        /// index 1 is a team) and from whether this is a reservation check-in. For any other index,
        /// all four arguments keep the values the caller passed in.
        /// </summary>
        private void CtorTeamReserveReserveRoomCheckInTypeModel(ref TUTeam team, ref TUReserve reserve, ref List<TUReserveRoom> reserveRoomList, ref MELREVIO.Server.Common.CheckIntype checkinType)
        {
            if (SelectedCheckInIndex == 0)
            {
                team = null;
                if (IsDestineCheckIn)
                {
                    checkinType = MELREVIO.Server.Common.CheckIntype.RESERVE;
                    reserve = ReserveModel;
                    // The reserve room list is a fresh List, so the caller can change it without
                    // touching ReserveRoomListModel. For a check-in without a reservation, both
                    // the reserve and the room list are null.
                    reserveRoomList = ReserveRoomListModel.ToList();
                }
                else
                {
                    checkinType = MELREVIO.Server.Common.CheckIntype.COMMON;
                    reserve = null;
                    reserveRoomList = null;
                }
            }
            else if (SelectedCheckInIndex == 1)
            {
                // The team's contact details come from the first row's guest, so CheckInList must
                // not be empty here. The member number and the unit account number are set only
                // for the matching guest sources, and the intermediary source also fills
                // UnitAccNo.
                team = new TUTeam()
                {
                    TeamName = GroupName,
                    Channel = CheckInChannel,
                    MaleCode = SelectTuMale.Code,
                    MaleName = SelectTuMale.Name,
                    Name = CheckInList[0].TuGest.Name,
                    CredNo = CheckInList[0].TuGest.CertNo,
                    Mobile = CheckInList[0].TuGest.Mobile,
                    MenberNo = Constants.KYHY.Equals(GuestSource) ? SelectedCustomer.CustomerCode : string.Empty,
                    OutTime = OutTime,
                    DayNum = DayNum == 0 ? 1 : DayNum,
                    MarketType = GuestSource,
                    UnitAccNo = Constants.KYDW.Equals(GuestSource) || Constants.KYZJ.Equals(GuestSource) ? SelectedCustomer.CustomerCode : string.Empty,
                    IsGroup = 1,
                    StandradType = CheckInType == 4 ? "1" : CheckInType.ToString(), //团队（协议散客）
                    Standard = SelectedCheckInStandard.StandardCode
                };
                if (IsDestineCheckIn)
                {
                    checkinType = MELREVIO.Server.Common.CheckIntype.RESERVE_GROUP;
                    reserve = ReserveModel;
                    reserveRoomList = ReserveRoomListModel.ToList();
                }
                else
                {
                    checkinType = MELREVIO.Server.Common.CheckIntype.COMMON_GROUP;
                    reserve = null;
                    reserveRoomList = null;
                }
            }
        }

        #region 部分入住Command
        public DelegateCommand PartialCheckInCommand
        {
            // Each read of this property creates a new command object.
            get { return new DelegateCommand(ExecPartialCheckIn, CanExecPartialCheckIn); }
        }

        /// <summary>
        /// IsBusy is set on the UI thread before the worker starts, and the specified check-in
        /// option is disabled so it cannot run at the same time. The worker is created for each
        /// click.
        /// </summary>
        private void ExecPartialCheckIn()
        {
            IsBusy = true;
            IsSpecifiedCheckInEnable = false;
            BackgroundWorker _worker2 = new BackgroundWorker();
            _worker2.DoWork += new DoWorkEventHandler(OnBackgroundWorkerDoWorkCheckIn2);
            _worker2.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnBackgroundWorkerRunWorkerCompletedCheckIn2);
            _worker2.RunWorkerAsync();
        }

        /// <summary>
        /// The handlers are detached so the finished worker keeps no references back to this view
        /// model. Because the worker is started from a UI command, this handler runs on the UI
        /// thread; an exception from the check-in is rethrown there after IsBusy has been cleared.
        /// </summary>
        private void OnBackgroundWorkerRunWorkerCompletedCheckIn2(object sender, RunWorkerCompletedEventArgs e)
        {
            (sender as BackgroundWorker).DoWork -= new DoWorkEventHandler(OnBackgroundWorkerDoWorkCheckIn2);
            (sender as BackgroundWorker).RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnBackgroundWorkerRunWorkerCompletedCheckIn2);
            IsBusy = false;
            if (e.Error != null)
            {
                throw e.Error;
            }
        }

        /// <summary>
        /// Runs on a worker thread. It sets the busy text, performs the partial check-in with
        /// CheckIn(false), and then stops the timer, so the timer stops only after CheckIn returns
        /// without throwing.
        /// </summary>
        private void OnBackgroundWorkerDoWorkCheckIn2(object sender, DoWorkEventArgs e)
        {
            BusyContent = "亲，拼命办理入住中，请稍候......";
            this.CheckIn(false);
            StopTimer();
        }

        private bool CanExecPartialCheckIn()
        {
            return true;
        }
        #endregion

        #region 取消Command
        public DelegateCommand CancelCommand
        {
            get { return new DelegateCommand(ExecCancel, CanExecCancel); }
        }

        private void ExecCancel()
        {
            // Both timers are stopped before the close message is sent. The message goes only to
            // registered recipients of type CheckInNew.
            StopTimerBeforeClosed();
            StopTimer();
            Messenger.Default.Send<string, CheckIn.ChildWindow.CheckInNew>("Close");
        }

        private bool CanExecCancel()
        {
            return true;
        }
        #endregion

        #region 入住类型改变Command
        public DelegateCommand<object> SelectedCheckInStandardChange
        {
            get { return new DelegateCommand<object>(ExecSelectedCheckInStandardChange, CanExecSelectedCheckInStandardChange); }
        }

        /// <summary>
        /// Recomputes the departure time when the standard changes. Only check-in types 2 and 3 are
        /// handled, and nothing happens while OutTime is null.
        /// </summary>
        public void ExecSelectedCheckInStandardChange(object obj)
        {
            if (CheckInType == 2 || CheckInType == 3)
            {
                if (OutTime == null) return;
                if (CheckInType == 2)
                {
                    // Type 2 is always one day. It uses the standard's departure time, or adds
                    // three hours to the current server time when the standard has none. For
                    // example, 14:00 becomes 17:00.
                    acrossFlag = 0;
                    DayNum = 1;
                    if (SelectedCheckInStandard.OutTime != null)
                    {
                        OutTime = SelectedCheckInStandard.OutTime;
                    }
                    else
                    {
                        OutTime = ServiceConnect.HotelConnect.GetDateTime().AddHours(3);
                    }
                }
                else if (CheckInType == 3)
                {
                    // Type 3 keeps the day count and uses the standard's time of day. A standard
                    // without an OutTime leaves OutTime as it is.
                    if (SelectedCheckInStandard.OutTime != null)
                    {
                        // Target date = server now + DayNum days. tempOuttime is that same date at
                        // the standard's departure clock time.
                        DateTime curDate = ServiceConnect.HotelConnect.GetDateTime().AddDays(Convert.ToDouble(DayNum));
                        string curDateString = curDate.ToShortDateString();
                        string tempString = string.Empty;
                        string tempTimeString = SelectedCheckInStandard.OutTime.Value.ToString("HH:mm");
                        DateTime tempOuttime = DateTime.Parse(curDateString + " " + tempTimeString);
                        // Example with DayNum 2 and a standard time of 12:00. At 15:00 now, now+2d
                        // 15:00 is later than 12:00, so acrossFlag = 1 and the departure is day+2
                        // at 12:00. At 10:00 now, it is earlier, so acrossFlag = 0 and the
                        // departure is day+1 at 12:00.
                        if (DateTime.Compare(curDate, tempOuttime) == 1)//当前时间大于 通用价某天离店时间，预计离店日期则为 增加退房时间day=1 的日期
                        {
                            acrossFlag = 1;
                            tempString = curDate.ToShortDateString();
                        }
                        else
                        {
                            acrossFlag = 0;
                            // A zero day count is not shifted back, so DayNum 0 with an earlier
                            // current time gives today at the standard's time.
                            tempString = curDate.AddDays((DayNum == 0 ? 0 : -1)).ToShortDateString();
                        }
                        OutTime = DateTime.Parse(tempString + " " + tempTimeString);
                    }
                }
            }
        }

        private bool CanExecSelectedCheckInStandardChange(object arg)
        {
            return true;
        }
        #endregion

        #region OutDateChang
        public DelegateCommand<object> OutDateChangCommand
        {
            get { return new DelegateCommand<object>(ExecOutDateChangCommand, CanExecOutDateChangCommand); }
        }
        private bool CanExecOutDateChangCommand(object arg)
        {
            return true;
        }

        private void ExecOutDateChangCommand(object obj)
        {
            // The departure time is rebuilt from the day count only when HasDayNumChanged is set,
            // so this event does not overwrite a departure the user picked.
            if (this.HasDayNumChanged)
                ResetOutTimeByDayNum();
        }

        public DelegateCommand<object> OutDatePickerChangCommand
        {
            get { return new DelegateCommand<object>(ExecOutDatePickerChangCommand, CanExecOutDatePickerChangCommand); }
        }
        private bool CanExecOutDatePickerChangCommand(object arg)
        {
            return true;
        }

        private void ExecOutDatePickerChangCommand(object obj)
        {
            // The opposite direction: a departure picked in the date picker recalculates the day
            // count.
            ResetDayNum();
        }
        #endregion

        #region 单据项“删除” 按钮
        public DelegateCommand<object> RemoveCommand
        {
            get { return new DelegateCommand<object>(ExecRemove, CanExecRemove); }
        }
        /// <summary>
        /// 验证
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanExecRemove(object obj)
        {
            return true;
        }
        /// <summary>
        /// 单据项“删除” 按钮
        /// </summary>
        /// <param name="obj"></param>
        public void ExecRemove(object obj)
        {
            // The command parameter is the room number as text, matched against each row's
            // TrRoom.RoomNo. The main guest is read before removal because the removed row may be
            // the one holding that guest.
            string roomnum = obj.ToString();
            TUGuest mainGuest = MainGuest;
            CTUCheckIn item = CheckInList.FirstOrDefault(x => x.TrRoom.RoomNo == roomnum);
            int index = CheckInList.IndexOf(item);
            CheckInList.Remove(item);
            // Removing the first row, which holds the main guest, while other rows remain puts the
            // same guest object on the new first row and reassigns MainGuest.
            if (index == 0 && CheckInList.Count > 0)
            {
                CheckInList[0].TuGest = mainGuest;
                MainGuest = mainGuest;
            }
        }
        #endregion

        #region 客户改变Command
        public Telerik.Windows.Controls.DelegateCommand CustormerClearCommand
        {
            get { return new Telerik.Windows.Controls.DelegateCommand(ExecCustormerClearCommand, CanExecCustormerClearCommand); }
        }
        private bool CanExecCustormerClearCommand(object obj)
        {
            return true;
        }

        private void ExecCustormerClearCommand(object obj)
        {
            // The order of these steps matters: the customer and salesman are cleared first, then
            // the price-code system, standard, departure and guest source are reset, and only
            // after that is each row's price recalculated from those values.
            SelectedCustomer = null;//清空客户信息
            Salesman = null;//清空销售员
            InitRoomPirceCode();//初始化房价体系
            ResetCheckinStand();//重设通用价
            ResetOuttime();//重置离店时间
            ResetGuestSouce();
            foreach (CTUCheckIn senventy in CheckInList)
            {
                //重置房价方案和房间单价
                ResetRoomPrice(senventy, false);
            }
        }

        #endregion

        #region 清空主客人Command
        /// <summary>
        /// 清空
        /// </summary>
        public DelegateCommand CleanMainGuestCommand
        {
            get { return new DelegateCommand(ExecCleanMainGuestCommand, CanExecCleanMainGuestCommand); }
        }

        private bool CanExecCleanMainGuestCommand()
        {
            return true;
        }

        private void ExecCleanMainGuestCommand()
        {
            IdImage = null;
            // The guest to clear is matched by name, in the selected rows if any are selected,
            // otherwise in all rows. Only the first match gets an empty TUGuest, and MainGuest is
            // then replaced with a new object that is not linked to any row.
            if (CheckInList.Count>0 && CheckInList[0].TuGest != null)
            {
                if (MainGuest != null)
                {
                    if (SelectCheckInLists.Count > 0)
                    {
                        CTUCheckIn CalearMainGuestItem = SelectCheckInLists.Where(x => x.TuGest.Name == MainGuest.Name).FirstOrDefault();
                        if (CalearMainGuestItem != null)
                        {
                            CalearMainGuestItem.TuGest = new TUGuest();
                        }
                    }
                    else
                    {
                        CTUCheckIn CalearMainGuestItem = CheckInList.Where(x => x.TuGest.Name == MainGuest.Name).FirstOrDefault();
                        if (CalearMainGuestItem != null)
                        {
                            CalearMainGuestItem.TuGest = new TUGuest();
                        }
                    }

                    MainGuest = new TUGuest();
                }
            }
            else
            {
                // Keeps the mobile number. Setting MainGuest to null makes the lazy getter create
                // a fresh TUGuest, which then receives the saved mobile.
                string mainguest_mobile = MainGuest.Mobile;
                MainGuest = null;
                MainGuest.Mobile = mainguest_mobile;
            }

            // The consumption history text is cleared in both branches.
            ConsumptionRecordStr = null;
        }
        #endregion

        #region 房客消费记录Command
        public DelegateCommand GuestConsumptionCommand
        {
            get { return new DelegateCommand(ExecGuestConsumptionCommand, CanGuestConsumptionCommand); }
        }

        private bool CanGuestConsumptionCommand()
        {
            return true;
        }

        private void ExecGuestConsumptionCommand()
        {
            // Opens a modal history dialog with the main guest's archive number, name and
            // certificate number. MainGuest never returns null, but its fields may be empty.
            CheckIn.ChildWindow.ConsumptionRecord consumptionrecord = new CheckIn.ChildWindow.ConsumptionRecord(MainGuest.ArchivesNo, MainGuest.Name, MainGuest.CertNo);
            consumptionrecord.Owner = Application.Current.MainWindow;
            consumptionrecord.ShowDialog();
        }
        #endregion

        #region 批注Command
        public DelegateCommand<object> RemarkCommand
        {
            get { return new DelegateCommand<object>(ExecRemark, CanExecRemark); }
        }

        private bool CanExecRemark(object obj)
        {
            return true;
        }

        public void ExecRemark(object obj)
        {
            // The row is found by room number and the dialog is filled with the order's current
            // remark. After the modal dialog closes, the remark is written back only when its
            // RemarkMV reports that it was not cancelled.
            string roomnum = obj.ToString();
            CTUCheckIn item = CheckInList.FirstOrDefault(x => x.TrRoom.RoomNo == roomnum);
            if (item != null)
            {
                CheckIn.ChildWindow.Remark remark = new CheckIn.ChildWindow.Remark(item.TuOrder.Remark);
                remark.Owner = Application.Current.MainWindow;
                remark.ShowDialog();
                CheckIn.ChildWindow.RemarkMV remarkMV = remark.DataContext as CheckIn.ChildWindow.RemarkMV;
                if (remarkMV != null)
                {
                    if (!remarkMV.Cancel)
                    {
                        item.TuOrder.Remark = remarkMV.Txtremark;
                    }
                }
            }
        }
        #endregion

        #region OTA单号
        public DelegateCommand<object> OTAOrderNoCommand
        {
            get { return new DelegateCommand<object>(ExecOTANo, CanExecOTANo); }
        }

        private bool CanExecOTANo(object obj)
        {
            return true;
        }

        public void ExecOTANo(object obj)
        {
            string roomnum = obj.ToString();
            CTUCheckIn item = CheckInList.FirstOrDefault(x => x.TrRoom.RoomNo == roomnum);
            if (item != null)
            {
                // The OTA dialog reports its result through a RemarkMV as well. The entered text
                // goes into ThirdOrderNo only when not cancelled. A room number with no matching
                // row does nothing.
                CheckIn.ChildWindow.OTAOrderNo orderno = new CheckIn.ChildWindow.OTAOrderNo(item.TuOrder.ThirdOrderNo,isThirdReserver);
                orderno.ShowDialog();
                CheckIn.ChildWindow.RemarkMV remarkMV = orderno.DataContext as CheckIn.ChildWindow.RemarkMV;
                if (remarkMV != null)
                {
                    if (!remarkMV.Cancel)
                    {
                        item.TuOrder.ThirdOrderNo = remarkMV.Txtremark;
                    }
                }
            }
        }
        #endregion

        #region 会员登记
        /// <summary>
        /// 会员登记
        /// </summary>
        public DelegateCommand RegisteredMemberCommand
        {
            get
            {
                return new DelegateCommand(RegisteredMember);
            }
        }

        private void RegisteredMember()
        {
            try
            {
                // The timer is stopped while the modal registration window is open. It is rebuilt
                // afterwards only when _isAuto is set and _dllName is not empty.
                StopTimerBeforeClosed();
                AddMemberManagerView NewMemberManage = new AddMemberManagerView();
                if (MainGuest != null)
                {
                    // The registration form is filled in from the main guest: name, certificate,
                    // mobile, sex, birthday, region and address.
                    ALMERO.SvcModel.Member.MemberModel memverModel = new ALMERO.SvcModel.Member.MemberModel();
                    memverModel.Name = MainGuest.Name;
                    memverModel.CertNo = MainGuest.CertNo;
                    memverModel.Tel = MainGuest.Mobile;
                    memverModel.Sex = MainGuest.Sex;
                    memverModel.Birthday = MainGuest.Birthday;
                    memverModel.Regions = MainGuest.Regions;
                    memverModel.Address = MainGuest.Address;
                    NewMemberManage.InitData(memverModel, false);
                }
                NewMemberManage.Owner = Application.Current.MainWindow;
                NewMemberManage.ShowDialog();
                if (_isAuto && !string.IsNullOrEmpty(_dllName))
                {
                    GenerateTimer();
                }

                if (NewMemberManage.IsRegisteredSuccess)
                {
                    ALMERO.SvcModel.Member.MemberModel member = NewMemberManage._VM.Member;

                    // A successful registration changes the form only when the new member has a
                    // card number and a member with that card exists in the current hotel. The
                    // first search result is used.
                    if (!string.IsNullOrWhiteSpace(member.CardNo))
                    {
                        TUMember member1 = ServiceConnect.UserConnect.SearchUMember(new TUMember  { HotelCode = ((THUser)User.GetUser()).HotelCode , CardNo= member.CardNo}).FirstOrDefault();

                        if (member1 != null)
                        {
                            // The new member becomes the selected customer: AccNo is the customer
                            // code, which CtorCheckInList later writes into MemberAccNo, and the
                            // card number is stored as CustormerOther.
                            CheckInCustomer data = new CheckInCustomer();
                            data.CustomerType = "1";
                            data.MemberType = member1.MemberType;
                            data.CardType = member.TypeName;
                            data.CustormerName = member.Name;
                            data.CustomerCode = member1.AccNo;
                            data.CustormerOther = member1.CardNo;
                            data.ArchivesNo = member1.ArchivesNo;
                            data.Mobile = member1.Tel;
                            data.HotelName = User.GetHotel().Name;
                            SelectedCustomer = data;
                            if (!string.IsNullOrEmpty(member1.Salesman))
                            {
                                // The salesman's display name and id are set only when the member
                                // has a salesman and that user can be found. Otherwise the current
                                // salesman is kept.
                                var salemodel = ServiceConnect.WareHouseConnect.SearchHUser(new THUser { UserId = member1.Salesman }).FirstOrDefault();
                                if (salemodel != null)
                                {
                                    Salesman = salemodel.Name;
                                    SalesmanId = member1.Salesman;
                                }
                            }
                            // The guest source is switched to member, then the same reset order
                            // used when clearing the customer is followed, so the prices are
                            // recalculated for the member.
                            GuestSource = Common.Constants.KYHY;
                            InitRoomPirceCode();//初始化房价体系
                            ResetCheckinStand();//重设通用价
                            ResetOuttime();//重置离店时间
                            foreach (CTUCheckIn senventy in CheckInList)
                            {
                                //重置房价方案和房间单价
                                ResetRoomPrice(senventy, false);
                            }
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region 属性
        public Visibility IsAutoReader
        {
            get { return _IsAutoReader; }
            set
            {
                _IsAutoReader = value;
                RaisePropertyChanged("IsAutoReader");
            }
        }

        public string Salesman
        {
            get { return _Salesman; }
            set
            {
                _Salesman = value;
                RaisePropertyChanged("Salesman");
            }
        }

        public bool CanFree
        {
            get
            {
                // The getter sets _canFree to true on every read while the current user has
                // permission TSQX0052. A false written through the setter is then ignored for such
                // users.
                if (User.VerifyRolePerm(Constants.TSQX0052))
                {
                    _canFree = true;
                }
                return _canFree;
            }
            set
            {
                _canFree = value;
                RaisePropertyChanged("CanFree");
            }
        }

        /// <summary>
        /// Changes to IsEnable raise no property-changed notification, so bound controls do not
        /// update when it is set.
        /// </summary>
        public bool IsEnable
        {
            get { return _isEnable; }
            set { _isEnable = value; }
        }

        public int SelectedCheckInIndex
        {
            get { return _SelectedCheckInIndex; }
            set
            {
                _SelectedCheckInIndex = value;
                // Index 1, team check-in, hides the Ali credit option, and every other index shows
                // it. InitBatchCheckIn runs after the notification, with the new index.
                if (_SelectedCheckInIndex == 1)
                {
                    AliCreditInVisibility = Visibility.Collapsed;
                }
                else
                {
                    AliCreditInVisibility = Visibility.Visible;
                }
                RaisePropertyChanged("SelectedCheckInIndex");
                InitBatchCheckIn(_SelectedCheckInIndex);
            }
        }

        public Visibility AliCreditInVisibility
        {
            get { return _AliCreditInVisibility; }
            set
            {
                _AliCreditInVisibility = value;
                RaisePropertyChanged("AliCreditInVisibility");
            }
        }

        public TUGuest MainGuest
        {
            // The getter is lazy and never returns null: a null field is replaced with a new
            // TUGuest on read, and no notification is raised for it.
            get { return _MainGuest ?? (_MainGuest = new TUGuest()); }
            set
            {
                _MainGuest = value;
                RaisePropertyChanged("MainGuest");
            }
        }

        public BitmapImage IdImage
        {
            get { return idImage; }
            set
            {
                idImage = value;
                RaisePropertyChanged("IdImage");
            }
        }

        public ObservableCollection<CertModel> CertTypeList
        {
            get
            {
                // The list is built once, on first read, from GetCertModelList: SecondValue
                // becomes CertType and Name becomes CertName. A list assigned through the setter
                // replaces it without being rebuilt.
                if (_CertTypeList == null)
                {
                    _CertTypeList = new ObservableCollection<CertModel>();
                    foreach (THSysConstant constant in GetCertModelList())
                    {
                        CertModel cert = new CertModel();
                        cert.CertType = constant.SecondValue;
                        cert.CertName = constant.Name;
                        _CertTypeList.Add(cert);
                    }
                }
                return _CertTypeList;
            }
            set
            {
                _CertTypeList = value;
                RaisePropertyChanged("CertTypeList");
            }
        }
        #endregion
    }
}

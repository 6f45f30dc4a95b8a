/*
 * Builds the list of rooms to check into from the room picker and runs the multi-room check-in on
 * a BackgroundWorker. SetNewCheckInList merges picked rooms into CheckInList, gives the main guest
 * to the first room in room-number order, and reprices every room. ExecAllCheckIn starts the
 * worker, which calls CheckIn. CheckIn assembles the request, calls the single or batch service
 * endpoint, then refreshes room states and runs printing, deposit, card making and breakfast cards
 * before asking the window to close. UI state is changed through the dispatcher because that work
 * runs off the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Common;
using Common.ViewModelBase;
using CheckIn.ChildWindow;
using Microsoft.Practices.Prism.Commands;
using MELREVIO.Client.Services;
using MELREVIO.Server.Common;
using Constants = Common.Constants;
using MELREVIO.Server.Models.Response;
using MELREVIO.Server.Models.User;
using System.Windows;
using Common.Event;
using Model.UserModels;
using MELREVIO.Shared.Utils;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using GalaSoft.MvvmLight.Messaging;
using PrintDocument;

namespace CheckIn.ViewModel
{
    public partial class CheckInNewVM : BaseViewModel
    {
        #region  [关联选房]
        /// <summary>
        /// 设置入住房间的数据
        /// </summary>
        /// <param name="roomList"></param>
        private void SetNewCheckInList(ObservableCollection<RoomClient> roomList)
        {
            // An empty selection leaves CheckInList and its guest binding untouched.
            if (roomList.Count == 0)
                return;

            var newList = new ObservableCollection<CTUCheckIn>();

            foreach (var item in roomList)
            {
                // Each picked room becomes a new entry built with the shared _isAuto flag; guest
                // and price data are filled in later by the loop at the end.
                var checkin = new CTUCheckIn(_isAuto)
                {
                    TrRoom = item.Room,
                    RoomTypeName = item.RoomType
                };

                // Duplicates are checked only against rooms already in CheckInList, not against
                // other rooms in this same batch; a repeat gets a message and is skipped.
                if (CheckInList.Where(p => p.TrRoom.RoomNo == checkin.TrRoom.RoomNo).Count() >= 1)
                {
                    CustomShowMessage.ShowMessage(null,
                        new EventHandlerArgs { Message = checkin.TrRoom.RoomNo + "号房间当次已选" });
                    continue;
                }

                newList.Add(checkin);
            }

            // If every picked room was already listed, nothing changes, so the existing main-guest
            // binding is kept.
            if (newList.Count == 0)
                return;

            //先解除绑定,否则在一起的话只选几间房,修改任意一间,客人信息会被改掉
            if (CheckInList.Count > 0)
                CheckInList[0].TuGest = new TUGuest();

            // Sorting by RoomNo compares strings, so "1001" comes before "201"; whichever room
            // ends up first receives MainGuest on the next line.
            CheckInList = CheckInList.Union(newList).OrderBy(x => x.TrRoom.RoomNo).ToObservableCollection();
            CheckInList[0].TuGest = MainGuest;
            if (CheckInList.Any())
            {
                for (int i = 0; i < CheckInList.Count; i++)
                {
                    // The index i is passed along with the room number, so this runs after sorting
                    // to keep each lookup matched to the room's final position.
                    GetGuestInofobyPolice(CheckInList[i].TrRoom.RoomNo, i);
                    ResetRoomPrice(CheckInList[i], false);
                }

            }
        }

        /// <summary>
        /// Handles the picker window's return event; it quietly does nothing if the sender or its
        /// DataContext is not the expected type.
        /// </summary>
        private void SelectRoomBy2Way_ReturnSelect(object sender, EventArgs e)
        {
            var window = sender as SelectRoomBy2Way;

            if (window == null)
                return;

            var context = window.DataContext as SelectRoom2WayVM;

            if (context == null)
                return;
           
            // Each group in ShowRoom2WayList holds its own RoomList, and these are flattened into
            // one list so the rooms from all groups are added together.
            var exten = context.ShowRoom2WayList.ToList();

            var selectRoom = new List<RoomClient>();

            foreach (var item in exten)
                selectRoom.AddRange(item.RoomList);

            if (selectRoom.Count == 0)
                return;

            SetNewCheckInList(selectRoom.ToObservableCollection());
        }

        private bool CanExecSelectRoom()
        {
            return true;
        }
        #endregion

        #region 点击EventBox中的移除按钮(后台）
        /// <summary>
        /// 点击EventBox后台方法
        /// </summary>
        public DelegateCommand<object> SelectEventCommand
        {
            get
            {
                // A new command object is created on every read of the property; it can always
                // execute.
                return new DelegateCommand<object>(ExecSelectEventCommand, CanExecSelectEventCommand);
            }
        }

        private void ExecSelectEventCommand(object obj)
        {
            // obj carries the room number of the entry whose remove button was clicked, and it is
            // matched against TrRoom.RoomNo.
            string roomnum = obj.ToString();
           CTUCheckIn TR = CheckInList.FirstOrDefault(x =>x.TrRoom.RoomNo == roomnum);
            // Rooms whose price plan equals Constants.FJFASGFJ keep their current price; any other
            // plan is repriced.
            if (TR.RoomPricePlan != Constants.FJFASGFJ)
            {
                //刷新价格
                ResetRoomPrice(TR,false);
            }
        }

        private bool CanExecSelectEventCommand(object obj)
        {
            return true;
        }
        #endregion

        #region 多房入住
        /// <summary>
        /// 全部入住命令
        /// </summary>
        public DelegateCommand AllCheckInCommand
        {
            get
            {
                return new DelegateCommand(ExecAllCheckIn, CanExecAllCheckIn);
            }
        }
        /// <summary>
        /// 执行入住操作
        /// </summary>
        private void ExecAllCheckIn()
        {
            // Busy is turned on and the button is disabled before the worker starts, so a second
            // click cannot start a parallel check-in.
            this.IsBusy = true;
            this.IsCheckInEnable = false;
            // A fresh worker is used for each run, and its handlers are detached again in the
            // completion callback.
            System.ComponentModel.BackgroundWorker bgWorker = new System.ComponentModel.BackgroundWorker();
            bgWorker.DoWork += OnBackgroundWorkerDoWorkCheckIn;
            bgWorker.RunWorkerCompleted += OnBackgroundWorkerRunWorkerCompletedCheckIn;
            bgWorker.RunWorkerAsync();

        }
        /// <summary>
        /// 判断是否可以执行
        /// </summary>
        /// <returns>返回值</returns>
        private bool CanExecAllCheckIn()
        {
            return true;
        }

        /// <summary>
        /// Runs on the UI thread. Exceptions that CheckIn does not catch itself, such as the one
        /// rethrown by ReFreshLastTimeDestine, reach this method through e.Error. On success the
        /// button stays disabled because the window is closed.
        /// </summary>
        private void OnBackgroundWorkerRunWorkerCompletedCheckIn(object sender, RunWorkerCompletedEventArgs e)
        {
            (sender as BackgroundWorker).DoWork -= OnBackgroundWorkerDoWorkCheckIn;
            (sender as BackgroundWorker).RunWorkerCompleted -= OnBackgroundWorkerRunWorkerCompletedCheckIn;
            this.IsBusy = false;
            if (e.Error != null)
            {
                // A failure in the background check-in is shown here on the completion
                // callback, after the busy state has been cleared, and the buttons are turned back on.
                this.IsCheckInEnable = true;
                this.IsSpecifiedCheckInEnable = true;
                CustomShowMessage.ShowMessage(null,
                        new EventHandlerArgs { Message = e.Error.Message });
            }

        }

        /// <summary>
        /// Runs on the worker thread. StopTimer is called after CheckIn returns, whether the
        /// check-in succeeded or returned early.
        /// </summary>
        private void OnBackgroundWorkerDoWorkCheckIn(object sender, DoWorkEventArgs e)
        {
            this.BusyContent = "亲，拼命办理入住中，请稍候......";
            CheckIn(true);
            StopTimer();
        }

        /// <summary>
        /// 入住操作
        /// </summary>
        private void CheckIn(bool isAllCheckIn)
        {

            // These four values start empty and are filled through ref by
            // CtorTeamReserveReserveRoomCheckInTypeModel before the service call.
            TUTeam tuTeam = new TUTeam();

            TUReserve tuReserve = new TUReserve();

            List<TUReserveRoom> reserveRoomList = new List<TUReserveRoom>();

            List<TUCheckIn> checkInList = new List<TUCheckIn>();

            CheckIntype checkIntype = CheckIntype.通用入住;

            // Every early return re-enables both check-in buttons through the dispatcher, because
            // this method runs off the UI thread.
            if (CheckInList.Count == 0)
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    this.IsCheckInEnable = true;
                    this.IsSpecifiedCheckInEnable = true;
                    CustomShowMessage.ShowMessage(null,
                            new EventHandlerArgs { Message = "至少选择一间房入住" });

                }));

                return;
            }

            CtorTeamReserveReserveRoomCheckInTypeModel(ref tuTeam, ref tuReserve, ref  reserveRoomList, ref checkIntype);

            // isAllCheckIn is true when called from the all-rooms command. A null result stops the
            // check-in with only the buttons re-enabled, and this method shows no message of its
            // own.
            var tempCheckInList = CtorCheckInList(isAllCheckIn);

            if (tempCheckInList != null)
            {

                // 预约入住的，如果存在可预约入住的房间， 那么取消非可入住的房间(IsYDEditable为false是脏房)
                if (IsDestineCheckIn && tempCheckInList.Count > 0)
                {
                    // For a reservation check-in, rooms with IsYDEditable false are treated as
                    // dirty. If every room is dirty, nothing is checked in.
                    if (!tempCheckInList.Any(x => x.IsYDEditable))
                    {
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            this.IsCheckInEnable = true;
                            this.IsSpecifiedCheckInEnable = true;
                            CustomShowMessage.ShowMessage(null,
                                    new EventHandlerArgs { Message = "所有房间都是脏房,不允许入住" });
                        }));
                        return;
                    }

                    // In a mixed list, the dirty rooms are dropped and only the editable ones
                    // continue. The filtered tempCheckInList is also what the later refresh,
                    // printing and card steps use.
                    if (!tempCheckInList.All(x => x.IsYDEditable))
                    {
                        tempCheckInList = tempCheckInList.Where(x => x.IsYDEditable).ToList();
                    }
                }



                // Only order, guest, companions, room and price list are copied into the service
                // model; other view fields are not sent.
                tempCheckInList.ForEach(x =>
                {
                    checkInList.Add(new TUCheckIn
                    {
                        TuOrder = x.TuOrder,
                        TuGest = x.TuGest,
                        Tutogethers = x.Tutogethers,
                        TrRoom = x.TrRoom,
                        ThLiveOrderPriceList = x.ThLiveOrderPriceList
                    });
                });
            }
            else
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    this.IsCheckInEnable = true;
                    this.IsSpecifiedCheckInEnable = true;
                }));
                return;
            }

            // If DataCheck fails, nothing is sent and the buttons are re-enabled.
            if (!DataCheck(checkInList))
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    this.IsCheckInEnable = true;
                    this.IsSpecifiedCheckInEnable = true;
                }));
                return;
            }

            StopTimerBeforeClosed();

            bool isZZYE = false;

            //只有住一间房且是支付宝信用住
            if (checkInList.Count == 1 && this.SelectedCheckInIndex == 0 && this.AliCreditInVisibility == Visibility.Visible)
            {
                // The credit check runs only for exactly one room, with the first check-in option
                // selected and the credit panel visible. A true result marks that single order
                // with OrderType "6".
                isZZYE = CreditInVerification(checkInList.First().TuOrder, checkInList.First().TuGest);
            }

            if (isZZYE)
            {
                checkInList[0].TuOrder.OrderType = "6";
            }

            var response = new CheckInResponse();
            try
            {
                // The voucher Type is 1 when IsBreakFast is set and 0 otherwise, with a zero
                // price. When IsBreakFast is set, the breakfast-card printing below is skipped.
                var bf = new TUBreakfastVoucher
                             {
                                 Type = this.IsBreakFast ? 1 : 0,
                                 Price = default(decimal)
                             };
                // Batch mode switches to CheckInNew2Batch, which also receives NeedJoinOrderInfo;
                // all other arguments are the same.
                if (!IsBatchBookingOrCheckIn())
                {
                    response = ServiceConnect.UserConnect.CheckInNew(checkIntype, tuReserve, tuTeam, reserveRoomList,
                                                                     checkInList, bf);
                }
                else
                {
                    response = ServiceConnect.UserConnect.CheckInNew2Batch(checkIntype, tuReserve, tuTeam, reserveRoomList,
                                                                     checkInList, bf, this.NeedJoinOrderInfo);
                }
            }
            catch (Exception e)
            {
                // A service exception ends the check-in here with its message shown. No room
                // refresh or printing runs.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    this.IsCheckInEnable = true;
                    this.IsSpecifiedCheckInEnable = true;
                    CustomShowMessage.ShowMessage(null,
                            new EventHandlerArgs { Message = e.Message });
                }));
         
                return;
            }


            if (response.IsSuccess)
            {
                // Everything from here on runs after the server has accepted the check-in. An
                // exception in these steps leaves the check-in done but skips the remaining steps,
                // and it is shown by the completion callback.
                UploadJiangXiPublic(checkInList);//JiangXi公安接口
                Application.Current.Dispatcher.Invoke(new Action(() =>
                      CustomShowMessage.ShowMessage(null,
                            new EventHandlerArgs { Message = response.Result })
                                                                     ));
                StopTimerBeforeClosed();
                StopTimer();
                var needRefreshRoomList = new List<string>();
                // The codes of the rooms just checked in are seeded into the refresh list.
                // ReFreshLastTimeDestine may then add one more code to the same list.
                var ckRoomCodes =
                    tempCheckInList.Select(cc => cc.TrRoom.RoomCode).ToList();

                needRefreshRoomList.AddRange(ckRoomCodes);
                ReFreshLastTimeDestine(needRefreshRoomList, ckRoomCodes);
                MessageEx.RefreshRoomStateEx(needRefreshRoomList);

                Application.Current.Dispatcher.Invoke(new Action(() => this.BusyContent = "亲，正在打印入住单，请稍候......"));
                // The post-check-in steps run one after another: print, deposit, then room card.
                // The busy text is updated through the dispatcher before each step.
                PrintVoucher(response, tuTeam, tempCheckInList);

                Application.Current.Dispatcher.Invoke(new Action(() => this.BusyContent = "亲，正在计算押金金额，请稍候......"));
                PayDeposit(tempCheckInList, response, isZZYE);

                Application.Current.Dispatcher.Invoke(new Action(() => this.BusyContent = "亲，正在制作房卡，请稍候......"));
                MakeCard(tempCheckInList, response);


                // The scan stops at the first room whose Breakfast parses to a value above zero.
                bool HasBreakFast = false;//看看有没有入住有多少
                foreach(var item in tempCheckInList)
                {
                    if(!string.IsNullOrWhiteSpace(item.TuOrder.Breakfast)
                        && Convert.ToInt32(item.TuOrder.Breakfast) > 0)
                    {
                        HasBreakFast = true;
                        break;
                    }
                }

                if (!IsBreakFast && HasBreakFast)
                {
                    // One card is printed per breakfast, per room, per night, starting tomorrow.
                    // For example, DayNum 2 and one room with Breakfast "2" gives four cards: two
                    // dated tomorrow and two dated the day after.
                    for (int j = 1;j <= DayNum; j++)
                    {
                        for (int i = 0 ; i < tempCheckInList.Count() ; i++)
                        {
                            for (int k = 0; k < Convert.ToInt32(tempCheckInList[i].TuOrder.Breakfast) ; k++)
                            {
                                // The order number is taken by position, so this depends on
                                // response.OrderNoList being in the same order as tempCheckInList.
                                string id = response.OrderNoList[i];
                                string hotelcode = User.GetHotel().HotelCode;
                                DateTime userDate = DateTime.Now.AddDays(j);

                                PrintBreakFast(id, hotelcode, userDate.Date);
                            }
                        }
                    }
                    
                }




                // The window is closed by message only after every post-check-in step has
                // finished.
                Application.Current.Dispatcher.Invoke(new Action(() => Messenger.Default.Send<string, CheckInNew>("Close")));
                    
            }
            else
            {
                // On a rejected check-in the buttons come back and the server's Result text is
                // shown.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    this.IsCheckInEnable = true;
                    this.IsSpecifiedCheckInEnable = true;
                    CustomShowMessage.ShowMessage(null,
                            new EventHandlerArgs { Message = response.Result });
                }));

                // A non-empty ThridResult is shown as a second message, and the window is then
                // closed even though the check-in failed.
                if (!string.IsNullOrWhiteSpace(response.ThridResult))
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        CustomShowMessage.ShowMessage(null,
                                                      new EventHandlerArgs { Message = response.ThridResult });
                        Messenger.Default.Send<string, CheckInNew>("Close");
                    }));
                }
            }
        }

        /// <summary>
        /// 拆房间后，还原为原房态
        /// </summary>
        /// <param name="needRefreshRooms"></param>
        /// <param name="ckRoomCodes"></param>
        private void ReFreshLastTimeDestine(List<string> needRefreshRooms, List<string> ckRoomCodes)
        {
            // Adds to needRefreshRooms at most one extra room code: the single reserved room left
            // unchecked-in, or the joined single-room order. Any error is rethrown with a prefixed
            // message, and the original stack trace is not kept.
            try
            {
                var isBatch = IsBatchBookingOrCheckIn();
                //预约入住的时候,如果拆房.将未入住的房改为为预约状态
                if (IsDestineCheckIn)
                {
                    // Team reservations add nothing.
                    if (_ReserveModel.Isgroup == (short?)orderType.团队) return;//团队的也不管
                    var orderNo = _ReserveModel.OrderNo;
                    var mainRelatedNo = _ReserveModel.MainRelatedNo;
                    if (isBatch)
                    {
                        // A batch reservation must have a MainRelatedNo, because the reserved
                        // rooms are looked up by it.
                        if (string.IsNullOrEmpty(mainRelatedNo))
                        {
                            throw new Exception(orderNo + "该预订单多批次主关联订单号为空");
                        }
                        var mRNo = mainRelatedNo;
                        // The reserved rooms are fetched from the server by MainRelatedNo, and
                        // those without a room code are dropped.
                        var tmpTyAssignRooms = ServiceConnect.UserConnect.SelectDestineRoom(new TUReserve { MainRelatedNo = mRNo }).ToList();
                        if (tmpTyAssignRooms.Any())
                        {
                            var roomCodes = tmpTyAssignRooms.Where(m => !string.IsNullOrEmpty(m._ReserveRoom.RoomCode)).Select(x => x._ReserveRoom.RoomCode).ToList();
                            if (roomCodes.Any())
                            {
                                var curCkRooms = roomCodes.Except(ckRoomCodes).ToList();
                                // A room is added only when exactly one reserved room remains. For
                                // example, reserved A, B, C with A and B checked in adds C;
                                // checking in only A leaves B and C, so nothing is added.
                                if (curCkRooms.Count == 1)
                                {
                                    needRefreshRooms.Add(curCkRooms[0]);
                                }
                            }
                        }
                    }
                    else
                    {
                        // For a non-batch reservation, the local ReserveRoomListModel is used
                        // instead, keeping rows with State "2" that have a room code. The same
                        // exactly-one rule then applies.
                        var allRooms = ReserveRoomListModel.Where(x => x.State == "2")
                                                           .Where(x => !string.IsNullOrEmpty(x.RoomCode)).
                            Select(x => x.RoomCode).ToList();

                        if (allRooms.Any())
                        {
                            var curCkRooms = allRooms.Except(ckRoomCodes).ToList();
                            if (curCkRooms.Count == 1)
                            {
                                needRefreshRooms.Add(curCkRooms[0]);
                            }
                        }

                    }
                }
                else if (isBatch)
                {
                    // Outside a reservation check-in, a batch only adds the joined order's
                    // RoomCode when that order's Mark is "单间".
                    if (NeedJoinOrderInfo != null && NeedJoinOrderInfo.OrderInfor != null && NeedJoinOrderInfo.OrderInfor.Mark == "单间")
                    {
                        needRefreshRooms.Add(NeedJoinOrderInfo.OrderInfor.RoomCode);

                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception("刷新上一间房房态出错:" + e.Message);
            }
        }


        /// <summary>
        /// 打印早餐卡
        /// </summary>
        private void PrintBreakFast(string id,string hotelCode,DateTime userDate)
        {
             var printModel = new BreakFastPrintMode();

             // The print data is fetched by order number and hotel code. UserDate is then set to
             // the date the card is valid for, as computed by the caller.
             printModel = ServiceConnect.HotelConnect.GetBreakFastDataSource(id, null, hotelCode);
             printModel.UserDate = userDate;
            // Printing is marshalled to the UI thread, and Invoke blocks the worker until each
            // card has been sent.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                CommonPrintNew.Print<BreakFastPrintMode>(printModel, null);
            }));
        }

        #endregion
    }
}

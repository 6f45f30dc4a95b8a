/*
 * Backs the window that extends the stay of the rooms in a linked order. The constructor loads the
 * related orders, skips meeting orders, and wraps each one in a ProlongLivedModel row that starts
 * at one extra day past its due checkout. A change handler keeps each row's day count and new date
 * in step. InitYDList fetches reservations for those rooms in the background into YDList, and the
 * save path reads them to warn about conflicts. ExceProlive runs SaveProliveNew on a
 * BackgroundWorker, which validates, confirms, saves through the server, opens the deposit and
 * door-lock windows, then sends the window a Close message.
 */
using Common;
using Common.Event;
using Common.ShowWindow;
using Common.ViewModelBase;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Shared.Utils;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using Model;
using Model.HotelModels;
using Model.RoomModels;
using Model.UserModels;
using Reception;
using Reception.AccountsProcessView;
using RoomManager.Bussiness;
using RoomManager.ChildWindow;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;

namespace RoomManager.ViewModel
{
    public class ProlongLivedViewModel : BaseViewModel, INotifyPropertyChanged
    {

        #region 变量

        /// <summary>
        /// 是否编辑天数
        /// </summary>
        private bool _isEditDay = false;
        /// <summary>
        /// False while the reservation list for the rooms is loading and true once it has arrived.
        /// </summary>
        private bool _IsVis2LoadData = false;
        private bool _IsBusy = false;
        private string _BusyContent;

        private AccountsOrder _accountsOrders;
        /// <summary>
        /// Stays collapsed unless the constructor finds more than one order, so batch editing only
        /// appears for two or more rooms.
        /// </summary>
        private Visibility _BatchVis = Visibility.Collapsed;
        private ObservableCollection<ProlongLivedModel> _uorderlist;
        private ProlongLivedModel _selectuorderitem;
        private RoomMaxStateModel _maxstatemodel;

        #endregion

        #region 构造函数
        public ProlongLivedViewModel(RoomMaxStateModel _maxmodel)
        {
            // The model must be set before the query below, which reads its order number, and
            // before InitYDList, which reads its hotel code.
            _MaxStateModel = _maxmodel;
            _uOrderList = new ObservableCollection<ProlongLivedModel>();

            // Orders with IsMeeting equal to 1 are dropped, so they get no row and take no part in
            // the reservation lookup either.
            var orders = ServiceConnect.UserConnect.SearchAllOrderRela(new TUOrder { OrderNo = _MaxStateModel._order_no, InState1 = "3" }) //联房订单
                         .Where(x => ((TUOrder)x.UOrder).IsMeeting != 1).ToObservableCollection();

            foreach (var item in orders)
            {
                // Each row starts unchecked with one extra day, and its new date is the due
                // checkout plus one day, so count and date agree from the start.
                ProlongLivedModel _uorder = new ProlongLivedModel
                {
                    _IsChecked = false,
                    _UOrderRela = item,
                    _PLiveCount = 1,
                    _PLiveDate = Convert.ToDateTime(((TUOrder)item.UOrder).DueCheckOutTime).AddDays(1),
                };
                // Subscribing before the row is added means every later edit of that row's count
                // or date goes through the sync handler.
                _uorder.PropertyChanged += TuOrder_PropertyChanged;
                _uOrderList.Add(_uorder);
            }
            if (_uOrderList.Count > 0)
            {
                // The first row is selected whenever any row exists. A list with no rows leaves
                // the selection null.
                _SelectUOrderItem = _uOrderList[0];
                if (_uOrderList.Count > 1)
                {
                    BatchVis = Visibility.Visible;
                }
            }

            // Gets the same filtered orders as the rows, so reservations are looked up only for
            // rooms that can be extended.
            InitYDList(orders);
        }



        /// <summary>
        /// Keeps a row's day count and new date in step. Setting one property from here raises the
        /// event for the other one. The shared _isEditDay flag marks that second event so it only
        /// clears the flag and does nothing else. For example, setting the count to 3 sets the flag
        /// and sets the date to due checkout plus 3 days. The date event that follows sees the
        /// flag, clears it and stops, so the two properties do not keep updating each other.
        /// </summary>
        private void TuOrder_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var item = sender as ProlongLivedModel;
            switch (e.PropertyName)
            {
                case "_PLiveCount":
                    if (_isEditDay)
                    {
                        _isEditDay = false;
                    }
                    else
                    {
                        _isEditDay = true;
                        // With no date on the row, a count change leaves the date empty.
                        if (!item._PLiveDate.HasValue)
                        {
                            return;
                        }
                        // The date is built from the due checkout and not from the old date, so a
                        // count of 2 always means due checkout plus exactly 2 days.
                        item._PLiveDate = ((TUOrder)item._UOrderRela.UOrder).DueCheckOutTime.Value.AddDays(item._PLiveCount);
                    }

                    break;
                case "_PLiveDate":
                    if (_isEditDay)
                    {
                        _isEditDay = false;
                    }
                    else
                    {
                        // A cleared date leaves the row as it is until a new date is entered.
                        if (!item._PLiveDate.HasValue)
                        {
                            break;
                        }
                        _isEditDay = true;

                        // A date earlier than the current moment is replaced by this time tomorrow
                        // after the message. The count is then taken from the gap to the due
                        // checkout.
                        if (item._PLiveDate.Value < DateTime.Now)
                        {
                            CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "续住时间不能小于当前时间" });
                            item._PLiveDate = DateTime.Now.AddDays(1);
                            // TimeSpan.Days drops the partial day. A due checkout at 12:00 on day
                            // 1 and a new date at 10:00 on day 4 give 2 days 22 hours, so the
                            // count becomes 2.
                            var days = (item._PLiveDate.Value - ((TUOrder)item._UOrderRela.UOrder).DueCheckOutTime.Value).Days;
                            item._PLiveCount = days;
                        }
                        else
                        {
                            var days = (item._PLiveDate.Value - ((TUOrder)item._UOrderRela.UOrder).DueCheckOutTime.Value).Days;
                            // Clearing the flag here means that, if assigning an unchanged count
                            // raises no event, the next user edit is not swallowed by a flag that
                            // is still set.
                            if (days == item._PLiveCount)
                            {
                                _isEditDay = false;
                            }
                            item._PLiveCount = days;
                        }

                    }
                    break;
            }
        }
        #endregion

        #region 方法
        /// <summary>
        /// Sets the same count on every row, checked or not. Each assignment goes through the sync
        /// handler, so every row's date moves to its own due checkout plus the given days.
        /// </summary>
        public void BatchTuOrder(int days)
        {
            foreach (var item in _uOrderList)
            {
                item._PLiveCount = days;
            }
        }

        #endregion

        #region 属性
        public bool IsVis2LoadData
        {

            get
            {
                return _IsVis2LoadData;
            }
            set
            {
                _IsVis2LoadData = value;
                RaisePropertyChanged("IsVis2LoadData");
            }
        }
        /// <summary>
        /// Fills YDList with reservations for the order rooms. With no orders it returns and YDList
        /// stays unset. A save then stops at the empty-selection check before YDList is read.
        /// </summary>
        private void InitYDList(ObservableCollection<OrderRelaModel> orders)
        {
            try
            {
                if (!orders.Any())
                {
                    return;
                }
                // Blank room codes are filtered out. The query is lazy and runs again inside the
                // background delegate.
                var strRoomCode = orders.Select(x => ((TUOrder)x.UOrder).RoomCode).Where(code => !string.IsNullOrWhiteSpace(code));
                if (strRoomCode.Any())
                {
                    IsBusy = true;
                    IsVis2LoadData = false;
                    // The first delegate does the lookup. The second one clears the busy state and
                    // marks the data as loaded once the lookup finishes.
                    new AsyncLoadData().LoadData(() =>
                    {
                        var roomCodes = "";
                        // Wraps each code in single quotes, doubles any quote inside it and adds a
                        // comma. The Substring call then drops the last comma, so codes A01 and
                        // B02 become 'A01','B02'. The list is never empty here, because of the Any
                        // check above.
                        strRoomCode.ToList().ForEach(str => roomCodes += "'" + str.Replace("'", "''") + "',");
                        roomCodes = roomCodes.Substring(0, roomCodes.Length - 1);

                        Hashtable htb = new Hashtable();
                        htb.Add("Hotelcode", _MaxStateModel._hotel_code);
                        htb.Add("RoomCodes", roomCodes);

                        // The rows are read later through the keys room_code, in_time and name.
                        YDList = ServiceConnect.RoomConnect.SearchDestine2Extend(htb);
                    }, () =>
                     {
                         IsBusy = false;
                         IsVis2LoadData = true;
                     });
                }
                else
                    YDList = new List<Hashtable>();
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        ///  续住预订房间提示
        /// </summary>
        /// <param name="uList"></param>
        /// <returns></returns>
        private string SetRoomExtendTips(List<ProlongLivedModel> uList)
        {

            try
            {
                StringBuilder strbs = new StringBuilder();
                // For each row, finds the reservations for the same room whose arrival day comes
                // before the extension day. Only the first match is reported. Extending to the
                // 10th conflicts with an arrival on the 9th but not with one on the 10th.
                uList.ToList().ForEach(item =>
                {
                    string strTip = "";
                    var roomcode = ((TUOrder)item._UOrderRela.UOrder).RoomCode;
                    DateTime? pLiveDate = item._PLiveDate;
                    // Reads .Value without a check, so every row passed in must have a date. A
                    // missing date ends up in the wrapping exception below.
                    var extendDate = pLiveDate.Value.Date;
                    var htable = YDList.Where(x => x["room_code"].ToString() == roomcode && Convert.ToDateTime(x["in_time"]).Date < extendDate).ToList();//房间续住时间是否与预订时间冲突
                    if (htable.Any())
                    {
                        strTip = $"{item._UOrderRela.RoomNumber}房间 {Convert.ToDateTime(htable[0]["in_time"]).ToShortDateString()} 已被 {htable[0]["name"]} 预订";
                        strbs.AppendLine(strTip);
                    }
                });

                // Returns one line per conflicting room, or an empty string when none conflict.
                // The caller uses the empty string to mean that no confirmation is needed.
                return strbs.ToString();
            }
            catch (Exception ex)
            {
                throw new Exception("拼接续住提醒报错：", ex);
            }
        }

        /// <summary>
        /// Runs on the BackgroundWorker thread, so every message box and window goes through the UI
        /// Dispatcher. Validation and confirmations all come before the server save, and any of
        /// them returns false with nothing saved. It returns true only after a successful save,
        /// deposit handling and the Close message.
        /// </summary>
        public bool SaveProliveNew()
        {
            string errmsg = string.Empty;
            var controller4CheckIn = new List<CheckInRoomPara>();
            // Only checked rows are extended. The selected row and unchecked rows are ignored.
            var selList = _uOrderList.Where(w => w._IsChecked == true).ToList();
            var doorLockInfoList = new List<DoorLockModel>();

            Dictionary<string, bool> messageTips = new Dictionary<string, bool>(); //是否继续续住提示
            List<ProliveOrder> proliveorder = new List<ProliveOrder>();

            ProliveOrder prolong;
            string operateresult = string.Empty;
            string thirdresult = string.Empty;
            List<ProliveOrder> lstOrders = proliveorder;
            var controller = new CheckInRoomPara();
            var lstRoomCode = new List<string>();//续住的房间列表
            #region 组织入住房间数据以及续住订单数据
            if (selList.Count() > 0)
            {
                var beforeDueOutDay = selList.Count(p => p._PLiveDate < DateTime.Now);
                // Stops when the order's stored Days plus the extra days add up to zero. For
                // example, Days 2 with a count of -2 would leave a stay of no length.
                var SameOutDay = selList.Count(p => ((TUOrder)p._UOrderRela.UOrder).Days + p._PLiveCount == 0);
                if (beforeDueOutDay > 0)
                {
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                      {
                          CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "续住时间不能小于当前时间" });
                      }));

                    return false;
                }
                if (SameOutDay > 0)
                {
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "续住日期必须大于入住日期" });
                    }));

                    return false;
                }
                //房间续住提示
                string tips = SetRoomExtendTips(selList);
                if (!string.IsNullOrEmpty(tips))
                {
                    bool? ret = false;

                    tips += "是否续住 ?";
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        ret = UMessageBox2Extend.Show(Constants.TOOLTIPTITLE, tips);
                    }));

                    if (ret != true)
                    {
                        return false;
                    }
                }

                // Builds two parallel entries per selected row. The CheckInRoomPara describes the
                // added period from the old due checkout to the new date for the availability
                // check. The ProliveOrder copies the order's fields together with the new days and
                // date for the save.
                foreach (var item in selList)
                {
                    int addDay = item._PLiveCount;

                    controller = new CheckInRoomPara();
                    controller.CheckinType = 2;
                    controller.Day = addDay;
                    controller.DestineSource = false;
                    controller.RoomTypeCode = ((TUOrder)item._UOrderRela.UOrder).RoomTypeCode;
                    controller.RoomCode = ((TUOrder)item._UOrderRela.UOrder).RoomCode;
                    controller.RoomNo = item._UOrderRela.RoomNumber;
                    controller.StartTime = ((TUOrder)item._UOrderRela.UOrder).DueCheckOutTime;
                    controller.EndTime = item._PLiveDate;
                    controller.DestineDay = 0;
                    controller4CheckIn.Add(controller);

                    prolong = new ProliveOrder
                    {
                        PliveDays = addDay,
                        Plivedate = item._PLiveDate,
                        Id = ((TUOrder)item._UOrderRela.UOrder).Id,
                        OrderNo = ((TUOrder)item._UOrderRela.UOrder).OrderNo,
                        Hotelcode = ((TUOrder)item._UOrderRela.UOrder).Hotelcode,
                        Name = item._UOrderRela.UOrder.Name,
                        Spell = ((TUOrder)item._UOrderRela.UOrder).Spell,
                        CredTypeCode = ((TUOrder)item._UOrderRela.UOrder).CredTypeCode,
                        CredNo = ((TUOrder)item._UOrderRela.UOrder).CredNo,
                        Email = ((TUOrder)item._UOrderRela.UOrder).Email,
                        RoomNo = item._UOrderRela.RoomNumber,
                        RoomCode = ((TUOrder)item._UOrderRela.UOrder).RoomCode,
                        RoomTypeCode = ((TUOrder)item._UOrderRela.UOrder).RoomTypeCode,
                        StandardType = ((TUOrder)item._UOrderRela.UOrder).StandardType,
                        Standard = ((TUOrder)item._UOrderRela.UOrder).Standard,
                        Price = ((TUOrder)item._UOrderRela.UOrder).Price,
                        MarketType = ((TUOrder)item._UOrderRela.UOrder).MarketType,
                        Channel = ((TUOrder)item._UOrderRela.UOrder).Channel,
                        CheckInTime = ((TUOrder)item._UOrderRela.UOrder).CheckInTime,
                        DueCheckOutTime = ((TUOrder)item._UOrderRela.UOrder).DueCheckOutTime,
                        Days = ((TUOrder)item._UOrderRela.UOrder).Days,
                        Secrecy = ((TUOrder)item._UOrderRela.UOrder).Secrecy,
                        Address = ((TUOrder)item._UOrderRela.UOrder).Address,
                        Others = ((TUOrder)item._UOrderRela.UOrder).Others,
                        IsHandPrice = ((TUOrder)item._UOrderRela.UOrder).IsHandPrice,
                        CallLevel = ((TUOrder)item._UOrderRela.UOrder).CallLevel,
                        AccountTo = ((TUOrder)item._UOrderRela.UOrder).AccountTo,
                        FreeTalk = ((TUOrder)item._UOrderRela.UOrder).FreeTalk,
                        CreateTime = ((TUOrder)item._UOrderRela.UOrder).CreateTime,
                        MemberAccNo = ((TUOrder)item._UOrderRela.UOrder).MemberAccNo,
                        UnitAccNo = ((TUOrder)item._UOrderRela.UOrder).UnitAccNo,
                        InClassNo = ((TUOrder)item._UOrderRela.UOrder).InClassNo,
                        InCreater = ((TUOrder)item._UOrderRela.UOrder).InCreater,
                        Salesman = ((TUOrder)item._UOrderRela.UOrder).Salesman,
                        InvoiceNo = ((TUOrder)item._UOrderRela.UOrder).InvoiceNo,
                        ParkNo = ((TUOrder)item._UOrderRela.UOrder).ParkNo,
                        NeedBreakfast = ((TUOrder)item._UOrderRela.UOrder).NeedBreakfast,
                        Breakfast = ((TUOrder)item._UOrderRela.UOrder).Breakfast,
                        Remark = ((TUOrder)item._UOrderRela.UOrder).Remark,
                        ActivityCode = ((TUOrder)item._UOrderRela.UOrder).ActivityCode,
                        GuaranteeNo = ((TUOrder)item._UOrderRela.UOrder).GuaranteeNo,
                        ArchivesNo = ((TUOrder)item._UOrderRela.UOrder).ArchivesNo,
                        MediCode = ((TUOrder)item._UOrderRela.UOrder).MediCode,
                        RoomManageState = ((TUOrder)item._UOrderRela.UOrder).RoomManageState,
                        RoomManageRemark = ((TUOrder)item._UOrderRela.UOrder).RoomManageRemark,
                        RelaCode = item._UOrderRela.UOrder.RelaCode, //房单关联码
                        RoomPriceCode = ((TUOrder)item._UOrderRela.UOrder).RoomPriceCode

                    };
                    proliveorder.Add(prolong);
                    // The collected room codes are later used to refresh the room state display
                    // once the save succeeds.
                    lstRoomCode.Add(prolong.RoomCode);
                }
            }
            else
            {
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "请选择要续住的房间" });
                }));

                return false;
            }
            #endregion
            //预订提示
            if (controller4CheckIn.Any())
            {
                // Asks the server to check the room-type counts for the added periods. A non-empty
                // tip needs a yes before saving.
                var veifyResult = ServiceConnect.UserConnect.RoomTypeNum(controller4CheckIn.ToArray());
                if (!string.IsNullOrWhiteSpace(veifyResult.RoomTypeTip))
                {
                    // Each distinct tip text is asked once and the answer is recorded. A No at any
                    // point stops the save.
                    if (!messageTips.ContainsKey(veifyResult.RoomTypeTip))
                    {
                        bool selectResult = false;
                        System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                        {

                            selectResult = UMessageBox.Show(Constants.TOOLTIPTITLE, veifyResult.RoomTypeTip, "是", "否").Value;
                        }));

                        messageTips.Add(veifyResult.RoomTypeTip, selectResult);
                        if (!selectResult) { return false; }
                    }
                    else if (!messageTips[veifyResult.RoomTypeTip])
                    {
                        return false;
                    }
                }
            }

            decimal depositMoney = 0;
            // The ref arguments come back filled: depositMoney for the deposit window, thirdresult
            // with an error text, and lstOrders with the saved orders. lstOrders starts as the
            // same list as proliveorder.
            operateresult = ServiceConnect.UserConnect.SaveProLivedNew(proliveorder, ref depositMoney, ref thirdresult, ref lstOrders);
            // A non-empty thirdresult that is not the success constant is shown and stops
            // everything, even if operateresult reports success.
            if (!string.IsNullOrWhiteSpace(thirdresult) && thirdresult != Constants.SUCCESS)
            {
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                 {
                     CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = thirdresult });
                 }));
                return false;
            }
            if (operateresult == Constants.SUCCESS)
            {
                MessageEx.RefreshRoomStateEx(lstRoomCode);
                // The door-lock entries come from the orders the server returned, not from the
                // local list, and each entry gets its own copy of the returned room.
                foreach (var item in lstOrders)
                {
                    var doorLockModel = new DoorLockModel();
                    doorLockModel.TrRoom = this.getTrroomByUserservice(item.Room);
                    doorLockModel.DueCheckOutTime = item.DueCheckOutTime;
                    doorLockModel.CheckInTime = item.CheckInTime;
                    doorLockInfoList.Add(doorLockModel);
                }
                // Sorting by Id makes the order with the lowest Id the first entry, and that first
                // entry decides which account and order the deposit step uses.
                PayDepositNew(proliveorder.OrderBy(p => p.Id).ToList(), depositMoney);
                // The lock window opens only when the local locker setting is "1" and at least one
                // entry exists. One entry uses the single-room overload and more use the list
                // overload.
                if (LocalConfigProperties.GetLocalSettingLockerIsActived().Equals("1") && doorLockInfoList.Count > 0)
                {
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        if (doorLockInfoList.Count == 1)
                        {
                            DoorLockProcess.ShowDoorLockUI(doorLockInfoList[0], 1, 0);
                        }
                        else
                        {
                            DoorLockProcess.ShowDoorLockUI(doorLockInfoList, 1, 0);
                        }
                    }));
                }
                if (!string.IsNullOrWhiteSpace(errmsg))
                {
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = errmsg.Remove(errmsg.Length - 1, 1) + "，以上房间续住失败" });
                    }));
                    return false;
                }
            }
            else
                return false;
            // Closing the window is the last step and only happens on a fully successful save.
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                Messenger.Default.Send<string, ProlongLivedWindow>("Close");
            }));
            return true;
        }
        /// <summary>
        /// Copies every listed property into a new TRRoom, so the door-lock model holds its own
        /// room instance and not the one from the server result.
        /// </summary>
        private MELREVIO.Server.Models.Room.TRRoom getTrroomByUserservice(MELREVIO.Server.Models.Room.TRRoom room)
        {
            return new MELREVIO.Server.Models.Room.TRRoom
            {
                Building = room.Building,
                CardNum = room.CardNum,
                CreateTime = room.CreateTime,
                Creater = room.Creater,
                DoorLockBuild = room.DoorLockBuild,
                DoorLockFloor = room.DoorLockFloor,
                DoorLockNum = room.DoorLockNum,
                Floor = room.Floor,
                GuestNum = room.GuestNum,
                HotelCode = room.HotelCode,
                Id = room.Id,
                InRoomCode = room.InRoomCode,
                InterfaceCode = room.InterfaceCode,
                IsChanged = room.IsChanged,
                IsDeleted = room.IsDeleted,
                LastTime = room.LastTime,
                LockInfo = room.LockInfo,
                LockParameterf = room.LockParameterf,
                LockParametero = room.LockParametero,
                LockParameters = room.LockParameters,
                LockParametert = room.LockParametert,
                LockParameterv = room.LockParameterv,
                LockRoom = room.LockRoom,
                LockRoomSequentialNo = room.LockRoomSequentialNo,
                LockRoomSeriaNo = room.LockRoomSeriaNo,
                LockType = room.LockType,
                OrderNo = room.OrderNo,
                OutsideLine = room.OutsideLine,
                Publish = room.Publish,
                Quiet = room.Quiet,
                Remark = room.Remark,
                ReverseOpen = room.ReverseOpen,
                Road = room.Road,
                RoomCode = room.RoomCode,
                RoomNo = room.RoomNo,
                RoomServiceStateCode = room.RoomServiceStateCode,
                RoomStateCode = room.RoomStateCode,
                RoomStateInCode = room.RoomStateInCode,
                RoomTypeCode = room.RoomTypeCode,
                Smokeless = room.Smokeless,
                TelExt = room.TelExt,
                Toward = room.Toward,
                Window = room.Window
            };
        }

        /// <summary>
        /// 挂账
        /// </summary>
        private void PayDepositNew(List<ProliveOrder> listorder, decimal DepositMoney)
        {
            // Opens the deposit window for the first order of the list. An empty list does
            // nothing.
            if (listorder.Count() > 0)
            {
                AccountsOrder Accountsorder = new AccountsOrder();
                TUOrder tuOrder = null;
                //生成主账务
                Accountsorder = ServiceConnect.UserConnect.QueryUOrder(new TUOrder { RoomNo = listorder[0].RoomNo }).FirstOrDefault();
                Accountsorder.PayDeposit = DepositMoney > 0 ? DepositMoney : 0;



                ObservableCollection<TUOrder> tuOrders = ServiceConnect.UserConnect.SearchUOrder(new TUOrder { IsMeeting = null, OrderNo = listorder[0].OrderNo });
                if (tuOrders.Count > 0)
                {
                    tuOrder = tuOrders.FirstOrDefault();
                }

               // The deposit window is shown modally on the UI thread unless the order type equals
               // "6". The worker thread waits until it is closed.
               if (tuOrder.OrderType != "6")
               {

                   System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                   {
                       PayDepositWindow payDepositWindow = new PayDepositWindow(Accountsorder, new ObservableCollection<Accounts>(), "", 1);
                       payDepositWindow.ShowDialog();
                   }));
                }
            }
        }


        #endregion

        #region 命令
        public DelegateCommand ProliveCommand
        {
            get
            {
                // Each read creates a new command object. CanProlive always allows it, so the
                // command is never disabled.
                return new DelegateCommand(ExceProlive, CanProlive);
            }
        }
        /// <summary>
        /// 处理连租业务
        /// </summary>
        public void ExceProlive()
        {
            // Busy is set on the calling thread before the worker starts and is cleared in the
            // completion handler, whatever SaveProliveNew returns.
            IsBusy = true;

            BackgroundWorker bgw = new BackgroundWorker();

            bgw.DoWork += new DoWorkEventHandler(OnBackgroundWorkerDoWorkCheckIn);

            bgw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnBackgroundWorkerRunWorkerCompletedCheckIn);

            bgw.RunWorkerAsync();

        }
        /// <summary>
        /// Removes both handlers so the worker holds no references to this view model, then
        /// rethrows any exception from SaveProliveNew. BackgroundWorker raises this event on the
        /// thread that started it.
        /// </summary>
        private void OnBackgroundWorkerRunWorkerCompletedCheckIn(object sender, RunWorkerCompletedEventArgs e)
        {

            (sender as BackgroundWorker).DoWork -= new DoWorkEventHandler(OnBackgroundWorkerDoWorkCheckIn);

            (sender as BackgroundWorker).RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnBackgroundWorkerRunWorkerCompletedCheckIn);

            IsBusy = false;
            if (e.Error != null)
            {
                throw e.Error;
            }
        }
        private void OnBackgroundWorkerDoWorkCheckIn(object sender, DoWorkEventArgs e)
        {
            // The busy text is set from the worker thread, right before the save starts.
            BusyContent = "亲，拼命续住中，请稍候......";
            SaveProliveNew();
        }

        /// <summary>
        /// Rounds the whole part of an amount up to the next value of its leading digit. For
        /// example, 368.9 becomes 368, then leading digit 3 and 3 digits give 4 × 100 = 400, and
        /// 950 gives 10 × 100 = 1000. Amounts below 1 become 0 and then give 1.
        /// </summary>
        private decimal GetAdvanceRoomFee(decimal p)
        {
            long price = (long)p;
            //第一位
            int num1 = Convert.ToInt32(price.ToString().Substring(0, 1));
            //位数
            int count = price.ToString().Length;
            return Convert.ToDecimal(((num1 + 1) * Math.Pow(10, count - 1)).ToString("0.00"));
        }
        public bool CanProlive()
        {
            return true;
        }
        #endregion

        #region 命令
        public DelegateCommand CancleCommand
        {
            get
            {
                return new DelegateCommand(ExeCancle, CanexcCancle);
            }
        }

        public void ExeCancle()
        {
            // Sends "Close" to recipients registered for ProlongLivedWindow without saving
            // anything. Rows that were edited are simply dropped.
            Messenger.Default.Send<string, ProlongLivedWindow>("Close");

        }

        public bool CanexcCancle()
        {
            return true;
        }
        #endregion


        #region 字段
        public Visibility BatchVis
        {
            get
            {
                return _BatchVis;
            }
            set
            {
                _BatchVis = value;
                RaisePropertyChanged("BatchVis");
            }
        }
        /// <summary>
        /// 是否正在处理
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return _IsBusy;

            }
            set
            {
                // The change event is raised only when the value really changes, so setting the
                // same value twice causes no UI update.
                if (_IsBusy != value)
                {
                    _IsBusy = value;
                    RaisePropertyChanged("IsBusy");
                }
            }
        }
        public string BusyContent
        {
            get
            {
                return _BusyContent;
            }
            set
            {
                _BusyContent = value;
                RaisePropertyChanged("BusyContent");
            }
        }

        /// <summary>
        /// 账务模型
        /// </summary>
        public AccountsOrder AccountsOrders
        {
            get
            {
                // Created on first read, so bindings never get null.
                return _accountsOrders ?? (_accountsOrders = new AccountsOrder());
            }
            set
            {
                _accountsOrders = value;
                RaisePropertyChanged("AccountsOrders");
            }
        }

        public ObservableCollection<ProlongLivedModel> _uOrderList
        {
            get
            {
                // Created on first read. The constructor relies on this too, and it also assigns a
                // new collection before adding rows.
                if (_uorderlist == null)
                {
                    _uorderlist = new ObservableCollection<ProlongLivedModel>();
                }
                return _uorderlist;
            }
            set
            {
                _uorderlist = value;
                RaisePropertyChanged("_uOrderList");
            }
        }
        public ProlongLivedModel _SelectUOrderItem
        {
            get
            {
                return _selectuorderitem;
            }
            set
            {
                _selectuorderitem = value;
                RaisePropertyChanged("_SelectUOrderItem");
            }
        }

        /// <summary>
        /// 客房最大状态模型
        /// </summary>
        public RoomMaxStateModel _MaxStateModel
        {
            get
            {
                return _maxstatemodel;
            }

            set
            {
                _maxstatemodel = value;
                RaisePropertyChanged("_MaxStateModel");
            }
        }
        /// <summary>
        /// Set only by InitYDList, either with the server result or with an empty list.
        /// SetRoomExtendTips reads it during save.
        /// </summary>
        public List<Hashtable> YDList { get; private set; }
        #endregion

    }

}

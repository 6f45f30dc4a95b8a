/*
 * Loads a forward room-state grid for one date and one room-type filter, and opens a reservation
 * detail dialog for a chosen order. The constructor calls Refresh, which fills the dropdown
 * defaults through Init and then calls GetForwardRoomState. GetForwardRoomState picks a date,
 * calls the user service, turns each returned row into a ForWardRoomsModel of cells, and sets
 * _FwWardRooms through the dispatcher. SelectedDateItem (a preset label) and SelectedDate (a
 * picked date) exclude each other: setting a date clears the label and reloads, and ExecSelectDate
 * clears the date and reloads. GetReserveInfo builds a DestineManagementBusModel, sets its button
 * flags in Buttonconstraint, reloads its details and shows ReservDetail2Comm.
 */
using System;
using MELREVIO.Server.Models.Room;
using System.Collections.ObjectModel;
using Common;
using Common.ViewModelBase;
using System.Windows;
using DestineManagement.View;
using Customization;
using Model.UserModels;
using MELREVIO.Client.Services;
using GuestInformation.OrderDetails;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Hotel;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
namespace DestineManagement.ViewModel
{
    /// <summary>
    /// 远期房态ViewModel
    /// </summary>
    public class ForwardRoomStateVM : BaseViewModel
    {
  
        /// <summary>
        /// 构造函数
        /// </summary>
        public ForwardRoomStateVM()
        {
            // Calling Refresh here means that creating the view model already makes service calls,
            // both for the room types and for the room-state data.
            Refresh();
        }

        /// <summary>
        /// 页面加载数据
        /// </summary>
        private void Init()
        {
            // Init fills only values that are still null, so a later Refresh keeps the user's
            // current selections and the room type list already loaded.
            if (DateList == null)
            {
                DateList = new ObservableCollection<string>() { "今天", "下周" };
            }
            if (SelectedDateItem == null)
            {
                SelectedDateItem = "今天";
                // Setting SelectedDate to null does not start a reload, because its setter reloads
                // only when it is given a value.
                SelectedDate = null;
            }
            if (RoomTypeList == null)
            {
                RoomTypeList = GetRoomTypeList();
            }
            if (SelectedRoomTypeItem == null)
            {
                // Index 0 is the "所有房型" entry that GetRoomTypeList adds first, so the default
                // filter is that synthetic entry.
                SelectedRoomTypeItem = RoomTypeList[0];
            }
        }
        /// <summary>
        /// 初始化房型
        /// </summary>
        /// <returns></returns>
        private ObservableCollection<TRRoomType> GetRoomTypeList()
        {
            // The list starts with two synthetic entries that carry only a title. The real types
            // from the service follow them, so real types begin at index 2.
            ObservableCollection<TRRoomType> _RoomTypeList = new ObservableCollection<TRRoomType>();
            _RoomTypeList.Add(new TRRoomType() { RoomTypeTitle = "所有房型" });
            _RoomTypeList.Add(new TRRoomType() { RoomTypeTitle = "所有房间" });
            // The search filter sets only ClassCode to 1. Each result of SearchRRoomType is added
            // in the order it is returned.
            TRRoomType _TRRoomType = new TRRoomType();
            _TRRoomType.ClassCode = 1;
            foreach (TRRoomType item in ServiceConnect.RoomConnect.SearchRRoomType(_TRRoomType))
            {
                _RoomTypeList.Add(item);
            }
            return _RoomTypeList;
        }
        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh()
        {
            Init();
            GetForwardRoomState();
        }
        /// <summary>
        /// 获取预离预抵信息
        /// </summary>
        private void GetForwardRoomState()
        {
            // IsBusy is set before the loader starts and is cleared only by the second delegate
            // passed to LoadData.
            IsBusy = true;
            new AsyncLoadData().LoadData
                        (
                            () =>
                            {
                                // The date is chosen in this order: a preset label resolved by
                                // GetDateTime, then a picked SelectedDate, then the current time.
                                DateTime getForwardRoomDate;
                                if (SelectedDateItem != null)
                                {
                                    getForwardRoomDate = GetDateTime();
                                }
                                else if (SelectedDate.HasValue)
                                {
                                    getForwardRoomDate = SelectedDate.Value;
                                }
                                else
                                {
                                    getForwardRoomDate = DateTime.Now;   
                                }
                                // The selection is read when this delegate runs, not when
                                // GetForwardRoomState is called, so any change made in between is
                                // used.
                                TRRoomType selectroomtype = SelectedRoomTypeItem;


                                // Each FWardRoomState becomes one row. Each string in its Content
                                // becomes one FWRoomModel cell, in the same order. An empty
                                // Content gives an empty row.
                                ObservableCollection<FWardRoomState> listfi = ServiceConnect.UserConnect.GetForwardRoomStateData(getForwardRoomDate, selectroomtype);
                                ObservableCollection<ForWardRoomsModel> rooms = new ObservableCollection<ForWardRoomsModel>();
                                foreach (FWardRoomState item in listfi)
                                {
                                    ForWardRoomsModel _frw = new ForWardRoomsModel();
                                    foreach (string content in item.Content)
                                    {
                                        _frw._FwrRooms.Add(new FWRoomModel { _Content = content });
                                    }
                                    rooms.Add(_frw);                               

                                }
                                // The result is assigned through Dispatcher.Invoke, so the bound
                                // property is replaced on the UI thread.
                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                {
                                    // The whole collection is replaced, which raises a change for
                                    // _FwWardRooms, instead of the existing collection being
                                    // edited in place.
                                    _FwWardRooms = rooms;
                                }));

                              

                                
                            },
                            () =>
                            {
                                IsBusy = false;
                            }
                        );
        }
        //<summary>
        /// 获取时间
        /// </summary>
        private DateTime GetDateTime()
        {
            // Any label other than the two handled below returns the current time.
            DateTime getForwardRoomDate =DateTime.Now;
            DateTime dt = DateTime.Now;
            switch (SelectedDateItem)
            {
                case "今天":
                    getForwardRoomDate = dt;
                    break;
                case "下周":
                    // DayOfWeek counts from Sunday as 0, so this moves to the coming Sunday and
                    // keeps the time of day. On a Wednesday (3) it adds 4 days. On a Sunday (0) it
                    // adds 7 days.
                    getForwardRoomDate = dt.AddDays(7 - (int)dt.DayOfWeek);
                    break;
                
            }
            return getForwardRoomDate;
        }
        #region 预订列表弹出详情
        /// <summary>
        /// 关联预订
        /// </summary>
        public void GetReserveInfo(string main_order_no, string order_no)
        {
            // lisBook is filled through the out parameter of QueryUReservePage and holds the room
            // rows linked to the reservations found.
            List<Hashtable> lisBook = null;     //获取预订信息
            // Only the first reservation on the returned page is used. The page argument is passed
            // as null.
            DestineManagementBusModel u_ReserveBusList = ServiceConnect.UserConnect.QueryUReservePage(new TUReserve { OrderNo = main_order_no }, null, out lisBook).List.FirstOrDefault();

            // If no reservation matches the order number, nothing is built and no dialog opens.
            if (u_ReserveBusList != null)
            {
                DestineManagementBusModel _Destine = new DestineManagementBusModel();
                int u_totalcount = 0;
                int u_destinede = 0;
                // Keeps only the linked rows whose main_order_no equals the reservation's order
                // number. The comparison is on the value converted to a string.
                var _AssociateList = from p in lisBook where p["main_order_no"].ToString() == u_ReserveBusList._Reserve.OrderNo select p;
                var ListAssociate = SelectDestineRoom(_AssociateList);
                _Destine._Reserve = u_ReserveBusList._Reserve;
                _Destine._Reserve.Displayorder = u_ReserveBusList._Reserve.OrderNo;
                // The order number shown to the user is the third-party order number when there is
                // one, and the order number otherwise.
                if (!string.IsNullOrEmpty(u_ReserveBusList._Reserve.ThirdOrderNo))
                {
                    _Destine._Reserve.Displayorder = u_ReserveBusList._Reserve.ThirdOrderNo;
                }
                // The Salesman field holds a user id. It is resolved to the first matching user's
                // name. If no user matches, the model's Salesman is left unchanged.
                var _objSalesman = _Destine._Reserve.Salesman;
                if (!string.IsNullOrEmpty(_objSalesman))
                {
                    var _str_salyesman = ServiceConnect.WareHouseConnect.SearchHUser(new THUser { UserId = _objSalesman });
                    if (_str_salyesman.Count > 0)
                    {
                        _Destine.Salesman = _str_salyesman[0].Name;
                    }
                }
                // A null Amount counts as zero in the total room count.
                ListAssociate.ToList().ForEach(p =>
                {
                    u_totalcount += p._ReserveRoom.Amount ?? 0;

                });
                // The flag is TRUE when at least one linked room row exists, and FALSE when there
                // are none.
                _Destine._IsTownHouse = ListAssociate.Count > 0 ? Constants.TRUE : Constants.FALSE;
                _Destine._ReserveRoomList = ListAssociate;
                _Destine.Reservation = u_ReserveBusList.Reservation;
                // Counts the rows that already have a room code. For example, three rows with
                // amounts 2, 1 and 1, two of which have a room code, give the text "2/4".
                u_destinede = _Destine._ReserveRoomList.Where(p => !string.IsNullOrEmpty(p._ReserveRoom.RoomCode)).Count();
                _Destine._StrDestineRoomCount = u_destinede.ToString() + "/" + u_totalcount.ToString();
                // Order matters here. Buttonconstraint reads the room list converted from lisBook,
                // and GetReserveRoomListNew then replaces that list with a fresh service query.
                // The flags therefore reflect the earlier list.
                Buttonconstraint(_Destine);
                GetReserveRoomListNew(_Destine);
                // The dialog is opened with ShowDialog, so this method returns only after the
                // dialog closes.
                ReservDetail2Comm _ReservDetail2Comm = new ReservDetail2Comm(_Destine, true);
                _ReservDetail2Comm.ShowDialog();
            }
        }
        
        /// <summary>
        /// 约束按钮(状态(0预订 1客满 2客满(无房) 3客满(维护) 4待确认 5取消))
        /// </summary>
        public void Buttonconstraint(DestineManagementBusModel destine)
        {
            // An empty group name is replaced with "个人" before the flags are set.
            if (string.IsNullOrEmpty(destine._Reserve.Groupname))
            {
                destine._Reserve.Groupname = "个人";
            }
            else
            {
                destine._Reserve.Groupname = destine._Reserve.Groupname;
            }

            // The checks below run in sequence and each can overwrite the flags set before it, so
            // a later check wins. Flags that a state does not touch keep whatever value the model
            // already had.
            if (destine._Reserve.State == "1")
            {
                destine.IsAlter = false;
                destine.IsDJ = false;
                destine.IsNoShow = false;
                destine.IsConfirm = false;
            }
            if (destine._Reserve.State == "0")
            {
                destine.IsAlter = true;
                destine.IsDJ = true;
                destine.IsNoShow = true;
            }
            if (destine._Reserve.State == "3")
            {
                destine.IsAlter = false;
                destine.IsDJ = false;
                destine.IsNoShow = false;
                destine.IsCancelRecoverBtn = false;
                destine.IsConfirm = false;
            }
            // Order types 6 and 7, or a nonzero Reservation, turn off cancel/recover and confirm.
            // For types 6 and 7 in state 0, DJ is turned off as well and NoShow ends up true.
            if (destine._Reserve.OrderType == "6" || destine.Reservation != 0 || destine._Reserve.OrderType == "7")
            {
                destine.IsCancelRecoverBtn = false;
                destine.IsConfirm = false;
                if (destine._Reserve.OrderType == "6" || destine._Reserve.OrderType == "7")
                {
                    if (destine._Reserve.State == "0")
                    {
                        destine.IsDJ = false;
                        if (destine.IsNoShow == false)
                        {
                            destine.IsNoShow = true;
                        }

                    }
                }
            }
            // This check runs after the order-type check, so OrderSource 4 turns NoShow off again
            // even when that check had set it true.
            if (destine._Reserve.OrderSource == "4")
            {
                destine.IsNoShow = false;
                destine.IsCancelRecoverBtn = false;
            }
            // State 4 leaves confirm as the only action enabled here. Checks that come later can
            // still change the DJ flag.
            if (destine._Reserve.State == "4")
            {
                destine.IsAlter = false;
                destine.IsDJ = false;
                destine.IsNoShow = false;
                destine.IsCancelRecoverBtn = false;
                destine.IsConfirm = true;
            }
            if (destine._Reserve.State == "5")
            {
                destine.IsAlter = false;
                destine.IsDJ = false;
                destine.IsNoShow = false;
                destine.IsCancelRecoverBtn = false;
                destine.IsConfirm = false;
            }
            if (destine._Reserve.OrderSource == "2" || destine._Reserve.OrderSource == "3")
            {
                if (destine._Reserve.State == "1")
                {
                    destine.IsCancelRecoverBtn = false;
                }
            }
            // With an empty room list both counts are 0, so this check also matches an order in
            // state 0 that has no room rows.
            if (destine._ReserveRoomList.Where(p => p._ReserveRoom.State == "2").Count() == destine._ReserveRoomList.Count && destine._Reserve.State == "0")
            {
                destine.IsAlter = false;
                destine.IsConfirm = false;
            }
            // In state 0, a single room row in state 2 is enough to turn off NoShow, DJ, confirm
            // and cancel/recover.
            if (destine._ReserveRoomList.Where(p => p._ReserveRoom.State == "2").Count() > 0 && destine._Reserve.State == "0")
            {
                destine.IsNoShow = false;
                destine.IsDJ = false;
                destine.IsConfirm = false;
                destine.IsCancelRecoverBtn = false;
            }
            if (destine._ReserveRoomList.Where(p => p._ReserveRoom.State == "3").Count() == destine._ReserveRoomList.Count && destine._Reserve.State == "0")
            {
                destine.IsAlter = false;
                destine.IsConfirm = false;
            }
            if (destine._ReserveRoomList.Where(p => p._ReserveRoom.State == "3").Count() > 0 && destine._Reserve.State == "0")
            {
                destine.IsNoShow = false;
                destine.IsDJ = false;
                destine.IsConfirm = false;
                destine.IsCancelRecoverBtn = false;
            }
            // This is the last check, so any OrderSource other than "0" leaves DJ off, whatever
            // was set above.
            if (destine._Reserve.OrderSource != "0")
            {
                destine.IsDJ = false;
            }
        }
        /// <summary>
        /// 转换预订房间类型
        /// </summary>
        /// <param name="u_hastable"></param>
        /// <returns></returns>
        public ObservableCollection<ResserveRoomModel> SelectDestineRoom(IEnumerable<Hashtable> u_hastable)
        {
            ObservableCollection<ResserveRoomModel> _ErserveRoomList = new ObservableCollection<ResserveRoomModel>();
            try
            {
                // Each Hashtable becomes one ResserveRoomModel. Keys are matched exactly, and keys
                // that are not listed are ignored.
                foreach (var item in u_hastable)
                {
                    ResserveRoomModel _object = new ResserveRoomModel();

                    foreach (DictionaryEntry p in item)
                    {
                        if (p.Key.ToString() == "id")
                        {
                            // These are unboxing casts. The boxed value must already have exactly
                            // the target type, or an InvalidCastException is thrown. A null value
                            // for the non-nullable long cast throws instead of giving zero.
                            _object._ReserveRoom.Id = (long)p.Value;
                        }
                        else if (p.Key.ToString() == "order_no")
                        {
                            // Text columns turn a null value into an empty string instead of
                            // leaving the field null.
                            _object._ReserveRoom.OrderNo = p.Value == null ? "" : p.Value.ToString();
                        }
                        else if (p.Key.ToString() == "room_no")
                        {
                            _object._RoomNumber = p.Value == null ? "" : p.Value.ToString();
                        }
                        else if (p.Key.ToString() == "room_type_title")
                        {
                            _object._RoomTypeTitle = p.Value == null ? "" : p.Value.ToString();
                        }
                        else if (p.Key.ToString() == "roomtype_code")
                        {
                            _object._ReserveRoom.RoomtypeCode = p.Value == null ? "" : p.Value.ToString();
                            // The room type code is also copied into the model's selected room
                            // type, so that selection matches the reserved type.
                            _object._SelectrRoomType.RoomTypeCode = _object._ReserveRoom.RoomtypeCode;
                        }
                        else if (p.Key.ToString() == "amount")
                        {
                            _object._ReserveRoom.Amount = (int?)p.Value;
                        }
                        else if (p.Key.ToString() == "unit_acc_no")
                        {
                            _object._ReserveRoom.UnitAccNo = p.Value == null ? "" : p.Value.ToString();
                        }
                        else if (p.Key.ToString() == "price")
                        {
                            _object._ReserveRoom.Price = (decimal?)p.Value;
                        }
                        else if (p.Key.ToString() == "room_code")
                        {
                            _object._ReserveRoom.RoomCode = p.Value == null ? "" : p.Value.ToString();
                        }
                        else if (p.Key.ToString() == "remark")
                        {
                            _object._ReserveRoom.Remark = p.Value == null ? "" : p.Value.ToString();
                        }
                        else if(p.Key.ToString() =="create_time")
                        {
                            _object._ReserveRoom.CreateTime = (DateTime?)p.Value;
                        }
                        else if (p.Key.ToString() == "state")
                        {
                            _object._ReserveRoom.State = p.Value == null ? "" : p.Value.ToString();
                        }
                        else if (p.Key.ToString() == "hotelcode")
                        {
                            _object._ReserveRoom.Hotelcode = p.Value == null ? "" : p.Value.ToString();
                        }
                        else if (p.Key.ToString() == "in_time")
                        {
                            // A null date is kept as null instead of being converted.
                            _object._in_time = p.Value != null ? (DateTime?)p.Value : null;
                        }
                        else if (p.Key.ToString() == "out_time")
                        {
                            _object._out_time = p.Value != null ? (DateTime?)p.Value : null;
                        }
                        else if (p.Key.ToString() == "main_order_no")
                        {
                            // main_order_no fills both _rela_code and MainOrderNo with the same
                            // text.
                            _object._rela_code = p.Value == null ? "" : p.Value.ToString();
                            _object._ReserveRoom.MainOrderNo = p.Value == null ? "" : p.Value.ToString(); ;
                        }
                        else if (p.Key.ToString() == "is_handprice")
                        {
                            _object._ReserveRoom.IsHandPrice = (int?)p.Value;
                        }
                        else if (p.Key.ToString() == "activity_code")
                        {
                            _object._ReserveRoom.ActivityCode = p.Value == null ? "" : p.Value.ToString();
                        }
                        else if (p.Key.ToString() == "event_name")
                        {
                            _object._ReserveRoom.EventName = p.Value == null ? "" : p.Value.ToString();
                        }
                        else if (p.Key.ToString() == "event_type")
                        {
                            _object._ReserveRoom.EventType = p.Value == null ? "" : p.Value.ToString();
                        }
                    }
                    _ErserveRoomList.Add(_object);
                }
            }
            catch
            {
                throw;
            }
            // The list keeps the order of the input rows and is empty when the input has no rows.
            return _ErserveRoomList;
        }
        /// <summary>
        /// 新增预订查询
        /// </summary>
        /// <param name="item">预订主表</param>
        public void GetReserveRoomListNew(DestineManagementBusModel item)
        {
            // Customer fields and check-in standards are loaded from one GetRerserveRoomInfo call
            // on the reservation.
            SelectReserveRoom _Select = ServiceConnect.UserConnect.GetRerserveRoomInfo(item._Reserve);
            item._SelectCustomer.CustomerType = _Select.CustomerCode;
            item._SelectCustomer.CustormerName = _Select.CustormerName;
            item._SelectCustomer.CustomerCode = _Select.CustomerCode;

            // The standards collection is cleared first so that refilling it does not add
            // duplicates.
            item.CheckInStandardObc.Clear();
            foreach (var items in _Select.StandRoomlist)
            {
                // The method flags are only ever set to true here. A flag that was already true
                // stays true even if no standard with that method is returned.
                if (items["method"].ToString() == Constants.RZBZLX1)
                {
                    item.NormalStandard = true;
                }
                if (items["method"].ToString() == Constants.RZBZLX2)
                {
                    item.HourStandard = true;
                }
                if (items["method"].ToString() == Constants.RZBZLX3)
                {
                    item.PreferentialStandard = true;
                }
                // After the loop, _SelectStandard holds the last standard in the list.
                // Convert.ToDateTime is used to parse its out_time.
                item._SelectStandard.StandardCode = items["standard_code"].ToString();
                item._SelectStandard.StandardName = items["standard_name"].ToString();
                CheckInStandard Standard = new CheckInStandard
                {
                    StandardCode = items["standard_code"].ToString(),
                    StandardName = items["standard_name"].ToString(),
                    OutTime = Convert.ToDateTime(items["out_time"]),
                };
                item._SelectStandard = Standard;
                item.CheckInStandardObc.Add(Standard);
            }
            // The room list is replaced with a new query by order number. This discards the rows
            // that GetReserveInfo had converted.
            item._ReserveRoomList = ServiceConnect.UserConnect.SelectDestineRoom(new TUReserve { OrderNo = item._Reserve.OrderNo });
            foreach (ResserveRoomModel items in item._ReserveRoomList)
            {
                // IsHandPrice 1 selects the FJFASGFJ plan with no activity. A value of 2 selects
                // the FJFAHDFJ plan and copies the activity code and name from the room row. Any
                // other value, null included, only sets the event name to "无" and leaves the plan
                // unchanged.
                if (items._ReserveRoom.IsHandPrice == 1)
                {
                    items._SelectHousePlan = Common.Constants.FJFASGFJ;
                    items.SelectActivitytype.Event_name = "无";
                }
                else if (items._ReserveRoom.IsHandPrice == 2)
                {

                    items._SelectHousePlan = Common.Constants.FJFAHDFJ;
                    items.SelectActivitytype.Event_code = items._ReserveRoom.ActivityCode;
                    items.SelectActivitytype.Event_name = items._ReserveRoom.EventName;
                }
                else
                {
                    items.SelectActivitytype.Event_name = "无";
                }

            }
        }
        #endregion
        
        #region  属性定义
        /// <summary>
        /// 变量 - 筛选时间从哪天开始，默认为今天
        /// </summary>
        private DateTime _SelectableDateStart = DateTime.Now;
        /// <summary>
        /// 属性 - 筛选起始日期
        /// </summary>
        public DateTime SelectableDateStart
        {
            get
            {
                // The start defaults to the moment the view model was created.
                return _SelectableDateStart;
            }
            set
            {
                _SelectableDateStart = value;
                this.RaisePropertyChanged("SelectableDateStart");
            }
        }
        /// <summary>
        /// 变量 - 日期下拉列表
        /// </summary>
        private ObservableCollection<string> _DateList;
        /// <summary>
        /// 属性 - 日期下拉列表
        /// </summary>
        public ObservableCollection<string> DateList
        {
            get
            {
                return _DateList;
            }
            set
            {
                _DateList = value;
                this.RaisePropertyChanged("DateList");
            }
        }
        /// <summary>
        /// 变量 - 日期下当前选中项 
        /// </summary>
        private string _SelectedDateItem;
        /// <summary>
        /// 属性 - 日期下当前选中项
        /// </summary>
        public string SelectedDateItem
        {
            get
            {
                return _SelectedDateItem;
            }
            set
            {
                _SelectedDateItem = value;
                this.RaisePropertyChanged("SelectedDateItem");
            }
        }
        /// <summary>
        /// 变量 - 选中日期
        /// </summary>
        private DateTime? _SelectedDate;
        /// <summary>
        /// 属性 - 选中日期
        /// </summary>
        public DateTime? SelectedDate
        {
            get
            {
                return _SelectedDate;
            }
            set
            {
                // A picked date clears the preset label first, so GetForwardRoomState uses the
                // date. The reload starts before this property's own change is raised. Setting the
                // date to null only stores it and raises the change.
                _SelectedDate = value;
                if (_SelectedDate.HasValue)
                {
                    SelectedDateItem = null;
                    GetForwardRoomState();
                }
                this.RaisePropertyChanged("SelectedDate");
            }
        }
        /// <summary>
        /// 变量 - 房间类型下拉列表
        /// </summary>
        private ObservableCollection<TRRoomType> _RoomTypeList;
        /// <summary>
        /// 属性 - 房间类型下拉列表
        /// </summary>
        public ObservableCollection<TRRoomType> RoomTypeList
        {
            get
            {
                return _RoomTypeList;
            }
            set
            {
                _RoomTypeList = value;
                this.RaisePropertyChanged("RoomTypeList");
            }
        }
        /// <summary>
        /// 变量 - 房间类型下当前选中项 
        /// </summary>
        private TRRoomType _SelectedRoomTypeItem;
        /// <summary>
        /// 属性 - 房间类型下当前选中项 
        /// </summary>
        public TRRoomType SelectedRoomTypeItem
        {
            get
            {
                // If nothing is selected, the getter falls back to the first room type. This needs
                // RoomTypeList to be loaded and to hold at least one entry.
                if (_SelectedRoomTypeItem == null)
                {
                    _SelectedRoomTypeItem = RoomTypeList[0];
                }
                return _SelectedRoomTypeItem;
            }
            set
            {
                _SelectedRoomTypeItem = value;
                this.RaisePropertyChanged("SelectedRoomTypeItem");
            }
        }

        /// <summary>
        /// The backing field starts as an empty collection, so the view has something to bind to
        /// before the first load finishes.
        /// </summary>
        private ObservableCollection<ForWardRoomsModel> __FwWardRooms = new ObservableCollection<ForWardRoomsModel>();
        /// <summary>
        /// 预抵预离信息
        /// </summary>
        public ObservableCollection<ForWardRoomsModel> _FwWardRooms
        {
            get
            {
                return __FwWardRooms;
            }
            set
            {
                __FwWardRooms = value;
                RaisePropertyChanged("_FwWardRooms");
            }
        }
        #endregion

        #region 执行方法
        /// <summary>
        /// 选择查询时间段
        /// </summary>
        public void ExecSelectDate()
        {
            // This runs only when a preset label is chosen. Clearing SelectedDate does not reload
            // by itself, so the reload is called explicitly after it.
            if (SelectedDateItem != null)
            {
                SelectedDate = null;
                GetForwardRoomState();
            }
        }
        /// <summary>
        /// 选择查询房型
        /// </summary>
        public void ExecSelectRoomType()
        {
            // The newly selected room type is read when the loader's delegate runs.
            GetForwardRoomState();
        }
        #endregion
    }
}

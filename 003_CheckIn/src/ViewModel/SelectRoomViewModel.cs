/*
 * These are view models for check-in dialogs. SelectLivingGuestVM loads a page of resident guests
 * in the background, matching one search text against both room number and spell.
 * SelectMaleViewModel shows settlement items as checkboxes and keeps the chosen ones in
 * SelectSysTypeObc; callers set that list before Refresh so earlier choices show as checked.
 * SelectRoom2WayVM builds the pool of free rooms once in its constructor. It then lets the user
 * add one row per room type with a room count. It reacts to each row's property changes by filling
 * or trimming that row's rooms and updating the total.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.User;
using Microsoft.Practices.Prism.Commands;
using Common.ViewModelBase;
using Common;
using Model.HotelModels;
using Model.UserModels;

namespace CheckIn.ViewModel
{
    /// <summary>
    /// Lets the user pick a currently resident guest from a paged, searchable list; CanSave follows
    /// whether a guest has been assigned.
    /// </summary>
    public class SelectLivingGuestVM : BaseViewModel
    {
        /// <summary>
        /// The first page is requested as soon as the view model is built, so the list starts
        /// filled, using whatever SearchText is at that moment (null on construction).
        /// </summary>
        public SelectLivingGuestVM()
        {
            Refresh();
        }

        public void Refresh()
        {
            // Always reloads from the first configured page, so a refresh after typing new search
            // text shows matches from the start.
            this.LivingGuestSearch(Constants.PageIndex, Constants.Pagesize);
        }

        /// <summary>
        /// 查询住客信息
        /// </summary>
        public void LivingGuestSearch(int pageindex, int pagesize)
        {
            // IsBusy is raised before the load starts and only cleared in the completion callback,
            // so the view can block input while the query is running.
            IsBusy = true;
            new AsyncLoadData().LoadData(() =>
                                             {
                                                 // The same search text fills both RoomNo and Spell,
                                                 // so one box matches either a room number or a name
                                                 // spelling; an empty box sends both fields empty.
                                                 var par = new LivingGuest { RoomNo = this.SearchText, Spell = this.SearchText };
                                                 // The PageUtil constructor argument is overridden at
                                                 // once by the explicit PageIndex and Pagesize, so
                                                 // the caller's paging values are the ones sent to
                                                 // the service.
                                                 Page = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchLivingGuestListPage(par, new MELREVIO.Server.Models.Utils.PageUtil(1) { PageIndex = pageindex, Pagesize = pagesize });
                                                 // The whole collection is swapped for the page's
                                                 // list instead of being filled item by item, so the
                                                 // setter's change notification is what updates the
                                                 // bound view.
                                                 LivingGuestList = Page.List;
                                             }, () =>
                                                    {
                                                        IsBusy = false;
                                                    });
        }

        private ObservableCollection<LivingGuest> _livingGuestList;
        /// <summary>
        /// 住客信息
        /// </summary>
        public ObservableCollection<LivingGuest> LivingGuestList
        {
            get
            {
                // Created lazily so bindings never see null before the first search completes.
                if (this._livingGuestList == null)
                    this._livingGuestList = new ObservableCollection<LivingGuest>();
                return this._livingGuestList;
            }
            set
            {
                this._livingGuestList = value;
                this.RaisePropertyChanged("LivingGuestList");
            }
        }

        private string _SearchText;
        /// <summary>
        /// 查询条件
        /// </summary>
        public string SearchText
        {
            get { return this._SearchText; }
            set
            {
                this._SearchText = value;
                this.RaisePropertyChanged("SearchText");
            }
        }

        private Model.Common.DataPage<LivingGuest> _page;
        public Model.Common.DataPage<LivingGuest> Page
        {
            // Falls back to an empty page object, so code reading Page.List before a search
            // finishes gets an empty page rather than null.
            get { return this._page ?? (this._page = new Model.Common.DataPage<LivingGuest>()); }
            set
            {
                this._page = value;
                this.RaisePropertyChanged("Page");
            }
        }

        private LivingGuest _selectGuest;
        public LivingGuest SelectGuest
        {
            // The getter never returns null; reading it before any selection hands back a blank
            // guest, which is stored and returned on later reads.
            get { return _selectGuest ?? (_selectGuest = new LivingGuest()); }
            set
            {
                _selectGuest = value;
                this.RaisePropertyChanged("SelectGuest");
                // Only the setter changes CanSave: assigning null disables confirmation and any
                // guest enables it. The lazy blank guest created by the getter does not touch the
                // flag.
                CanSave = _selectGuest != null ? true : false; ;
            }
        }

        private bool _canSave;
        /// <summary>
        /// 是否可以确认
        /// </summary>
        public bool CanSave
        {
            get { return _canSave; }
            set
            {
                _canSave = value;
                this.RaisePropertyChanged("CanSave");
            }
        }
        Dictionary<object, object> dic = new Dictionary<object, object>();
    }


    /// <summary>
    /// Keeps two lists: SysConstantsObc holds every settlement item wrapped with a checked flag for
    /// display, and SelectSysTypeObc holds the raw items the user has chosen.
    /// </summary>
    public class SelectMaleViewModel : BaseViewModel
    {
        private ObservableCollection<THSettilementExpand> _sysConstantsObc;
        public ObservableCollection<THSettilementExpand> SysConstantsObc
        {
            // Lazily created so Refresh can append to it and the view can bind to it before any
            // data exists.
            get { return _sysConstantsObc ?? (_sysConstantsObc = new ObservableCollection<THSettilementExpand>()); }
            set
            {
                _sysConstantsObc = value;
                RaisePropertyChanged("SysConstantsObc");
            }
        }

        private ObservableCollection<THSettlement> _selectSysTypeObc;
        public ObservableCollection<THSettlement> SelectSysTypeObc
        {
            // Also lazily created; callers may fill it before Refresh to preselect items, which is
            // why Refresh reads it.
            get { return _selectSysTypeObc ?? (_selectSysTypeObc = new ObservableCollection<THSettlement>()); }
            set
            {
                _selectSysTypeObc = value;
                RaisePropertyChanged("SelectSysTypeObc");
            }
        }

        private bool _canOk;
        /// <summary>
        /// 是否可以保存
        /// </summary>
        public bool CanOk
        {
            get { return _canOk; }
            set
            {
                _canOk = value;
                RaisePropertyChanged("CanOk");
            }
        }
        public SelectMaleViewModel()
        {

        }
        public void Refresh()
        {
            // ParentCode is built as a comma-separated list of two single-quoted codes, so one
            // search returns the children of both parent codes.
            var par = new THSettlement();
            par.ParentCode = "'" + Common.Constants.YYXM_SR_FF + "','" + Common.Constants.YYXM_SR_XF + "'";
            var list = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHSettlement(par);
            // Each returned item is checked only when an item with the same Code is already in
            // SelectSysTypeObc; with an empty selection every item starts unchecked.
            foreach (var item in list)
            {
                var thypsys = new THSettilementExpand();
                thypsys.ThSettlement = item;
                //判断已经选择的系统类型与系统设置是否一致，如果一致则选中
                if (SelectSysTypeObc.Any())
                {
                    if (SelectSysTypeObc.Where(x => x.Code == item.Code).Any())
                        thypsys.IsChecked = true;
                    else
                        thypsys.IsChecked = false;
                }
                else
                    thypsys.IsChecked = false;
                // Items are appended without clearing first, so calling Refresh twice lists every
                // item twice.
                SysConstantsObc.Add(thypsys);
            }
        }

        public void Save()
        {
            // Rebuilds the selection purely from the checked flags, discarding whatever
            // CheckHandle added or removed along the way.
            SelectSysTypeObc.Clear();
            foreach (var item in SysConstantsObc)
            {
                if (item.IsChecked)
                    SelectSysTypeObc.Add(item.ThSettlement);
            }
        }

        public ICommand CheckCommand
        {
            get
            {
                // A new command object is created on every read of the property.
                return new DelegateCommand<THSettilementExpand>(CheckHandle);
            }
        }

        private void CheckHandle(THSettilementExpand thSys)
        {
            // Toggles membership. For example, clicking an item that is absent adds it, and
            // clicking it again removes the same instance. Contains and Remove use the item's
            // equality, so a different object with the same code is not matched unless equality is
            // defined that way.
            if (!SelectSysTypeObc.Contains(thSys.ThSettlement))
            {
                SelectSysTypeObc.Add(thSys.ThSettlement);
            }
            else
            {
                SelectSysTypeObc.Remove(thSys.ThSettlement);
            }
            // OK is enabled only while at least one item is selected.
            CanOk = SelectSysTypeObc.Any();
        }


    }

    /// <summary>
    /// Builds the candidate room pool for a check-in or booking from SelectRoomPar, then lets the
    /// user add rows of (room type, count). Each row is auto-filled with concrete rooms taken from
    /// that pool.
    /// </summary>
    public class SelectRoom2WayVM : BaseViewModel
    {
        public SelectRoom2WayVM(SelectRoomPar par)
        {
            _par = par;
            // Init must run before anything else uses AllRooms or RoomTypes, because InitData and
            // GetMaxCountByType count rooms from AllRooms.
            Init();
        }

        /// <summary>
        /// Starts as an empty list so the order filtering in FilterRoom still works if the order
        /// search returns null.
        /// </summary>
        List<MELREVIO.Server.Models.User.TUOrder> getOrderList = new List<TUOrder>();
        private void Init()
        {
            // Reads the hotel system constant ZFYXRZ for the logged-in user's hotel; dirty-room
            // check-in is enabled only when its FirstValue is exactly "1", and stays off when the
            // constant is missing.
            var dirtyfixpar = new MELREVIO.Server.Models.Hotel.THSysConstant();
            dirtyfixpar.Code = Constants.ZFYXRZ;
            dirtyfixpar.HotelCode = ((THUser)User.GetUser()).HotelCode;
            var tmpconst = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHSysConstant(dirtyfixpar).FirstOrDefault();
            if (tmpconst != null && tmpconst.FirstValue == "1")
            {
                this.canDirtyCheckIn = true;
            }

            TRRoomType pars = new TRRoomType();
            pars.RoomTypeCode = _par.Roomtype_code;
            pars.HotelCode = _par.HotelCode;
            // Room types are searched with ClassCode fixed at 1 for the given type code and hotel.
            pars.ClassCode = 1;
            MELREVIO.Server.Models.Room.TRRoomType[] types = MELREVIO.Client.Services.ServiceConnect.RoomConnect.SearchRRoomType(pars);
            RoomTypes = types.ToList();

            MELREVIO.Server.Models.Room.TRRoom[] _rooms;
            // Without a booking time the pool comes from the local FilterRoom; with one, the
            // service filters rooms for the booked date range.
            if (!_par.BookTime.HasValue)///当会话只是开房的操作时
            {
                _rooms = FilterRoom();
            }
            else///会话预订时,改预订的开始时间和需要过滤掉的房间状态
            {
                var StartTime = _par.BookTime.Value;
                // The end of the range is BookTime plus Days, so Days must have a value whenever
                // BookTime is set; for example a BookTime with Days 3 gives a range three days
                // long.
                var EndTime = _par.BookTime.Value.AddDays(_par.Days.Value);
                var nouserroom = new TRRoomType();
                nouserroom.HotelCode = _par.HotelCode;
                //会话预订，需要先去掉已经维修的房间，再去掉已入住的房间
                _rooms = MELREVIO.Client.Services.ServiceConnect.RoomConnect.FilterRoom(StartTime, EndTime, nouserroom, _par.SelectRoomType);
            }
            // AllRooms is the only pool later steps draw from; the row counts and auto-assigned
            // rooms all come from here.
            AllRooms = _rooms.ToList();


            //清扫房能不能入住
            if (!this.canDirtyCheckIn)
            {
                // When dirty check-in is off, rooms in state VD are removed from the pool and the
                // dirty-room indicator is hidden.
                AllRooms = AllRooms.Where(x => x.RoomStateCode != Constants.VD).ToList();
                CanDirty = System.Windows.Visibility.Collapsed;
            }

            //去除不符合该房态的类型
            if (RoomTypes != null && RoomTypes.Any())
            {
                // Runs after the VD removal so the counts reflect the final pool; a type left with
                // zero rooms is dropped so it cannot be offered in a row.
                RoomTypes.RemoveAll(x => GetMaxCountByType(x.RoomTypeCode) == 0);
            }
        }

        private MELREVIO.Server.Models.Room.TRRoom[] FilterRoom()
        {
            //添加其他过滤条件
            var room_par = new MELREVIO.Server.Models.Room.TRRoom();
            // SelectRoomType "1" limits the query to states VC and VD, "2" to OC and OD; any other
            // value applies no state filter.
            if (_par.SelectRoomType == "1")
            {
                room_par.RoomStateInCode = "'" + Constants.VC + "','" + Constants.VD + "'";
            }
            else if (_par.SelectRoomType == "2")
            {
                room_par.RoomStateInCode = "'" + Constants.OC + "','" + Constants.OD + "'";
            }

            // Only rooms with Publish 1 in the requested hotel are fetched.
            room_par.Publish = 1;
            room_par.HotelCode = _par.HotelCode;
            var rooms = MELREVIO.Client.Services.ServiceConnect.RoomConnect.SearchRRoom(room_par);
            var list = rooms.ToList();
            // The room in _par.RoomCode is taken out of the candidates; if it is not in the list,
            // Find gives null and Remove simply removes nothing.
            list.Remove(list.Find(x => x.RoomCode == _par.RoomCode));
            rooms = list.ToArray();

            // This order-based exclusion is skipped only when both IsLF and IsTeam are true; in
            // every other combination it runs.
            if (!_par.IsLF || !_par.IsTeam)
            {
                #region 新联房,排除联房订单关系，只取用住关系为联房的订单，房间总数只计算通常类型的订单
                //找到入住订单，这些订单关系只累加名称
                var tmpOrders = new List<TUOrder>();
                var tmpOrderRelas = new List<TUOrderRela>();
                // All orders of the hotel are loaded once and reused both for the linked-order
                // lookup and the order-type check below.
                getOrderList = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUOrderForList(new TUOrder { Hotelcode = _par.HotelCode }) ?? getOrderList;
                // Relations in InState "3" are read with GroupMark "2" when only IsLF is set, "1"
                // when only IsTeam is set, and both marks otherwise.
                if (!_par.IsTeam && _par.IsLF)
                {
                    var tmporderrelapar = new TUOrderRela();
                    tmporderrelapar.InState = "3";
                    tmporderrelapar.GroupMark = "2";//联房才用有用处
                    tmpOrderRelas = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUOrderRela(tmporderrelapar).ToList();
                }
                else if (!_par.IsLF && _par.IsTeam)
                {
                    var tmporderrelapar = new TUOrderRela();
                    tmporderrelapar.InState = "3";
                    tmporderrelapar.GroupMark = "1";
                    tmpOrderRelas = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUOrderRela(tmporderrelapar).ToList();
                }
                else
                {
                    var tmporderrelapar = new TUOrderRela();
                    tmporderrelapar.InState = "3";
                    var tmp = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUOrderRela(tmporderrelapar);
                    tmpOrderRelas = tmp.Where(x => x.GroupMark == "1" || x.GroupMark == "2").ToList();
                }

                // Each relation's order number is matched against the loaded orders; the matching
                // orders supply the room codes to exclude.
                foreach (var tmpOrderRela in tmpOrderRelas)
                {
                    var m = tmpOrderRela;
                    var tmpOrder = getOrderList.Where(x => m != null && x.OrderNo == m.OrderNo);
                    tmpOrders.AddRange(tmpOrder);
                }

                //去除入住订单的房间
                var tmprooms = rooms.ToList();
                if (getOrderList.Count > 0)
                {
                    // Rooms tied to orders of type "6" or "7" are removed first; the lookup goes
                    // through the original rooms array, so removing a room already gone does
                    // nothing.
                    var tmpgetOrderList = getOrderList.Where(x => x.OrderType == "6" || x.OrderType == "7").ToList();
                    if (tmpgetOrderList.Count > 0)
                    {
                        foreach (var item in tmpgetOrderList)
                        {
                            var roomitems = rooms.Where(x => x.RoomCode == item.RoomCode).ToList();
                            if (roomitems.Any())
                            {
                                tmprooms.Remove(roomitems[0]);
                            }
                        }
                    }
                }
                // Then the rooms of the related orders are removed the same way; a room appearing
                // in several orders is removed once and later removals find nothing.
                foreach (var order in tmpOrders)
                {
                    var order1 = order;
                    var tmpittem = rooms.Where(x => x.RoomCode == order1.RoomCode).ToList();
                    if (tmpittem.Any())
                    {
                        tmprooms.Remove(tmpittem[0]);
                    }
                }
                rooms = tmprooms.ToArray();
#endregion
            }

            // For booking, every day of the stay is checked against reservations and any reserved
            // room is dropped from the candidates.
            if (_par.IsBook)//预订选房-去除已经预订的房间
            {
                var nofreeday = 0;
                if (_par.BookTime == null)
                    _par.BookTime = DateTime.Now;
                nofreeday = _par.Days == null ? 1 : _par.Days.Value;
                var StartTime = _par.BookTime.Value;
                var tmplst = rooms.ToList();
                // For example, Days 3 queries reservations for StartTime, StartTime plus one day
                // and plus two days, each by its InTime1.
                for (int i = 0; i < nofreeday; i++)
                {
                    var time = StartTime.AddDays(i);
                    //去除已经预订的房间
                    var tmpres = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUReserve(new TUReserve() { InTime1 = time });
                    if (tmpres.Count > 0)
                    {
                        foreach (var tmprev in tmpres)
                        {
                            var roomitems = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUReserveRoom(new TUReserveRoom() { MainOrderNo = tmprev.OrderNo });
                            if (roomitems.Count > 0)
                            {
                                foreach (var roomItem in roomitems)
                                {
                                    if (roomItem._ReserveRoom.RoomCode != null)
                                    {
                                        // Reserve rooms without a RoomCode are skipped; for the
                                        // rest the first candidate with that code is removed, and
                                        // if none exists the null removal changes nothing.
                                        tmplst.Remove(tmplst.Where(r => r.RoomCode == roomItem._ReserveRoom.RoomCode).FirstOrDefault());
                                    }
                                }
                            }
                        }
                    }
                }
                rooms = tmplst.ToArray();

            }
            return rooms;
        }

        /// <summary>
        /// Set only in Init from the hotel constant; it decides whether VD rooms stay in AllRooms.
        /// </summary>
        private bool canDirtyCheckIn;
        public List<TRRoomType> RoomTypes
        {
            get; set;
        }
        private Visibility _CanDirty;
        public Visibility CanDirty
        {
            get { return _CanDirty; }
            set
            {
                _CanDirty = value;
                RaisePropertyChanged("CanDirty");
            }
        }
        Model.UserModels.SelectRoomPar _par;
        public List<TRRoom> AllRooms { get; set; }
        public Room2WayVM SelectedRoom2WList { get; set; }
        private ObservableCollection<Room2WayVM> _ShowRoom2WayList;
        public ObservableCollection<Room2WayVM> ShowRoom2WayList
        {
            get
            {
                return _ShowRoom2WayList;
            }
            set
            {
                _ShowRoom2WayList = value;
                RaisePropertyChanged("ShowRoom2WayList");
            }
        }
        private bool _canOk;
        /// <summary>
        /// 是否可以保存
        /// </summary>
        public bool CanOk
        {
            get { return _canOk; }
            set
            {
                _canOk = value;
                RaisePropertyChanged("CanOk");
            }
        }

        private int _sumCount;
        public int SumCount
        {
            get
            {
                return _sumCount;
            }
            set
            {
                _sumCount = value;
                RaisePropertyChanged("SumCount");
            }
        }
        public void InitData()
        {
            this.CanOk = true;
            Room2WayVM defalutvm = new Room2WayVM();
            defalutvm.RoomTypeLst = this.RoomTypes;
            // The first row takes the first room type, so RoomTypes is expected to hold at least
            // one type here; its MaxRoomNum is that type's room count in AllRooms.
            defalutvm.SelectedRoomType = RoomTypes.FirstOrDefault();
            if (ShowRoom2WayList == null)
            {
                defalutvm.MaxRoomNum = GetMaxCountByType(defalutvm.SelectedRoomType.RoomTypeCode);
                ShowRoom2WayList = new ObservableCollection<Room2WayVM>()
                                   {
                                       defalutvm
                                   };
            }
            else
            {
                // No row is added once there are as many rows as room types, since each row must
                // use a different type.
                if (ShowRoom2WayList.Count >= RoomTypes.Count)
                {
                    return;
                }
                //获得已经选取了的房间类型
                var allselectedtype = ShowRoom2WayList.Select(s => s.SelectedRoomType.RoomTypeCode).ToList();
                //取出一个没有被选的类型
                defalutvm.SelectedRoomType = defalutvm.RoomTypeLst.FirstOrDefault(x => !allselectedtype.Contains(x.RoomTypeCode));
                // A later row takes the first type no other row uses, and its maximum is that
                // type's number of rooms in the pool.
                defalutvm.MaxRoomNum = GetMaxCountByType(defalutvm.SelectedRoomType.RoomTypeCode);
                ShowRoom2WayList.Add(defalutvm);
            }
            // The handler is attached after the row's type and maximum are set, so those first
            // assignments do not reach GetRooms; only later user changes do.
            defalutvm.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(GetRooms);
            defalutvm.Owner = defalutvm;
        }
        /// <summary>
        /// 得到房间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void GetRooms(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                #region 监听到房间数量发生变化
                // Runs when a row's count changes and reconciles the row's RoomList with the new
                // ShowNum.
                if (e.PropertyName == "ShowNum")
                {
                    var currvm = sender as Room2WayVM;
                    var typecode = currvm.SelectedRoomType.RoomTypeCode;
                    var newroomnum = currvm.ShowNum;
                    var tmproomlist = currvm.RoomList;
                    int newchange = newroomnum - tmproomlist.Count;//得到改变量
                    // The change is ShowNum minus the rooms already listed. For example, from 2 to
                    // 3 gives change 1, so one room is added to the list. From 2 to 5 gives change
                    // 3, so needroomnum becomes 5 and the list is rebuilt. From 5 to 3 gives
                    // change -2, so the last two rooms are dropped.
                    int needroomnum = newchange > 1 ? newroomnum : newchange;//得到需要计算的房间数量(需要去除原来的房间)
                    if (newchange > 0)
                    {
                        //数量不够的时候
                        var oldlst = AllRooms.Where(x => x.RoomTypeCode == typecode).ToList();
                        //添加自动安排的新房
                        if (needroomnum == 1)//每次选一间
                        {
                            // For a single extra room, the service ranks every room of this type,
                            // and the first one not already listed (compared by RoomNo) is added;
                            // the loop then stops.
                            var roomlist = GetRoomByRule(oldlst, typecode, oldlst.Count);
                            foreach (var sroom in roomlist)
                            {
                                var needadd = !tmproomlist.Any(x => x.Room.RoomNo == sroom.RoomNo);
                                if (needadd)
                                {
                                    // Single expects each returned room code to appear exactly
                                    // once among the pool rooms of this type.
                                    var fillroom = oldlst.Where(x => x.RoomCode == sroom.RoomCode).Single();
                                    var roomitem = new RoomClient { Room = fillroom, RState = fillroom.RoomStateCode, RoomType = currvm.SelectedRoomType.RoomTypeTitle };
                                    tmproomlist.Add(roomitem);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // For larger increases the list is rebuilt from scratch, asking for
                            // the new count but never more than the rooms of this type in the
                            // pool.
                            tmproomlist.Clear();
                            //得到自动分配的新房
                            if (needroomnum > oldlst.Count)
                                needroomnum = oldlst.Count();
                            var roomlist = GetRoomByRule(oldlst, typecode, needroomnum);
                            foreach (var sroom in roomlist)
                            {
                                var fillroom = oldlst.Where(x => x.RoomCode == sroom.RoomCode).Single();
                                var roomitem = new RoomClient { Room = fillroom, RState = fillroom.RoomStateCode, RoomType = currvm.SelectedRoomType.RoomTypeTitle };
                                tmproomlist.Add(roomitem);
                            }

                        }
                    }
                    //当房间数量在减少的时候
                    if (newchange < 0)
                    {
                        // Shrinking removes from the end, so the rooms chosen first are the ones
                        // kept.
                        var cnt = tmproomlist.Count;
                        for (int i = 0; i < -newchange; i++)
                        {
                            if (tmproomlist.Any())
                            {
                                tmproomlist.RemoveAt(cnt - (i + 1));
                            }
                        }
                    }
                    GetSumCount();
                }
                #endregion
                #region 监听到房间类型发生变化
                // Runs when a row's room type changes; a type already used by another row is not
                // allowed.
                if (e.PropertyName == "SelectedRoomType")
                {
                    var currvm = sender as Room2WayVM;
                    var newtype = currvm.SelectedRoomType;
                    var repeatlst = ShowRoom2WayList.Select(x => x.SelectedRoomType.RoomTypeCode).ToList();
                    // If another row already has the new type code, the code is counted twice and
                    // the changed row is removed instead of being kept as a duplicate.
                    if (repeatlst.Where(m => m == newtype.RoomTypeCode).ToList().Count > 1)
                    {
                        ShowRoom2WayList.Remove(currvm);
                        return;
                    }
                    // Otherwise the row is reset: its rooms cleared, its count zeroed, and its
                    // maximum recomputed for the new type before the total is refreshed.
                    currvm.RoomList.Clear();
                    currvm.ShowNum = 0;
                    //重新给出来房间最大数量
                    currvm.MaxRoomNum = GetMaxCountByType(newtype.RoomTypeCode);
                    GetSumCount();
                }
                #endregion
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void GetSumCount()
        {
            // SumCount is the sum of ShowNum across all rows, so it counts requested rooms rather
            // than rooms actually filled.
            var countlst = ShowRoom2WayList.Select(x => x.ShowNum).ToList();
            SumCount = countlst.Sum();
        }


        private int GetMaxCountByType(string type)
        {
            // Counts the rooms of the given type in AllRooms; InitData, GetRooms and Init all use
            // it as the maximum for a row.
            return
                AllRooms.Where(x => x.RoomTypeCode == type)
                        .Count();
        }
        private List<TRRoom> GetRoomByRule(List<TRRoom> oldlst, string typecode, int needCount)
        {
            try
            {
                // The service picks rooms from the given list for the type and count, using the
                // current time.
                return MELREVIO.Client.Services.ServiceConnect.RoomConnect.GetRooms2WayHouse(oldlst, needCount, DateTime.Now, typecode);
            }
            catch (Exception)
            {
                throw;
            }
        }

        #region 操作相应的命令
        /// <summary>
        /// 删除某一项
        /// </summary>
        public DelegateCommand<Object> DeleteCommand
        {
            get
            {
                return new DelegateCommand<object>(ExecDelete);
            }
        }

        /// <summary>
        /// Removes the row passed as the command parameter and refreshes the total; when no rows
        /// remain, OK is disabled until InitData adds a row again.
        /// </summary>
        private void ExecDelete(object o)
        {
            var currvm = o as Room2WayVM;
            if (currvm != null)
            {
                ShowRoom2WayList.Remove(currvm);
                GetSumCount();
            }
            if (ShowRoom2WayList.Count == 0)
            {
                CanOk = false;
            }
        }
        #endregion
    }

}

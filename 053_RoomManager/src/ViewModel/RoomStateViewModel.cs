/*
 * Builds the data behind the room-state board: it loads rooms from the server, groups them by
 * building and floor, and gives each room badges, a colour and button states based on the user's
 * permissions. Refresh_Implement fills LatestAllRoomStateList with the full grouped set and puts
 * the same grouping on the UI thread as RoomStateList, which is what the board shows.
 * SelectTeamHandle later rebuilds RoomStateList from LatestAllRoomStateList, filtered by a
 * relation code. The constructor reads hotel constants and the cached board size, and subscribes
 * to a refresh message that is handled on a background thread. GetSize reads the same size cache
 * key that InitRoomStateItemSize writes.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Common;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using log4net;
using Microsoft.Practices.Unity;
using Model;
using Model.Common;
using Model.HotelModels;
using Model.RoomModels;
using Model.UserModels;
using RoomManager.Bussiness;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using MELREVIO.CommonBusiness;
using Common.ViewModelBase;
using System.Windows.Input;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Regions;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;
using Customization;
using Common.Event;
using System.Collections;
using System.ComponentModel;
using MELREVIO.Server.Models;
using MELREVIO.Shared;
using MELREVIO.Shared.Utils;

namespace RoomManager.ViewModel
{
    public partial class RoomStateViewModel : BaseViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Container and region manager are stored from the constructor arguments and are not read
        /// by any code shown here.
        /// </summary>
        private Microsoft.Practices.Unity.IUnityContainer _unity;
        private Microsoft.Practices.Prism.Regions.IRegionManager _region;
        public bool isFw;//是否是房务
        /// <summary>
        /// Read once in InitRoomStateItemSize, then copied into every room's LockRoomEnable by
        /// SetRoomMinStateModel, so a permission change shows only after the view model is rebuilt.
        /// </summary>
        private bool hasLockPerm = false;//是否有解锁权限
        private ILog log = LogManager.GetLogger(typeof(RoomStateViewModel));
        //是否允许非清洁房入住
        private bool canDirtyCheckIn = false;

        private ReceptionReport receptionReport;
        private BitmapImage newBitmap;
        private bool _IsBusy = false;
        /// <summary>
        /// Public object meant for callers that need to lock around shared state; no code shown
        /// here locks on it.
        /// </summary>
        public object lockObj = new object();
        private string _BusyContent = Constants.TOOLTIPSLEEP;
        private bool isoneload = true;

        private ToolTipModel toolTip;

        #region 公有属性
        private double _loadwidth;
        public double SmallRoomItemWidth;
        public double SmallRoomItemHeight;
        private float _Rents;
        /// <summary>
        /// These three names are the only values GetSize's switch recognises, and the same strings
        /// are stored in the RoomStateSize cache entry.
        /// </summary>
        private ObservableCollection<string> _RoomItemSizeList = new ObservableCollection<string>()
        {
            "大房态","中房态","小房态"
        };
        /// <summary>
        /// The default matches the first list entry; InitRoomStateItemSize overwrites it with the
        /// cached choice.
        /// </summary>
        private String _SelectedRoomItemSize = "大房态";
        private AccountsOrder _accountsOrders ;

        private ObservableCollection<THSysConstant> hsysconstant = new ObservableCollection<THSysConstant>();
        private ObservableCollection<THSysConstant> _hsysconstantCopy = new ObservableCollection<THSysConstant>();
        private ObservableCollection<TUOrder> _checkinloglist = new ObservableCollection<TUOrder>();
        private ObservableCollection<BuildingCategory> _buildingcategorylist = new ObservableCollection<BuildingCategory>();
        private ObservableCollection<RoomStateModel> _roomstatelist = new ObservableCollection<RoomStateModel>();
        private ObservableCollection<RoomStateModel> _LatestAllRoomStateList = new ObservableCollection<RoomStateModel>();
        private RoomModel _room;
        private ObservableCollection<AccountsOrder> _accountsOrdersList;
        private ObservableCollection<Accounts> _thAccounts;
        private bool _isShowGroup;
        private object _Condition;
        private ObservableCollection<ConditionsModel> _roomstateconditions;
        private ObservableCollection<ConditionsModel> _roomtypeconditions;
        private ObservableCollection<ConditionsModel> _buildingconditions;
        private ObservableCollection<ConditionsModel> _floorconditions;
        private ObservableCollection<ConditionsModel> _standardconditions;
        private ObservableCollection<ConditionsModel> _guestSourceConditions;
        private ObservableCollection<ConditionsModel> _channelConditions;
        private ObservableCollection<ConditionsModel> _teamObc;
        private ConditionsModel _selectTeam;
        private ObservableCollection<ConditionsModel> _unionObc;
        private ConditionsModel _selectUnion;
        private ObservableCollection<ConditionsModel> _otherConditions;
        public EventHandler<CustomEventArgs> NotfityStoreManagerEvent;
        string _StandardName = "入住标准";
        /// <summary>
        /// Copied into each RoomStateModel's _ColumnCount when floors are built, so a change
        /// affects only floor groups built after it.
        /// </summary>
        private int _ColumnCountNow = 6;
        private double _RoomStateGridWidth = 964;
        private double _FwPopup_medi_Height;
        private string _reason;
        private int _fontsize;
        private string _RoomPriceName;//房价命名
        private Visibility _SysRoomPriceVis = Visibility.Collapsed;//默认房价隐藏
        private Visibility _SysStandardVis;
        #endregion

        #region 构造方法
        public RoomStateViewModel(IUnityContainer unity, IRegionManager region, bool _isFw = false)
        {
            InitRoomStateItemSize();
            isFw = _isFw;
            HandleRoomInforByDIY();
           
            this.DisPlayName = "房态盘";
            this._unity = unity;
            this._region = region;
            receptionReport = new ReceptionReport();

            // The message content is passed unchanged to RefreshRoomList on a new background
            // thread, so the sender is not blocked by the server calls.
            Messenger.Default.Register<NotificationMessage<string>>(this, nm =>
                {
                    if (nm.Notification == "刷新房态")
                    {
                        new Thread(() =>
                        {
                            try
                            {
                                RefreshRoomList(nm.Content);
                            }
                            catch (Exception e)
                            {
                                // Errors are logged and not rethrown because an unhandled
                                // exception on a background thread would end the process.
                                log.Error(e.Message, e);
                            }
                        })
                        { IsBackground = true }
                            .Start();
                    }
                });
        }

        //初始化房态盘大小参数
        private void InitRoomStateItemSize()
        {
            hasLockPerm = User.VerifyRolePerm(Constants.TSQX0085);//是否有解锁权限
            if (!isFw)
            {
                //房态盘是否可以操作脏房
                var checkInState = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant() { Code = Constants.ZFYXRZ, HotelCode = User.GetUser().HotelCode }).FirstOrDefault();
                // Anything other than an existing constant whose value is "1" leaves
                // canDirtyCheckIn false, including a missing constant.
                if (checkInState != null && checkInState.FirstValue == "1")//可以则置true
                {
                    canDirtyCheckIn = true;
                }
            }

            var size = String.Empty;
            // On first use the cache entry is created as "大房态". Later calls reuse whatever
            // SetRoomItemSize or the user last stored, until the entry expires.
            if (!CacheHelper.IsContains(casheEnum.RoomStateSize))//第一次，则为"大房态"
            {
                CacheHelper.Add(casheEnum.RoomStateSize, "大房态", 8 * 60);//8小时有效期，改房态盘，8小时没操作，则重置为大房态
                size = "大房态";
            }
            else
            {
                size = CacheHelper.Get<String>(casheEnum.RoomStateSize);
            }
            // The property and SetRoomItemSize both get the same size name, so the combo selection
            // and the item dimensions agree from the start.
            SelectedRoomItemSize = size;
            SetRoomItemSize(size);
        }
        //饰影的房间信息自定义显示处理
        private void HandleRoomInforByDIY()
        {
            try
            {
                if (isFw)
                {
                    var keepSecret = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant() { HotelCode = User.GetUser().HotelCode, Code = "FW-KRBM" }).FirstOrDefault();
                    // True only when the constant exists and its value is "1"; a missing constant
                    // leaves the secrecy flag off.
                    IsKeepSercret2FW = keepSecret != null && keepSecret.FirstValue == "1";
                }
                var Constt = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant() { HotelCode = User.GetUser().HotelCode, Code = "QT-FTZTDX" }).FirstOrDefault();
                // A missing constant falls back to 12. A non-numeric value makes Convert.ToInt32
                // throw, and the catch rethrows it, so the constructor fails.
                FontSize2FT = Constt == null ? 12 : Convert.ToInt32(Constt.FirstValue);
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        #region 方法实现
        /// <summary>
        /// 根据房态分类区分出房态并绑定
        /// </summary>
        /// <param name="m"></param>
        public void SelectTeamHandle(ConditionsModel m)
        {
            // Flattens every room from LatestAllRoomStateList, the full set from the last refresh,
            // so each filter starts from all rooms and not from the previous filter's result.
            var chooseRoomList = new ObservableCollection<RoomMinStateModel>();
            var allRoomList = new ObservableCollection<RoomMinStateModel>();
            LatestAllRoomStateList.ToList().ForEach(x =>
            {
                x.RModelList.ToList().ForEach(y => { allRoomList.Add(y); });
            });
            // A blank condition code selects every room. Otherwise only rooms whose _rela_code
            // equals the code are kept.
            if (string.IsNullOrWhiteSpace(m._ConditionCode))
                chooseRoomList = allRoomList;
            else
                allRoomList.Where(cc => cc._rela_code == m._ConditionCode).ToList().ForEach(x => chooseRoomList.Add(x));

            var roomStateListTemp = new ObservableCollection<RoomStateModel>();
            // Top-level categories with ParentCode "0" are buildings, and their floors are
            // categories whose ParentCode is that building's Code.
            foreach (var bitem in BuildingCategoryList.Where(c => c.ParentCode == "0"))
            {
                if (bitem == null)
                {
                    continue;
                }
                var floors = BuildingCategoryList.Where(f => f.ParentCode == bitem.Code);
                if (floors == null)
                {
                    continue;
                }
                foreach (var fitem in floors)
                {
                    var rsmodel = new RoomStateModel()
                    {
                        BuildingTitle = bitem.Title,
                        FloorTitle = fitem.Title,
                        _ColumnCount = this.ColumnCountNow,
                        BuildingCode = bitem.Code,
                        FloorCode = fitem.Code,
                    };
                    // Example: if code "T1" matches two rooms on floor F2 of building B1, qqqqq
                    // holds both. One B1/F2 group is added, and floors with no matches produce no
                    // group.
                    var qqqqq = chooseRoomList.Where(r => r._building.Equals(bitem.Code) && r._floor.Equals(fitem.Code)).ToList();
                    if (qqqqq.Count() > 0)
                    {
                        foreach (var ritem in qqqqq)
                        {
                            RecoverRoomItem(ritem);//还原图标默认状态
                            rsmodel.RModelList.Add(ritem);
                        }
                        roomStateListTemp.Add(rsmodel);
                    }
                }
            }
            // Only the displayed list is replaced; LatestAllRoomStateList is left as it was, so
            // clearing the filter with a blank code restores every room.
            this.RoomStateList = roomStateListTemp;
        }

        /// <summary>
        /// 后台线程刷新入住历史列表
        /// </summary>
        public void RefreshCheckInLog()
        {
            ServiceConnect.RoomConnect.SearchRRoom(new TRRoom());
            // The list is cleared before the query, so a null result leaves it empty and not
            // stale.
            _CheckInLogList.Clear();
            var checkInLogTmp = ServiceConnect.UserConnect.SearchUOrder(new TUOrder() { CheckInTime = DateTime.Now.AddDays(-15) });
            if (checkInLogTmp != null)
            {
                // Keeps the ten most recent check-ins among orders queried with a check-in time 15
                // days back, newest first.
                foreach (var t in checkInLogTmp.OrderByDescending(o => o.CheckInTime).Take(10))
                {
                    _CheckInLogList.Add(t);
                }
            }
        }

        public void Refresh()
        {
            // IsBusy is set asynchronously through the dispatcher of the calling thread, while the
            // clear below runs at once.
            System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() => { IsBusy = true; }));
            RoomStateList.Clear();
        }

        /// <summary>
        /// 刷新房态
        /// </summary>
        public void Refresh_Implement()
        {
            try
            {
                var tmpStateList = new ObservableCollection<RoomStateModel>();

                //查询房态信息

                this._hSysConstant = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant() { Type = "2" });
                // With no rooms the method returns before touching BuildingCategoryList or the
                // lists, so the board keeps its previous contents.
                var roomList = ServiceConnect.RoomConnect.QueryRoomOrder(new TRRoom());
                if (roomList.Count == 0)
                {
                    return;
                }
                //获取楼栋信息
                this.BuildingCategoryList.Clear();
                // The building list is reloaded before grouping because floor and building titles
                // are resolved from it below.
                this.BuildingCategoryList = ServiceConnect.RoomConnect.SearchRBuilding(new TRBuilding());
                //整合房态信息
                foreach (var flooritem in roomList.OrderBy(p => p._room_no).GroupBy(x => x._floor))
                {
                    // Single throws if a floor or building code appears zero or several times in
                    // the category list; the outer catch rethrows it to the caller.
                    var floor = BuildingCategoryList.Single(x => x.Code == flooritem.Key);
                    // The building is taken from the first room of the floor group, so all rooms
                    // on one floor are assumed to share a building.
                    var building = BuildingCategoryList.Single(x => x.Code == flooritem.First()._building);
                    var rsmodel = new RoomStateModel()
                    {
                        BuildingTitle = building.Title,
                        FloorTitle = floor.Title,
                        _ColumnCount = this.ColumnCountNow,
                        BuildingCode = building.Code,
                        FloorCode = floor.Code
                    };
                    // Rooms were sorted by _room_no before GroupBy, which keeps source order
                    // within each group, so each floor lists its rooms in room-number order.
                    foreach (var ritem in flooritem)
                    {
                        // Each room is masked first and then labelled and coloured before it joins
                        // its floor group.
                        SetKeepSercret2FW(ritem);
                        SetRoomMinStateModel(building, floor, ritem);//设置标签, 状态
                        rsmodel.RModelList.Add(ritem);
                    }
                    tmpStateList.Add(rsmodel);
                }


                ObservableCollection<RoomStateModel> roomStateListTemp = new ObservableCollection<RoomStateModel>();
                // Floor groups are ordered by their Title before being published.
                tmpStateList.OrderBy(x => x.Title).ToList().ForEach(x => roomStateListTemp.Add(x));
                LatestAllRoomStateList = roomStateListTemp;

                // RoomStateList is bound to the UI, so it is assigned and optionally re-sorted on
                // the UI dispatcher; Invoke blocks the worker until this finishes.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    RoomStateList = roomStateListTemp;

                    // Sort option 1 from local settings reorders each floor by this month's sold
                    // nights; any other or unparsable value keeps room-number order.
                    if (int.TryParse(LocalConfigProperties.GetLocalSettingRoomSort(), out int sortType) && sortType == 1)
                    {
                        var firstDayOfMonth = new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, 1);
                        var selectParam = new Hashtable() { { "DateByMonth", firstDayOfMonth } };
                        var roomSale = ServiceConnect.RoomConnect.SelectTRRoomSale(selectParam);

                        if (roomSale.Count > 0)
                        {
                            foreach (var sm in RoomStateList)
                            {
                                // Left join on room code: rooms with no sale record get totalNight
                                // 0 instead of being dropped.
                                var roomsale = from RModel in sm.RModelList
                                               join temp in roomSale on RModel._room_code equals temp.RoomCode into t
                                               from a in t.DefaultIfEmpty()
                                               select new { RModel, totalNight = a == null ? 0 : a.TotalNight };
                                // Example: 101 with 3 nights and 102 and 103 with none end up as
                                // 103, 102, 101, ascending by nights and then descending by room
                                // number.
                                sm.RModelList = (from p in roomsale orderby p.totalNight, p.RModel._room_no descending select p.RModel).ToObservableCollection();//先排时租率，再排房号
                            }
                        }
                    }
                }));

                // InitializeCondition runs on a separate thread after the lists are published, so
                // this method returns without waiting for it.
                Thread bc = new Thread(() =>
                {
                    InitializeCondition();
                });
                bc.Start();

            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// 设置房间标签、状态颜色及各操作按钮的可用状态
        /// </summary>
        /// <param name="bitem"></param>
        /// <param name="fitem"></param>
        /// <param name="ritem"></param>
        /// <param name="isAutoRefresh"></param>
        private void SetRoomMinStateModel(BuildingCategory bitem, BuildingCategory fitem, RoomMinStateModel ritem, bool isAutoRefresh = false)
        {
            try
            {
                // Remembers whether a reservation badge was added, so the button rules below can
                // disable check-in for that room.
                bool isYudingOrder = false;
                var templist = new ObservableCollection<ImageTemplateModel>();
                #region
                // Each check adds one badge name to templist; a room can carry several, in the
                // order tested here.
                if (ritem._yyd != 0.ToString())
                {
                    templist.Add(new ImageTemplateModel() { ImageSource = "预" });
                    isYudingOrder = true;
                }
                if (ritem._due_check_out_time == 1.ToString())
                {
                    templist.Add(new ImageTemplateModel() { ImageSource = "预离" });
                }
                if (ritem._Balance == Constants.YEZT2)
                {
                    templist.Add(new ImageTemplateModel() { ImageSource = "警告" });
                }
                if (ritem._Balance == Constants.YEZT3)
                {
                    templist.Add(new ImageTemplateModel() { ImageSource = "欠费" });
                }
                if (ritem._lease > 0)
                {
                    templist.Add(new ImageTemplateModel() { ImageSource = "租" });
                }
                if (ritem._lock_room == 1.ToString())
                {
                    templist.Add(new ImageTemplateModel() { ImageSource = "锁房" });
                }
                if (ritem._room_manage_state == 1.ToString())
                {
                    templist.Add(new ImageTemplateModel() { ImageSource = "房管" });
                }
                if (ritem._room_state_code == Constants.OD || ritem._room_state_code == Constants.VD)
                {
                    templist.Add(new ImageTemplateModel() { ImageSource = "打扫" });
                }
                // Feature badges such as orientation, road, window, quiet, non-smoking, west sun
                // and top floor appear only on vacant rooms (VC or VD), and only when the local
                // empty-room label setting parses to 1.
                if (ritem._room_state_code == Constants.VC || ritem._room_state_code == Constants.VD)
                {
                    if (int.TryParse(LocalConfigProperties.GetLocalSettingRoomEmptyLabel(), out int compactOption) && compactOption == 1)
                    {
                        if (!string.IsNullOrEmpty(ritem._toward))
                        {
                            templist.Add(new ImageTemplateModel() { ImageSource = ritem._toward });
                        }
                        if (ritem._road == 1.ToString())
                        {
                            templist.Add(new ImageTemplateModel() { ImageSource = "靠马路" });
                        }
                        if (ritem._window == 1.ToString())
                        {
                            templist.Add(new ImageTemplateModel() { ImageSource = "有窗" });
                        }
                        if (ritem._quiet == 1.ToString())
                        {
                            templist.Add(new ImageTemplateModel() { ImageSource = "安静" });
                        }
                        if (ritem._smokeless == 1.ToString())
                        {
                            templist.Add(new ImageTemplateModel() { ImageSource = "无烟" });
                        }
                        if (ritem.WesternExposure == 1.ToString())
                        {
                            templist.Add(new ImageTemplateModel() { ImageSource = "西晒" });
                        }
                        if (ritem.TopFloor == 1.ToString())
                        {
                            templist.Add(new ImageTemplateModel() { ImageSource = "顶楼" });
                        }
                    }
                }
                #endregion
                // The building and floor codes come from the categories passed in, and
                // SelectTeamHandle later filters on them.
                ritem._building = bitem.Code;
                ritem._floor = fitem.Code;
                // Auto refresh keeps the room's current size and expanded state. Otherwise the
                // room is reset to the small collapsed state before GetSize reads these flags.
                if (!isAutoRefresh)
                {
                    ritem.RestoredWidth = this.SmallRoomItemWidth;
                    ritem.RestoredHeight = this.SmallRoomItemHeight;
                    ritem.Not_Lived_Visibility = false;
                    ritem.Lived_Visibility = false;
                    ritem.MinState_Visibility = true;
                }

                ritem.ImageList = templist;
                // GetSize depends on the visibility flags set just above, so the order of these
                // steps matters.
                ritem.Size = GetSize(ritem);
                SetRoomStateColor(ritem); //设置房间状态颜色

                #region
                // A reserved room cannot be checked in directly. Outside housekeeping mode, the
                // hourly check-in stays available and the medium panel's check-in button is
                // hidden.
                if (isYudingOrder)
                {
                    ritem.CheckInEnable = false;
                    if (!isFw)
                    {
                        ritem.CheckInHourEnable = true;
                        ritem.MediumStateModel.IsCheckinBtn = false;
                    }

                }
                if (ritem._lock_room == 1.ToString())
                {
                    ritem.CheckInEnable = false;
                }
                // While a room inspection is waiting or in progress, the check button is off and
                // the confirm button depends on permission TSQX0088. A finished inspection
                // disables both buttons. Any other state allows starting an inspection with
                // TSQX0087.
                if (ritem._room_service_state_code == "ROOM_CHK_WAIT_STATE")
                {
                    if (!User.VerifyRolePerm(Constants.TSQX0088))
                    {
                        ritem.IsChkOkBtnEnable = false;
                    }
                    else
                    {
                        ritem.IsChkOkBtnEnable = true;
                    }
                    ritem.IsChkRoomBtnEnable = false;
                }
                else if (ritem._room_service_state_code == "ROOM_CHKING_STATE")
                {
                    if (!User.VerifyRolePerm(Constants.TSQX0088))
                    {
                        ritem.IsChkOkBtnEnable = false;
                    }
                    else
                    {
                        ritem.IsChkOkBtnEnable = true;
                    }
                    ritem.IsChkRoomBtnEnable = false;
                }
                else if (ritem._room_service_state_code == "ROOM_CHK_OK")
                {
                    ritem.IsChkOkBtnEnable = false;
                    ritem.IsChkRoomBtnEnable = false;
                }
                else
                {
                    ritem.IsChkOkBtnEnable = false;
                    if (!User.VerifyRolePerm(Constants.TSQX0087))
                    {
                        ritem.IsChkRoomBtnEnable = false;
                    }
                    else
                    {
                        ritem.IsChkRoomBtnEnable = true;
                    }
                }
                // The permission checks below only switch buttons off, so a button is enabled only
                // if the room model already had it enabled.
                if (!User.VerifyRolePerm(Constants.TSQX0006))
                {
                    ritem.CheckInEnable = false;
                }
                if (!User.VerifyRolePerm(Constants.TSQX0011))
                {
                    ritem.ChangeRoomStausEnable = false;
                }
                // Unlike the other buttons, the lock button is set outright from the permission
                // read at construction.
                ritem.LockRoomEnable = hasLockPerm;
                if (!User.VerifyRolePerm(Constants.TSQX0009))
                {
                    ritem.LfEnable = false;
                }
                if (!User.VerifyRolePerm(Constants.TSQX0007))
                {
                    ritem.ContinueLiveEnable = false;
                }
                if (!User.VerifyRolePerm(Constants.TSQX0008))
                {
                    ritem.ChangRoomEnable = false;
                }
                if (!User.VerifyRolePerm(Constants.TSQX0012))
                {
                    ritem.SetRoomManagerEnable = false;
                }
                #endregion
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, so one malformed room does not stop
                // Refresh_Implement from building the remaining rooms.
                log.Error(e.Message, e);
            }
        }
        /// <summary>
        /// 指示角标的显示在哪个大小的房间图标上
        /// </summary>
        /// <param name="ritem"></param>
        /// <returns></returns>
        public string GetSize(RoomMinStateModel ritem)
        {
            // The result names the room's display state; its first character comes from the flags,
            // and in the small state a second character gives the board size.
            string size = "小大"; // 小大
            bool bVisible = ritem.MinState_Visibility;
            bool nVisible = ritem.Not_Lived_Visibility;
            bool lVisible = ritem.Lived_Visibility;
            // Each later check overwrites the earlier result, so Lived beats Not_Lived, which
            // beats MinState. With no flag set, "小大" is returned.
            if ((bVisible || nVisible || lVisible) && bVisible) // 小态
            {
                string sizeTmp;
                // Example: MinState set and the cache holding "中房态" gives "小中"; a missing cache
                // entry is treated as "大房态" and gives "小大".
                if (CacheHelper.IsContains(casheEnum.RoomStateSize))
                {
                    sizeTmp = CacheHelper.Get<string>(casheEnum.RoomStateSize);
                }
                else
                {
                    sizeTmp = "大房态";
                }

                switch (sizeTmp)
                {
                    case "大房态":
                        size = "小大";
                        break;
                    case "中房态":
                        size = "小中";
                        break;
                    case "小房态":
                        size = "小小";
                        break;
                    default:
                        size = "小大";
                        break;
                }
            }
            if ((bVisible || nVisible || lVisible) && nVisible)  // 中态
            {
                size = "中";
            }
            if ((bVisible || nVisible || lVisible) && lVisible)  // 大态
            {
                size = "大";
            }
            return size;
        }
        #endregion
    }
}

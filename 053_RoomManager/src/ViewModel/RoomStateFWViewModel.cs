/*
 * Drives a hotel room-state board: it loads every room from the room service, groups the rooms by
 * floor into RoomStateModel rows, tags and colours each room, and builds the filter options and
 * counters shown next to the board. A full load starts when IsBusy becomes true. A
 * BackgroundWorker then runs Refresh_Implement, which sets LatestAllRoomStateList, pushes
 * RoomStateList on the UI thread and starts InitializeCondition on its own thread. Messenger
 * notifications carrying room codes patch single rooms in both lists through RefreshRoomList,
 * under fwLockObj. The filter handlers rebuild RoomStateList from LatestAllRoomStateList.
 * _hSysConstant must be loaded before rooms are coloured, so a full load has to run first.
 */
using Model;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Model.HotelModels;
using Model.RoomModels;
using RoomManager.Bussiness;
using RoomManager.ChildWindow;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Model.UserModels;
using log4net;
using System.IO;
using Common;
using Common.ViewModelBase;

using MELREVIO.Client.Services;
using MELREVIO.Server.Models;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.NewModel.Hotel;
using System.Windows.Controls;
using ReceptionReport = Model.RoomModels.ReceptionReport;

namespace RoomManager.ViewModel
{
    /// <summary>
    /// View model behind the board. Most members are notifying properties bound by the view; the
    /// rest load data from ServiceConnect and reshape it into floor groups, room popups and filter
    /// lists.
    /// </summary>
    public class RoomStateFWViewModel : BaseViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Receives the errors that are swallowed in SetRoomMinStateModel, RefreshRoomList and the
        /// photo-loading thread in RefreshMax.
        /// </summary>
        private ILog log = LogManager.GetLogger(typeof(RoomStateFWViewModel));
        private IUnityContainer _unity;
        private IRegionManager _region;
        /// <summary>
        /// Counters for a reception summary. The constructor creates it once, and every
        /// InitializeCondition run overwrites its fields.
        /// </summary>
        private ReceptionReport receptionReport;


        /// <summary>
        /// RefreshRoomList holds this lock while it reloads buildings and swaps room items, so two
        /// notification threads cannot patch the lists at once. The field is public, so code
        /// outside the class can take the same lock.
        /// </summary>
        public object fwLockObj = new object();
        /// <summary>
        /// Backing field for IsBusy. Only a change from false to true starts a background load, so
        /// it also works as the "load in progress" flag.
        /// </summary>
        private bool _IsBusy;
        private string _BusyContent = Common.Constants.TOOLTIPSLEEP;
        private double _loadwidth;
        public double _LoadWidth
        {
            get { return _loadwidth; }
            set
            {
                _loadwidth = value;
                RaisePropertyChanged("_LoadWidth");
            }
        }
        /// <summary>
        /// Starts as true. Nothing in this class changes it; the view reads it through _IsOneLoad.
        /// </summary>
        private bool isoneload = true;
        public bool _IsOneLoad
        {
            get { return isoneload; }
            set
            {
                isoneload = value;
                RaisePropertyChanged("_IsOneLoad");
            }
        }
        /// <summary>
        /// Number of rooms per row. It is copied into each RoomStateModel._ColumnCount when groups
        /// are built, so a later change only affects groups built after it.
        /// </summary>
        private int _ColumnCountNow = 6;
        public int ColumnCountNow
        {
            get { return _ColumnCountNow; }
            set
            {
                _ColumnCountNow = value;
                RaisePropertyChanged("ColumnCountNow");
            }
        }


        /// <summary>
        /// Set to 150 by InitSmallRoomItemSize. SetRoomMinStateModel and RecoverRoomItem copy it
        /// into RestoredWidth when a room goes back to its compact tile.
        /// </summary>
        public double SmallRoomItemWidth = 0;//小房间的宽度
        /// <summary>
        /// Set to 50 by InitSmallRoomItemSize and used as RestoredHeight in the same two places as
        /// the width.
        /// </summary>
        public double SmallRoomItemHeight = 0;//小房间的高度


        private double _RoomStateGridWidth;//房间状态Grid宽度
        public double RoomStateGridWidth
        {
            get { return _RoomStateGridWidth; }
            set
            {
                _RoomStateGridWidth = value;
                RaisePropertyChanged("RoomStateGridWidth");
            }
        }


        /// <summary>
        /// Occupancy ratio set by InitializeCondition as occupied ClassCode-1 rooms divided by all
        /// ClassCode-1 rooms, e.g. 30 of 60 gives 0.5.
        /// </summary>
        private float _Rents;// 开房率
        public float Rents
        {
            get { return _Rents; }
            set
            {
                _Rents = value;
                RaisePropertyChanged("Rents");
            }
        }

        /// <summary>
        /// System constants of type "2", reloaded on every full load. SetRoomStateColor matches
        /// SecondValue against a room state code and reads the colour from FirstValue.
        /// InitializeCondition relabels entries by Code.
        /// </summary>
        private ObservableCollection<MELREVIO.Server.Models.Hotel.THSysConstant> hsysconstant = new ObservableCollection<MELREVIO.Server.Models.Hotel.THSysConstant>();
        public ObservableCollection<MELREVIO.Server.Models.Hotel.THSysConstant> _hSysConstant
        {
            get { return hsysconstant; }
            set
            {
                hsysconstant = value;
                RaisePropertyChanged("_hSysConstant");
            }
        }

        /// <summary>
        /// Display copy of _hSysConstant. InitializeCondition rebuilds it without codes "010" and
        /// "008" and puts live room counts into some names.
        /// </summary>
        private ObservableCollection<MELREVIO.Server.Models.Hotel.THSysConstant> _hsysconstantCopy = new ObservableCollection<MELREVIO.Server.Models.Hotel.THSysConstant>();
        public ObservableCollection<MELREVIO.Server.Models.Hotel.THSysConstant> HSysConstantCopy
        {
            get { return _hsysconstantCopy; }
            set
            {
                _hsysconstantCopy = value;
                RaisePropertyChanged("HSysConstantCopy");
            }
        }
        /// <summary>
        /// Holds at most the ten newest orders from the last fifteen days after RefreshCheckInLog
        /// runs.
        /// </summary>
        private ObservableCollection<MELREVIO.Server.Models.User.TUOrder> _checkinloglist = new ObservableCollection<MELREVIO.Server.Models.User.TUOrder>();
        public ObservableCollection<MELREVIO.Server.Models.User.TUOrder> _CheckInLogList
        {
            get { return _checkinloglist; }
            set
            {
                _checkinloglist = value;
                RaisePropertyChanged("_CheckInLogList");
            }
        }

        #region 实体

        /// <summary>
        /// Flat list holding both buildings and floors. Entries with ParentCode "0" are buildings;
        /// any other entry is a floor whose ParentCode is its building's Code. Refresh_Implement
        /// and RefreshRoomList look floors and buildings up by Code with Single, so codes must be
        /// unique here.
        /// </summary>
        private ObservableCollection<BuildingCategory> _buildingcategorylist = new ObservableCollection<BuildingCategory>();
        public ObservableCollection<BuildingCategory> BuildingCategoryList
        {
            get { return _buildingcategorylist; }
            set
            {
                _buildingcategorylist = value;
                RaisePropertyChanged("BuildingCategoryList");
            }
        }

        /// <summary>
        /// The groups the board currently shows, one RoomStateModel per floor. The filter handlers
        /// replace the whole collection; RefreshByBuilding removes groups from it in place.
        /// </summary>
        private ObservableCollection<RoomStateModel> _roomstatelist = new ObservableCollection<RoomStateModel>();
        public ObservableCollection<RoomStateModel> RoomStateList
        {
            get { return _roomstatelist; }
            set
            {
                _roomstatelist = value;
                RaisePropertyChanged("RoomStateList");
            }
        }

        /// <summary>
        /// The unfiltered floor groups from the last full load. Filters, counters and condition
        /// lists all read rooms from here, so RefreshRoomList patches it together with
        /// RoomStateList.
        /// </summary>
        private ObservableCollection<RoomStateModel> _LatestAllRoomStateList = new ObservableCollection<RoomStateModel>();
        public ObservableCollection<RoomStateModel> LatestAllRoomStateList
        {
            get { return _LatestAllRoomStateList; }
            set
            {
                _LatestAllRoomStateList = value;
                RaisePropertyChanged("OldRoomStateList");
            }
        }

        /// <summary>
        /// Created on first read, so bindings never see null before a room is assigned.
        /// </summary>
        private RoomModel _room;
        public RoomModel Room
        {
            get
            {

                if (_room == null)
                {
                    _room = new RoomModel();
                }
                return _room;
            }
            set
            {
                _room = value;
                RaisePropertyChanged("Room");
            }
        }
        /// <summary>
        /// Created empty on first read. QueryAccountOrder replaces it with the rows the order query
        /// returns.
        /// </summary>
        private ObservableCollection<AccountsOrder> _accountsOrdersList;
        public ObservableCollection<AccountsOrder> AccountsOrdersList
        {
            get
            {
                if (_accountsOrdersList == null)
                {
                    _accountsOrdersList = new ObservableCollection<AccountsOrder>();
                }
                return _accountsOrdersList;
            }
            set
            {
                _accountsOrdersList = value;
                RaisePropertyChanged("AccountsOrdersList");
            }
        }

        /// <summary>
        /// The bill row whose OrderNo equals the order passed to QueryAccountOrder, or a new empty
        /// AccountsOrder on first read.
        /// </summary>
        private AccountsOrder _accountsOrders;
        public AccountsOrder AccountsOrders
        {
            get
            {

                if (_accountsOrders == null)
                {
                    _accountsOrders = new AccountsOrder();
                }
                return _accountsOrders;
            }
            set
            {
                _accountsOrders = value;
                RaisePropertyChanged("AccountsOrders");
            }
        }
        /// <summary>
        /// Balance rows loaded by QueryAccountOrder. The first row's ExistDeposit is copied into
        /// the first bill row.
        /// </summary>
        private ObservableCollection<Accounts> _thAccounts;
        public ObservableCollection<Accounts> ThAccountsList
        {
            get
            {
                if (_thAccounts == null)
                {
                    _thAccounts = new ObservableCollection<Accounts>();
                }
                return _thAccounts;
            }
            set
            {
                _thAccounts = value;
                RaisePropertyChanged("ThAccountsList");
            }
        }
        private  object _Condition;

        /// <summary>
        /// Room-state filter options. InitializeCondition rebuilds them, CheckConditionHandle reads
        /// their _IsChecked flags and RecoverConditionStaus clears those flags. The getter creates
        /// an empty list before the first build, so bindings see an empty list instead of null.
        /// </summary>
        private ObservableCollection<ConditionsModel> _roomstateconditions;
        public ObservableCollection<ConditionsModel> _RoomStateConditions
        {
            get { if (_roomstateconditions == null)
                {
                    _roomstateconditions = new ObservableCollection<ConditionsModel>();
                }
                return _roomstateconditions; }
            set
            {
                _roomstateconditions = value;
                RaisePropertyChanged("_RoomStateConditions");
            }
        }

        /// <summary>
        /// Room-type filter options; each title shows the type's total rooms and its free count
        /// after today's reservations.
        /// </summary>
        private ObservableCollection<ConditionsModel> _roomtypeconditions;
        public ObservableCollection<ConditionsModel> _RoomTypeConditions
        {
            get
            {
                if (_roomtypeconditions == null)
                {
                    _roomtypeconditions = new ObservableCollection<ConditionsModel>();
                }
                return _roomtypeconditions;
            }
            set
            {
                _roomtypeconditions = value;
                RaisePropertyChanged("_RoomTypeConditions");
            }
        }

        /// <summary>
        /// Building filter options, one per building code, titled with total and vacant room
        /// counts.
        /// </summary>
        private ObservableCollection<ConditionsModel> _buildingconditions;
        public ObservableCollection<ConditionsModel> _BuildingConditions
        {
            get
            {
                if (_buildingconditions == null)
                {
                    _buildingconditions = new ObservableCollection<ConditionsModel>();
                }
                return _buildingconditions;
            }
            set
            {
                _buildingconditions = value;
                RaisePropertyChanged("_BuildingConditions");
            }
        }

        /// <summary>
        /// Floor filter options. Each title joins the parent building title, the floor title and
        /// the counts.
        /// </summary>
        private ObservableCollection<ConditionsModel> _floorconditions;
        public ObservableCollection<ConditionsModel> _FloorConditions
        {
            get
            {
                if (_floorconditions == null)
                {
                    _floorconditions = new ObservableCollection<ConditionsModel>();
                }
                return _floorconditions;
            }
            set
            {
                _floorconditions = value;
                RaisePropertyChanged("_FloorConditions");
            }
        }



        /// <summary>
        /// Stay-type filter options with codes "1" to "4". Convert2StdTypeName maps these codes to
        /// the text stored in the rooms' _standard_type.
        /// </summary>
        private ObservableCollection<ConditionsModel> _standardconditions;
        public ObservableCollection<ConditionsModel> _StandardConditions
        {
            get
            {
                if (_standardconditions == null)
                {
                    _standardconditions = new ObservableCollection<ConditionsModel>();
                }
                return _standardconditions;
            }
            set
            {
                _standardconditions = value;
                RaisePropertyChanged("_StandardConditions");
            }
        }



        /// <summary>
        /// Guest-source filter options. CheckConditionHandle matches rooms by the title text before
        /// "(", not by the option code.
        /// </summary>
        private ObservableCollection<ConditionsModel> _guestSourceConditions;
        public ObservableCollection<ConditionsModel> _GuestSourceConditions
        {
            get
            {
                if (_guestSourceConditions == null)
                {
                    _guestSourceConditions = new ObservableCollection<ConditionsModel>();
                }
                return _guestSourceConditions;
            }
            set
            {
                _guestSourceConditions = value;
                RaisePropertyChanged("_GuestSourceConditions");
            }
        }



        /// <summary>
        /// Information-only entries (today's reservations, arrived reservations, team and linked
        /// rooms). CheckConditionHandle does not read them.
        /// </summary>
        private ObservableCollection<ConditionsModel> _otherConditions;
        public ObservableCollection<ConditionsModel> _OtherConditions
        {
            get
            {
                if (_otherConditions == null)
                {
                    _otherConditions = new ObservableCollection<ConditionsModel>();
                }
                return _otherConditions;
            }
            set
            {
                _otherConditions = value;
                RaisePropertyChanged("_OtherConditions");
            }
        }

        #endregion

        #region 构造函数
        /// <summary>
        /// The item size is set first, because every room decorated later copies SmallRoomItemWidth
        /// and SmallRoomItemHeight.
        /// </summary>
        public RoomStateFWViewModel(IUnityContainer unity, IRegionManager region)
        {
            InitSmallRoomItemSize();

            this.DisPlayName = "房态盘";
            _unity = unity;
            _region = region;
            receptionReport = new ReceptionReport();


            // Registers this instance for string notification messages. Only the "刷新房态"
            // notification is handled; any other text is ignored.
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<GalaSoft.MvvmLight.Messaging.NotificationMessage<string>>(this, (nm) =>
            {
                if (nm.Notification == "刷新房态")
                {
                    // Each notification gets its own thread, so several room updates can run at
                    // the same time; RefreshRoomList serialises its list changes with fwLockObj.
                    // The message content is the room code list that RefreshRoomList splits on
                    // commas.
                    Thread T = new Thread(new ThreadStart(() =>
                    {
                        //该消息内容为房间号列表
                        RefreshRoomList(nm.Content);
                    }));
                    T.Start();
                }

            });
        }

        #endregion

        #region 方法

        /// <summary>
        /// Fixed compact tile size of 150 by 50 that every room goes back to when it is decorated
        /// or filtered.
        /// </summary>
        private void InitSmallRoomItemSize()
        {
            this.SmallRoomItemWidth = 150;
            this.SmallRoomItemHeight = 50;
        }

        /**刷新签到记录**/
        public void RefreshCheckInLog()
        {
            ServiceConnect.RoomConnect.SearchRRoom(new TRRoom());
            // The list is cleared before the query, so a null result leaves it empty rather than
            // showing stale orders.
            _CheckInLogList.Clear();
            // The order filter only carries a check-in time fifteen days before now; how the
            // server compares that time is decided by SearchUOrder.
            ObservableCollection<TUOrder> _logs = ServiceConnect.UserConnect.SearchUOrder(new TUOrder()
            {
                CheckInTime = System.DateTime.Now.AddDays(-15)
            });
            if (_logs != null)
            {
                // Newest check-in first and at most ten rows. For example, 25 matching orders
                // leave the ten latest in the list.
                var _list = _logs.OrderByDescending(o => o.CheckInTime).Take(10);
                foreach (var o in _list)
                {
                    _CheckInLogList.Add(o);
                }
            }
        }
        /// <summary>
        /// 刷新房间状态
        /// </summary>
        public void Refresh()
        {
            // Queued on the calling thread's dispatcher, so the Clear below runs before IsBusy
            // flips. Setting IsBusy to true starts a BackgroundWorker that runs Refresh_Implement.
            // If a load is already running, IsBusy is already true and no second worker starts.
            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
            {
                IsBusy = true;
            }));
            // Empties the board right away; it stays empty until Refresh_Implement publishes a new
            // list, or for good if the room query returns no rows.
            RoomStateList.Clear();
        }

        public void Refresh_Implement()
        {
            // Runs on the BackgroundWorker thread. Any exception here ends up in
            // RunWorkerCompleted as e.Error.
            try
            {
                // The floor groups collect here off the UI thread and are sorted into a second
                // collection before the board sees them.
                ObservableCollection<RoomStateModel> temp = new ObservableCollection<RoomStateModel>();
                // Colours come from these constants, and SetRoomMinStateModel calls
                // SetRoomStateColor for every room. They must therefore be loaded before the room
                // loop below.
                _hSysConstant = ServiceConnect.HotelConnect.SearchHSysConstant(new MELREVIO.Server.Models.Hotel.THSysConstant() { Type = "2" });
                #region 房态
                // An empty TRRoom filter asks for the state and current order of every room.
                var roomOrderStateList = ServiceConnect.RoomConnect.QueryRoomOrder(new TRRoom());
                // No rooms means nothing to group. The method returns, leaving
                // LatestAllRoomStateList and the condition lists as they were.
                if (roomOrderStateList.Count == 0) { return; }//如果房间列表为空则返回
                BuildingCategoryList.Clear();
                // The building and floor list is refreshed together with the rooms so that the
                // Single lookups below see current codes.
                BuildingCategoryList = ServiceConnect.RoomConnect.SearchRBuilding(new TRBuilding());//获取楼栋信息

                // Rooms are sorted by room number and then grouped by floor code. GroupBy keeps
                // the order in which floors first appear, so rooms 201(F2), 101(F1) and 102(F1)
                // give F1[101,102] then F2[201].
                foreach (var flooritem in roomOrderStateList.OrderBy(p => p._room_no).GroupBy(x => x._floor))
                {
                    // Single throws when a floor code is missing from BuildingCategoryList or
                    // appears twice. The exception ends the whole load and reaches the worker's
                    // completed handler.
                    BuildingCategory fitem = BuildingCategoryList.Single(x => x.Code == flooritem.Key);
                    // The building of the whole floor group is taken from the group's first room.
                    BuildingCategory bitem = BuildingCategoryList.Single(x => x.Code == flooritem.First()._building);//获取楼栋信息
                    RoomStateModel rstemp = new RoomStateModel()
                    {
                        BuildingTitle = bitem.Title,//楼栋名称
                        FloorTitle = fitem.Title,//楼层名称
                        _ColumnCount = this.ColumnCountNow,//一行有几个
                        BuildingCode = bitem.Code,//楼栋code
                        FloorCode = fitem.Code,//楼层code
                    };
                    foreach (var ritem in flooritem)
                    {
                        // Each room is tagged, coloured and permission-checked before it joins its
                        // floor group.
                        SetRoomMinStateModel(bitem, fitem, ritem);
                        rstemp.RModelList.Add(ritem);

                    }
                    temp.Add(rstemp);
                }
                ObservableCollection<RoomStateModel> roomStateListTemp = new ObservableCollection<RoomStateModel>();
                // Groups are ordered by RoomStateModel.Title, so board order depends on how that
                // model composes its title.
                temp.OrderBy(x => x.Title).ToList().ForEach(x => roomStateListTemp.Add(x));
                // The same collection instance goes to LatestAllRoomStateList and RoomStateList,
                // so both share their groups until a filter handler replaces RoomStateList.
                LatestAllRoomStateList = roomStateListTemp;

                // Invoke is synchronous and runs on the UI thread, so the bound RoomStateList
                // changes only on that thread.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    RoomStateList = roomStateListTemp;
                }), null);
                // Counters and filter options are rebuilt on another thread after the new lists
                // are in place, because InitializeCondition reads LatestAllRoomStateList.
                Thread T = new Thread(new ThreadStart(InitializeCondition));
                T.Start();
                #endregion
            }
            catch (Exception ex)
            {
                // Rethrows to the BackgroundWorker, which hands the exception to
                // OnBackgroundWorkerRunWorkerCompleted.
                throw ex;
            }


        }

        private void SetRoomMinStateModel(BuildingCategory bitem, BuildingCategory fitem, RoomMinStateModel ritem)
        {
            // Shared by the full load and the per-room refresh. It sets tags, the compact size,
            // colour and button states on ritem in place.
            try
            {
                // Set when the room has a reservation marker. It is used further down to disable
                // check-in.
                bool isOpen = false;
                ObservableCollection<ImageTemplateModel> imgList = new ObservableCollection<ImageTemplateModel>();
                // Any _yyd other than "0", including null, counts as reserved here, so the room
                // gets the "预" tag.
                if (ritem._yyd != "0")
                {
                    imgList.Add(new ImageTemplateModel() { ImageSource = "预" });
                    isOpen = true;
                }
                if (ritem._due_check_out_time == "1")
                {
                    imgList.Add(new ImageTemplateModel() { ImageSource = "预离" });
                }
                // _Balance is compared with two status constants, each adding its own tag, so a
                // balance warning and an arrears state are shown differently.
                if (ritem._Balance == Common.Constants.YEZT2)
                {
                    imgList.Add(new ImageTemplateModel() { ImageSource = "警告" });
                }
                if (ritem._Balance == Common.Constants.YEZT3)
                {
                    imgList.Add(new ImageTemplateModel() { ImageSource = "欠费" });
                }
                // A positive _lease value tags the room as rented.
                if (ritem._lease>0)
                {
                    imgList.Add(new ImageTemplateModel() { ImageSource = "租" });
                }
                if (ritem._lock_room == "1")
                {
                    imgList.Add(new ImageTemplateModel() { ImageSource = "锁房" });
                }
                if (ritem._room_manage_state == "1")
                {
                    imgList.Add(new ImageTemplateModel() { ImageSource = "房管" });
                }
               
                // Both occupied-dirty and vacant-dirty rooms get the cleaning tag.
                if (ritem._room_state_code == Common.Constants.OD || ritem._room_state_code == Common.Constants.VD)
                {
                    imgList.Add(new ImageTemplateModel() { ImageSource = "打扫" });
                }

                // Building and floor codes are overwritten with the codes the caller resolved, so
                // later filters compare against BuildingCategoryList codes.
                ritem._building = bitem.Code;
                ritem._floor = fitem.Code;
                ritem.RestoredWidth = this.SmallRoomItemWidth;//恢复的宽度
                ritem.RestoredHeight = this.SmallRoomItemHeight;//恢复的高度
                // Only the compact view stays visible, which makes GetSize below return the small
                // size and closes any medium or large view the item had.
                ritem.Not_Lived_Visibility = false;
                ritem.Lived_Visibility = false;
                ritem.MinState_Visibility = true;
                ritem.ImageList = imgList;
                // Must run after the three visibility flags are set, because GetSize reads them.
                ritem.Size = GetSize(ritem);
                // Needs _hSysConstant to be loaded; see SetRoomStateColor.
                SetRoomStateColor(ritem);
                // Reserved rooms and locked rooms cannot be checked into. This method only ever
                // clears CheckInEnable; it never turns it back on.
                if (isOpen)
                {
                    ritem.CheckInEnable = false;
                }
                if (ritem._lock_room == "1")
                {
                    ritem.CheckInEnable = false;
                }
                // Housekeeping-check buttons depend on the service state: a waiting or running
                // check enables only the confirm button, a finished check disables both, and any
                // other state enables only the start-check button.
                if (ritem._room_service_state_code == "ROOM_CHK_WAIT_STATE")
                {
                    ritem.IsChkOkBtnEnable = true;
                    ritem.IsChkRoomBtnEnable = false;
                }
                else if (ritem._room_service_state_code == "ROOM_CHKING_STATE")
                {
                    ritem.IsChkOkBtnEnable = true;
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
                    ritem.IsChkRoomBtnEnable = true;
                }

                // Each failed permission check clears one action flag for the current user. No
                // check here sets a flag to true, so an action disabled earlier stays disabled.
                if (!Common.User.VerifyRolePerm(Common.Constants.TSQX0006))
                {
                    ritem.CheckInEnable = false;
                }
                if (!Common.User.VerifyRolePerm(Common.Constants.TSQX0011))
                {
                    ritem.ChangeRoomStausEnable = false;
                }
                if (!Common.User.VerifyRolePerm(Common.Constants.TSQX0009))
                {
                    ritem.LfEnable = false;
                }
                if (!Common.User.VerifyRolePerm(Common.Constants.TSQX0007))
                {
                    ritem.ContinueLiveEnable = false;
                }
                if (!Common.User.VerifyRolePerm(Common.Constants.TSQX0008))
                {
                    ritem.ChangRoomEnable = false;
                }
                if (!Common.User.VerifyRolePerm(Common.Constants.TSQX0012))
                {
                    ritem.SetRoomManagerEnable = false;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed. The caller still adds the room, which may then
                // be only partly decorated.
                log.Error(ex.Message, ex);
            }
        }

        public string GetSize(RoomMinStateModel ritem)
        {
            // The last visible view wins: large beats medium, medium beats small, and no visible
            // view gives the default small size. For example, Not_Lived true and Lived true give
            // "大".
            string s = "小";
            bool minVisible = ritem.MinState_Visibility;
            bool middleVisible = ritem.Not_Lived_Visibility;
            bool bigVisible = ritem.Lived_Visibility;
            List<bool> t = new List<bool>();
            t.Add(minVisible);
            t.Add(middleVisible);
            t.Add(bigVisible);
            if (t.Contains(true))
            {
                if (minVisible)
                {
                    s = "小";
                }
                if (middleVisible)
                {
                    s = "中";
                }
                if (bigVisible)
                {
                    s = "大";
                }
            }
            return s;
        }



        public void RefreshRoomList(string roomCodeListStr)
        {
            try
            {
                // Empty or whitespace content means there is no room to refresh.
                if (string.IsNullOrWhiteSpace(roomCodeListStr))
                {
                    return;
                }
                List<RoomMinStateModel> roomNewList = new List<RoomMinStateModel>();
                // One code queries by RoomCode with the single quotes stripped. Several codes pass
                // the whole text unchanged as InRoomCode. For example, "'101','102'" gives two
                // parts and goes to InRoomCode, while "'101'" becomes RoomCode "101".
                string[] s = roomCodeListStr.Split(',');
                if (s.Count() > 1)
                {
                    roomNewList = ServiceConnect.RoomConnect.QueryRoomOrder(new TRRoom()
                    {
                        InRoomCode = roomCodeListStr
                    }).ToList();

                }
                else if (s.Count() == 1)
                {
                    var rc = roomCodeListStr.Replace("'", "");
                    roomNewList = ServiceConnect.RoomConnect.QueryRoomOrder(new TRRoom()
                    {
                        RoomCode = rc
                    }).ToList();
                }
                else
                {
                    return;
                }

                // The building reload and all list swaps below happen under fwLockObj, while the
                // room query above runs outside the lock.
                lock (fwLockObj)
                {

                    // Buildings are reloaded on every update so that the Single lookups see floors
                    // added since the last full load.
                    BuildingCategoryList = ServiceConnect.RoomConnect.SearchRBuilding(new TRBuilding());//获取楼栋信息
                    foreach (RoomMinStateModel roomNew in roomNewList)
                    {
                        // A null entry ends the loop, so rooms after it in the result are not
                        // patched.
                        if (roomNew == null) { break; }
                        // Single throws when a code is missing or duplicated; the catch below logs
                        // it and skips the remaining rooms.
                        BuildingCategory fItem = BuildingCategoryList.Single(x => x.Code == roomNew._floor);//楼层
                        BuildingCategory bItem = BuildingCategoryList.Single(x => x.Code == roomNew._building);//楼栋

                        SetRoomMinStateModel(bItem, fItem, roomNew);
                        RoomMinStateModel temp = roomNew;

                        // Only the first group whose FloorCode matches is searched. The outer loop
                        // stops after that group whether or not the room was found in it.
                        foreach (RoomStateModel _model in RoomStateList)
                        {
                            if (_model.FloorCode == temp._floor)
                            {
                                for (int i = 0; i < _model.RModelList.Count; i++)
                                {
                                    if (_model.RModelList[i]._room_code == temp._room_code)
                                    {
                                        // Invoke waits for the UI thread, so the captured index i
                                        // still points at the matching item when the replacement
                                        // runs. Replacing the item raises a replace notification
                                        // on the ObservableCollection.
                                        Application.Current.Dispatcher.Invoke(new Action(() =>
                                        {
                                            _model.RModelList[i] = temp;
                                        }), null);
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                        // The unfiltered list is patched the same way, so later filters and counts
                        // see the new room state. Right after a full load both lists are the same
                        // collection, so the room is simply replaced twice with the same object.
                        foreach (RoomStateModel model in LatestAllRoomStateList)
                        {
                            if (model.FloorCode == temp._floor)
                            {
                                for (int i = 0; i < model.RModelList.Count; i++)
                                {
                                    if (model.RModelList[i]._room_code == temp._room_code)
                                    {
                                        Application.Current.Dispatcher.Invoke(new Action(() =>
                                        {
                                            model.RModelList[i] = temp;
                                        }), null);
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                    }
                    // Counters and filter options are recomputed after each partial update, on
                    // another thread.
                    Thread T = new Thread(new ThreadStart(InitializeCondition));
                    T.Start();
                }
            }
            catch (Exception ex)
            {
                log.Error("房态自动刷新错误：" + ex.Message, ex);
            }
        }

        public void RefreshMin(RoomMinStateModel _minstatemodel)
        {
            // Refreshes the compact tile of one room in place. Fields are copied only when the
            // code query returns exactly one row; zero or several rows leave the item unchanged.
            var res = ServiceConnect.RoomConnect.QueryRoomOrder(new TRRoom()
            {
                RoomCode = _minstatemodel._room_code
            });
            if (res.Count == 1)
            {
                _minstatemodel._room_state_code = res.First()._room_state_code;
                _minstatemodel._state = res.First()._state;
                _minstatemodel._name = res.First()._name;
                _minstatemodel._standard_type = res.First()._standard_type;
                _minstatemodel._market_type = res.First()._market_type;

                // Colour is recomputed right after the state code is copied, from the loaded
                // _hSysConstant.
                SetRoomStateColor(_minstatemodel);
                #region 住客信息

                _minstatemodel._yyd = res.First()._yyd;
                _minstatemodel._due_check_out_time = res.First()._due_check_out_time;
                _minstatemodel._Balance = res.First()._Balance;
                _minstatemodel._lease = res.First()._lease;
                _minstatemodel._lock_room = res.First()._lock_room;
                _minstatemodel._room_manage_state = res.First()._room_manage_state;

                _minstatemodel._group_mark = res.First()._group_mark;

                _minstatemodel._name = res.First()._name;
                _minstatemodel._sex = res.First()._sex;
                // The tag list is rebuilt from scratch. Unlike SetRoomMinStateModel, the balance,
                // lock and room-manager tags form one else-if chain, so at most one of them is
                // added, and no rent tag is added here.
                _minstatemodel.ImageList = new ObservableCollection<ImageTemplateModel>();
                if (_minstatemodel._yyd != null && !_minstatemodel._yyd.Equals("0"))
                {
                    _minstatemodel.ImageList.Add(new ImageTemplateModel() { ImageSource = "预" });
                }
                if (_minstatemodel._due_check_out_time != null && _minstatemodel._due_check_out_time.Equals("1"))
                {
                    _minstatemodel.ImageList.Add(new ImageTemplateModel() { ImageSource = "预离" });
                }
                if (_minstatemodel._Balance != null && _minstatemodel._Balance.Equals(Common.Constants.YEZT2))
                {
                    _minstatemodel.ImageList.Add(new ImageTemplateModel() { ImageSource = "警告" });
                }
                else if (_minstatemodel._Balance != null && _minstatemodel._Balance.Equals(Common.Constants.YEZT3))
                {
                    _minstatemodel.ImageList.Add(new ImageTemplateModel() { ImageSource = "欠费" });
                }
                else if (_minstatemodel._lock_room != null && _minstatemodel._lock_room.Equals("1"))
                {
                    _minstatemodel.ImageList.Add(new ImageTemplateModel() { ImageSource = "锁房" });
                }
                else if(_minstatemodel._room_manage_state != null && _minstatemodel._room_manage_state.Equals("1"))
                {
                    _minstatemodel.ImageList.Add(new ImageTemplateModel() { ImageSource = "房管" });
                }

                if (_minstatemodel._room_state_code != null && _minstatemodel._room_state_code.Equals(Common.Constants.OD) || _minstatemodel._room_state_code.Equals(Common.Constants.VD))
                {
                    _minstatemodel.ImageList.Add(new ImageTemplateModel()
                    {
                        ImageSource = "打扫"
                    });
                }

                // Same permission gating as in SetRoomMinStateModel; flags are only cleared here,
                // never turned on.
                if (!Common.User.VerifyRolePerm(Common.Constants.TSQX0006))
                {
                    _minstatemodel.CheckInEnable = false;
                }
                if (!Common.User.VerifyRolePerm(Common.Constants.TSQX0011))
                {
                    _minstatemodel.ChangeRoomStausEnable = false;
                }
                if (!Common.User.VerifyRolePerm(Common.Constants.TSQX0009))
                {
                    _minstatemodel.LfEnable = false;
                }
                if (!Common.User.VerifyRolePerm(Common.Constants.TSQX0007))
                {
                    _minstatemodel.ContinueLiveEnable = false;
                }
                if (!Common.User.VerifyRolePerm(Common.Constants.TSQX0008))
                {
                    _minstatemodel.ChangRoomEnable = false;
                }
                if (!Common.User.VerifyRolePerm(Common.Constants.TSQX0012))
                {
                    _minstatemodel.SetRoomManagerEnable = false;
                }
                #endregion
            }
        }

        public void RefreshMedium(RoomMinStateModel _minstatemodel)
        {
            // A room whose state code equals Constants.OS cannot be checked into from the medium
            // view.
            if (_minstatemodel._room_state_code.Equals(Common.Constants.OS))
            {
                _minstatemodel.CheckInEnable = false;
            }
            // Loads reservation and room details for the medium popup; the returned model becomes
            // MediumStateModel further down.
            RoomMediumStateModel temp = ServiceConnect.RoomConnect.QueryRoomReserveInfo(new TRRoom()
            {
                RoomCode = _minstatemodel._room_code
            });
            // The reservation block shows when either the guest name or the mobile number is
            // filled in.
            if (!string.IsNullOrWhiteSpace(temp._name) || !string.IsNullOrWhiteSpace(temp._mobile))
            {
                temp._yvisibility = true;
            }
            else
            {
                temp._yvisibility = false;
            }

            // The orientation entry is always first. Each feature flag equal to "1" then appends
            // one label.
            temp.RoomInfoList.Add(new RoomInfoTemplateModel()
            {
                RoomInfo = temp._toward
            });
            if (temp._road == "1")
            {
                temp.RoomInfoList.Add(new RoomInfoTemplateModel()
                {
                    RoomInfo = "靠马路"
                });
            }
            if (temp._window == "1")
            {
                temp.RoomInfoList.Add(new RoomInfoTemplateModel()
                {
                    RoomInfo = "有窗"
                });
            }
            if (temp._quiet == "1")
            {
                temp.RoomInfoList.Add(new RoomInfoTemplateModel()
                {
                    RoomInfo = "安静"
                });
            }
            if (temp._smokeless == "1")
            {
                temp.RoomInfoList.Add(new RoomInfoTemplateModel()
                {
                    RoomInfo = "无烟房"
                });
            }
            // temp is assigned before the switch, but the switch still works on the same object,
            // so its button settings reach the shown model.
            _minstatemodel.MediumStateModel = temp;

            // Button sets depend on the literal state code. States other than VC, VD and OO keep
            // the defaults of RoomMediumStateModel.
            switch (_minstatemodel._room_state_code)
            {
                case "VC":
                    {
                        temp.IsCheckinBtn = false;
                        temp.IsLockBtn = true;
                        temp.IsNeatBtn = false;
                        temp.IsMaintainBtn = true;
                        temp.IsAvailableBtn = false;
                        temp.IsRemarkBtn = true;
                        temp.IsOtherBtn = false;
                        temp.IsDirtyBtn = true;
                        temp.IsModifyableBtn = false;
                        temp.IsLockBtn_Other = false;
                        temp.IsReserveBtn = true;
                        temp.IsMakeCard = true;
                        temp.IsMaintainBtn_Other = true;
                        temp.IsRemarkBtn_Other = true;
                        temp.IsDirtyBtn_Other = true;
                        temp.IsAvailableBtn_Other = false;
                        // For a locked vacant-clean room the lock and maintenance actions are
                        // turned off and the make-available action is turned on.
                        if (_minstatemodel._lock_room == "1")
                        {
                            temp.IsLockBtn = false;
                            temp.IsAvailableBtn = true;
                            temp.IsMaintainBtn = false;
                            temp.IsModifyableBtn = false;
                            temp.IsMaintainBtn_Other = false;
                        }
                    }
                    break;
                case "VD":
                    {
                        temp.IsCheckinBtn = false;
                        temp.IsLockBtn = true;
                        temp.IsNeatBtn = true;
                        temp.IsMaintainBtn = true;
                        temp.IsAvailableBtn = false;
                        temp.IsRemarkBtn = true;
                        temp.IsOtherBtn = false;
                        temp.IsModifyableBtn = false;
                        temp.IsLockBtn_Other = true;
                        temp.IsReserveBtn = true;
                        temp.IsMakeCard = false;
                        temp.IsMaintainBtn_Other = false;
                        temp.IsRemarkBtn_Other = true;
                        temp.IsDirtyBtn_Other = false;
                        temp.IsAvailableBtn_Other = true;
                        temp.IsModifyableBtn = false;
                        // For a locked vacant-dirty room the same swap happens for both the main
                        // and the "_Other" button sets.
                        if (_minstatemodel._lock_room == "1")
                        {
                            temp.IsLockBtn_Other = false;
                            temp.IsAvailableBtn_Other = true;
                            temp.IsMaintainBtn_Other = false;
                            temp.IsMaintainBtn = false;
                            temp.IsAvailableBtn = true;
                            temp.IsModifyableBtn = false;
                            temp.IsLockBtn = false;
                        }
                    }
                    break;
                // A maintenance room can only be made available, remarked or modified; all other
                // actions are off.
                case "OO":
                    {
                        temp.IsCheckinBtn = false;
                        temp.IsLockBtn = false;
                        temp.IsNeatBtn = false;
                        temp.IsMaintainBtn = false;
                        temp.IsDirtyBtn = false;
                        temp.IsAvailableBtn = true;
                        temp.IsRemarkBtn = true;
                        temp.IsOtherBtn = false;
                        temp.IsModifyableBtn = true;
                    }
                    break;
            }
        }

        public void RefreshMax(RoomMinStateModel _minstatemodel)
        {
            // Loads the large popup data for the room and its current order; this new model
            // replaces MaxStateModel further down.
            RoomMaxStateModel temp = ServiceConnect.RoomConnect.QueryRoomOrderInfo(new TRRoom()
            {
                RoomCode = _minstatemodel._room_code,
                OrderNo = _minstatemodel._order_no
            });
            // The guest photo is fetched only when the current large model has no image yet. The
            // fetch runs on its own thread and writes into temp. Because temp becomes
            // MaxStateModel further down, a photo that arrives later still lands on the shown
            // model.
            if (_minstatemodel.MaxStateModel.ImageSource == null)
            {
                Thread t = new Thread(new ThreadStart(() =>
                {
                    try
                    {
                        ShowImage(_minstatemodel._order_no, temp);
                    }
                    catch (Exception ce)
                    {
                        log.Error(ce.Message, ce);
                    }
                }));
                t.Start();
            }
            else
            {
                // An already loaded photo is reused instead of being fetched again.
                temp.ImageSource = _minstatemodel.MaxStateModel.ImageSource;
            }
            // The market type is shown with a detail in brackets, chosen by type: member account,
            // unit name, agent name or the type's name field. For example, a member stay shows the
            // type followed by "(account number)".
            if (!string.IsNullOrWhiteSpace(temp._market_type))
            {
                if (temp._market_type == Common.Constants.RZSCFL1)
                {
                    temp._display = temp._market_type + "(" + temp._member_acc_no + ")";
                }
                else if (temp._market_type == Common.Constants.RZSCFL2)
                {
                    temp._display = temp._market_type + "(" + temp._pu_name + ")";
                }
                else if (temp._market_type == Common.Constants.RZSCFL3)
                {
                    temp._display = temp._market_type + "(" + temp._medi_name + ")";
                }
                else if (temp._market_type == Common.Constants.RZSCFL4)
                {
                    temp._display = temp._market_type + "(" + temp._name + ")";
                }
            }
            temp.RoomInfoList.Add(new RoomInfoTemplateModel()
            {
                RoomInfo = temp._toward
            });
            // Unlike the medium view, the road label here is added when _road is "0".
            if (temp._road == "0")
            {
                temp.RoomInfoList.Add(new RoomInfoTemplateModel()
                {
                    RoomInfo = "不靠马路"
                });
            }
            if (temp._window == "1")
            {
                temp.RoomInfoList.Add(new RoomInfoTemplateModel()
                {
                    RoomInfo = "有窗"
                });
            }
            if (temp._quiet == "1")
            {
                temp.RoomInfoList.Add(new RoomInfoTemplateModel()
                {
                    RoomInfo = "安静"
                });
            }
            if (temp._smokeless == "1")
            {
                temp.RoomInfoList.Add(new RoomInfoTemplateModel()
                {
                    RoomInfo = "无烟房"
                });
            }

            // A hotel housekeeping setting decides whether the two check buttons are shown at all;
            // SetRoomMinStateModel separately decides whether they are enabled.
            if (Common.Control.HousekeepSetControl.HousekeepingSet())
            {
                _minstatemodel.ChkOkBtnVisibility = Visibility.Visible;
                _minstatemodel.ChkRoomBtnVisibility = Visibility.Visible;
            }
            else
            {
                _minstatemodel.ChkOkBtnVisibility = Visibility.Collapsed;
                _minstatemodel.ChkRoomBtnVisibility = Visibility.Collapsed;
            }

            _minstatemodel.MaxStateModel = temp;

            // A _is_handprice of "2" means the price comes from an event. The event name from the
            // first match for activity_code fills the tip and info texts, and a missing event
            // leaves them unset.
            if (temp._is_handprice == "2")
            {
                var ev = ServiceConnect.HotelConnect.SearchTHEventMain(new THEventMain() { EventCode = temp.activity_code }).FirstOrDefault();
                if (ev != null)
                {
                    _minstatemodel.MaxStateModel.RoomPriceTip = "房价活动【" + ev.EventName + "】";
                    _minstatemodel.MaxStateModel.RoomPriceInfo = "(" + ev.EventName + ")";
                }
            }
            // Only occupied rooms adjust these buttons: occupied-clean rooms may be marked dirty,
            // and occupied-dirty rooms may be marked clean.
            if (_minstatemodel._room_state_code.Equals(Common.Constants.OC))//住人净房
            {
                _minstatemodel.MaxStateModel.IsDirtyBtn = true;
                _minstatemodel.MaxStateModel.IsNeatBtn = false;
            }
            else if (_minstatemodel._room_state_code.Equals(Common.Constants.OD))//住人脏房
            {
                _minstatemodel.MaxStateModel.IsDirtyBtn = false;
                _minstatemodel.MaxStateModel.IsNeatBtn = true;
            }
        }

        public void RefreshRoomState(RoomMinStateModel _minstatemodel, bool isLianFang = false)
        {
            // With isLianFang set and _group_mark "1", every room under the related order
            // _rela_code is refreshed together. In every other case only this room's code is sent.
            if (isLianFang)
            {
                if (_minstatemodel._group_mark == "1")
                {
                    ObservableCollection<RoomMinStateModel> roomlist = ServiceConnect.RoomConnect.QueryRoomOrder(new TRRoom()
                    {
                        OrderNo = _minstatemodel._rela_code
                    });
                    MessageEx.RefreshRoomStateEx(roomlist.Select(cc => { return cc._room_code; }).ToList());
                }
                else
                {
                    MessageEx.RefreshRoomStateEx(_minstatemodel._room_code);
                }
            }
            else
            {
                MessageEx.RefreshRoomStateEx(_minstatemodel._room_code);
            }
        }

        private void ShowImage(string orderNo, RoomMaxStateModel maxItem)
        {
            // Runs on the photo thread started by RefreshMax. The chain is order, then guest
            // archive, then guest record, then the stored photo blob, and it stops quietly when
            // any step finds nothing.
            TUOrder s = ServiceConnect.UserConnect.SearchUOrder(new TUOrder() { OrderNo = maxItem._order_no }).FirstOrDefault();
            if (s == null)
            {
                return;
            }

            if (!string.IsNullOrWhiteSpace(s.ArchivesNo))
            {
                ObservableCollection<TUGuest> lists = ServiceConnect.UserConnect.SearchUGuest(new TUGuest()
                {
                    ArchivesNo = s.ArchivesNo
                });
                if (lists.Count > 0)
                {
                    // The photo of the first guest with that archive number is read from blob
                    // storage by table, id and file kind.
                    byte[] imgData = ServiceConnect.HotelConnect.SearchBlobFile("t_u_guest", lists.First().Id.Value, "宾客相片");
                    if (imgData != null)
                    {
                        MemoryStream memStream = new MemoryStream(imgData);
                        memStream.Seek(0, SeekOrigin.Begin);
                        // The BitmapImage is built and assigned on the UI thread. Invoke is
                        // synchronous, so the stream is closed only after EndInit has read the
                        // value returned by Copy.
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            BitmapImage sourceBmp = new BitmapImage();
                            sourceBmp.BeginInit();
                            sourceBmp.StreamSource = memStream.Copy();
                            sourceBmp.EndInit();
                            maxItem.ImageSource = sourceBmp;
                        }), null);
                        memStream.Close();
                    }
                }
            }
        }

        public void RefreshMediumFWardRoomState(RoomMinStateModel _minstatemodel)
        {
            // The forward state list is cleared first so that repeated opens do not append rows
            // twice.
            _minstatemodel.MediumStateModel._WardRoomStates.Clear();
            // Asks for forward room states of this room up to fourteen days from now.
            ObservableCollection<FWardRoomState> WardRoomState = ServiceConnect.UserConnect.SelectFwardRoomStateByRoomCode(DateTime.Now.AddDays(14), new TRRoom()
            {
                RoomCode = _minstatemodel._room_code
            });
            if (WardRoomState != null)
            {
                // The first returned row is dropped before the rest are turned into models.
                WardRoomState.RemoveAt(0);
            }
            // Each remaining row becomes one ForWardRoomsModel, with one FWRoomModel per Content
            // entry.
            foreach (var item in WardRoomState)
            {
                ForWardRoomsModel temp = new ForWardRoomsModel();
                foreach (var item1 in item.Content)
                {
                    temp._FwrRooms.Add(new FWRoomModel() { _Content = item1 });
                }
                _minstatemodel.MediumStateModel._WardRoomStates.Add(temp);
            }


        }
        public void RefreshMaxFWardRoomState(RoomMinStateModel _minstatemodel)
        {
            // Same fourteen-day forward state load as the medium version, but it fills the large
            // popup's list.
            _minstatemodel.MaxStateModel._WardRoomStates.Clear();
            ObservableCollection<FWardRoomState> WardRoomState = ServiceConnect.UserConnect.SelectFwardRoomStateByRoomCode(DateTime.Now.AddDays(14), new TRRoom()
            {
                RoomCode = _minstatemodel._room_code
            });
            if (WardRoomState != null)
            {
                WardRoomState.RemoveAt(0);
            }
            foreach (var item in WardRoomState)
            {
                ForWardRoomsModel temp = new ForWardRoomsModel();
                foreach (var item1 in item.Content)
                {
                    temp._FwrRooms.Add(new FWRoomModel() { _Content = item1 });
                }
                _minstatemodel.MaxStateModel._WardRoomStates.Add(temp);
            }
        }


        public void QueryAccountOrder(RoomMaxStateModel _maxmodel)
        {
            try
            {
                // Clear acts on the old collection, and the assignments that follow replace it.
                // Views still bound to the old instance are therefore emptied first.
                AccountsOrdersList.Clear();
                AccountsOrdersList = new ObservableCollection<AccountsOrder>();

                //添加账单列表（查询宾客信息）
                AccountsOrdersList = ServiceConnect.UserConnect.QueryUOrder(new TUOrder()
                {
                    OrderNo = _maxmodel._order_no
                });

                // When the order has bill rows, the first row's deposit is overwritten with the
                // converted deposit from the balance query for that order number.
                if (AccountsOrdersList != null && AccountsOrdersList.Count > 0)//某一订单账单信息大于零
                {
                    //账单信息中已有存款信息，该处主要为了把折算后的现有存款信息从数据库中读出来

                    try
                    {
                        THAccounts temp = new THAccounts { No = AccountsOrdersList[0].OrderNo };
                        ThAccountsList = ServiceConnect.HotelConnect.SelectHAccountsYuee(temp);
                        if (ThAccountsList != null && ThAccountsList.Count > 0)
                        {
                            AccountsOrdersList[0].ExistDeposit = ThAccountsList[0].ExistDeposit;
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }

                }
                //结算第一位是住客的账单信息
                AccountsOrders = AccountsOrdersList.FirstOrDefault(x => x.OrderNo == _maxmodel._order_no);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void QueryRoomLog_Max(RoomMinStateModel _minstatemodel)
        {
            // Loads the ten most recent state-change log rows for this room number into the large
            // popup.
            _minstatemodel.MaxStateModel.RoomLogList = ServiceConnect.RoomConnect.SearchRRoomStateLog(new TRRoomStateLog()
            {
                RoomNum = _minstatemodel._room_no,
                TopCount = 10
            });
        }

        public void QueryRoomLog_Medium(RoomMinStateModel _minstatemodel)
        {
            // Same ten-row room log query, stored on the medium popup model.
            _minstatemodel.MediumStateModel.RoomLogList = ServiceConnect.RoomConnect.SearchRRoomStateLog(new TRRoomStateLog()
            {
                RoomNum = _minstatemodel._room_no,
                TopCount = 10
            });
        }

        public void QueryOrderLog(RoomMinStateModel _minstatemodel)
        {
            // The old list is cleared and then replaced by the check-in log list of the current
            // order.
            _minstatemodel.MaxStateModel.OrderLogList.Clear();
            _minstatemodel.MaxStateModel.OrderLogList = ServiceConnect.UserConnect.SearchUCheckInLog(new TUCheckInLog()
            {
                OrderNo = _minstatemodel._order_no
            }, null).List;
        }

        public void QueryOrderPrice(RoomMinStateModel _minstatemodel)
        {
            _minstatemodel.MaxStateModel.PriceList.Clear();
            // The price query takes a Hashtable of conditions; only "OrderNo" is set, so prices
            // are listed for the room's current order.
            Hashtable conditions = new Hashtable();
            conditions.Add("OrderNo", _minstatemodel._order_no);
            //调用API方法查询结果集
            _minstatemodel.MaxStateModel.PriceList = ServiceConnect.HotelConnect.QueryTHLiveOrderPrice(conditions);
        }


        public void LockRoom(RoomMinStateModel rm)
        {
            // Only the id and lock flag are sent. A refresh is broadcast only when the service
            // answers with the success constant.
            string res = ServiceConnect.RoomConnect.UpdateRRoom(new TRRoom()
            {
                Id = rm._id,
                LockRoom = 1
            });
            if (res.Equals(Common.Constants.SUCCESS))
            {
                MessageEx.RefreshRoomStateEx(rm._room_code);
            }
        }

        public void AvailableRoom(RoomMinStateModel rm)
        {
            // A maintenance room is made available through its open repair plan (any state other
            // than 3). The plan is pre-filled with state 1, the current user as end operator and
            // the current time, then shown in a modal dialog owned by the main window.
            if (rm._room_state_code == Common.Constants.OO)
            {
                TRRepairPlan repairplan = ServiceConnect.RoomConnect.SearchRRepairPlan(new TRRepairPlan()
                {
                    RoomCode = rm._room_code,
                    NotState = 3
                }).FirstOrDefault();
                // Without an open repair plan there is nothing to close, so the method returns.
                if (repairplan == null)
                {
                    return;
                }
                repairplan.State = 1;
                repairplan.EndOp = Common.User.GetUser().UserId;
                repairplan.EndTime = System.DateTime.Now;
                RepairResultWnd result = new RepairResultWnd(repairplan, false)
                {
                    Owner = Application.Current.MainWindow
                };
                result.ShowDialog();
            }
            else if (rm._lock_room == "1")
            {
                // A locked room that is not under maintenance is unlocked directly. A room that is
                // neither under maintenance nor locked is left unchanged.
                ServiceConnect.RoomConnect.UpdateRRoom(new TRRoom()
                {
                    Id = rm._id,
                    LockRoom = 0
                });
            }
        }

        public void ChangedRoomState(RoomMinStateModel rm, string roomstate)
        {
            // Sends the new state code with the room id and code. Other views are told to refresh
            // only when the service reports success.
            string res = ServiceConnect.RoomConnect.UpdateorAddRRoom(new TRRoom()
            {
                Id = rm._id,
                RoomStateCode = roomstate,
                RoomCode = rm._room_code,
            });
            if (res.Equals(Common.Constants.SUCCESS))
            {
                //---通知其它窗体需要刷新房间的状态   
                MessageEx.RefreshRoomStateEx(rm._room_code);
            }
        }
        #endregion

        #region 加载
        public bool IsBusy
        {
            get { return _IsBusy; }
            set
            {
                // Work starts only on a change from false to true, which stops a second load while
                // one is running.
                if (_IsBusy != value)
                {
                    _IsBusy = value;
                    RaisePropertyChanged("IsBusy");
                    if (_IsBusy)
                    {
                        //使用BackgroundWorker执行长时间运行的任务
                        BackgroundWorker worker = new BackgroundWorker();
                        worker.DoWork += new DoWorkEventHandler(OnBackgroundWorkerDoWork);
                        worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnBackgroundWorkerRunWorkerCompleted);
                        worker.RunWorkerAsync();
                    }
                }
            }
        }

        #region 两种方式
        private void OnBackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //释放BackgroundWorker
            (sender as BackgroundWorker).DoWork -= OnBackgroundWorkerDoWork;
            (sender as BackgroundWorker).RunWorkerCompleted -= OnBackgroundWorkerRunWorkerCompleted;

            // IsBusy is reset before an error is rethrown, so a failed load does not block the
            // next one.
            IsBusy = false;
            // RunWorkerCompleted is raised on the synchronization context that RunWorkerAsync
            // captured, so the rethrown error surfaces on that thread.
            if (e.Error != null)
            {
                //由于这一操作是并行的所以需要这样捕获异常并重新抛出异常（框架将尝试捕获该操作中出现的异常这样只能之后重新抛出异常---如果任务本身捕获了异常请使用try-finally，在finally中标记任务完成）
                throw e.Error;
            }
        }
        private void OnBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // Full reload of rooms, groups and, on a separate thread, conditions.
            Refresh_Implement();
        }
        /// <summary>
        /// 延迟显示。。。。，以免直接看到数据界面
        /// </summary>
        public string BusyContent
        {
            get { return _BusyContent; }
            set
            {
                _BusyContent = value;
                RaisePropertyChanged("BusyContent");
            }
        }
        #endregion


        #region  条件查询
        public ICommand CheckConditionCommand
        {
            get
            {
                // A new DelegateCommand is created on every read of the property.
                return new DelegateCommand<object>(CheckConditionHandle);
            }
        }

        public void CheckConditionHandle(object Condition)
        {
            // All rooms from the last full load are flattened into one list; filters always start
            // from this unfiltered set.
            ObservableCollection<RoomMinStateModel> allRoomList = new ObservableCollection<RoomMinStateModel>();
            LatestAllRoomStateList.ToList().ForEach(x => { x.RModelList.ToList().ForEach(y => { allRoomList.Add(y); }); });
            ObservableCollection<RoomMinStateModel> buildingRoomList = new ObservableCollection<RoomMinStateModel>();
            ObservableCollection<RoomMinStateModel> floorRoomList = new ObservableCollection<RoomMinStateModel>();
            ObservableCollection<RoomMinStateModel> roomStateRoomList = new ObservableCollection<RoomMinStateModel>();
            ObservableCollection<RoomMinStateModel> roomTypeRoomList = new ObservableCollection<RoomMinStateModel>();
            ObservableCollection<RoomMinStateModel> standardRoomList = new ObservableCollection<RoomMinStateModel>();
            ObservableCollection<RoomMinStateModel> guestSourceRoomList = new ObservableCollection<RoomMinStateModel>();



            // Only checked options count. A category with none checked, or all checked, does not
            // narrow the result.
            List<ConditionsModel> buildingConditions = _BuildingConditions.Where(x => x._IsChecked).ToList();
            List<ConditionsModel> floorConditions = _FloorConditions.Where(x => x._IsChecked).ToList();
            List<ConditionsModel> roomStateConditions = _RoomStateConditions.Where(x => x._IsChecked).ToList();
            List<ConditionsModel> roomTypeConditions = _RoomTypeConditions.Where(x => x._IsChecked).ToList();
            List<ConditionsModel> standardConditions = _StandardConditions.Where(x => x._IsChecked).ToList();
            List<ConditionsModel> guestSourceConditions = _GuestSourceConditions.Where(x => x._IsChecked).ToList();


            // Each call fills one candidate set per category. Options within a category are ORed,
            // and the six sets are intersected below, which ANDs the categories. For example,
            // building B1 checked with states VC and VD checked gives the vacant rooms in B1.
            SetChooseRes("building", buildingRoomList, allRoomList, buildingConditions, _BuildingConditions);
            SetChooseRes("floor", floorRoomList, allRoomList, floorConditions, _FloorConditions);
            SetChooseRes("roomState", roomStateRoomList, allRoomList, roomStateConditions, _RoomStateConditions);
            SetChooseRes("roomType", roomTypeRoomList, allRoomList, roomTypeConditions, _RoomTypeConditions);
            SetChooseRes("standard", standardRoomList, allRoomList, standardConditions, _StandardConditions);
            SetChooseRes("guestSource", guestSourceRoomList, allRoomList, guestSourceConditions, _GuestSourceConditions);

            ObservableCollection<RoomMinStateModel> chooseRoomList = new ObservableCollection<RoomMinStateModel>();

            // Intersect uses the default equality comparer of RoomMinStateModel and keeps the
            // order of buildingRoomList.
            buildingRoomList
            .Intersect(floorRoomList)
            .Intersect(roomStateRoomList)
            .Intersect(roomTypeRoomList)
            .Intersect(standardRoomList)
            .Intersect(guestSourceRoomList)
            .ToList()
            .ForEach(x => chooseRoomList.Add(x));

            ObservableCollection<RoomStateModel> RoomStateList = new ObservableCollection<RoomStateModel>();

            // Groups are rebuilt in BuildingCategoryList order: each top-level building, then each
            // floor whose ParentCode is that building.
            foreach (var bitem in BuildingCategoryList.Where(b => b.ParentCode == "0"))
            {
                if (bitem != null)
                {
                    var fitems = BuildingCategoryList.Where(f => f.ParentCode == bitem.Code);
                    if (fitems != null)
                    {
                        foreach (var fitem in fitems)
                        {
                            RoomStateModel roomStateModel = new RoomStateModel()
                            {
                                BuildingTitle = bitem.Title,//楼栋名称
                                FloorTitle = fitem.Title,//楼层名称
                                _ColumnCount = this.ColumnCountNow,//一行有几个
                                BuildingCode = bitem.Code,//楼栋code
                                FloorCode = fitem.Code,//楼层code
                            };
                            // Floors without matching rooms are skipped, so empty floors do not
                            // appear in the filtered board.
                            var r = chooseRoomList.Where(x => x._building.Equals(bitem.Code) && x._floor.Equals(fitem.Code)).ToList();
                            if (r.Count() > 0)
                            {
                                foreach (var ri in r)
                                {
                                    // Matching rooms go back to the compact tile with any popup
                                    // closed before they are shown.
                                    this.RecoverRoomItem(ri);//还原房间尺寸
                                    roomStateModel.RModelList.Add(ri);
                                }
                                RoomStateList.Add(roomStateModel);
                            }
                        }
                    }

                }
            }

            // The local list shadows the property name; this line publishes it to the bound
            // property.
            this.RoomStateList = RoomStateList;
        }

        private void RecoverRoomItem(RoomMinStateModel ritem)
        {
            // Resets a tile to the compact size and view, matching what SetRoomMinStateModel sets,
            // and closes its popup.
            var width = this.SmallRoomItemWidth;
            var height = this.SmallRoomItemHeight;
            ritem.RestoredWidth = width;
            ritem.RestoredHeight = height;
            ritem.Lived_Visibility = false;
            ritem.Not_Lived_Visibility = false;
            ritem.MinState_Visibility = true;
            ritem._IsOpen = false;
        }

        private void SetChooseRes(string conditionType, ObservableCollection<RoomMinStateModel> chooseRes, ObservableCollection<RoomMinStateModel> allRoomList, List<ConditionsModel> selectedConditions, ObservableCollection<ConditionsModel> allConditions)
        {
            // No selection or a full selection adds every room. Contains keeps each room only once
            // even if chooseRes already held it.
            if (selectedConditions.Count() == 0 || selectedConditions.Count() == allConditions.Count)
            {
                allRoomList.ToList().ForEach(x =>
                {
                    if (!chooseRes.Contains(x))
                    {
                        chooseRes.Add(x);
                    }

                });
            }
            else
            {
                // Rooms matching any selected option are added, so options within one category are
                // ORed.
                foreach (ConditionsModel cm in selectedConditions)
                {
                    List<RoomMinStateModel> roomTypeChooseResList = new List<RoomMinStateModel>();
                    switch (conditionType)
                    {
                        case "building":
                            roomTypeChooseResList = allRoomList.Where(x => x._building == cm._ConditionCode).ToList();
                            break;
                        case "floor":
                            roomTypeChooseResList = allRoomList.Where(x => x._floor == cm._ConditionCode).ToList();
                            break;
                        case "roomState":
                            {
                                // Besides plain state codes, the room-state category has
                                // pseudo-codes. YL means due out today, YEZT2/YEZT3 match on
                                // balance status instead of the state code, and YEZT4 matches
                                // rooms with a reservation (_yyd "1").
                                if (cm._ConditionCode == "YL")
                                {
                                    roomTypeChooseResList = allRoomList.Where(x => x._due_check_out_time == "1").ToList();
                                }
                                else if (cm._ConditionCode == "YEZT2")
                                {
                                    roomTypeChooseResList = allRoomList.Where(x => x._Balance == Common.Constants.YEZT2).ToList();
                                }
                                else if (cm._ConditionCode == "YEZT3")
                                {
                                    roomTypeChooseResList = allRoomList.Where(x => x._Balance == Common.Constants.YEZT3).ToList();
                                }
                                else if (cm._ConditionCode == "YEZT4")
                                {
                                    roomTypeChooseResList = allRoomList.Where(x => x._yyd == "1").ToList();
                                }
                                else
                                {
                                    roomTypeChooseResList = allRoomList.Where(x => x._room_state_code == cm._ConditionCode).ToList();
                                }
                            }
                            break;
                        case "roomType":
                            {
                                roomTypeChooseResList = allRoomList.Where(x => x._room_type_code == cm._ConditionCode).ToList();
                            }
                            break;
                        case "standard":
                            {
                                // The option code is turned into the stay-type text stored on
                                // rooms. An unmapped code becomes null and then matches only rooms
                                // whose _standard_type is null.
                                roomTypeChooseResList = allRoomList.Where(x => x._standard_type == Convert2StdTypeName(cm._ConditionCode)).ToList();

                            }
                            break;
                        case "guestSource":
                            {
                                // Matching uses the option title up to its first "(".
                                // InitializeCondition builds titles as label plus "(count)", so
                                // "散客(12)" compares rooms' _market_type with "散客".
                                roomTypeChooseResList = allRoomList.Where(x => (x._market_type) == ((cm._ConditionTitile.Split('('))[0])).ToList();

                            }
                            break;
                    }
                    roomTypeChooseResList.ForEach(x =>
                    {
                        // A room matched by two options of the same category is added only once.
                        if (!chooseRes.Contains(x))
                        {
                            chooseRes.Add(x);
                        }
                    });
                }
            }
        }

        private string Convert2StdTypeName(string p)
        {
            // Maps stay-type codes "1" to "4" to the same texts InitializeCondition counts in
            // _standard_type; code "4" maps to the text "4".
            switch (p)
            {
                case "1":
                    return "正常入住";
                case "2":
                    return "特殊入住";
                case "3":
                    return "钟点房";
                case "4":
                    return "4";
                default: return null;
            }
        }

        #endregion
        #region 条件筛查状态
        public ICommand CheckRoomStateCommand
        {
            get
            {
                // A new command on every read; its parameter is the clicked system-constant entry.
                return new DelegateCommand<MELREVIO.Server.Models.Hotel.THSysConstant>(CheckRoomStateHandle);
            }
        }

        public void CheckRoomStateHandle(MELREVIO.Server.Models.Hotel.THSysConstant sys)
        {
            ObservableCollection<RoomMinStateModel> allRoomList = new ObservableCollection<RoomMinStateModel>();
            // Starts again from every room of the last full load, not from the currently filtered
            // board.
            LatestAllRoomStateList.ToList().ForEach(x => { x.RModelList.ToList().ForEach(y => { allRoomList.Add(y); }); });
            ObservableCollection<RoomMinStateModel> chooseRoomList = new ObservableCollection<RoomMinStateModel>();
            // The constant's SecondValue picks the group. "ALL" takes every room, the VC value
            // takes VC and VD, the OC value takes OC and OD, and the OO value takes OO only. Any
            // other value leaves the list empty, so the board shows no floors.
            switch (sys.SecondValue)
            {
                case "ALL":
                    chooseRoomList = allRoomList;
                    break;
                // The guard cases compare against the Constants values at run time.
                case var _ when sys.SecondValue == Common.Constants.VC:
                    allRoomList.ToList().Where(x => x._room_state_code == Common.Constants.VC || x._room_state_code == Common.Constants.VD).ToList().ForEach(y => chooseRoomList.Add(y));
                    break;
                case var _ when sys.SecondValue == Common.Constants.OC:
                    allRoomList.ToList().Where(x => x._room_state_code == Common.Constants.OC || x._room_state_code == Common.Constants.OD).ToList().ForEach(y => chooseRoomList.Add(y));
                    break;
                case var _ when sys.SecondValue == Common.Constants.OO:
                    allRoomList.ToList().Where(x => x._room_state_code == Common.Constants.OO).ToList().ForEach(y => chooseRoomList.Add(y));

                    break;
            }

            ObservableCollection<RoomStateModel> RoomStateList = new ObservableCollection<RoomStateModel>();

            // Same building, then floor, regrouping as CheckConditionHandle, with empty floors
            // left out.
            foreach (var bitem in BuildingCategoryList.Where(b => b.ParentCode == "0"))
            {
                if (bitem != null)
                {
                    var fitems = BuildingCategoryList.Where(f => f.ParentCode == bitem.Code);
                    if (fitems != null)
                    {
                        foreach (var fitem in fitems)
                        {
                            RoomStateModel roomStateModel = new RoomStateModel()
                            {
                                BuildingTitle = bitem.Title,//楼栋名称
                                FloorTitle = fitem.Title,//楼层名称
                                _ColumnCount = this.ColumnCountNow,//一行有几个
                                BuildingCode = bitem.Code,//楼栋code
                                FloorCode = fitem.Code,//楼层code
                            };
                            var r = chooseRoomList.Where(x => x._building.Equals(bitem.Code) && x._floor.Equals(fitem.Code)).ToList();
                            if (r.Count() > 0)
                            {
                                foreach (var ri in r)
                                {
                                    this.RecoverRoomItem(ri);//还原房间尺寸
                                    roomStateModel.RModelList.Add(ri);
                                }
                                RoomStateList.Add(roomStateModel);
                            }
                        }
                    }
                }
            }
            this.RoomStateList = RoomStateList;

            // Clears the checkboxes of the room-state, room-type, building and floor options so
            // that they do not suggest a filter the board no longer applies.
            this.RecoverConditionStaus();//条件一定要恢复
        }

        private void RecoverConditionStaus()
        {
            // Stay-type and guest-source options are not reset here and keep their checked state.
            foreach (ConditionsModel _rscmodel in _RoomStateConditions)
            {
                _rscmodel._IsChecked = false;
            }
            foreach (ConditionsModel _rcodel in _RoomTypeConditions)
            {
                _rcodel._IsChecked = false;
            }
            foreach (ConditionsModel _rbmodel in _BuildingConditions)
            {
                _rbmodel._IsChecked = false;
            }
            foreach (ConditionsModel _rfmodel in _FloorConditions)
            {
                _rfmodel._IsChecked = false;
            }
        }

        public void RefreshByBuilding(string title)
        {
            // Iterates a snapshot made by ToList, because groups are removed from RoomStateList
            // inside the loop. Only groups whose Title equals the given text remain.
            foreach (var bitem in RoomStateList.ToList())
            {
                if (bitem.Title != title)
                {
                    RoomStateList.Remove(bitem);
                }
            }
        }

        #endregion
        /// <summary>
        /// 设置房态颜色
        /// </summary>
        private void SetRoomStateColor(RoomMinStateModel ritem)
        {
            // The colour is FirstValue of the system constant whose SecondValue equals the room's
            // state. Every code other than OC, OD, VD and OO, including VC, uses the VC entry.
            switch (ritem._room_state_code)
            {
                case "OC"://住人净房
                    {
                        ritem._first_value = _hSysConstant.FirstOrDefault(sys => sys.SecondValue == Common.Constants.OC).FirstValue;
                    }
                    break;
                case "OD"://住人脏房
                    {
                        ritem._first_value = _hSysConstant.FirstOrDefault(sys => sys.SecondValue == Common.Constants.OD).FirstValue;
                    }
                    break;
                case "VD"://空脏房
                    {
                        ritem._first_value = _hSysConstant.FirstOrDefault(sys => sys.SecondValue == Common.Constants.VD).FirstValue;
                    }
                    break;
                case "OO"://维修房
                    {
                        ritem._first_value = _hSysConstant.FirstOrDefault(sys => sys.SecondValue == Common.Constants.OO).FirstValue;
                    }
                    break;
                default://空净房
                    {
                        ritem._first_value = _hSysConstant.FirstOrDefault(sys => sys.SecondValue == Common.Constants.VC).FirstValue;
                    }
                    break;
            }
        }

        /// <summary>
        /// 条件查询使用
        /// </summary>
        public void InitializeCondition()
        {
            #region 条件分析
            /************************************************************************/
            /*                客房状态查询条件                                    */
            /************************************************************************/
            #region 客房状态查询
            ObservableCollection<RoomMinStateModel> allRoomList = new ObservableCollection<RoomMinStateModel>();
            // Runs on its own thread after each full or partial refresh. It counts rooms from
            // LatestAllRoomStateList, builds every condition list locally and assigns each one on
            // the UI thread with Invoke. It also updates Rents and receptionReport.
            LatestAllRoomStateList.ToList().ForEach(x => { x.RModelList.ToList().ForEach(y => { allRoomList.Add(y); }); });
            int vcRoomCount = 0;
            int vdRoomCount = 0;
            int ocRoomCount = 0;
            int odRoomCount = 0;
            int ooRoomCount = 0;
            int ylRoomCount = 0;
            int ydCount = 0;

            // One count per room state code. These feed the room-state option titles.
            vcRoomCount = allRoomList.Where(x => x._room_state_code == Common.Constants.VC).Count();
            vdRoomCount = allRoomList.Where(x => x._room_state_code == Common.Constants.VD).Count();
            ocRoomCount = allRoomList.Where(x => x._room_state_code == Common.Constants.OC).Count();
            odRoomCount = allRoomList.Where(x => x._room_state_code == Common.Constants.OD).Count();
            ooRoomCount = allRoomList.Where(x => x._room_state_code == Common.Constants.OO).Count();
            // Due-out rooms are those with _due_check_out_time "1"; the query is reused below for
            // the class-1 report count.
            var ylRooms = allRoomList.Where(x =>
            x._due_check_out_time == "1"//预离
                );
            ylRoomCount = ylRooms.Count();
            // Rooms with a reservation are those with _yyd exactly "1", which is narrower than the
            // "not 0" test used for tagging.
            var ydRooms = allRoomList.Where(x =>
             x._yyd == "1"
             );
            ydCount = ydRooms.Count();
            int allCount = allRoomList.Count;
            // Occupied means OC or OD, and empty means VC or VD. For example, 40 rooms with 25 VC
            // or VD give "空房(25)" on the 009-VC entry.
            int occupyCount = allRoomList.Where(r => r._room_state_code == Common.Constants.OC || r._room_state_code == Common.Constants.OD).Count();
            int emptyCount = allRoomList.Where(r => r._room_state_code == Common.Constants.VC || r._room_state_code == Common.Constants.VD).Count();
            HSysConstantCopy = new ObservableCollection<MELREVIO.Server.Models.Hotel.THSysConstant>();
            // Works on the result of Copy(), so names are rewritten on that result. Entries with
            // codes "010" and "008" are left out of HSysConstantCopy.
            _hSysConstant.Copy().ToList().ForEach(sys =>
            {
                if (sys.Code == "010")
                {
                    return;
                }
                if (sys.Code == "008")
                {
                    return;
                }
                switch (sys.Code)
                {
                    case "007"://全部
                        {
                            sys.Name = "全部(" + allCount + ")";
                        }
                        break;
                    case "009-VC"://空净房
                        {
                            sys.Name = "空房(" + emptyCount + ")";
                        }
                        break;
                    case "011-OC"://住人净房
                        {
                            sys.Name = "住人(" + occupyCount + ")";
                        }
                        break;
                    case "013":
                        {
                            sys.Name = "维修(" + ooRoomCount + ")";
                        }
                        break;
                }
                HSysConstantCopy.Add(sys);
            });
            ObservableCollection<ConditionsModel> roomStateConds = new ObservableCollection<ConditionsModel>();
            // Only ClassCode 1 rooms count toward occupancy. RzCount is occupied class-1 rooms and
            // RzYLCount is all class-1 rooms.
            int RzCount = allRoomList.Where(r => r._room_state_code == Common.Constants.OC || r._room_state_code == Common.Constants.OD).Where(m => m.ClassCode == 1).Count();
            int RzYLCount = allRoomList.Where(r => r.ClassCode == 1).Count();
            int SKOoCount = allRoomList.Where(r => r._room_state_code == Common.Constants.OO).Count();
            // Float division: 30 occupied of 60 gives 0.5. With no class-1 rooms, 0/0 gives NaN
            // instead of throwing.
            float rents = (float)RzCount / RzYLCount;
            Rents = rents;

            Hashtable info = new Hashtable();
            info.Add("Hotelcode", Common.User.GetUser().HotelCode);
            // Total reserved rooms for today for the current hotel, shown as the second number of
            // the reservation option.
            int allydCount = ServiceConnect.RoomConnect.GetTUReserveRoomToday(info).Count;

            receptionReport.ylRoomCount = ylRooms.Where(x => x.ClassCode == 1).Count();
            // Class-1 rooms minus every maintenance room of any class. For example, 60 class-1
            // rooms and 3 OO rooms give 57.
            receptionReport.KSCount = RzYLCount - SKOoCount;
            receptionReport.ZZZCount = RzCount;
            int HuiYiOccupyCount = allRoomList.Where(r => r._room_state_code == Common.Constants.OC || r._room_state_code == Common.Constants.OD).Where(m => m.ClassCode == 2).Count();
            int HuiYiReserveCount = ydRooms.Where(r => r.ClassCode == 2).Count();
            // ClassCode 2 rooms are reported separately. For example, 2 occupied and 3 reserved
            // give "5 (进行中：2,预抵：3)".
            receptionReport.MeetingNumStr = string.Format("{0} (进行中：{1},预抵：{2})", (HuiYiOccupyCount + HuiYiReserveCount).ToString(), HuiYiOccupyCount.ToString(), HuiYiReserveCount.ToString());
            // The option objects are created on the UI thread. The list is assigned in a second
            // Invoke once all items are in.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                roomStateConds.Add(new ConditionsModel()
                {
                    _IsChecked = false,
                    _ConditionCode = "VC",
                    _ConditionTitile = "空净(" + vcRoomCount + ")",
                });
                roomStateConds.Add(new ConditionsModel()
                {
                    _IsChecked = false,
                    _ConditionCode = "VD",
                    _ConditionTitile = "空脏(" + vdRoomCount + ")",
                });
                roomStateConds.Add(new ConditionsModel()
                {
                    _IsChecked = false,
                    _ConditionCode = "OC",
                    _ConditionTitile = "住人净(" + ocRoomCount + ")",
                });
                roomStateConds.Add(new ConditionsModel()
                {
                    _IsChecked = false,
                    _ConditionCode = "OD",
                    _ConditionTitile = "住人脏(" + odRoomCount + ")",
                });
                roomStateConds.Add(new ConditionsModel()
                {
                    _IsChecked = false,
                    _ConditionCode = "OO",
                    _ConditionTitile = "维修(" + ooRoomCount + ")",
                });
                roomStateConds.Add(new ConditionsModel()
                {
                    _IsChecked = false,
                    _ConditionCode = "YL",
                    _ConditionTitile = "预离(" + ylRoomCount + ")",
                });
                // The reservation option shows reserved rooms on the board over all rooms reserved
                // for today, e.g. "预订(4/9)".
                roomStateConds.Add(new ConditionsModel()
                {
                    _IsChecked = false,
                    _ConditionCode = "YEZT4",
                    _ConditionTitile = "预订(" + ydCount + "/" +  allydCount+")",
                });
            }), null);
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                _RoomStateConditions = roomStateConds;
            }), null);
            #endregion
            /************************************************************************/
            /*                 房型查询条件                                           */
            /************************************************************************/
            #region 房型查询
            TRRoomType[] roomTypesArray = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType());
            ObservableCollection<ConditionsModel> roomTypeConds = new ObservableCollection<ConditionsModel>();
            // Rows carry roomtype_code and amount. The amounts for one type are summed into
            // reserveCount.
            var _reserveres = ServiceConnect.UserConnect.GetTodayReserveRoomNum(Common.User.GetHotel().HotelCode);
            // Due-out rooms for the hotel, counted per type through their room_type_code field.
            var _ylroms = ServiceConnect.UserConnect.SelectYLRoom(new TUOrder()
            {
                Hotelcode = Common.User.GetHotel().HotelCode
            }).ToList();
            foreach (var type in roomTypesArray)
            {
                int vccount = 0;
                int allcount = 0;
                int reserveCount = 0;
                int awidcount = 0;
                _reserveres.Where(res => res["roomtype_code"].ToString() == type.RoomTypeCode).ToList().ForEach(x =>
                {
                    reserveCount += Convert.ToInt32(x["amount"]);
                });
                awidcount = _ylroms.Where(cc => cc["room_type_code"].ToString() == type.RoomTypeCode).ToList().Count;
                allcount = allRoomList.Where(x => x._room_type_code == type.RoomTypeCode).Count();
                // Free count per type equals vacant rooms minus today's reservations plus due-out
                // rooms. For example, 10 vacant, 4 reserved and 2 due out give 8; the result can
                // go below zero.
                vccount = allRoomList.Where(x => x._room_type_code == type.RoomTypeCode && (x._room_state_code == "VC" || x._room_state_code == "VD")).Count() - reserveCount + awidcount;
                // Room types with no rooms on the board get no option.
                if (allcount > 0)
                {
                    roomTypeConds.Add(new ConditionsModel()
                    {
                        _IsChecked = false,
                        _ConditionCode = type.RoomTypeCode,
                        _ConditionTitile = type.RoomTypeTitle + "(" + allcount + "/" + vccount + ")",
                    });
                }
            }
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                _RoomTypeConditions = roomTypeConds;
            }), null);
            #endregion

            /************************************************************************/
            /*                  楼栋楼层查询条件                                     */
            /************************************************************************/
            #region 楼栋楼层
            ObservableCollection<ConditionsModel> buildingConds = new ObservableCollection<ConditionsModel>();
            ObservableCollection<ConditionsModel> floorConds = new ObservableCollection<ConditionsModel>();
            // Entries with ParentCode "0" become building options and all others become floor
            // options. The inner loops skip codes that already have an option, so duplicate codes
            // produce a single entry.
            foreach (var bc in BuildingCategoryList)
            {
                if (bc.ParentCode.Equals("0"))
                {
                    bool bExsit = false;
                    foreach (var b in buildingConds)
                    {
                        if (b._ConditionCode.Equals(bc.Code))
                        {
                            bExsit = true;
                        }
                    }
                    if (!bExsit)
                    {
                        int allc = 0;
                        int vcc = 0;
                        // Building titles read "title(all/vacant)", where vacant counts VC and VD
                        // rooms in that building.
                        allc = allRoomList.Where(x => x._building == bc.Code).Count();
                        vcc = allRoomList.Where(x => x._building == bc.Code && (x._room_state_code == "VC" || x._room_state_code == "VD")).Count();
                        buildingConds.Add(new ConditionsModel()
                        {
                            _ConditionCode = bc.Code,
                            _ConditionTitile = bc.Title + "(" + allc + "/" + vcc + ")",
                            _IsChecked = false
                        });
                    }
                }
                else
                {
                    bool exists = false;
                    foreach (var f in floorConds)
                    {
                        if (f._ConditionCode.Equals(bc.Code))
                        {
                            exists = true;
                        }
                    }
                    if (!exists)
                    {
                        // The parent building supplies both the title prefix and the building
                        // filter, so floors with the same code in different buildings are counted
                        // apart.
                        var build = BuildingCategoryList.Where(x => x.Code == bc.ParentCode).FirstOrDefault();
                        int fallc = 0;
                        int fvcc = 0;
                        fallc = allRoomList.Where(x => x._floor == bc.Code && x._building == build.Code).Count();
                        fvcc = allRoomList.Where(x => x._floor == bc.Code && x._building == build.Code && (x._room_state_code == "VC" || x._room_state_code == "VD")).Count();
                        floorConds.Add(new ConditionsModel()
                        {
                            _ConditionCode = bc.Code,
                            _ConditionTitile = (build.Title + bc.Title + "(" + fallc + "/" + fvcc + ")"),
                            _IsChecked = false
                        });
                    }
                }
            }
            // Buildings and floors are published together in one UI-thread call.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                _BuildingConditions = buildingConds;
                _FloorConditions = floorConds;
            }), null);


            #endregion

            /************************************************************************/
            /*                   标准房查询条件                                       */
            /************************************************************************/
            #region 标准房
            int standard1Count = 0;
            int standard2Count = 0;
            int standard3Count = 0;
            int standard4Count = 0;
            // Stay types are matched by the text stored in _standard_type; these texts are what
            // Convert2StdTypeName returns for codes "1" to "4".
            var standard1 = allRoomList.Where(x => x._standard_type == "正常入住");
            standard1Count = standard1.Count();
            standard2Count = allRoomList.Where(x => x._standard_type == "特殊入住").Count();
            standard3Count = allRoomList.Where(x => x._standard_type == "钟点房").Count();
            standard4Count = allRoomList.Where(x => x._standard_type == "4").Count();
            // Only the normal-stay report count is limited to ClassCode 1. The special, hourly and
            // free counts include every class.
            receptionReport.normalCount = standard1.Where(x1 => x1.ClassCode == 1).Count();
            receptionReport.specialCount = standard2Count;
            // Hourly rooms count as half a room, e.g. 5 hourly rooms give 2.5.
            receptionReport.hourCount =Convert.ToDecimal( standard3Count / 2d);
            receptionReport.freeCount = standard4Count;
            ObservableCollection<ConditionsModel> standardConds = new ObservableCollection<ConditionsModel>();
            standardConds.Add(new ConditionsModel()
            {
                _IsChecked = false,
                _ConditionCode = "1",
                _ConditionTitile = "全天房(" + standard1Count + ")",
            });
            standardConds.Add(new ConditionsModel()
            {
                _IsChecked = false,
                _ConditionCode = "2",
                _ConditionTitile = "特殊房(" + standard2Count + ")",
            });
            standardConds.Add(new ConditionsModel()
            {
                _IsChecked = false,
                _ConditionCode = "3",
                _ConditionTitile = "钟点房(" + standard3Count + ")",
            });
            standardConds.Add(new ConditionsModel()
            {
                _IsChecked = false,
                _ConditionCode = "4",
                _ConditionTitile = "免费房(" + standard4Count + ")",
            });
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                _StandardConditions = standardConds;
            }), null);


            #endregion

            /************************************************************************/
            /*                   客源查询条件                                         */
            /************************************************************************/
            #region 客源
            int guestNo1Count = 0;
            int guestNo2Count = 0;
            int guestNo3Count = 0;
            int guestNo4Count = 0;
            // Guest sources are counted by comparing _market_type with the four Constants values.
            // The report takes only ClassCode 1 rooms, while the option titles count every room.
            var no1 = allRoomList.Where(x => x._market_type == Common.Constants.KYSK);
            guestNo1Count = no1.Count();
            var no2 = allRoomList.Where(x => x._market_type == Common.Constants.KYHY);
            guestNo2Count = no2.Count();
            var no3 = allRoomList.Where(x => x._market_type == Common.Constants.KYDW);
            guestNo3Count = no3.Count();
            var no4 = allRoomList.Where(x => x._market_type == Common.Constants.KYZJ);
            guestNo4Count =no4.Count();
            receptionReport.skCount = no1.Where(x1 => x1.ClassCode == 1).Count();
            receptionReport.vipCount = no2.Where(x2 => x2.ClassCode == 1).Count();
            receptionReport.unitCount = no3.Where(x3 => x3.ClassCode == 1).Count();
            receptionReport.mediCount = no4.Where(x4 => x4.ClassCode == 1).Count();
            ObservableCollection<ConditionsModel> guestSourceConds = new ObservableCollection<ConditionsModel>();
            // The option codes FIT, MEMBER, UNIT and AGENT are not used for matching;
            // CheckConditionHandle compares the title text before "(" instead.
            guestSourceConds.Add(new ConditionsModel()
            {
                _IsChecked = false,
                _ConditionCode = "FIT",
                _ConditionTitile = "散客(" + guestNo1Count + ")",
            });
            guestSourceConds.Add(new ConditionsModel()
            {
                _IsChecked = false,
                _ConditionCode = "MEMBER",
                _ConditionTitile = "会员(" + guestNo2Count + ")",
            });
            guestSourceConds.Add(new ConditionsModel()
            {
                _IsChecked = false,
                _ConditionCode = "UNIT",
                _ConditionTitile = "单位(" + guestNo3Count + ")",
            });
            guestSourceConds.Add(new ConditionsModel()
            {
                _IsChecked = false,
                _ConditionCode = "AGENT",
                _ConditionTitile = "中介(" + guestNo4Count + ")",
            });
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                _GuestSourceConditions = guestSourceConds;
            }), null);
            #endregion

            /************************************************************************/
            /*                  其他条件查询                                         */
            /************************************************************************/
            #region 其他
            int predictCheckInNigth = 0;
            int predictCheckInNigthLived = 0;
            int individualCount = 0;
            int withOtherCount = 0;

            // Reservations are asked for with InTime2 set to now, and only those whose InTime
            // falls on today's date are counted.
            var _reserveList = ServiceConnect.UserConnect.SearchUReserve(new TUReserve()
            {
                InTime2 = System.DateTime.Now
            }).ToList();
            foreach (var reserve in _reserveList.Where(x => x.InTime.Value.Date == System.DateTime.Now.Date).ToList())
            {
                TUReserveRoom searcher = new TUReserveRoom();
                searcher.MainOrderNo = reserve.OrderNo;
                foreach (ResserveRoomModel result in ServiceConnect.UserConnect.SearchUReserveRoom(searcher))
                {
                    // Every reserved room whose state is not "1" counts as booked for tonight, and
                    // states "2" or "3" also count as arrived. For example, states 1, 2 and 4 give
                    // 2 booked and 1 arrived.
                    if (result._ReserveRoom.State != "1")
                    {
                        predictCheckInNigth++;
                        if (result._ReserveRoom.State == "2" || result._ReserveRoom.State == "3")
                        {
                            predictCheckInNigthLived++;
                        }
                    }
                }
            }
          
            // _group_mark "1" feeds the linked-room count and "2" feeds the team count; the two
            // option titles use them in that crossed order.
            individualCount = allRoomList.Where(x => x._group_mark == "1").Count();
            withOtherCount = allRoomList.Where(x => x._group_mark == "2").Count();
            ObservableCollection<ConditionsModel> otherConds = new ObservableCollection<ConditionsModel>();
            otherConds.Add(new ConditionsModel()
            {
                _IsChecked = false,
                _ConditionCode = "4",
                _ConditionTitile = "今日预订房数：" + predictCheckInNigth + "间",
            });
            otherConds.Add(new ConditionsModel()
            {
                _IsChecked = false,
                _ConditionCode = "5",
                _ConditionTitile = "预订已入住：" + predictCheckInNigthLived + "间",
            });
            otherConds.Add(new ConditionsModel()
            {
                _IsChecked = false,
                _ConditionCode = "6",
                _ConditionTitile = "在住团队：" + withOtherCount + "间",
            });
            otherConds.Add(new ConditionsModel()
            {
                _IsChecked = false,
                _ConditionCode = "7",
                _ConditionTitile = "在住联房：" + individualCount + "间",
            });

            // The informational options are published last, after every counting query has
            // finished.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
              
                _OtherConditions = otherConds;
            }), null);

            #endregion

            #endregion
        }
        protected virtual void OnNotfityStoreManagerEvent(Common.Event.CustomEventArgs args)
        {
            // The delegate is copied to a local first, so a subscriber removed between the null
            // check and the call cannot make the call hit null.
            EventHandler<Common.Event.CustomEventArgs> handler = NotfityStoreManagerEvent;
            if (handler != null)
            {
                //执行订阅者所有方法
                handler(this, args);
            }
        }

        private void init()
        {
        }

        private void permissiong()
        {
        }

        /// <summary>
        /// A public delegate field rather than an event, so any holder of the view model can
        /// replace or invoke it directly.
        /// </summary>
        public EventHandler<Common.Event.CustomEventArgs> NotfityStoreManagerEvent;

        /// <summary>
        /// Height of the medium popup, kept as a notifying property for the view; nothing in this
        /// class sets it.
        /// </summary>
        private double _FwPopup_medi_Height;
        public double FwPopup_medi_Height
        {
            get
            {
                return _FwPopup_medi_Height;
            }
            set
            {
                _FwPopup_medi_Height = value;
                RaisePropertyChanged("FwPopup_medi_Height");
            }
        }
    }
    #endregion
}

/*
 * Drives a window that writes, reads and clears hotel room key cards through a lock driver DLL
 * chosen by each room's interface code, then records the result on the server. A constructor sets
 * the mode in ret and the caller in ctorCallFlag. Window_Load fills the room grid, either from the
 * given list or, for one room, from the rooms linked to it by orders or reservations. Each grid
 * selection runs GetRoomLockInfo, which rebuilds lockerParamInfo and loads the DLL. The button
 * handlers then mostly call InitData, a driver call, ResetFPCR and DestroyData in that order,
 * while rooms on LockPYHDKey2006 call that class's static methods instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Common.Event;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Server.Models;
using Model.LockMSystem;
using Model.NavigationSystem;
using Model.RoomModels;
using Model.UserModels;
using LockType.LockPYHDKey2006;
using MELREVIO.Client.Services;
using MELREVIO.Server.NewCommon;
using Telerik.Windows.Controls;

namespace Common.InterfaceFile.DoorLock
{
    /// <summary>
    /// 房卡制作
    /// </summary>
    public partial class DoorLockNew
    {
      
        /// <summary>
        /// The room every button acts on. The single-room constructor sets it, and the grid's
        /// SelectionChanged handler, PreRecord and NextRecord replace it. The handlers read its
        /// TrRoom with no null check, so a row must be selected before any of them runs.
        /// </summary>
        public DoorLockModel SelectedDoorLockInfo; //当前选择进行操作的开发对象,默认空值

        /// <summary>
        /// Only GetRoomLockInfo fills this, from the first global parameter row for the hotel and
        /// the room's interface code, and only for lock types 1 to 5 and -1. Nothing clears it, so
        /// a later room of another type keeps the previous room's row.
        /// </summary>
        public TRGlobalLockPara trGlobalLockPara;    //门锁全局信息

        private ObservableCollection<DoorLockModel> doorList;

        /// <summary>
        /// Backs the room grid. Window_Load binds RGV_RoomList to it, and MakeCard and ClearCard
        /// count its flagged rows for the totals labels.
        /// </summary>
        public ObservableCollection<DoorLockModel> DoorList
        {
            get
            {
                // Created on first read, so the getter never returns null, even after the
                // parameterless constructor.
                if (doorList == null)
                {
                    doorList = new ObservableCollection<DoorLockModel>();
                }
                return doorList;
            }
            set
            {
                doorList = value;
            }
        }

        /// <summary>
        /// Card contents last returned by the driver. The driver writes into slot 1 of
        /// objArray_Parameter, and the code copies that slot back here after InitData and after the
        /// read, make and clear calls. The next parameter array built from this field hands the
        /// same value back to the driver.
        /// </summary>
        private string cardData = ""; //卡片数据

        /// <summary>
        /// GetJWMConfig sets its HotelCode before querying the mobile lock settings. MakeCard and
        /// ClearCard pass its Tokenkey, HotelId and Address to the mobile check-in and check-out
        /// calls.
        /// </summary>
        private LockMobileSystem setilms = new LockMobileSystem();//门锁移动客房中心信息
      
        /// <summary>
        /// GetJWMConfig sets this to true when the hotel's mobile lock setting is open and of the
        /// jwm type. Nothing here sets it back to false, so it stays true for the life of the
        /// window. It gates wrpInit, wrpWeChatCheckIn, wrpWeChatCheckOut and wrpClean.
        /// </summary>
        private bool isJMM;

        /// <summary>
        /// Only the single-room constructor sets it to 1, and then Window_Load rebuilds DoorList
        /// instead of binding the list it was given.
        /// </summary>
        private int ctorFlag;//构造函数暗示符  0：表示是用户点菜单进来的，1：表示主界面调用进行制卡的


        int ctorCallFlag; //调用窗口标识符0：房态图   1：预定 2：入住   3：散客入住
        /// <summary>
        /// Mode 3 appears in no constructor's parameter docs, but Window_Load disables MakeCard for
        /// it. After a card is written, modes 0 and 2 save a new lock record and mode 1 updates the
        /// existing one. SaveTUCheckInLog also picks its business type from this value.
        /// </summary>
        int ret;//是否清卡  0:发卡  1:清卡   2：预定之前先发卡   3 读卡

        /// <summary>
        /// Number of rooms in the grid; Window_Load sets it again. When it is 1, a successful make
        /// or clear closes the window at once.
        /// </summary>
        int roomCount;

        /// <summary>
        /// 是否是早餐窗口改动
        /// </summary>
        public bool BreakfastResult;

        /// <summary>
        /// Named parameters handed to the driver as slot 0 of objArray_Parameter. The array holds
        /// this same Hashtable, so MakeCard's edits to LockCom, LockSerialNo, LockSequentialNo,
        /// LockBeginTime and LockEndTime reach the driver. Those edits stay in place until the next
        /// selection rebuilds the table.
        /// </summary>
        public Hashtable lockerParamInfo; //存放制作房卡的参数

        /// <summary>
        /// The room's lock type, or 0 when TrRoom.LockType is null. The values -1 and 1 to 5 pick
        /// the record-keeping branches for reading, making and clearing cards. Any other value, 0
        /// included, takes the default branches.
        /// </summary>
        int lock_type;

        /// <summary>
        /// 代理类对象
        /// </summary>
        ProxyObject proxyObj;

        /// <summary>
        /// 存储执行动态链接库方法要传递的参数
        /// </summary>
        object[] objArray_Parameter;

        /// <summary>
        /// 动态链接库的名字
        /// </summary>
        string dllName;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="doorLockList"></param>
        /// <param name="flag">当前窗口打开flag,0:发卡  1：清卡 2：预定之前先发卡</param>
        /// <param name="callFlag">调用窗口标识符0：房态图   1：预定 2：入住   3：散客入住</param>
        public DoorLockNew(List<DoorLockModel> doorLockList, int flag = 0, int callFlag = 0)
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;
            // Copies the caller's rooms into a new collection. ctorFlag stays 0, so Window_Load
            // binds this list as given and selects its first row.
            DoorList = new ObservableCollection<DoorLockModel>(doorLockList); //所有房间
            ctorCallFlag = callFlag;
            ret = flag;
            // Window_Load sets roomCount again from the same list, so this value only matters
            // before the window loads.
            roomCount = DoorList.Count;
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="doorLock"></param>
        /// <param name="flag">当前窗口打开flag,0:发卡  1：清卡 2：预定之前先发卡</param>
        /// <param name="callFlag">调用窗口标识符0：房态图   1：预定 2：入住   3：散客入住</param>
        public DoorLockNew(DoorLockModel doorLock, int flag = 0, int callFlag = 0)
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;
            // DoorList is left empty here; Window_Load fills it from this room and its order or
            // reservation group.
            SelectedDoorLockInfo = doorLock; //选择的房间

            // A call from a reservation (callFlag 1) also sets ctorFlag to 1, so Window_Load builds
            // the room list from this room, and SelectedDoorLockInfo is kept
            // as given.
            ctorFlag = 1;
            ctorCallFlag = callFlag;

            ret = flag;
        }

        /// <summary>
        /// InitializeComponent is not called here, so the named controls stay null and Owner is not
        /// set.
        /// </summary>
        public DoorLockNew()
        {
        }

        #region 事件
        /// <summary>
        /// 联房团队
        /// </summary>
        /// <param name="roomCode">房间code</param>
        /// <param name="hotelCode">酒店code</param>
        /// <param name="callFlag">窗口标识0：房态图   1：预定 2：入住   3：散客入住</param>
        /// <returns></returns>
        private string GetUnionOrTeam(string roomCode, string hotelCode, int callFlag)
        {
            // Returns the grid label for a group: 联房 for joined rooms, 团队 for a team, or an empty
            // string when nothing matches or callFlag is neither 0 nor 1. Room-status callers use
            // the first order on the room and its relation's GroupMark. Reservation callers use
            // the main reservation's Isgroup and the number of active rooms under the main order.
            string str = string.Empty;
            switch (callFlag)
            {
                case 0:
                    TUOrder queryCondition = new TUOrder();
                    queryCondition.RoomCode = roomCode;
                    queryCondition.Hotelcode = hotelCode;
                    ObservableCollection<TUOrder> TUOrderList =
                        MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUOrder(queryCondition);
                    if (TUOrderList != null && TUOrderList.Any())
                    {
                        // Only the first order on the room is used when several match.
                        var OrderNo = TUOrderList.FirstOrDefault().OrderNo;
                        TUOrderRela queryCondition1 = new TUOrderRela();
                        queryCondition1.OrderNo = OrderNo;
                        ObservableCollection<TUOrderRela> TUOrderRelaList =
                            MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUOrderRela(queryCondition1);
                        if (TUOrderRelaList != null && TUOrderRelaList.Any())
                        {
                            // GroupMark 1 gives the joined label and 2 the team label; any other
                            // mark leaves the string empty.
                            switch (TUOrderRelaList.FirstOrDefault().GroupMark)
                            {
                                case "1":
                                    str = "联房";
                                    break;
                                case "2":
                                    str = "团队";
                                    break;
                            }
                        }
                    }
                    break;
                case 1:
                    ObservableCollection<ResserveRoomModel> resserveRoomListOne = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUReserveRoom
                        (new TUReserveRoom() { RoomCode = roomCode, Hotelcode = hotelCode,State = "0"});
                    if (resserveRoomListOne != null && resserveRoomListOne.Any())
                    {
                        // The main order number comes from the first active (State 0) reservation
                        // row for this room.
                        var MainOrderNo = resserveRoomListOne.FirstOrDefault()._ReserveRoom.MainOrderNo;
                        // Counts every active reservation room under that main order, not only
                        // this room. Worked example: if Isgroup is null it becomes 0 below; with
                        // three active rooms the label is 联房, and with one room it stays empty.
                        int count =
                            MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUReserveRoom(
                                new TUReserveRoom() {MainOrderNo = MainOrderNo,State = "0"}).Count;//获取该主订单下所有分单的数量
                        ObservableCollection<TUReserve> tuReserveList =
                            MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUReserve(new TUReserve() {OrderNo = MainOrderNo});
                        if (tuReserveList != null && tuReserveList.Any())
                        {
                            // A null Isgroup is read as 0, so it never yields the team label.
                            string strIsgroup = (tuReserveList.FirstOrDefault().Isgroup ?? 0).ToString();
                            if (strIsgroup == "1")
                            {
                                str = "团队";
                            }
                            else if (strIsgroup == "0" && count > 1)
                            {
                                str = "联房";
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
            return str;
        }
        /// <summary>
        /// 获取联房团队的房间列表
        /// </summary>
        /// <param name="roomCode">房间code</param>
        /// <param name="hotelCode">酒店code</param>
        /// <param name="callFlag">窗口标识0：房态图   1：预定 2：入住   3：散客入住</param>
        /// <returns></returns>
        private List<DoorLockModel> GetDoorLockList(string roomCode, string hotelCode, int callFlag)
        {
            // Builds the grid rows for the group that the given room belongs to. Room-status (0)
            // and check-in (2) callers follow order relations in state 3, and reservation callers
            // (1) follow the main reservation order. Any other flag, or a room with no matching
            // order or reservation, gives an empty list.
            List<DoorLockModel> doorList = new List<DoorLockModel>();
            switch (callFlag)
            {
                case 0: case 2:
                    // Loads every order, every room and every state-3 order relation for the hotel
                    // in three calls, then filters them in memory.
                    ObservableCollection<TUOrder> tuOrderList = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUOrder(new TUOrder() { Hotelcode = hotelCode });
                    List<TRRoom> roomList = MELREVIO.Client.Services.ServiceConnect.RoomConnect.SearchRRoom(new TRRoom() { HotelCode = hotelCode }).ToList();
                    List<TUOrderRela> tuOrderRelaList = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUOrderRela(new TUOrderRela() { InState = "3", Hotelcode = hotelCode }).ToList();
                    List<TUOrder> tuOrderListCur = tuOrderList.Where(x => x.RoomCode == roomCode).ToList();
                    if (tuOrderListCur != null && tuOrderListCur.Any())
                    {
                        // The first order on the room picks the relation. Its RelaCode then pulls
                        // in every relation of the same group, this room's included.
                        string OrderNo = tuOrderListCur.FirstOrDefault().OrderNo;
                        List<TUOrderRela> curtUOrderRelaList = tuOrderRelaList.Where(x => x.OrderNo == OrderNo).ToList();
                        if (curtUOrderRelaList != null && curtUOrderRelaList.Any())
                        {
                            string RelaCode = curtUOrderRelaList.FirstOrDefault().RelaCode;
                            curtUOrderRelaList = tuOrderRelaList.Where(x => x.RelaCode == RelaCode).ToList();
                            List<TRRoom> innerRoomList = new List<TRRoom>();//主订单下的所有房单对应的TRRoom列表
                            List<TUOrder> orderListNew = new List<TUOrder>();//主订单下的所有房单列表
                            if (curtUOrderRelaList.Count > 0)
                            {
                                foreach (var item in curtUOrderRelaList)
                                {
                                    // SingleOrDefault expects at most one order per OrderNo and
                                    // throws InvalidOperationException on a second match. A
                                    // relation with no order is skipped.
                                    TUOrder innerOrder = tuOrderList.Where(x => x.OrderNo == item.OrderNo).SingleOrDefault();
                                    if (innerOrder != null)
                                    {
                                        orderListNew.Add(innerOrder);
                                    }
                                }
                                foreach (var item in orderListNew)
                                {
                                    // Each order's room is looked up by RoomCode, again expecting
                                    // at most one match.
                                    TRRoom innerRoom = roomList.Where(x => x.RoomCode == item.RoomCode).SingleOrDefault();
                                    innerRoomList.Add(innerRoom);
                                }
                                innerRoomList.ForEach(x =>
                                {
                                    DoorLockModel doorLockModel = new DoorLockModel();
                                    doorLockModel.TrRoom = x;
                                    // Times come from the first order in the group for that room
                                    // code.
                                    doorLockModel.CheckInTime = orderListNew.Where(y => y.RoomCode == x.RoomCode).FirstOrDefault().CheckInTime;
                                    if (callFlag == 2)
                                    {
                                        // For check-in callers, every room in the group takes the
                                        // selected room's due check-out time. Its check-in time
                                        // still comes from its own order.
                                        doorLockModel.DueCheckOutTime = SelectedDoorLockInfo.DueCheckOutTime;
                                    }
                                    else
                                    {
                                        doorLockModel.DueCheckOutTime = orderListNew.Where(y => y.RoomCode == x.RoomCode).FirstOrDefault().DueCheckOutTime;
                                    }
                                    doorList.Add(doorLockModel);
                                });
                            }
                        }
                    }
                    break;
                case 1://预定
                    // Reservation path: the first reservation row on this room, whatever its
                    // state, gives the main order. The main reservation's InTime and OutTime
                    // become the card times for every room, and the rows are the active (State 0)
                    // rooms under that order.
                    List<TRRoom> roomListSure = MELREVIO.Client.Services.ServiceConnect.RoomConnect.SearchRRoom(new TRRoom() { HotelCode = hotelCode }).ToList();
                    ObservableCollection<ResserveRoomModel> resserveRoomList = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUReserveRoom
                        (new TUReserveRoom() { Hotelcode = hotelCode, RoomCode = roomCode });
                    if (resserveRoomList != null && resserveRoomList.Any())
                    {
                        DateTime? startDatetime = null;
                        DateTime? endDatetime = null;
                        string MainOrderNo = resserveRoomList.FirstOrDefault()._ReserveRoom.MainOrderNo;
                        ObservableCollection<TUReserve> reserveList = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUReserve(new TUReserve() 
                                                                                { Hotelcode = hotelCode, OrderNo = MainOrderNo });
                        // With no main reservation row both times stay null. GetRoomLockInfo then
                        // uses the current time as the begin time and null as the end time.
                        if (reserveList.Count > 0)
                        {
                            startDatetime = reserveList.FirstOrDefault().InTime;
                            endDatetime = reserveList.FirstOrDefault().OutTime;
                        }
                        ObservableCollection<ResserveRoomModel> resserveRoomListNew = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUReserveRoom
                         (new TUReserveRoom() { Hotelcode = hotelCode, MainOrderNo = MainOrderNo, State = "0" });//此订单下所有可用房
                        if (resserveRoomListNew.Count > 0)
                        {
                            List<TRRoom> innerRoomList = new List<TRRoom>();//主订单下的所有房间列表
                            // Reserved rooms that have no room code assigned yet get no row.
                            List<ResserveRoomModel> innerResserveRoomList = resserveRoomListNew.Where(x => !string.IsNullOrWhiteSpace(x._ReserveRoom.RoomCode)).ToList();
                            if (innerResserveRoomList.Count > 0)
                            {
                                foreach (var item in innerResserveRoomList)
                                {
                                    TRRoom innerRoom = roomListSure.Where(x => x.RoomCode == item._ReserveRoom.RoomCode).SingleOrDefault();
                                    innerRoomList.Add(innerRoom);
                                }
                                innerRoomList.ForEach(x =>
                                {
                                    DoorLockModel doorLockModel = new DoorLockModel();
                                    doorLockModel.TrRoom = x;
                                    doorLockModel.CheckInTime = startDatetime;
                                    doorLockModel.DueCheckOutTime = endDatetime;
                                    doorList.Add(doorLockModel);
                                });
                            }
                        }
                    }
                    break;
                default:
                    break;
            }

            return doorList;
        }

        /// <summary>
        /// 获取房间信息
        /// </summary>
        private void GetRoomLockInfo()
        {

            // Runs on each grid selection. It reloads the room from the server by RoomCode,
            // keeping the current object when the search returns nothing. It then reads the reader
            // port from local settings, rebuilds lockerParamInfo, shows the card times and loads
            // the room's driver DLL. The button handlers rely on the fields it sets: lock_type,
            // lockerParamInfo, trGlobalLockPara, objArray_Parameter and proxyObj.
            TRRoom[] roomArray = MELREVIO.Client.Services.ServiceConnect.RoomConnect.SearchRRoom(new TRRoom()
            {
                RoomCode = SelectedDoorLockInfo.TrRoom.RoomCode
            });

            if (roomArray != null && roomArray.Any())
            {
                SelectedDoorLockInfo.TrRoom = roomArray.FirstOrDefault();
            }

            SelectedDoorLockInfo.Port = LocalConfigProperties.GetLocalSettingLockerReaderCom();

            lock_type = (SelectedDoorLockInfo.TrRoom.LockType == null) ? 0 : (int)SelectedDoorLockInfo.TrRoom.LockType;

            // A new table each time, so Add never meets an existing key. Null room values become
            // defaults so the driver finds each key: empty strings for text, 0 for numbers, COM1
            // for the port and the current time for the begin time. LockEndTime goes in as it is
            // and can be null.
            lockerParamInfo = new Hashtable();
            lockerParamInfo.Add("LockInterfaceCode", SelectedDoorLockInfo.TrRoom.InterfaceCode == null ? "" : SelectedDoorLockInfo.TrRoom.InterfaceCode);
            lockerParamInfo.Add("LockUnlock", (SelectedDoorLockInfo.TrRoom.ReverseOpen == null) ? (short)0 : SelectedDoorLockInfo.TrRoom.ReverseOpen);
            lockerParamInfo.Add("LockCardNum", (SelectedDoorLockInfo.TrRoom.CardNum == null) ? 0 : SelectedDoorLockInfo.TrRoom.CardNum);
            lockerParamInfo.Add("LockBuild", SelectedDoorLockInfo.TrRoom.DoorLockBuild == null ? "" : SelectedDoorLockInfo.TrRoom.DoorLockBuild);
            lockerParamInfo.Add("LockFloor", SelectedDoorLockInfo.TrRoom.DoorLockFloor == null ? "" : SelectedDoorLockInfo.TrRoom.DoorLockFloor);
            lockerParamInfo.Add("LockNum", SelectedDoorLockInfo.TrRoom.DoorLockNum == null ? "" : SelectedDoorLockInfo.TrRoom.DoorLockNum);
            lockerParamInfo.Add("LockCom", SelectedDoorLockInfo.Port == null ? "COM1" : SelectedDoorLockInfo.Port);//默认COM1
            lockerParamInfo.Add("LockInfo", SelectedDoorLockInfo.TrRoom.LockInfo == null ? "" : SelectedDoorLockInfo.TrRoom.LockInfo);
            lockerParamInfo.Add("LockBeginTime", (SelectedDoorLockInfo.CheckInTime == null) ? DateTime.Now : SelectedDoorLockInfo.CheckInTime);
            lockerParamInfo.Add("LockEndTime", SelectedDoorLockInfo.DueCheckOutTime);
            lockerParamInfo.Add("LockParam1", SelectedDoorLockInfo.TrRoom.LockParameterf == null ? "" : SelectedDoorLockInfo.TrRoom.LockParameterf);
            lockerParamInfo.Add("LockParam2", SelectedDoorLockInfo.TrRoom.LockParametero == null ? "" : SelectedDoorLockInfo.TrRoom.LockParametero);
            lockerParamInfo.Add("LockParam3", SelectedDoorLockInfo.TrRoom.LockParameters == null ? "" : SelectedDoorLockInfo.TrRoom.LockParameters);
            lockerParamInfo.Add("LockParam4", SelectedDoorLockInfo.TrRoom.LockParametert == null ? "" : SelectedDoorLockInfo.TrRoom.LockParametert);
            lockerParamInfo.Add("LockParam5", SelectedDoorLockInfo.TrRoom.LockParameterv == null ? "" : SelectedDoorLockInfo.TrRoom.LockParameterv);
            lockerParamInfo.Add("LockType", (SelectedDoorLockInfo.TrRoom.LockType == null) ? 0 : SelectedDoorLockInfo.TrRoom.LockType);

            lockerParamInfo.Add("LockRoomSerialNo", SelectedDoorLockInfo.TrRoom.LockRoomSeriaNo == null ? "" : SelectedDoorLockInfo.TrRoom.LockRoomSeriaNo);
            lockerParamInfo.Add("LockRoomSequentialNo", SelectedDoorLockInfo.TrRoom.LockRoomSequentialNo == null ? "" : SelectedDoorLockInfo.TrRoom.LockRoomSequentialNo);

            // The global keys LockCardNo, LockSerialNo and LockSequentialNo exist only for these
            // types, and only when a global row is found. MakeCard's indexer assignments add them
            // when they are absent.
            if (lock_type == 1 || lock_type == 2 || lock_type == 3 || lock_type == 4 || lock_type == 5 || lock_type == -1)
            {
                TRGlobalLockPara[] trGlobalLockParaArray = MELREVIO.Client.Services.ServiceConnect.RoomConnect.SearchTRGlobalLockPara(new TRGlobalLockPara()
                {
                    HotelCode = ((THUser)User.GetUser()).HotelCode,
                    InterfaceCode = SelectedDoorLockInfo.TrRoom.InterfaceCode
                });

                if (trGlobalLockParaArray != null && trGlobalLockParaArray.Any())
                {
                    trGlobalLockPara = trGlobalLockParaArray.FirstOrDefault();

                    lockerParamInfo.Add("LockCardNo", trGlobalLockPara.LockCardNo == null ? "" : trGlobalLockPara.LockCardNo);
                    lockerParamInfo.Add("LockSerialNo", trGlobalLockPara.LockSerialNo == null ? "" : trGlobalLockPara.LockSerialNo);
                    lockerParamInfo.Add("LockSequentialNo", trGlobalLockPara.LockSequentialNo == null ? "" : trGlobalLockPara.LockSequentialNo);
                }
            }

            // DateTime.Now is read again here, so the begin time shown can differ slightly from
            // the LockBeginTime stored above. A null due check-out time shows as empty text.
            BeginT.Text = (SelectedDoorLockInfo.CheckInTime == null) ? DateTime.Now.ToString() : SelectedDoorLockInfo.CheckInTime.ToString();
            EndT.Text = SelectedDoorLockInfo.DueCheckOutTime.ToString();


            dllName = SelectedDoorLockInfo.TrRoom.InterfaceCode;
            string strBasePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            // The driver path is built from the interface code. For example, LockMFV20 gives the
            // application base followed by LockReader\LockMFV20\LockMFV20.dll, and a null code
            // gives LockReader\\.dll.
            string dllPath = strBasePath + "LockReader\\" + dllName + "\\" + dllName + ".dll";

            //A.将参数整合到数组中
            objArray_Parameter = new object[] { lockerParamInfo, cardData };

            //B.实例化代理类对象
            proxyObj = new ProxyObject();

            //C.初始化dll

            string sRet = proxyObj.LoadAssembly(dllPath);
            // Only the exact reply Success counts as loaded. Any other reply is shown to the user,
            // and the method still returns normally.
            if (sRet != "Success")
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = sRet });
            }
        }

        /// <summary>
        /// 初始化门锁
        /// </summary>
        public string InitData()
        {
            // Starts the driver with the shared parameter array, and a reply containing Success
            // anywhere counts as success. On success it also starts the mobile lock driver when
            // GetJWMConfig says so, and copies slot 1 back into cardData. On failure the reply is
            // prefixed with Constants.InitError and a comma.
            string tmpRet = proxyObj.Invoke("InitDevice", objArray_Parameter);

            if (tmpRet.Contains("Success"))
            {
                //初始化微信门锁
                if (GetJWMConfig())
                {
                    // GetJWMConfig queries the server on each call, so each InitData also re-reads
                    // the mobile lock setting.
                    proxyObj.Invoke("wrpInit", null);//初始化微信门锁
                }

                cardData = (string)objArray_Parameter[1];
            }
            else
            {
                tmpRet = Constants.InitError + "," + tmpRet;
            }
            return tmpRet;
        }

        public string BreakfastReadCard()
        {
            return null;
        }

        /// <summary>
        /// 读卡
        /// </summary>
        /// <param name="sender">ReadCard</param>
        /// <param name="e"></param>
        private void ReadCard_OnClick(object sender, RoutedEventArgs e)
        {
            // Shows the card number and its room. Rooms on LockPYHDKey2006 skip the driver and
            // parse text already held by that class. Other rooms initialise the driver, read the
            // card and look it up in the way their lock type uses.
            string tmpRet;

            if (SelectedDoorLockInfo.TrRoom.InterfaceCode == "LockPYHDKey2006")
            {
                if (LockPYHDKey2006.sRom.Length > 0)
                {
                    // Takes five characters starting four past the start of the three-character
                    // room-number marker, which skips the marker and one more character. Worked
                    // example: a marker at index 10 gives characters 14 to 18. A missing marker
                    // makes IndexOf return -1 and the start 3, and fewer than five remaining
                    // characters throws ArgumentOutOfRangeException.
                    string tmpRoomNo = LockPYHDKey2006.sRom.ToString().Substring(LockPYHDKey2006.sRom.ToString().IndexOf("房间号") + 4, 5);

                    cardData = tmpRoomNo;
                    CardNo.Text = cardData;

                    // Those five characters are matched against TRRoom.DoorLockNum to find the
                    // room number to show.
                    TRRoom[] RoomArray = MELREVIO.Client.Services.ServiceConnect.RoomConnect.SearchRRoom(new TRRoom()
                    {
                        DoorLockNum= cardData
                    });

                    if (RoomArray.Any())
                    {
                        RoomNum.Text = RoomArray.FirstOrDefault().RoomNo;
                    }
                }
                else
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = Constants.ReadCardError });
                }
            }
            else
            {
                tmpRet = InitData();

                // Blocks the UI thread for one second between initialising the device and the
                // first card call.
                System.Threading.Thread.Sleep(1000);

                if (tmpRet.Contains("Success"))
                {
                    tmpRet = proxyObj.Invoke("ReadLockCard", objArray_Parameter);

                    // Called after each card call made through the driver; see ResetFPCR.
                    ResetFPCR();

                    if (tmpRet.Contains("Success"))
                    {
                        cardData = (string)objArray_Parameter[1];

                        // A null card still ends with the read-success message, with no lookup.
                        if (cardData != null)
                        {
                            // Lock types 1 and 3 map a card to a room through the lock records
                            // that MakeCard saves, keyed by CardData. Other types match the card
                            // data against TRRoom.DoorLockNum. Cases 1 and 3 do the same work
                            // here.
                            switch (lock_type)
                            {
                                case 1:
                                    CardNo.Text = cardData;
                                    TRLockRecord[] lockRecordArray = MELREVIO.Client.Services.ServiceConnect.RoomConnect.SearchTRLockRecord(new TRLockRecord()
                                    {
                                        CardData = cardData
                                    });
                                    if (lockRecordArray.Any())
                                    {
                                        RoomNum.Text = lockRecordArray.FirstOrDefault().RoomNo;
                                    }
                                    break;
                                case 3:
                                    CardNo.Text = cardData;
                                    TRLockRecord[] lockRecordArray1 = MELREVIO.Client.Services.ServiceConnect.RoomConnect.SearchTRLockRecord(new TRLockRecord()
                                    {
                                        CardData = cardData
                                    });
                                    if (lockRecordArray1.Any())
                                    {
                                        RoomNum.Text = lockRecordArray1.FirstOrDefault().RoomNo;
                                    }
                                    break;
                                default:
                                    CardNo.Text = cardData;
                                    TRRoom[] RoomArray = MELREVIO.Client.Services.ServiceConnect.RoomConnect.SearchRRoom(new TRRoom()
                                    {
                                        DoorLockNum = cardData
                                    });
                                    if (RoomArray.Any())
                                    {
                                        RoomNum.Text = RoomArray.FirstOrDefault().RoomNo;
                                    }
                                    break;
                            }
                        }
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = Constants.ReadCardSuccess });
                    }
                    else
                    {
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = Constants.ReadCardError + "," + tmpRet });//读卡失败
                    }

                    // The device is released only when InitData succeeded. After a failed init the
                    // reply is shown and DestroyData is not called.
                    DestroyData();
                }
                else
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = tmpRet });
                }
            }
        }
        /// <summary>
        /// 读卡得到房间号
        /// </summary>
        /// <param name="usercode">卡片的用户信息</param>
        private string GetRoomNoByReadingCard(out string usercode)
        {
            // Repeats the DLL read path of ReadCard_OnClick without touching the screen. It
            // returns an empty string when init or read fails or no room matches, and fills
            // usercode only for lock type 1, from the record's CardInfo. It does not call
            // DestroyData, so ClearCard_OnClick goes on to clear the card on the device this call
            // opened.
            usercode = "";
            string roomNo = string.Empty;
            string tmpRet = InitData();
            System.Threading.Thread.Sleep(1000);

            if (tmpRet.Contains("Success"))
            {
                tmpRet = proxyObj.Invoke("ReadLockCard", objArray_Parameter);

                ResetFPCR();

                if (tmpRet.Contains("Success"))
                {
                    cardData = (string)objArray_Parameter[1];

                    if (cardData != null)
                    {
                        switch (lock_type)
                        {
                            case 1:
                                TRLockRecord[] lockRecordArray = MELREVIO.Client.Services.ServiceConnect.RoomConnect.SearchTRLockRecord(new TRLockRecord()
                                {
                                    CardData = cardData
                                });
                                if (lockRecordArray.Any())
                                {
                                    usercode = lockRecordArray.FirstOrDefault().CardInfo;
                                    roomNo = lockRecordArray.FirstOrDefault().RoomNo;
                                }
                                break;
                            case 3:
                                TRLockRecord[] lockRecordArray1 = MELREVIO.Client.Services.ServiceConnect.RoomConnect.SearchTRLockRecord(new TRLockRecord()
                                {
                                    CardData = cardData
                                });
                                if (lockRecordArray1.Any())
                                {
                                    roomNo = lockRecordArray1.FirstOrDefault().RoomNo;
                                }
                                break;
                            default:
                                TRRoom[] RoomArray = MELREVIO.Client.Services.ServiceConnect.RoomConnect.SearchRRoom(new TRRoom()
                                {
                                    DoorLockNum = cardData
                                });
                                if (RoomArray.Any())
                                {
                                    roomNo = RoomArray.FirstOrDefault().RoomNo;
                                }
                                break;
                        }
                    }
                }

            }
            return roomNo;
        }


        /// <summary>
        /// 发卡
        /// </summary>
        private void MakeCard_OnClick(object sender, RoutedEventArgs routedEventArgs)
        {
            // Writes a card for the selected room. LockPYHDKey2006 rooms call WriteGuestKey
            // directly. Other interfaces run InitData, number the card from the global row, call
            // MakeLockCard, then save or update a lock record chosen by lock_type and ret. After
            // that come the check-in log, the mobile and navigation hooks, and DestroyData.
            string tmpRet;

            // For lock type -1, the LockCom key carries the same-card checkbox as 1 or 0 in place
            // of the port name.
            if (lock_type == -1)
            {
                if (Chk_IsSameCard.IsChecked == true)
                {
                    lockerParamInfo["LockCom"] = "1";
                }
                else
                {
                    lockerParamInfo["LockCom"] = "0";
                }
            }

            if (SelectedDoorLockInfo.TrRoom.InterfaceCode == "LockPYHDKey2006")
            {
                // Building, floor and door number are parsed with Convert.ToInt32: a null string
                // gives 0, and non-digits throw FormatException.
                int build = Convert.ToInt32(SelectedDoorLockInfo.TrRoom.DoorLockBuild);
                int floor = Convert.ToInt32(SelectedDoorLockInfo.TrRoom.DoorLockFloor);
                int room = Convert.ToInt32(SelectedDoorLockInfo.TrRoom.DoorLockNum);
                // Each guest key is written with 10 unlocks and the due check-out time as text.
                // DueCheckOutTime.Value throws InvalidOperationException when the time is null.
                int byUnlocTimes = 10;
                StringBuilder pcBuf = new StringBuilder(12);
                string strDateTime = SelectedDoorLockInfo.DueCheckOutTime.Value.ToString("yyyy-MM-dd HH:mm:ss");

                int lRet = LockPYHDKey2006.WriteGuestKey(pcBuf, build, floor, room, byUnlocTimes, strDateTime);

                // A return of 1 is success; GetErrInfo turns any other code into text.
                if (lRet == 1)
                {
                    //更新TRRoom中的制卡数
                    SelectedDoorLockInfo.TrRoom.CardNum = (SelectedDoorLockInfo.TrRoom.CardNum ?? 0) + 1;
                    // This path only raises the room's card count: it saves no lock record, writes
                    // no check-in log and sets no IssueCardFlag.
                    MELREVIO.Client.Services.ServiceConnect.RoomConnect.UpdateRoomLockNewById(new TRRoom { Id = SelectedDoorLockInfo.TrRoom.Id, CardNum = SelectedDoorLockInfo.TrRoom.CardNum });//  无锁时只更新房间表


                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = SelectedDoorLockInfo.TrRoom.RoomNo + "房间" + Constants.MakeCardSuccess });

                    if (roomCount == 1)
                    {
                        Close();
                    }
                }
                else
                {
                    StringBuilder strErrInfo = new StringBuilder(40);
                    LockPYHDKey2006.GetErrInfo(lRet, strErrInfo);
                    CustomShowMessage.ShowMessage.Invoke(new object(), new EventHandlerArgs { Message = Constants.MakeCardError + "," + strErrInfo.ToString() });
                }
                return;
            }

            tmpRet = InitData();
            System.Threading.Thread.Sleep(1000);

            if (tmpRet.Contains("Success"))
            {
                // The default serial is the current time formatted yyMMddHH: two digits each for
                // year, month, day and hour, small enough for Convert.ToInt32 in the type 5
                // branch. The sequence starts empty.
                string lockSerialNo = DateTime.Now.ToString("yyMMddHH");
                string lockSequentialNo = "";
                // Never changed, so every SavaLockRecordAndGlobalLock call below receives true.
                bool isGlobalCard = true;

                // Stays empty only when the block below is skipped. Types 4 and 5 then save it
                // empty when a record is missing.
                TRGlobalLockPara trGlobalLockParaForMaking = new TRGlobalLockPara();

                // This reads trGlobalLockPara, which GetRoomLockInfo sets only for lock types 1 to
                // 5 and -1 when a global row is found. A room of another positive type, or a hotel
                // with no global row, leaves that field unset and skips this block.
                if (lock_type > 0 && trGlobalLockPara != null)
                {
                    // The global row is fetched again here instead of reusing trGlobalLockPara, so
                    // numbering starts from the values now on the server.
                    TRGlobalLockPara trGlobalLockPara1 = MELREVIO.Client.Services.ServiceConnect.RoomConnect.SearchTRGlobalLockPara(new TRGlobalLockPara()
                    {
                        HotelCode = trGlobalLockPara.HotelCode,
                        InterfaceCode = trGlobalLockPara.InterfaceCode
                    }).FirstOrDefault();

                    if (trGlobalLockPara1 != null)
                    {
                        // Types 2 to 4 wrap each counter to 1 when it equals its maximum, and
                        // otherwise add one. Worked example: LockSerialNo 41 with a maximum of 99
                        // gives 42, and 99 gives 1.
                        if (lock_type == 2 || lock_type == 3 || lock_type == 4) //先查找时是否相等，再根据是否相等，确定门锁序列是否写入为1；再加1，最后记录的这个
                        {
                            if (trGlobalLockPara1.LockMaxSerialNo == trGlobalLockPara1.LockSerialNo)
                            {
                                lockSerialNo = "1";
                                lockerParamInfo["LockSerialNo"] = lockSerialNo;
                            }
                            else
                            {
                                // Convert.ToInt32 on a null string gives 0, so an unset counter
                                // becomes 1.
                                int seq_no = Convert.ToInt32(trGlobalLockPara1.LockSerialNo) + 1;
                                lockSerialNo = seq_no.ToString();
                                lockerParamInfo["LockSerialNo"] = lockSerialNo;
                            }

                            if (trGlobalLockPara1.LockMaxSequentialNo == trGlobalLockPara1.LockSequentialNo)
                            {
                                lockSequentialNo = "1";
                                lockerParamInfo["LockSequentialNo"] = lockSequentialNo;
                            }
                            else
                            {
                                int seq_no = Convert.ToInt32(trGlobalLockPara1.LockSequentialNo) + 1;
                                lockSequentialNo = seq_no.ToString();
                                lockerParamInfo["LockSequentialNo"] = lockSequentialNo;
                            }

                            // Type 4 with the same-card box ticked reuses the room's first lock
                            // record: the serial comes from its CardInfo and the sequence from its
                            // OrderNo plus one. Only the table changes. The locals keep the
                            // counters computed above, so the global row saved later gets those,
                            // while TRLockRecordMethed copies the table values into the record.
                            if (lock_type == 4) //   使用同一张卡开启所有门锁
                            {
                                
                                if (Chk_IsSameCard.IsChecked == true)
                                {
                                    TRLockRecord todayLockRecord = MELREVIO.Client.Services.ServiceConnect.RoomConnect.SearchTRLockRecord(new TRLockRecord() { RoomCode = SelectedDoorLockInfo.TrRoom.RoomCode }).FirstOrDefault();
                                    if (todayLockRecord != null)
                                    {
                                        lockerParamInfo["LockSerialNo"] = todayLockRecord.CardInfo;
                                        lockerParamInfo["LockSequentialNo"] = (Convert.ToInt32(todayLockRecord.OrderNo) + 1).ToString();
                                    }
                                    
                                }
                                else
                                {
                                    // Unticked, the sequence restarts at 1 in both the table and
                                    // the local.
                                    lockerParamInfo["LockSequentialNo"] = "1";
                                    lockSequentialNo = "1";
                                }
                            }
                        }
                        else if (lock_type == 5)//TQDKBENJI本机中心
                        {
                            // Type 5 compares the stored serial with the current hour stamp. When
                            // the stored sequence has hit its maximum, an equal serial becomes
                            // stamp plus one and a smaller one becomes the stamp, both with
                            // sequence 1. A larger stored serial changes no key, so the table
                            // keeps the global values while the locals hold the stamp and an empty
                            // sequence.
                            string lockMaxSequentialNo = trGlobalLockPara1.LockMaxSequentialNo;//卡表里最大时间
                            string lockSequentialNoOld = trGlobalLockPara1.LockSequentialNo;//当天的门锁中同一天的最大时间
                            string lockSerialNoOld = trGlobalLockPara1.LockSerialNo;//卡片中门锁的时间

                            if (lockMaxSequentialNo == lockSequentialNoOld)
                            {
                                //当门锁与卡片上的时间一致时，则把当天的时间与卡片届时间+1最为卡片序列
                                if (Convert.ToInt32(lockSerialNoOld) == Convert.ToInt32(lockSerialNo))
                                {
                                    int seq_no = Convert.ToInt32(lockSerialNoOld) + 1;
                                    lockSerialNo = seq_no.ToString();
                                    lockSequentialNo = "1";
                                    lockerParamInfo["LockSerialNo"] = lockSerialNo;
                                    lockerParamInfo["LockSequentialNo"] = lockSequentialNo;
                                }
                                else if (Convert.ToInt32(lockSerialNoOld) < Convert.ToInt32(lockSerialNo))
                                {
                                    lockSequentialNo = "1";
                                    lockerParamInfo["LockSerialNo"] = lockSerialNo;
                                    lockerParamInfo["LockSequentialNo"] = lockSequentialNo;
                                }
                            }
                            else
                            {
                                // Below the maximum, an equal or larger stored serial is kept and
                                // its sequence goes up by one, while a smaller one gives way to
                                // the stamp with sequence 1. Worked example: a stored serial equal
                                // to the stamp, sequence 3 and maximum 9 give the same serial and
                                // sequence 4.
                                if (Convert.ToInt32(lockSerialNoOld) == Convert.ToInt32(lockSerialNo))
                                {
                                    int seq_no = Convert.ToInt32(lockSequentialNoOld) + 1;
                                    lockSequentialNo = seq_no.ToString();
                                    lockerParamInfo["LockSerialNo"] = lockSerialNoOld;
                                    lockerParamInfo["LockSequentialNo"] = lockSequentialNo;
                                    lockSerialNo = lockSerialNoOld;
                                }
                                else if (Convert.ToInt32(lockSerialNoOld) > Convert.ToInt32(lockSerialNo))
                                {
                                    int seq_no = Convert.ToInt32(lockSequentialNoOld) + 1;
                                    lockSequentialNo = seq_no.ToString();
                                    lockerParamInfo["LockSerialNo"] = lockSerialNoOld;
                                    lockerParamInfo["LockSequentialNo"] = lockSequentialNo;
                                    lockSerialNo = lockSerialNoOld;
                                }
                                else
                                {
                                    lockSequentialNo = "1";
                                    lockerParamInfo["LockSerialNo"] = lockSerialNo;
                                    lockerParamInfo["LockSequentialNo"] = lockSequentialNo;
                                }
                            }
                        }
                       
                        // These counters and the unchanged card number are saved with the lock
                        // record in the case blocks below. Cases 1 to 4 assign them again with the
                        // same values.
                        trGlobalLockParaForMaking.LockSerialNo = lockSerialNo;
                        trGlobalLockParaForMaking.LockSequentialNo = lockSequentialNo;
                        trGlobalLockParaForMaking.LockCardNo = trGlobalLockPara.LockCardNo;
                        trGlobalLockParaForMaking.HotelCode = ((THUser)User.GetUser()).HotelCode;
                        trGlobalLockParaForMaking.InterfaceCode = trGlobalLockPara.InterfaceCode;
                    }
                }


                DateTime? lockBeginTimeTemp = null;//卡片中截至时间

                // For type -1 with the box ticked, begin and end times come from the room's first
                // lock record and are stored as text. They replace the values GetRoomLockInfo put
                // there. Unticked, the begin time becomes now as text. lockBeginTimeTemp keeps the
                // DateTime for the record saved afterwards.
                if (lock_type == -1)
                {
                    if (Chk_IsSameCard.IsChecked == true) //如果对号卡的选项启用，将制卡时间改为门锁起始时间
                    {
                        TRLockRecord lockRecord = MELREVIO.Client.Services.ServiceConnect.RoomConnect.SearchTRLockRecord(new TRLockRecord()
                        {
                            RoomCode = SelectedDoorLockInfo.TrRoom.RoomCode
                        }).FirstOrDefault();

                        if (lockRecord != null)
                        {
                            lockerParamInfo["LockBeginTime"] = lockRecord.StartTime.ToString();
                            lockerParamInfo["LockEndTime"] = lockRecord.EndTime.ToString();

                            lockBeginTimeTemp = lockRecord.StartTime;
                        }
                    }
                    else //否则，制卡开始时间改为当前时间
                    {
                        DateTime tmp1Time = DateTime.Now;
                        lockerParamInfo["LockBeginTime"] = tmp1Time.ToString();

                        lockBeginTimeTemp = tmp1Time;
                    }
                }

                // LockTianQianDiKun takes a third slot, which the driver fills and the type 1
                // branch saves as CardInfo. Either way the array is rebuilt with the current
                // cardData, and ClearCard later reuses it.
                if (SelectedDoorLockInfo.TrRoom.InterfaceCode == "LockTianQianDiKun")
                {
                    string KeyMsg = "";
                    objArray_Parameter = new object[] { lockerParamInfo, cardData, KeyMsg };
                }
                else
                {
                    objArray_Parameter = new object[] { lockerParamInfo, cardData };
                }
                tmpRet = proxyObj.Invoke("MakeLockCard", objArray_Parameter);//制卡

                ResetFPCR();

                // cardData takes slot 1 before the reply is checked, so it holds the driver's
                // value even when making fails.
                cardData = (string)objArray_Parameter[1];
                if (tmpRet.Contains("Success"))
                {
                    switch (lock_type)
                    {
                        // Type -1: modes 0 and 2 save a new record, using the earlier record's
                        // start time when the box is ticked. They also reset the global serial and
                        // sequence to 0 with card number 1. Mode 1 updates the record found by
                        // card data, and mode 3 saves nothing.
                        case -1:
                            if (ret == 0 || ret == 2) //当发卡 和 预定前发卡
                            {
                                TRLockRecord lockRecordNew = TRLockRecordMethed(cardData);

                                if (lockBeginTimeTemp != null) //如果有对号卡的选项，制卡时间的的时间以对号卡的起始时间为主
                                {
                                    if (Chk_IsSameCard.IsChecked == true)
                                    {
                                        lockRecordNew.StartTime = lockBeginTimeTemp;
                                    }
                                }

                                trGlobalLockParaForMaking.LockSerialNo = "0";
                                trGlobalLockParaForMaking.LockSequentialNo = "0";
                                trGlobalLockParaForMaking.LockCardNo = "1";
                                trGlobalLockParaForMaking.HotelCode = ((THUser)User.GetUser()).HotelCode;
                                trGlobalLockParaForMaking.InterfaceCode = trGlobalLockPara.InterfaceCode;
                                //  保存锁卡记录及更新全局参数
                                MELREVIO.Client.Services.ServiceConnect.RoomConnect.SavaLockRecordAndGlobalLock(lockRecordNew, trGlobalLockParaForMaking, isGlobalCard);
                            }
                            else if (ret == 1) //当清卡时
                            {
                                MELREVIO.Client.Services.ServiceConnect.RoomConnect.UpdateTRLockRecord(new TRLockRecord()
                                {
                                    CardData = cardData,
                                    StartTime=DateTime.Now,
                                    EndTime = SelectedDoorLockInfo.DueCheckOutTime
                                });
                            }

                            break;
                        // Type 1 keys records by the card data the driver returned. With a prior
                        // record it saves or updates by mode as type -1 does, copying the third
                        // slot as CardInfo for LockTianQianDiKun. With none, it saves only the
                        // record, whatever the mode, and leaves the global row alone.
                        case 1:
                            TRLockRecord[] todayLockRecordArray = MELREVIO.Client.Services.ServiceConnect.RoomConnect.SearchTRLockRecord(new TRLockRecord()
                            {
                                CardData = cardData
                            });
                            if (todayLockRecordArray.FirstOrDefault() != null)
                            {
                                if (ret == 0 || ret == 2) //当发卡 和 预定前发卡
                                {
                                    TRLockRecord lockRecordNew = TRLockRecordMethed(cardData);

                                    if (SelectedDoorLockInfo.TrRoom.InterfaceCode == "LockTianQianDiKun")
                                    {
                                        lockRecordNew.CardInfo = (string)objArray_Parameter[2];
                                    }

                                    trGlobalLockParaForMaking.LockSerialNo = lockSerialNo;
                                    trGlobalLockParaForMaking.LockSequentialNo = lockSequentialNo;
                                    trGlobalLockParaForMaking.LockCardNo = trGlobalLockPara.LockCardNo;
                                    trGlobalLockParaForMaking.HotelCode = ((THUser)User.GetUser()).HotelCode;
                                    trGlobalLockParaForMaking.InterfaceCode = trGlobalLockPara.InterfaceCode;
                                    //  保存锁卡记录及更新全局参数
                                    MELREVIO.Client.Services.ServiceConnect.RoomConnect.SavaLockRecordAndGlobalLock(lockRecordNew, trGlobalLockParaForMaking, isGlobalCard);
                                }
                                else if (ret == 1) //当清卡时
                                {
                                    TRLockRecord lockrecord = new TRLockRecord();
                                    lockrecord.CardData = cardData;
                                    lockrecord.StartTime = DateTime.Now;
                                    lockrecord.EndTime = SelectedDoorLockInfo.DueCheckOutTime;

                                    if (SelectedDoorLockInfo.TrRoom.InterfaceCode == "LockTianQianDiKun")
                                    {
                                        lockrecord.CardInfo = (string)objArray_Parameter[2];
                                    }

                                    MELREVIO.Client.Services.ServiceConnect.RoomConnect.UpdateTRLockRecord(lockrecord);
                                }
                            }
                            else
                            {
                                TRLockRecord lockRecordNew = TRLockRecordMethed(cardData);

                                if (SelectedDoorLockInfo.TrRoom.InterfaceCode == "LockTianQianDiKun")
                                {
                                    lockRecordNew.CardInfo = (string)objArray_Parameter[2];
                                }

                                MELREVIO.Client.Services.ServiceConnect.RoomConnect.SavaTRLockRecord(lockRecordNew);
                            }
                            break;
                        // Type 2 keys records by room and stores the room's DoorLockNum as the
                        // card data instead of the driver's value. A missing record is saved
                        // without touching the global row.
                        case 2://制卡成功记录日志，需要判断我们之前是否有制卡信息
                            TRLockRecord[] lockRecordArray = MELREVIO.Client.Services.ServiceConnect.RoomConnect.SearchTRLockRecord(new TRLockRecord()
                            {
                                RoomCode = SelectedDoorLockInfo.TrRoom.RoomCode
                            });

                            if (lockRecordArray.FirstOrDefault() != null)
                            {
                                if (ret == 0 || ret == 2) //当发卡 和 预定前发卡
                                {
                                    TRLockRecord lockRecordNew = TRLockRecordMethed(SelectedDoorLockInfo.TrRoom.DoorLockNum);

                                    trGlobalLockParaForMaking.LockSerialNo = lockSerialNo;
                                    trGlobalLockParaForMaking.LockSequentialNo = lockSequentialNo;
                                    trGlobalLockParaForMaking.LockCardNo = trGlobalLockPara.LockCardNo;
                                    trGlobalLockParaForMaking.HotelCode = ((THUser)User.GetUser()).HotelCode;
                                    trGlobalLockParaForMaking.InterfaceCode = trGlobalLockPara.InterfaceCode;
                                    //  保存锁卡记录及更新全局参数
                                    MELREVIO.Client.Services.ServiceConnect.RoomConnect.SavaLockRecordAndGlobalLock(lockRecordNew, trGlobalLockParaForMaking, isGlobalCard);
                                }
                                else if (ret == 1) //当清卡时
                                {
                                    MELREVIO.Client.Services.ServiceConnect.RoomConnect.UpdateTRLockRecord(new TRLockRecord()
                                    {
                                        RoomCode = lockRecordArray.FirstOrDefault().RoomCode,
                                        StartTime =DateTime.Now,
                                        EndTime = SelectedDoorLockInfo.DueCheckOutTime
                                    });
                                }
                            }
                            else
                            {
                                TRLockRecord lockRecordNew2 = TRLockRecordMethed(SelectedDoorLockInfo.TrRoom.DoorLockNum);
                                MELREVIO.Client.Services.ServiceConnect.RoomConnect.SavaTRLockRecord(lockRecordNew2);
                            }
                            break;
                        // Type 3 reads the card back right after writing it and keys the record by
                        // the card data read. With a prior record, mode 0 saves with the global
                        // row, mode 1 updates, and mode 2 does nothing. With none, only the record
                        // is saved. A failed read saves nothing.
                        case 3:
                            //  发卡成功读卡,需要判断我们之前是否有制卡信息
                            tmpRet = proxyObj.Invoke("ReadLockCard", objArray_Parameter);
                            ResetFPCR();

                            if (tmpRet.Contains("Success"))
                            {
                                cardData = (string)objArray_Parameter[1];

                                if (cardData != null)
                                {
                                    TRLockRecord[] lockRecordArray1 = MELREVIO.Client.Services.ServiceConnect.RoomConnect.SearchTRLockRecord(new TRLockRecord()
                                    {
                                        CardData = cardData
                                    });

                                    if (lockRecordArray1.FirstOrDefault() != null)
                                    {
                                        if (ret == 0) //当发卡
                                        {
                                            TRLockRecord lockRecordNew = TRLockRecordMethed(cardData);

                                            trGlobalLockParaForMaking.LockSerialNo = lockSerialNo;
                                            trGlobalLockParaForMaking.LockSequentialNo = lockSequentialNo;
                                            trGlobalLockParaForMaking.LockCardNo = trGlobalLockPara.LockCardNo;
                                            trGlobalLockParaForMaking.HotelCode = ((THUser)User.GetUser()).HotelCode;
                                            trGlobalLockParaForMaking.InterfaceCode = trGlobalLockPara.InterfaceCode;
                                            //  保存锁卡记录及更新全局参数
                                            MELREVIO.Client.Services.ServiceConnect.RoomConnect.SavaLockRecordAndGlobalLock(lockRecordNew, trGlobalLockParaForMaking, isGlobalCard);
                                        }
                                        else if (ret == 1) //当清卡时
                                        {
                                            MELREVIO.Client.Services.ServiceConnect.RoomConnect.UpdateTRLockRecord(new TRLockRecord()
                                            {
                                                CardData = cardData,
                                                StartTime = DateTime.Now,
                                                EndTime = SelectedDoorLockInfo.DueCheckOutTime
                                            });
                                        }
                                    }
                                    else
                                    {
                                        TRLockRecord lockRecordNew = TRLockRecordMethed(cardData);
                                        MELREVIO.Client.Services.ServiceConnect.RoomConnect.SavaTRLockRecord(lockRecordNew);
                                    }
                                }
                            }
                            break;
                        // Type 4 keys records by room like type 2, but a missing record is still
                        // saved together with the global row.
                        case 4:
                            TRLockRecord todayLockRecordArray2 = MELREVIO.Client.Services.ServiceConnect.RoomConnect.SearchTRLockRecord(new TRLockRecord()
                            {
                                RoomCode = SelectedDoorLockInfo.TrRoom.RoomCode
                            }).FirstOrDefault();

                            if (todayLockRecordArray2 != null)
                            {
                                if (ret == 0 || ret == 2) //当发卡 和 预定前发卡
                                {
                                    TRLockRecord lockRecordNew = TRLockRecordMethed(SelectedDoorLockInfo.TrRoom.DoorLockNum);

                                    trGlobalLockParaForMaking.LockSerialNo = lockSerialNo;
                                    trGlobalLockParaForMaking.LockSequentialNo = lockSequentialNo;
                                    trGlobalLockParaForMaking.LockCardNo = trGlobalLockPara.LockCardNo;
                                    trGlobalLockParaForMaking.HotelCode = ((THUser)User.GetUser()).HotelCode;
                                    trGlobalLockParaForMaking.InterfaceCode = trGlobalLockPara.InterfaceCode;
                                    //  保存锁卡记录及更新全局参数
                                    MELREVIO.Client.Services.ServiceConnect.RoomConnect.SavaLockRecordAndGlobalLock(lockRecordNew, trGlobalLockParaForMaking, isGlobalCard);
                                }
                                else if (ret == 1) //当清卡时
                                {
                                    MELREVIO.Client.Services.ServiceConnect.RoomConnect.UpdateTRLockRecord(new TRLockRecord()
                                    {
                                        RoomCode = todayLockRecordArray2.RoomCode,
                                        StartTime = DateTime.Now,
                                        EndTime = SelectedDoorLockInfo.DueCheckOutTime
                                    });
                                }
                            }
                            else
                            {
                                MELREVIO.Client.Services.ServiceConnect.RoomConnect.SavaLockRecordAndGlobalLock(TRLockRecordMethed(SelectedDoorLockInfo.TrRoom.DoorLockNum), trGlobalLockParaForMaking, isGlobalCard);
                            }
                            break;
                        // Type 5 with a prior record saves with the global row only in mode 0,
                        // updates in mode 1, and does nothing in other modes. With no prior
                        // record, it saves the record and global row whatever the mode.
                        case 5:
                            TRLockRecord todayLockRecordArray3 = MELREVIO.Client.Services.ServiceConnect.RoomConnect.SearchTRLockRecord(new TRLockRecord()
                            {
                                RoomCode = SelectedDoorLockInfo.TrRoom.RoomCode
                            }).FirstOrDefault();

                            if (todayLockRecordArray3 != null)
                            {
                                //当发卡时
                                if (ret == 0)
                                {
                                    //保存卡片信息
                                    MELREVIO.Client.Services.ServiceConnect.RoomConnect.SavaLockRecordAndGlobalLock(TRLockRecordMethed(SelectedDoorLockInfo.TrRoom.DoorLockNum), trGlobalLockParaForMaking, isGlobalCard
                                       );
                                }
                                else if (ret == 1) //当清卡时
                                {
                                    MELREVIO.Client.Services.ServiceConnect.RoomConnect.UpdateTRLockRecord(new TRLockRecord()
                                    {
                                        RoomCode = todayLockRecordArray3.RoomCode,
                                         StartTime = DateTime.Now,
                                        EndTime = SelectedDoorLockInfo.DueCheckOutTime
                                    });
                                }
                            }
                            else
                            {

                                MELREVIO.Client.Services.ServiceConnect.RoomConnect.SavaLockRecordAndGlobalLock(TRLockRecordMethed(SelectedDoorLockInfo.TrRoom.DoorLockNum), trGlobalLockParaForMaking, isGlobalCard);
                            }

                            break;
                        // Type 0 and other types save no lock record; the log, flag and messages
                        // below still run.
                        default:
                            break;
                    }
                    //微信联动
                    if (isJMM)
                    {
                        string ArchivesNo = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUOrder(new TUOrder()
                        {
                            Hotelcode = SelectedDoorLockInfo.TrRoom.HotelCode,
                            RoomCode = SelectedDoorLockInfo.TrRoom.RoomCode
                        }).FirstOrDefault()?.ArchivesNo;

                        string phoneNumber = ArchivesNo == null ? null : MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUGuest(new TUGuest
                        {
                            ArchivesNo = ArchivesNo,
                        }).FirstOrDefault()?.Mobile;

                        // Guest check-in for the mobile lock uses the first order's archive number
                        // for the room and that guest's mobile number. If no order or guest is
                        // found, the phone number is left null.
                        object[] weChatParameter = new object[] { setilms.Tokenkey, setilms.HotelId, cardData, phoneNumber, "", setilms.Address };
                        // The mobile check-in reply overwrites tmpRet and is not checked; the card
                        // is reported as made either way.
                        tmpRet = proxyObj.Invoke("wrpWeChatCheckIn", weChatParameter);//开门者手机号
                    }

                    //记录日志成功

                    SaveTUCheckInLog();

                    // Marks the room as issued and recounts the whole list for the label, so
                    // repeat writes to one room count once.
                    SelectedDoorLockInfo.IssueCardFlag = true;
                    Lbl_IssueCardTotal.Content = DoorList.Where(x => x.IssueCardFlag == true).Count();
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = SelectedDoorLockInfo.TrRoom.RoomNo + "房间" + Constants.MakeCardSuccess });
                    // The device is released before the navigation call and the auto-advance, so
                    // the next room starts with InitData again.
                    DestroyData();

                    //---------------发送迪欧斯导航-----------------START

                    NaviGationSystem queryParam = new NaviGationSystem();
                    // The hotel code here comes from User.GetHotel, while the records above take
                    // it from User.GetUser.
                    string hotelCode = User.GetHotel().HotelCode;
                    queryParam.HotelCode = hotelCode;
                    // Navigation is sent only when its hotel setting is open and the room's
                    // interface code equals the string form of NavigaitonByDoorlock.DS.
                    if (MELREVIO.Client.Services.ServiceConnect.HotelConnect.GetNaviGationIsReboot(queryParam).IsOpen)
                    {
                        if (NavigaitonByDoorlock.DS.ToString().Equals(SelectedDoorLockInfo.TrRoom.InterfaceCode))
                        {
                            MELREVIO.Client.Services.ServiceConnect.HotelConnect.RequestNaviGationSystem(hotelCode,
                               SelectedDoorLockInfo.TrRoom.RoomNo, cardData, NaviGationSystemTypeEnum.DS, "checkin");
                        }

                    }
                    //---------------发送迪欧斯导航-----------------END

                    // Auto-advance moves the selection, and SelectionChanged then reloads the lock
                    // parameters and the driver for the next room. That happens after the
                    // navigation call and before the close check below. The navigation call uses
                    // the room the card was made for.
                    if (Chk_IsAutoNextRecord.IsChecked == true)
                    {
                        NextRecord_OnClick(null, null);
                    }
                    // With one room, the window closes after a successful write, even when
                    // auto-advance is ticked.
                    if (roomCount == 1)
                    {
                        Close();
                    }
                }
                else
                {
                    // A failed write releases the device and returns without logging or flagging
                    // the room.
                    DestroyData();
                    CustomShowMessage.ShowMessage.Invoke(new object(), new EventHandlerArgs { Message = Constants.MakeCardError + "," + tmpRet });//制卡失败
                    return;

                }
            }
            else
            {
                // InitData has already prefixed this reply with Constants.InitError. The device is
                // not released on this path.
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = tmpRet });
            }
        }



        /// <summary>
        /// 当制卡之后，将属性封装到TRLockRecord中
        /// </summary>
        /// <returns></returns>
        private TRLockRecord TRLockRecordMethed(string cardData)
        {
            // Builds a lock record for the selected room and current user, valid from now to the
            // due check-out time. Callers pass either the driver's card data or the room's
            // DoorLockNum. For type 4 it also copies the table's serial and sequence as text, so
            // the record reflects MakeCard's edits, same-card reuse included.
            TRLockRecord _TRLockRecord = new TRLockRecord();

            _TRLockRecord.RoomNo = SelectedDoorLockInfo.TrRoom.RoomNo;
            _TRLockRecord.HotelCode = ((THUser)User.GetUser()).HotelCode;
            _TRLockRecord.CardData = cardData;
            _TRLockRecord.RoomCode = SelectedDoorLockInfo.TrRoom.RoomCode;
            _TRLockRecord.StartTime = DateTime.Now;
            _TRLockRecord.EndTime = SelectedDoorLockInfo.DueCheckOutTime;
            _TRLockRecord.Operator = ((THUser)User.GetUser()).Name;

            if (lock_type == 4)
            {
                _TRLockRecord.CardInfo = lockerParamInfo["LockSerialNo"].ToString();
                _TRLockRecord.OrderNo = lockerParamInfo["LockSequentialNo"].ToString();
            }

            return _TRLockRecord;
        }

        /// <summary>
        /// 设置房卡制作记录，预定：预定预制卡  入住：入住

        /// </summary>
        private string SaveTUCheckInLog()
        {
            // Check-in callers (2 and 3) get no log and an empty string back. Otherwise modes 0
            // and 2 add one to the room's card count, save it and log a new-card or early
            // reservation entry. Any other mode keeps the default Y9-0 entry without changing the
            // count. The return value is an empty string on every path.
            if (ctorCallFlag == 2 || ctorCallFlag == 3)
            {
                return "";
            }
            string resultMessage = "";
            TUCheckInLog tuCheckInLog = new TUCheckInLog();
            tuCheckInLog.BusinessType = "Y9-0";//续住制卡业务
            tuCheckInLog.RoomNo = SelectedDoorLockInfo.TrRoom.RoomNo;
            // This default detail uses the count before any increment; the branches below rebuild
            // it after adding one.
            tuCheckInLog.BusinessDetail = "门锁日志(续住发卡成功:/房间号:" + tuCheckInLog.RoomNo + "房间制卡数:" +
                SelectedDoorLockInfo.TrRoom.CardNum + "/操作时间：" + System.DateTime.Now + ")";
            if (ret == 0)//新发卡
            {
                // A null count is treated as 0, so the first card gives 1.
                SelectedDoorLockInfo.TrRoom.CardNum = (SelectedDoorLockInfo.TrRoom.CardNum ?? 0) + 1;
                MELREVIO.Client.Services.ServiceConnect.RoomConnect.UpdateRoomLockNewById(new TRRoom { Id = SelectedDoorLockInfo.TrRoom.Id, CardNum = SelectedDoorLockInfo.TrRoom.CardNum });
                tuCheckInLog.BusinessType = "Y9-2";//新发卡
                tuCheckInLog.BusinessDetail = "门锁日志(新发卡成功:/房间号:" + tuCheckInLog.RoomNo + "房间制卡数:" +
                 SelectedDoorLockInfo.TrRoom.CardNum + "/操作时间：" + System.DateTime.Now + ")";
            }
            else if (ret == 2)//预定之前发卡
            {
                SelectedDoorLockInfo.TrRoom.CardNum = (SelectedDoorLockInfo.TrRoom.CardNum ?? 0) + 1;
                MELREVIO.Client.Services.ServiceConnect.RoomConnect.UpdateRoomLockNewById(new TRRoom { Id = SelectedDoorLockInfo.TrRoom.Id, CardNum = SelectedDoorLockInfo.TrRoom.CardNum });
                tuCheckInLog.BusinessType = "Y9-3";//预定提前发卡
                tuCheckInLog.BusinessDetail = "门锁日志(预定提前发卡成功:/房间号:" + tuCheckInLog.RoomNo + "房间制卡数:" +
                   SelectedDoorLockInfo.TrRoom.CardNum + "/操作时间：" + System.DateTime.Now + ")";
            }
            tuCheckInLog.HotelCode = ((THUser)User.GetUser()).HotelCode;
            tuCheckInLog.Ip = ((THUser)User.GetUser()).Ip;
            tuCheckInLog.Creater = ((THUser)User.GetUser()).Name;
            tuCheckInLog.Bigbusinesstype = "Y9";
            tuCheckInLog.CreateTime = System.DateTime.Now;
            MELREVIO.Client.Services.ServiceConnect.UserConnect.SaveUCheckInLog(tuCheckInLog);

            return resultMessage;
        }
        /// <summary>
        /// 调用门锁接口之后恢复浮点控制字
        /// </summary>
        private static void ResetFPCR()
        {
            // Called with a fixed value and mask after ReadLockCard, MakeLockCard and
            // ClearLockCard, before their replies are checked.
            _controlfp(0x9001f, 0xfffff);
        }
        /// <summary>
        /// msvcr70.dll must be loadable at run time; otherwise the first call throws
        /// DllNotFoundException.
        /// </summary>
        [DllImport("msvcr70.dll", EntryPoint = "_controlfp", CallingConvention = CallingConvention.Cdecl)]
        public static extern int _controlfp(int n, int mask);

        /// <summary>
        /// 清卡
        /// </summary>
        private void ClearCard_OnClick(object sender, RoutedEventArgs e)
        {
            // Clears the selected room's card. LockPYHDKey2006 rooms call WriteKeyStop directly.
            // Other rooms read the card first and refuse it when its room number differs from the
            // selected room. They then call ClearLockCard, drop the lock records, lower the card
            // count, log Y9-1 and release the device.
            string tmpRet;
            string room_No;

            if (SelectedDoorLockInfo.TrRoom.InterfaceCode == "LockPYHDKey2006")
            {
                // Building and floor follow the same Convert.ToInt32 rules as in MakeCard.
                int build = Convert.ToInt32(SelectedDoorLockInfo.TrRoom.DoorLockBuild);
                int floor = Convert.ToInt32(SelectedDoorLockInfo.TrRoom.DoorLockFloor);
                StringBuilder pcBuf = new StringBuilder(12);

                //清卡
                int lRet = LockPYHDKey2006.WriteKeyStop(pcBuf, build, floor, floor);

                if (lRet == 1)
                {
                    //更新TRRoom中的制卡数

                    SelectedDoorLockInfo.TrRoom.CardNum = (SelectedDoorLockInfo.TrRoom.CardNum ?? 0) - 1;
                    // Lowers the count by one, treating null as 0, and saves it without touching
                    // lock records or the check-in log.
                    MELREVIO.Client.Services.ServiceConnect.RoomConnect.UpdateRoomLockNewById(new TRRoom { Id = SelectedDoorLockInfo.TrRoom.Id, CardNum = SelectedDoorLockInfo.TrRoom.CardNum });//  无锁时只更新房间表

                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = SelectedDoorLockInfo.TrRoom.RoomNo + "房间" + Constants.ClearCardSuccess });
                    if (roomCount == 1)
                    {
                        Close();
                    }
                }
                else
                {
                    StringBuilder strErrInfo = new StringBuilder(40);
                    LockPYHDKey2006.GetErrInfo(lRet, strErrInfo);
                    CustomShowMessage.ShowMessage.Invoke(new object(), new EventHandlerArgs { Message = Constants.ClearCardError + "," + strErrInfo.ToString() });
                }
                return;
            }


            string blCardUserCode;
            // An empty result, from a failed init or read or from an unknown card, also differs
            // from the room number. So no card is cleared unless the read matched this room.
            room_No = GetRoomNoByReadingCard(out blCardUserCode);
            if (room_No != SelectedDoorLockInfo.TrRoom.RoomNo)
            {
                // The device opened by the read is released before returning.
                DestroyData();
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "非本房间卡,请放入本房间卡" });
                return;
            }

            if (SelectedDoorLockInfo.TrRoom.InterfaceCode == "LockTianQianDiKun")
            {
                
                // LockTianQianDiKun gets the user code from the read as a third slot; that code is
                // set only for lock type 1. Other interfaces reuse objArray_Parameter as
                // GetRoomLockInfo or MakeCard last built it, with slot 1 now holding the card data
                // just read.
                objArray_Parameter = new object[] { lockerParamInfo, cardData, blCardUserCode };
            }
                 
         
            // Another one-second pause on the UI thread before the clear call.
            System.Threading.Thread.Sleep(1000);
            tmpRet = proxyObj.Invoke("ClearLockCard", objArray_Parameter);//清空房卡
            ResetFPCR();

            if (tmpRet.Contains("Success"))
            {
                if (lock_type == 1 || lock_type == 2 || lock_type == 3 || lock_type == 5 || lock_type == 4 || lock_type == -1) //清卡记录也需要修改
                {
                    // LockMFV20 deletes only the room's first lock record, by Id. Other interfaces
                    // delete with a filter of room number and hotel code.
                    if (SelectedDoorLockInfo.TrRoom.InterfaceCode == "LockMFV20")
                    {
                        var LockCardNumData = MELREVIO.Client.Services.ServiceConnect.RoomConnect.SearchTRLockRecord(new TRLockRecord() { RoomCode = SelectedDoorLockInfo.TrRoom.RoomCode });
                        if (LockCardNumData.Any())
                        {
                            MELREVIO.Client.Services.ServiceConnect.RoomConnect.DeleteTRLockRecord(new TRLockRecord() { RoomNo = room_No, HotelCode = ((THUser)User.GetUser()).HotelCode, Id = LockCardNumData.First().Id });
                        }
                    }
                    else
                    {
                        MELREVIO.Client.Services.ServiceConnect.RoomConnect.DeleteTRLockRecord(new TRLockRecord() { RoomNo = room_No, HotelCode = ((THUser)User.GetUser()).HotelCode });
                    }

                }
                cardData = (string)objArray_Parameter[1];
                // A null count fails this test. The server gets the count minus one, but the local
                // TrRoom keeps its value until the next selection reloads the room.
                if (SelectedDoorLockInfo.TrRoom.CardNum > 0)
                {
                    MELREVIO.Client.Services.ServiceConnect.RoomConnect.UpdateRoomLockNewById(new TRRoom { Id = SelectedDoorLockInfo.TrRoom.Id, CardNum = SelectedDoorLockInfo.TrRoom.CardNum - 1 });//  无锁时只更新房间表
                }
                //微信联动
                if (isJMM)
                {
                    // Mobile check-out passes the room number read from the card and the card
                    // data. Its reply overwrites tmpRet and is not checked.
                    object[] weChatParameter = new object[] { setilms.Tokenkey, setilms.HotelId, room_No, cardData, setilms.Address };
                    tmpRet = proxyObj.Invoke("wrpWeChatCheckOut", weChatParameter);
                }

                TUCheckInLog tuCheckInLog = new TUCheckInLog();
                tuCheckInLog.HotelCode = ((THUser)User.GetUser()).HotelCode;
                tuCheckInLog.Ip = ((THUser)User.GetUser()).Ip;
                tuCheckInLog.Creater = ((THUser)User.GetUser()).Name;
                tuCheckInLog.RoomNo = SelectedDoorLockInfo.TrRoom.RoomNo;
                tuCheckInLog.BusinessType = "Y9-1";
                tuCheckInLog.BusinessDetail = "其它日志(清房卡成功:/房间号:" + tuCheckInLog.RoomNo + "/操作时间：" + System.DateTime.Now.ToString() + ")";
                tuCheckInLog.Bigbusinesstype = "Y9";
                tuCheckInLog.CreateTime = System.DateTime.Now;
                MELREVIO.Client.Services.ServiceConnect.UserConnect.SaveUCheckInLog(tuCheckInLog);

                SelectedDoorLockInfo.ClearCardFlag = true;
                // Recounts cleared rooms over the whole list, as MakeCard does for issued ones.
                Lbl_ClearCardTotal.Content = DoorList.Where(x => x.ClearCardFlag == true).Count();
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = Constants.ClearCardSuccess });
                DestroyData();

                if (Chk_IsAutoNextRecord.IsChecked == true)
                {
                    NextRecord_OnClick(null, null);
                }

                if (roomCount == 1)
                {
                    Close();
                }
            }
            else
            {
                // A failed clear releases the device and leaves records, count and log as they
                // were.
                DestroyData();
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = Constants.ClearCardError + "," + tmpRet });//清卡失败
            }

        }

        private void Preview_Closed(object sender, WindowPreviewClosedEventArgs e)
        {

        }
        /// <summary>
        /// 释放资源
        /// </summary>
        private string DestroyData()
        {
            // Asks the driver to release the device, and only a blank reply counts as success.
            // Then the mobile driver is cleaned when isJMM is set, and Success is returned. A
            // non-blank reply is returned unchanged, with no mobile clean-up. The callers here
            // ignore the return value.
            string tmpRet = proxyObj.Invoke("DisposeDevice", objArray_Parameter);//释放资源

            if (string.IsNullOrWhiteSpace(tmpRet))
            {
                if (isJMM)
                {
                    tmpRet = proxyObj.Invoke("wrpClean", null);
                }
                tmpRet = "Success";
            }
            return tmpRet;
        }



        /// <summary>
        /// 上一条记录
        /// </summary>
        /// <param name="sender">PreRecord</param>
        /// <param name="e"></param>
        private void PreRecord_OnClick(object sender, RoutedEventArgs e)
        {
            // IndexOf gives -1 when nothing is selected, so both no selection and the first row
            // return early.
            int n = RGV_RoomList.Items.IndexOf(RGV_RoomList.SelectedItem);
            //当没有选中或选中的是第一条记录时
            if (n <= 0)
            {
                return;
            }

            // Setting SelectedItem raises SelectionChanged, which reloads the lock parameters and
            // driver for the new row before the next lines run.
            RGV_RoomList.SelectedItem = RGV_RoomList.Items[n - 1];
            SelectedDoorLockInfo = RGV_RoomList.SelectedItem as DoorLockModel;
            Txt_CurrentRoomNo.Text = SelectedDoorLockInfo.TrRoom.RoomNo;
            RGV_RoomList.Focus();
        }

        /// <summary>
        /// 下一条记录
        /// </summary>
        /// <param name="sender">NextRecord</param>
        /// <param name="e"></param>
        private void NextRecord_OnClick(object sender, RoutedEventArgs e)
        {
            //当没有选中时
            int n = RGV_RoomList.SelectedItem == null ? -1 : RGV_RoomList.Items.IndexOf(RGV_RoomList.SelectedItem);
            //当选中的是最后一条记录时
            if (n == (RGV_RoomList.Items.Count - 1))
            {
                return;
            }

            // With no selection n is -1, so the first row is chosen. An empty grid has Count - 1
            // equal to -1 and returns early above.
            RGV_RoomList.SelectedItem = RGV_RoomList.Items[n + 1];
            SelectedDoorLockInfo = RGV_RoomList.SelectedItem as DoorLockModel;
            Txt_CurrentRoomNo.Text = SelectedDoorLockInfo.TrRoom.RoomNo;
            RGV_RoomList.Focus();
        }

        /// <summary>
        /// 当窗口加载完触发
        /// </summary>
        /// <param name="sender">window 整个窗口</param>
        /// <param name="e">routedEventArgs 累出类</param>
        private void Window_Load(object sender, RoutedEventArgs e)
        {
            // Mode 1 disables the ClearCard button and mode 3 the MakeCard button; other modes
            // leave both enabled.
            if (ret == 1)       //房间清卡
            {
                ClearCard.IsEnabled = false;
            }
            else if (ret == 3)  //读卡
            {
                MakeCard.IsEnabled = false;
            }

            if (ctorFlag == 0)
            {
                // List callers: binds the given rooms and selects the first row, which raises
                // SelectionChanged and so runs GetRoomLockInfo for it. The group label is taken
                // from the first room.
                RGV_RoomList.ItemsSource = DoorList;
                int curRoomCount = DoorList.Count;
                roomCount = curRoomCount;
                if (DoorList.Count > 0)
                {
                    RGV_RoomList.SelectedItem = RGV_RoomList.Items[0];
                    SelectedDoorLockInfo = RGV_RoomList.SelectedItem as DoorLockModel;

                    //当前选中的房间编号
                    Lbl_Total.Content = curRoomCount.ToString();
                    Txt_CurrentRoomNo.Text = SelectedDoorLockInfo.TrRoom.RoomNo;
                    Lbl_UnionOrTeam.Content = GetUnionOrTeam(DoorList.FirstOrDefault().TrRoom.RoomCode, DoorList.FirstOrDefault().TrRoom.HotelCode, ctorCallFlag);
                }
            }
            else
            {
                List<DoorLockModel> doorLockList = new List<DoorLockModel>();
                if (ctorCallFlag == 3)
                {
                    // Walk-in check-in callers (3) show only the given room; other callers rebuild
                    // the group with GetDoorLockList.
                    doorLockList = new List<DoorLockModel> { SelectedDoorLockInfo };
                }
                else
                {
                    doorLockList = GetDoorLockList(SelectedDoorLockInfo.TrRoom.RoomCode, SelectedDoorLockInfo.TrRoom.HotelCode, ctorCallFlag);
                }

                int curRoomCount = doorLockList.Count;
                roomCount = curRoomCount;
                DoorList = new ObservableCollection<DoorLockModel>(doorLockList);
                RGV_RoomList.ItemsSource = DoorList;
                // With an empty group no row is selected, so GetRoomLockInfo never runs and no
                // driver is loaded.
                if (DoorList.Count > 0)
                {
                    // The selected room must appear exactly once in the list by room number.
                    // SingleOrDefault throws on two matches, and with none IndexOf returns -1 and
                    // Items[-1] throws. The selection then raises SelectionChanged, which sets
                    // SelectedDoorLockInfo to the list's own model; for callers 0 to 2,
                    // GetDoorLockList built that as a new object.
                    int curIndex = DoorList.IndexOf(DoorList.Where(x => x.TrRoom.RoomNo == SelectedDoorLockInfo.TrRoom.RoomNo).SingleOrDefault());
                    RGV_RoomList.SelectedItem = RGV_RoomList.Items[curIndex];
                    Txt_CurrentRoomNo.Text = SelectedDoorLockInfo.TrRoom.RoomNo;

                    //当前选中的房间编号
                    Lbl_Total.Content = curRoomCount.ToString();
                    Lbl_UnionOrTeam.Content = GetUnionOrTeam(SelectedDoorLockInfo.TrRoom.RoomCode, SelectedDoorLockInfo.TrRoom.HotelCode, ctorCallFlag);
                }
            }

            // lock_type was set by the GetRoomLockInfo run that the selection above caused. The
            // same-card box is shown for type 4 or -1.
            if (((SelectedDoorLockInfo.TrRoom.LockType == null) ? 0 : (int)SelectedDoorLockInfo.TrRoom.LockType) == 4 || lock_type == -1) //现场对号卡
            {
                Chk_IsSameCard.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// 选择行改变时触发
        /// </summary>
        /// <param name="sender">RGV_RoomList 选择的那一行</param>
        /// <param name="e">selectionChangeEventArgs 事件</param>
        private void RGV_RoomList_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            // Runs on each selection change, including the ones Window_Load, PreRecord and
            // NextRecord set in code, and reloads the room and its driver.
            SelectedDoorLockInfo = RGV_RoomList.SelectedItem as DoorLockModel;
            Txt_CurrentRoomNo.Text = SelectedDoorLockInfo.TrRoom.RoomNo;
            GetRoomLockInfo();
        }

        #endregion 事件

        #region 方法
        /// <summary>
        /// 获取移动客房中心的配置信息
        /// </summary>
        /// <returns>true启用</returns>
        public bool GetJWMConfig()
        {
            // Queries the hotel's mobile lock setting on each call. isJMM only ever changes to
            // true here, so once set, later calls return true even if the setting has since been
            // closed.
            string hotelCode = User.GetHotel().HotelCode;
            setilms.HotelCode = hotelCode;
            LockMobileSystemByMeiTuan setilmsModel = MELREVIO.Client.Services.ServiceConnect.HotelConnect.GetLockMSystemByMeiTuan(setilms);
            if (setilmsModel.IsOpen)
            {
                if (setilmsModel.TypeName == Model.LockMSystem.LockMobileEnum.jwm.ToString())
                {
                    isJMM = true;
                }
            }
            return isJMM;
        }

        #endregion 方法
    }
}

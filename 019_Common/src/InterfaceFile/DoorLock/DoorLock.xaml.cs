/*
 * Shows a card-encoder window that issues, reads and clears room door-lock cards, and reads
 * breakfast-voucher cards, through a lock library picked by an interface code. Both constructors
 * load a room record, pack its lock settings into a parameter table, load
 * LockReader\<code>\<code>.dll through a ProxyObject and call InitData to prepare the device. The
 * button handlers then branch on that code: "LocksAdel" and "Lockstar36" call their own classes
 * directly, and any other code goes through the proxy with a shared two-slot argument array.
 * Successful issue and clear operations write a check-in log, and the proxy branches also keep the
 * room's card count in the database. Closing the window, or reading a breakfast card, asks the
 * proxy to dispose the device.
 */
namespace Common.InterfaceFile.DoorLock
{
    using Common.Event;
    using MELREVIO.Client.Services;
    using MELREVIO.Server.Models.Hotel;
    using MELREVIO.Server.Models.Room;
    using MELREVIO.Server.Models.User;
    using LockType.Lockstar36;
    using Model.RoomModels;
    using System;
    using System.Collections;
    using System.CodeDom.Compiler;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using Telerik.Windows.Controls;

    /// <summary>
    /// DoorLock.xaml 的交互逻辑
    /// </summary>
    public partial class DoorLock : RadWindow, IComponentConnector
    {
        /// <summary>
        /// Room and stay data for the card. The first constructor takes it from the caller; the
        /// second builds an empty model and fills in only the port and the room.
        /// </summary>
        public DoorLockModel DoorLockInfo;
        /// <summary>
        /// Starts as the empty string, and that value is what goes into slot 1 of
        /// objArray_Parameter. Assigning this field later does not change the array slot, so after
        /// each proxy call the code copies slot 1 back into this field itself.
        /// </summary>
        private string cardData = "";
        /// <summary>
        /// Holds the first constructor's flag. The second constructor never sets it, so it stays 0
        /// there. MakeCard_OnClick raises the card count only when it is 0 or 2; for 1 it logs the
        /// Y9-0 type and leaves the count unchanged.
        /// </summary>
        private int ret;
        /// <summary>
        /// Set by the second constructor: true once a room was found for the query, and false when
        /// the breakfast lookup (flag 0) finds none. Callers can check it before showing the
        /// window.
        /// </summary>
        public bool BreakfastResult;
        /// <summary>
        /// Lock settings keyed by fixed names such as "LockCom" and "LockParam1". The same table is
        /// passed to the direct lock classes and, through objArray_Parameter, to the proxied
        /// library.
        /// </summary>
        public Hashtable lockerParamInfo;
        /// <summary>
        /// Taken from the room's LockType, with null read as 0. Only the proxy read paths use it:
        /// values 1 and 3 look the card up in lock records, and any other value, including 0, looks
        /// it up by the room's DoorLockNum.
        /// </summary>
        private int lock_type;

        /// <summary>
        /// Wraps the assembly loaded from LockReader. It stays null when the second constructor
        /// finds no room, and Preview_Closed then skips disposal.
        /// </summary>
        private ProxyObject proxyObj;
        /// <summary>
        /// Argument array for every proxy Invoke: slot 0 holds lockerParamInfo and slot 1 holds the
        /// card data that the code reads back after the call.
        /// </summary>
        private object[] objArray_Parameter;
        /// <summary>
        /// Interface code that chooses both the DLL path and the switch branch in InitData and the
        /// three button handlers.
        /// </summary>
        private string dllName;
        /// <summary>
        ///房间门锁
        /// </summary>
        /// <param name="Flag">0是新发卡，1是跳转重制卡</param>
        public DoorLock(DoorLockModel doorLock, int flag = 0)
        {
            // Builds the controls from the XAML before any named element such as BeginT or
            // ClearCard is used below.
            this.InitializeComponent();
            Owner = (ContentControl)Application.Current.MainWindow;
            DoorLockInfo = doorLock;
            // Reloads the full room record by RoomCode so that lock fields the caller's copy may
            // lack are filled in. When nothing matches, the caller's TrRoom is kept, and the first
            // match wins when there are several.
            var roomList = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom { RoomCode = doorLock.TrRoom.RoomCode });
            if (roomList != null && roomList.Any())
            {
                DoorLockInfo.TrRoom = roomList.FirstOrDefault();
            }

            // The reader's serial port comes from local settings. A null value becomes "COM1" when
            // the table is built.
            DoorLockInfo.Port = LocalConfigProperties.GetLocalSettingLockerReaderCom();
            lockerParamInfo = new Hashtable();
            // Each key is added exactly once, since Hashtable.Add throws on a duplicate key. Every
            // null room field is replaced with "" or 0 so the lock library never receives null for
            // these settings.
            lockerParamInfo.Add("LockInterfaceCode", DoorLockInfo.TrRoom.InterfaceCode == null ? "" : DoorLockInfo.TrRoom.InterfaceCode);
            lockerParamInfo.Add("LockUnlock", DoorLockInfo.TrRoom.ReverseOpen == null ? 0 : DoorLockInfo.TrRoom.ReverseOpen);
            lockerParamInfo.Add("LockCardNum", DoorLockInfo.TrRoom.CardNum == null ? 0 : DoorLockInfo.TrRoom.CardNum);
            lockerParamInfo.Add("LockBuild", DoorLockInfo.TrRoom.DoorLockBuild == null ? "" : DoorLockInfo.TrRoom.DoorLockBuild);
            lockerParamInfo.Add("LockFloor", DoorLockInfo.TrRoom.DoorLockFloor == null ? "" : DoorLockInfo.TrRoom.DoorLockFloor);
            lockerParamInfo.Add("LockNum", DoorLockInfo.TrRoom.DoorLockNum == null ? "" : DoorLockInfo.TrRoom.DoorLockNum);
            lockerParamInfo.Add("LockCom", DoorLockInfo.Port == null ? "COM1" : DoorLockInfo.Port);
            lockerParamInfo.Add("LockInfo", DoorLockInfo.TrRoom.LockInfo == null ? "" : DoorLockInfo.TrRoom.LockInfo);
            // A missing check-in time becomes the current time. The end time below is stored as it
            // is, with no default.
            lockerParamInfo.Add("LockBeginTime", DoorLockInfo.CheckInTime == null ? System.DateTime.Now : DoorLockInfo.CheckInTime);
            lockerParamInfo.Add("LockEndTime", DoorLockInfo.DueCheckOutTime);
            lockerParamInfo.Add("LockParam1", DoorLockInfo.TrRoom.LockParameterf == null ? "" : DoorLockInfo.TrRoom.LockParameterf);
            lockerParamInfo.Add("LockParam2", DoorLockInfo.TrRoom.LockParametero == null ? "" : DoorLockInfo.TrRoom.LockParametero);
            lockerParamInfo.Add("LockParam3", DoorLockInfo.TrRoom.LockParameters == null ? "" : DoorLockInfo.TrRoom.LockParameters);
            lockerParamInfo.Add("LockParam4", DoorLockInfo.TrRoom.LockParametert == null ? "" : DoorLockInfo.TrRoom.LockParametert);
            lockerParamInfo.Add("LockParam5", DoorLockInfo.TrRoom.LockParameterv == null ? "" : DoorLockInfo.TrRoom.LockParameterv);

            // LockType is nullable here, so a missing value becomes 0, which selects the
            // DoorLockNum lookup when a card is read.
            lock_type =  DoorLockInfo.TrRoom.LockType == null ? 0: (DoorLockInfo.TrRoom.LockType.Value);

            BeginT.Text = DoorLockInfo.CheckInTime == null ? System.DateTime.Now.ToString() : DoorLockInfo.CheckInTime.ToString();
            EndT.Text = DoorLockInfo.DueCheckOutTime.ToString();

            // The DLL path is built from the interface code used twice. For example, code "Abc"
            // gives <ApplicationBase>LockReader\Abc\Abc.dll.
            dllName = DoorLockInfo.TrRoom.InterfaceCode;
            string currBasePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            string path = currBasePath + "LockReader\\" + dllName + "\\" + dllName + ".dll";

            // 调用该方法设置参数
            objArray_Parameter = new object[]{
                    lockerParamInfo,
                    cardData
                   };

            // The assembly is loaded even for "LocksAdel" and "Lockstar36", whose card operations
            // bypass the proxy. Preview_Closed still sends DisposeDevice through it.
            proxyObj = new ProxyObject();
            // 加载指定路径的程序集
            string returnStr = proxyObj.LoadAssembly(path);
            // A load failure only shows the returned text. This constructor still goes on to
            // InitData, whereas the second constructor skips InitData after a failed load.
            if (returnStr != "Success")
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = returnStr });
            }
            // A flag of 1 disables clearing, so this window can then only read or issue a card.
            this.ret = flag;
            if (ret == 1)
            {
                ClearCard.IsEnabled = false;
            }

            // Runs last because it needs lockerParamInfo, objArray_Parameter and proxyObj, all set
            // above.
            InitData();
        }

        /// <summary>
        /// 早餐券门锁
        /// </summary>
        /// <param name="flag">0早餐券门锁 1房间门锁</param>
        public DoorLock(int flag = 0)
        {
            this.InitializeComponent();
            Owner = (ContentControl)Application.Current.MainWindow;

            // No stay dates are copied in here, so LockBeginTime and LockEndTime come from
            // whatever the new model holds.
            DoorLockInfo = new DoorLockModel();
            DoorLockInfo.Port = LocalConfigProperties.GetLocalSettingLockerReaderCom();

            TRRoom[] roomList;
            // Flag 0 finds published rooms whose interface code matches the configured breakfast
            // lock type. Flag 1 takes published rooms of the current user's hotel and disables
            // issuing and clearing, so only reading is left.
            if (flag == 0)
            {
                dllName = LocalConfigProperties.GetLocalSettingBreakfastLockerType();
                roomList = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom
                    { InterfaceCode = dllName ,Publish=1});
            }
            else
            {
                // The hotel code comes from the logged-in user, cast to THUser.
                var hotelCode = ((THUser)User.GetUser()).HotelCode;
                roomList = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom { HotelCode = hotelCode,Publish=1});
                ClearCard.IsEnabled = false;
                MakeCard.IsEnabled = false;
            }

            // Only the first room found supplies the lock settings. With no room, proxyObj,
            // lockerParamInfo and objArray_Parameter all stay null.
            if (roomList != null && roomList.Any())
            {
                BreakfastResult = true;
                DoorLockInfo.TrRoom = roomList.FirstOrDefault();
                if (flag == 1)
                {
                    // For flag 1 the DLL follows the first room's own interface code instead of
                    // the configured breakfast type.
                    dllName = roomList.FirstOrDefault().InterfaceCode;
                }
                // Builds the same keys with the same null defaults as the first constructor, so
                // the lock libraries see one table layout from either window.
                lockerParamInfo = new Hashtable();
                lockerParamInfo.Add("LockInterfaceCode", DoorLockInfo.TrRoom.InterfaceCode == null ? "" : DoorLockInfo.TrRoom.InterfaceCode);
                lockerParamInfo.Add("LockUnlock", DoorLockInfo.TrRoom.ReverseOpen == null ? 0 : DoorLockInfo.TrRoom.ReverseOpen);
                lockerParamInfo.Add("LockCardNum", DoorLockInfo.TrRoom.CardNum == null ? 0 : DoorLockInfo.TrRoom.CardNum);
                lockerParamInfo.Add("LockBuild", DoorLockInfo.TrRoom.DoorLockBuild == null ? "" : DoorLockInfo.TrRoom.DoorLockBuild);
                lockerParamInfo.Add("LockFloor", DoorLockInfo.TrRoom.DoorLockFloor == null ? "" : DoorLockInfo.TrRoom.DoorLockFloor);
                lockerParamInfo.Add("LockNum", DoorLockInfo.TrRoom.DoorLockNum == null ? "" : DoorLockInfo.TrRoom.DoorLockNum);
                lockerParamInfo.Add("LockCom", DoorLockInfo.Port == null ? "COM1" : DoorLockInfo.Port);
                lockerParamInfo.Add("LockInfo", DoorLockInfo.TrRoom.LockInfo == null ? "" : DoorLockInfo.TrRoom.LockInfo);
                lockerParamInfo.Add("LockBeginTime", DoorLockInfo.CheckInTime == null ? System.DateTime.Now : DoorLockInfo.CheckInTime);
                lockerParamInfo.Add("LockEndTime", DoorLockInfo.DueCheckOutTime);
                lockerParamInfo.Add("LockParam1", DoorLockInfo.TrRoom.LockParameterf == null ? "" : DoorLockInfo.TrRoom.LockParameterf);
                lockerParamInfo.Add("LockParam2", DoorLockInfo.TrRoom.LockParametero == null ? "" : DoorLockInfo.TrRoom.LockParametero);
                lockerParamInfo.Add("LockParam3", DoorLockInfo.TrRoom.LockParameters == null ? "" : DoorLockInfo.TrRoom.LockParameters);
                lockerParamInfo.Add("LockParam4", DoorLockInfo.TrRoom.LockParametert == null ? "" : DoorLockInfo.TrRoom.LockParametert);
                lockerParamInfo.Add("LockParam5", DoorLockInfo.TrRoom.LockParameterv == null ? "" : DoorLockInfo.TrRoom.LockParameterv);

                // Same mapping as the first constructor: a null LockType becomes 0.
                lock_type = DoorLockInfo.TrRoom.LockType == null ? 0 : (DoorLockInfo.TrRoom.LockType.Value);

                string currBasePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                string path = currBasePath + "LockReader\\" + dllName + "\\" + dllName + ".dll";

                // 调用该方法设置参数
                objArray_Parameter = new object[]{
                        lockerParamInfo,
                        cardData
                       };

                // Here InitData runs only when the load reports exactly "Success".
                proxyObj = new ProxyObject();
                // 加载指定路径的程序集
                string returnStr = proxyObj.LoadAssembly(path);
                if (returnStr != "Success")
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = returnStr });
                }
                else
                {
                    InitData();
                }
            }
            else
            {
                // A flag-1 window with no rooms shows no message, and BreakfastResult keeps its
                // default of false.
                if (flag == 0)
                {
                    BreakfastResult = false;
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "请检查早餐券门锁配置信息！" });
                }
            }

        }
        /// <summary>
        /// 初始化
        /// </summary>
        public void InitData()
        {
            // Stays empty until a branch sets it. Every failure shows Constants.InitError followed
            // by the library's text.
            string InitResult = string.Empty;
            switch (dllName)
            {
                // "LocksAdel" and "Lockstar36" succeed only on an exact "Success", while the proxy
                // branch accepts any text that contains "Success".
                case "LocksAdel":
                    string currBasePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                    string path = currBasePath + "LockReader\\" + dllName + "\\" + dllName + ".dll";
                    string path2 = currBasePath + "LockReader\\" + dllName;
                    // The LockReader\LocksAdel folder is copied to C:\jtelockdll only when that
                    // folder does not exist yet, so files already there are not overwritten.
                    if (!Directory.Exists(@"C:\jtelockdll"))
                    {
                        Directory.CreateDirectory(@"C:\jtelockdll");
                        CopyDirectory(path2, @"C:\jtelockdll");
                    }

                    // The out argument writes straight into cardData, with no array slot involved.
                    LockType.LockAdell.LockAdell adel = new LockType.LockAdell.LockAdell();
                    InitResult = adel.InitDevice(lockerParamInfo, out cardData);
                    if (!InitResult.Equals("Success"))
                    {
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = Constants.InitError + "," + InitResult });
                        return;
                    }
                    break;
                // This is the only branch that also reports success to the user, and it returns
                // instead of breaking.
                case "Lockstar36":
                    Lockstar36 lockstar = new Lockstar36();
                    InitResult = lockstar.InitDevice(lockerParamInfo, out cardData);
                    if (!InitResult.Equals("Success"))
                    {
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = Constants.InitError + "," + InitResult });
                        return;
                    }
                    else
                    {
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "初始化成功" });
                        return;
                    }
                // Any other interface code is sent through the loaded assembly by method name.
                default:
                    InitResult = proxyObj.Invoke("InitDevice", objArray_Parameter);

                    // The room number is shown before the result is checked, so it appears even
                    // when initialization fails.
                    RoomNum.Text = DoorLockInfo.TrRoom.RoomNo;

                    // 成功时返回成功，并根据情况设置cardData：如：Success200
                    if (!InitResult.Contains("Success"))
                    {
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = Constants.InitError + "," + InitResult });
                        return;
                    }

                    // Reads the card data back from slot 1 of the argument array, where the
                    // proxied call leaves its output.
                    cardData = (string)objArray_Parameter[1];
                    break;
            }
        }

        /// <summary>
        /// Copies a directory tree recursively and overwrites files of the same name.
        /// DirectoryInfo.GetFileSystemInfos throws when the source folder is missing, and the
        /// destination folder must already exist because only subfolders are created here.
        /// </summary>
        public static void CopyDirectory(string source, string destination)
        {
            // source is a directory path, destination is a directory path.

            var dir = new DirectoryInfo(source);

            // Returns files and subfolders together. The type test below decides whether to copy a
            // file or to recurse into a folder.
            var dirs = dir.GetFileSystemInfos();

            foreach (var item in dirs)
            {
                string destinationFileName = Path.Combine(destination, item.Name);
                if (item is FileInfo)
                {
                    // Overwrite is true, so repeated copies replace files that are already there.
                    File.Copy(item.FullName, destinationFileName,true);
                }
                else
                {
                    Directory.CreateDirectory(destinationFileName);
                    CopyDirectory(item.FullName, destinationFileName);
                }
            }


        }
        /// <summary>
        /// 读取早餐券
        /// </summary>
        /// <returns></returns>
        public string BreakfastReadCard()
        {
            // Stays null when the breakfast feature is switched off, so callers can tell that case
            // apart from a read that matched no room, which returns the empty string.
            string _RoomNo = null;
            // The feature counts as on only when the setting is exactly "1".
            if (LocalConfigProperties.GetLocalSettingBreakfastIsActived() == "1")
            {
                _RoomNo = GetRoomNoByReadingCard();
                // The device is disposed right after the read, through the same method the
                // window's close event uses, with null arguments that it never reads.
                Preview_Closed(null, null);
            }

            return _RoomNo;
        }

        /// <summary>
        /// Reads a card through the proxy alone, whatever the interface code, so proxyObj must have
        /// been loaded by a constructor. It returns the empty string when the read fails, when the
        /// card data is null, or when no record matches.
        /// </summary>
        private string GetRoomNoByReadingCard()
        {
            string RoomNo = string.Empty;

            // Success is any result text that contains "Success", and only then is slot 1 trusted
            // as card data.
            if (proxyObj.Invoke("ReadLockCard", objArray_Parameter).Contains("Success"))
            {
                cardData = (string)objArray_Parameter[1];
                if (cardData != null)
                {

                    // Lock types 1 and 3 resolve the room from lock records by CardData. Any other
                    // type treats the card data as a room's DoorLockNum.
                    switch (lock_type)
                    {
                        //Haoji
                        case 1:
                            var trLockRecords = ServiceConnect.RoomConnect.SearchTRLockRecord(new TRLockRecord { CardData = cardData });
                            if (trLockRecords.Any())
                            {
                                RoomNo = trLockRecords.FirstOrDefault().RoomNo;
                            }
                            break;
                        //ZK
                        case 3:
                            var lockrecords = ServiceConnect.RoomConnect.SearchTRLockRecord(new TRLockRecord { CardData = cardData });
                            if (lockrecords.Any())
                            {
                                RoomNo = lockrecords.FirstOrDefault().RoomNo;
                            }
                            break;
                        // Lock type 0, which is also the value used when LockType is null, ends up
                        // here.
                        default:
                            //如果为绑定自定义卡号，则从数据库中读取房间号
                            var roomLists = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom { DoorLockNum = cardData });
                            if (roomLists.Any())
                            {
                                RoomNo = roomLists.FirstOrDefault().RoomNo;
                            }
                            break;
                    }

                }
            }
            return RoomNo;
        }

        /// <summary>
        /// Reads the card on the encoder, shows its data in CardNo and fills RoomNo when a room
        /// matches. Every failure shows Constants.ReadCardError followed by the result text.
        /// </summary>
        private void ReadCard_OnClick(object sender, RoutedEventArgs e)
        {
            // The two direct branches always look the room up by DoorLockNum. Only the proxy
            // branch uses lock_type.
            switch (dllName)
            {
                case "LocksAdel":
                    string adel_result = new LockType.LockAdell.LockAdell().ReadLockCard(lockerParamInfo, out cardData);
                    if (adel_result.Equals("Success"))
                    {
                        CardNo.Content = cardData;
                        var roomList = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom { DoorLockNum = cardData });
                        if (roomList.Any())
                        {
                            RoomNo.Text = roomList.FirstOrDefault().RoomNo;
                        }
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = Constants.ReadCardSuccess });
                    }
                    else
                    {
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = Constants.ReadCardError + "," + adel_result });
                        return;
                    }
                    break;
                case "Lockstar36":
                    string Lockstar36_result = new Lockstar36().ReadLockCard(lockerParamInfo, out cardData);
                    if (Lockstar36_result.Equals("Success"))
                    {
                        CardNo.Content = cardData;
                        var roomList = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom { DoorLockNum = cardData });
                        if (roomList.Any())
                        {
                            RoomNo.Text = roomList.FirstOrDefault().RoomNo;
                        }
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = Constants.ReadCardSuccess });
                    }
                    else
                    {
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = Constants.ReadCardError + "," + Lockstar36_result });
                        return;
                    }
                    break;
                default:
                    // The proxy reads the card with the shared argument array, and the card data
                    // is taken from slot 1 afterwards.
                    string returnStr = proxyObj.Invoke("ReadLockCard", objArray_Parameter);

                    // 成功时返回成功，并根据情况设置cardData：如：Success200:XX
                    if (returnStr.Contains("Success"))
                    {
                        cardData = (string)objArray_Parameter[1];
                        if (cardData != null)
                        {
                            string _RoomNo = string.Empty;
                            CardNo.Content = cardData;

                            // Same lookup rules as GetRoomNoByReadingCard, kept here so the card
                            // number can also be shown.
                            switch (lock_type)
                            {
                                //Haoji
                                case 1:
                                    var trLockRecords = ServiceConnect.RoomConnect.SearchTRLockRecord(new TRLockRecord { CardData = cardData });
                                    if (trLockRecords.Any())
                                    {
                                        _RoomNo = trLockRecords.FirstOrDefault().RoomNo;
                                    }
                                    break;
                                //ZK
                                case 3:
                                    var lockrecords = ServiceConnect.RoomConnect.SearchTRLockRecord(new TRLockRecord { CardData = cardData });
                                    if (lockrecords.Any())
                                    {
                                        _RoomNo = lockrecords.FirstOrDefault().RoomNo;
                                    }
                                    break;
                                default:
                                    //如果为绑定自定义卡号，则从数据库中读取房间号
                                    var roomLists = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom { DoorLockNum = cardData });
                                    if (roomLists.Any())
                                    {
                                        _RoomNo = roomLists.FirstOrDefault().RoomNo;
                                    }
                                    break;
                            }




                            // A blank lookup result leaves the room number already shown in place,
                            // so it is not cleared.
                            if (!string.IsNullOrWhiteSpace(_RoomNo))
                            {
                                RoomNo.Text = _RoomNo;

                            }
                        }
                        // Reported as a success even when slot 1 came back null and nothing was
                        // shown.
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = Constants.ReadCardSuccess });
                    }
                    else
                    {
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = Constants.ReadCardError + "," + returnStr });
                    }
                    break;
            }

        }

        /// <summary>
        /// Issues a card through the selected library. Only the "LocksAdel" and proxy branches
        /// write a check-in log, and only the proxy branch updates the room's card count and then
        /// closes the window.
        /// </summary>
        private void MakeCard_OnClick(object sender, RoutedEventArgs e)
        {

            // Every failure shows Constants.MakeCardError followed by the library's text, and
            // nothing is logged or saved.
            switch (dllName)
            {
                case "LocksAdel":
                    string adel_result = new LockType.LockAdell.LockAdell().MakeLockCard(lockerParamInfo, out cardData);
                    if (adel_result.Equals("Success"))
                    {
                        // The room is looked up by the card data the library returned, not by the
                        // room this window opened for.
                        var roomList = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom { DoorLockNum = cardData });
                        if (roomList.Any())
                        {
                            RoomNo.Text = roomList.FirstOrDefault().RoomNo;
                        }

                        //制房卡成功之后写日志
                        TUCheckInLog log = new TUCheckInLog();
                        // The user is fetched anew for each field. This branch stores the user's
                        // name in Name, whereas the other log branches use Creater.
                        log.HotelCode = ((THUser)User.GetUser()).HotelCode;
                        log.Ip = ((THUser)User.GetUser()).Ip;
                        log.Name = ((THUser)User.GetUser()).Name;
                        // The first room found is used when there is one.
                        log.RoomNo = roomList.Any() ? roomList.FirstOrDefault().RoomNo : null;
                        log.BusinessType = "Y6-4";  //制房卡
                        log.BusinessDetail = "其它日志(制房卡成功:/房间号:" + log.RoomNo + "/操作时间：" + System.DateTime.Now + ")";
                        log.Bigbusinesstype = "Y6";//入住业务
                        log.CreateTime = DateTime.Now;

                        ServiceConnect.UserConnect.SaveUCheckInLog(log);

                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = Constants.MakeCardSuccess });
                    }
                    else
                    {
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = Constants.MakeCardError + "," + adel_result });
                        return;
                    }
                    break;
                case "Lockstar36":
                    // "Lockstar36" issues the card and shows the room, but writes no log and
                    // changes no card count.
                    string Lockstar36_result = new Lockstar36().MakeLockCard(lockerParamInfo, out cardData);
                    if (Lockstar36_result.Equals("Success"))
                    {
                        var roomList = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom { DoorLockNum = cardData });
                        if (roomList.Any())
                        {
                            RoomNo.Text = roomList.FirstOrDefault().RoomNo;
                        }
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = Constants.MakeCardSuccess });
                    }
                    else
                    {
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = Constants.MakeCardError + "," + Lockstar36_result });
                        return;
                    }
                    break;
                default:
                    #region 绑定模式的制卡操作
                    //1、调用制卡指令
                    string returnStr = proxyObj.Invoke("MakeLockCard", objArray_Parameter);
                    // Slot 1 is copied into cardData before success is checked, so a failed call
                    // can still replace it.
                    cardData = (string)objArray_Parameter[1];
                    // 成功时返回成功，并根据情况设置cardData：如：Success200:XX
                    if (returnStr.Contains("Success"))
                    {
                        // The log starts as the Y9-0 type; ret values 0 and 2 replace that type
                        // and its detail text below.
                        TUCheckInLog log = new TUCheckInLog();
                        log.BusinessType = "Y9-0";  //续住发卡
                        log.RoomNo = DoorLockInfo.TrRoom.RoomNo;
                        // Built before any count change, so for ret 1 the detail shows the count
                        // as it was loaded.
                        log.BusinessDetail = "门锁日志(续住发卡成功:/房间号:" + log.RoomNo + "房间制卡数:" + DoorLockInfo.TrRoom.CardNum + "/操作时间：" + System.DateTime.Now + ")";


                        // Only the room number on screen comes from this lookup; the log keeps
                        // this window's room.
                        var roomList = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom { DoorLockNum = cardData });
                        if (roomList.Any())
                        {
                            var roomNo = roomList.FirstOrDefault().RoomNo;
                            RoomNo.Text = roomList.FirstOrDefault().RoomNo;
                        }
                        //重新发卡（不停电状态重新发卡）
                        if (ret == 0)
                        {
                            // A null count counts as 0, so null becomes 1 and 3 becomes 4. Only Id
                            // and CardNum are sent, and the local copy is raised first so the log
                            // detail shows the new count.
                            DoorLockInfo.TrRoom.CardNum = (DoorLockInfo.TrRoom.CardNum ?? 0) + 1;
                            // Persists the raised count so that a later clear on the proxy path
                            // can lower it again.
                            ServiceConnect.RoomConnect.UpdateRoomLockNewById(new TRRoom { Id = DoorLockInfo.TrRoom.Id, CardNum = DoorLockInfo.TrRoom.CardNum });

                            log.BusinessType = "Y9-2";  //新发卡
                            log.BusinessDetail = "门锁日志(新发卡成功:/房间号:" + log.RoomNo + "房间制卡数:" + DoorLockInfo.TrRoom.CardNum + "/操作时间：" + System.DateTime.Now + ")";
                        }
                        //预定提前发卡备用
                        else if (ret == 2)
                        {
                            // Same count update as ret 0; only the log type and text differ.
                            DoorLockInfo.TrRoom.CardNum = (DoorLockInfo.TrRoom.CardNum ?? 0) + 1;
                            ServiceConnect.RoomConnect.UpdateRoomLockNewById(new TRRoom { Id = DoorLockInfo.TrRoom.Id, CardNum = DoorLockInfo.TrRoom.CardNum });

                            log.BusinessType = "Y9-3";  //预定提前发卡
                            log.BusinessDetail = "门锁日志(预定提前发卡成功:/房间号:" + log.RoomNo + "房间制卡数:" + DoorLockInfo.TrRoom.CardNum + "/操作时间：" + System.DateTime.Now + ")";
                        }
                        log.HotelCode = ((THUser)User.GetUser()).HotelCode;
                        log.Ip = ((THUser)User.GetUser()).Ip;
                        log.Creater = ((THUser)User.GetUser()).Name;
                        log.Bigbusinesstype = "Y9";//门锁业务
                        log.CreateTime = DateTime.Now;

                        ServiceConnect.UserConnect.SaveUCheckInLog(log);

                        // The message names this window's room, not the room found from the card.
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = DoorLockInfo.TrRoom.RoomNo + "房间" + Constants.MakeCardSuccess });
                        // Closing raises Preview_Closed, which disposes the device through the
                        // proxy.
                        this.Close();
                    }
                    else
                    {
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = Constants.MakeCardError + "," + returnStr });
                    }
                    #endregion
                    break;
            }

        }
        /// <summary>
        /// 清除门锁
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClearCard_OnClick(object sender, RoutedEventArgs e)
        {

            // Clears a card through the selected library. Every failure shows
            // Constants.ClearCardError followed by the result text and changes nothing else.
            switch (dllName)
            {
                case "LocksAdel":
                    string adel_result = new LockType.LockAdell.LockAdell().ClearLockCard(lockerParamInfo, out cardData);

                    if (adel_result.Equals("Success"))
                    {
                        // The card data returned by the clear call is used to find the room whose
                        // number is shown and logged.
                        var roomList = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom { DoorLockNum = cardData });
                        if (roomList.Any())
                        {
                            RoomNo.Text = roomList.FirstOrDefault().RoomNo;
                        }


                        //清房卡成功日志
                        TUCheckInLog log = new TUCheckInLog();

                        // Unlike the proxy branch, the hotel code here comes from the room found,
                        // and from the current user only when no room is found.
                        log.HotelCode = roomList.Any() ? roomList.FirstOrDefault().HotelCode : ((THUser)User.GetUser()).HotelCode;
                        log.Ip = ((THUser)User.GetUser()).Ip;
                        log.Creater = ((THUser)User.GetUser()).Name;
                        log.RoomNo = roomList.Any() ? roomList.FirstOrDefault().RoomNo : null;
                        log.BusinessType = "Y9-1";  //清房卡
                        log.BusinessDetail = "门锁日志(清房卡成功:/房间号:" + log.RoomNo + "/操作时间：" + System.DateTime.Now + ")";
                        log.Bigbusinesstype = "Y9";//门锁业务
                        log.CreateTime = DateTime.Now;

                        ServiceConnect.UserConnect.SaveUCheckInLog(log);

                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = Constants.ClearCardSuccess });
                    }
                    else
                    {
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = Constants.ClearCardError + "," + adel_result });
                        return;
                    }
                    break;
                case "Lockstar36":
                    // "Lockstar36" clears without logging and without touching the card count.
                    string Lockstar36_result = new Lockstar36().ClearLockCard(lockerParamInfo, out cardData);
                    if (Lockstar36_result.Equals("Success"))
                    {
                        var roomList = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom { DoorLockNum = cardData });
                        if (roomList.Any())
                        {
                            RoomNo.Text = roomList.FirstOrDefault().RoomNo;
                        }
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = Constants.ClearCardSuccess });
                    }
                    else
                    {
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = Constants.ClearCardError + "," + Lockstar36_result });
                        return;
                    }
                    break;
                default:
                    // Sends ClearLockCard through the proxy with the shared array. On success slot
                    // 1 is copied back into cardData.
                    string returnStr = proxyObj.Invoke("ClearLockCard", objArray_Parameter);

                    // 成功时返回成功，并根据情况设置cardData：如：Success200
                    if (returnStr.Contains("Success"))
                    {
                        cardData = (string)objArray_Parameter[1];
                        // The shown room number is cleared, since the card no longer belongs to a
                        // room.
                        RoomNo.Text = string.Empty;

                        //如果清卡成功，则对历史次数-1
                        if (DoorLockInfo.TrRoom.CardNum > 0)
                        {
                            // Lowers the stored count by one without going below zero, and a null
                            // count is skipped because the comparison is false. Only the database
                            // changes: a loaded count of 3 is saved as 2, while the local value
                            // stays 3.
                            ServiceConnect.RoomConnect.UpdateRoomLockNewById(new TRRoom { Id = DoorLockInfo.TrRoom.Id, CardNum = DoorLockInfo.TrRoom.CardNum - 1 });
                        }
                        // Logged against this window's room under type Y9-1, the same type the
                        // "LocksAdel" branch uses.
                        TUCheckInLog log = new TUCheckInLog();

                        log.HotelCode = ((THUser)User.GetUser()).HotelCode;
                        log.Ip = ((THUser)User.GetUser()).Ip;
                        log.Creater = ((THUser)User.GetUser()).Name;
                        log.RoomNo = DoorLockInfo.TrRoom.RoomNo;
                        log.BusinessType = "Y9-1";  //清除卡片    
                        log.BusinessDetail = "其它日志(清房卡成功:/房间号:" + log.RoomNo + "/操作时间：" + System.DateTime.Now + ")";
                        log.Bigbusinesstype = "Y9";
                        log.CreateTime = DateTime.Now;

                        ServiceConnect.UserConnect.SaveUCheckInLog(log);

                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = Constants.ClearCardSuccess });
                        // As after issuing a card, closing the window also disposes the device.
                        this.Close();
                    }
                    else
                    {
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = Constants.ClearCardError + "," + returnStr });
                    }
                    break;
            }
        }

        /// <summary>
        /// Disposes the device through the proxy when the window closes, and again when
        /// BreakfastReadCard calls it directly. Neither argument is read.
        /// </summary>
        private void Preview_Closed(object sender, WindowPreviewClosedEventArgs e)
        {
            // No proxy means the second constructor found no room, so there is nothing to dispose.
            if (proxyObj == null)
            {
                return;
            }
            // Disposal goes through the proxy even for "LocksAdel" and "Lockstar36", whose other
            // operations bypass it.
            string returnStr = proxyObj.Invoke("DisposeDevice", objArray_Parameter);

            // 成功时返回成功，并根据情况设置cardData：如：Success200
            if (!returnStr.Contains("Success"))
            {
                // A failed disposal that returns blank text is ignored without a message; any
                // other failure text is shown as it is.
                if (!string.IsNullOrWhiteSpace(returnStr))
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = returnStr });
                }
            }
        }
    }
}

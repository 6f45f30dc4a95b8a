/*
 * Loads the door lock setup for the locally configured lock interface, loads that lock's plugin
 * DLL, and reads a guest card to get a room number. The constructor takes the first published room
 * record for the interface and hotel and turns its lock fields into a Hashtable. It then loads the
 * DLL through ProxyObject and calls InitData. ReadCard calls the plugin's ReadLockCard and then
 * DisposeDevice, so every read ends by closing the device. Plugin calls share objArray_Parameter,
 * whose second slot is read back as the card data, and ProxyObject keeps one plugin instance
 * across all calls.
 */
using System;
using System.IO;
using System.Linq;
using LockType.Lockstar36;
using LockType.LockAdell;
using ALMERO.Common;
using MELREVIO.CommonWindows.Model;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Server.Models.Room;
using MELREVIO.CommonWindows.ServerConnect;
using MELREVIO.Shared.UserCommon;
using System.Collections;
using System.Reflection;

namespace MELREVIO.CommonWindows.InterfaceFile
{
    /// <summary>
    /// 门锁
    /// </summary>
    public class DoorLock
    {
        /// <summary>
        /// Set true as soon as a room record for the lock interface is found, and stays true even
        /// if the plugin DLL then fails to load.
        /// </summary>
        public bool Result;

        /// <summary>
        /// Loads the plugin DLL and calls its methods by name; InitData, GetRoomNoByReadingCard and
        /// Preview_Closed all use this one instance.
        /// </summary>
        ProxyObject proxyObj;
        /// <summary>
        /// Lock interface code from local settings; it selects the room record, the DLL folder and
        /// file name, and the InitData branch.
        /// </summary>
        string dllName;
        /// <summary>
        /// Argument array for every plugin call: slot 0 is lockerParamInfo and slot 1 the card
        /// data, which is read back after a successful call because reflection copies ref and out
        /// results into this array.
        /// </summary>
        object[] objArray_Parameter;

        #region 门锁参数设置
        /// <summary>
        /// Named lock settings handed to the plugin, such as LockCom and LockEndTime; stays null
        /// when no room record was found.
        /// </summary>
        public Hashtable lockerParamInfo;
        #endregion

        #region 房间信息
        /// <summary>
        /// Holds the chosen room record, and its Port and time fields feed the parameter table.
        /// </summary>
        public DoorLockModel DoorLockInfo;
        #endregion
        /// <summary>
        /// LockType of the room record, or 0 when it is null; values 1 and 3 make card reads look
        /// up lock records instead of rooms.
        /// </summary>
        private int lock_type;

        /// <summary>
        /// 卡片数据
        /// </summary>
        private string cardData = "";

        /// <summary>
        /// 加载门锁
        /// </summary>
        public DoorLock()
        {
            DoorLockInfo = new DoorLockModel();

            dllName = PrintSetConfig.GetLocalSettingBreakfastLockerType();
            // Searches only published rooms (Publish = 1) of the current user's hotel that use
            // this lock interface.
            var roomSearch = new TRRoom { InterfaceCode = dllName, Publish = 1, HotelCode = StockUsers.GetStockUser().HotelCode };
            TRRoom[] trRooms = CommonConnect.SearchRRoom(roomSearch);
            if (trRooms != null && trRooms.Any())
            {
                Result = true;
                // When several rooms match, only the first one supplies the lock settings.
                DoorLockInfo.TrRoom = trRooms.FirstOrDefault();
                lockerParamInfo = new Hashtable();

                #region 设置门锁参数
                // Null text fields become empty strings and null numbers become 0, so the plugin
                // gets no null values apart from LockEndTime; each key is added once, since
                // Hashtable.Add throws on a repeated key.
                lockerParamInfo.Add("LockInterfaceCode", DoorLockInfo.TrRoom.InterfaceCode == null ? "" : DoorLockInfo.TrRoom.InterfaceCode);
                lockerParamInfo.Add("LockUnlock", DoorLockInfo.TrRoom.ReverseOpen ?? 0);
                lockerParamInfo.Add("LockCardNum", DoorLockInfo.TrRoom.CardNum ?? 0);
                lockerParamInfo.Add("LockBuild", DoorLockInfo.TrRoom.DoorLockBuild == null ? "" : DoorLockInfo.TrRoom.DoorLockBuild);
                lockerParamInfo.Add("LockFloor", DoorLockInfo.TrRoom.DoorLockFloor == null ? "" : DoorLockInfo.TrRoom.DoorLockFloor);
                lockerParamInfo.Add("LockNum", DoorLockInfo.TrRoom.DoorLockNum == null ? "" : DoorLockInfo.TrRoom.DoorLockNum);
                // The port falls back to COM1 when none is set, and the begin time falls back to
                // the current time, while LockEndTime is passed through and may be null.
                lockerParamInfo.Add("LockCom", DoorLockInfo.Port == null ? "COM1" : DoorLockInfo.Port);
                lockerParamInfo.Add("LockInfo", DoorLockInfo.TrRoom.LockInfo == null ? "" : DoorLockInfo.TrRoom.LockInfo);
                lockerParamInfo.Add("LockBeginTime", DoorLockInfo.CheckInTime ?? DateTime.Now);
                lockerParamInfo.Add("LockEndTime", DoorLockInfo.DueCheckOutTime);
                lockerParamInfo.Add("LockParam1", DoorLockInfo.TrRoom.LockParameterf == null ? "" : DoorLockInfo.TrRoom.LockParameterf);
                lockerParamInfo.Add("LockParam2", DoorLockInfo.TrRoom.LockParametero == null ? "" : DoorLockInfo.TrRoom.LockParametero);
                lockerParamInfo.Add("LockParam3", DoorLockInfo.TrRoom.LockParameters == null ? "" : DoorLockInfo.TrRoom.LockParameters);
                lockerParamInfo.Add("LockParam4", DoorLockInfo.TrRoom.LockParametert == null ? "" : DoorLockInfo.TrRoom.LockParametert);
                lockerParamInfo.Add("LockParam5", DoorLockInfo.TrRoom.LockParameterv == null ? "" : DoorLockInfo.TrRoom.LockParameterv);
                #endregion

                lock_type = DoorLockInfo.TrRoom.LockType == null ? 0 : DoorLockInfo.TrRoom.LockType.Value;

                string infPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                // For dllName X this gives the application base followed by LockReader\X\X.dll; no
                // separator is added after the application base.
                string dllPath = infPath + "LockReader" + "\\" + dllName + "\\" + dllName + ".dll";

                // Built once here, so all later plugin calls share this array and parameter table;
                // cardData is still empty at this point.
                objArray_Parameter = new object[] { lockerParamInfo, cardData };
                proxyObj = new ProxyObject();
                // LoadAssembly returns the exact text Success or an error message, and InitData
                // runs only on success.
                string result = proxyObj.LoadAssembly(dllPath);
                if (result != "Success")
                {
                    NotificationShow.ShowErrorBox(result);
                }
                else
                {
                    InitData();
                }
            }
            else
            {
                // Without a room record nothing is loaded, and proxyObj stays null.
                Result = false;
                NotificationShow.ShowWarningBox("请检查门锁配置信息！");
                return;
            }
        }

        /// <summary>
        /// 门锁初始化
        /// </summary>
        public void InitData()
        {
            string result;
            //调用不同接口厂方初始化方法
            switch (dllName)
            {
                // LocksAdel and Lockstar36 are initialised through the referenced LockAdell and
                // Lockstar36 classes rather than the loaded DLL; any other code goes through
                // proxyObj.
                case "LocksAdel":
                    {
                        string infPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                        string dllPath = infPath + "LockReader" + "\\" + dllName + "\\" + dllName + ".dll";

                        string localdriverPath = infPath + "LockReader" + "\\" + dllName;
                        // The driver folder is copied to C:\jtelockdll only when that folder is
                        // missing, so an existing folder is never refreshed from the application's
                        // copy.
                        if (!Directory.Exists("C:\\jtelockdll"))
                        {
                            Directory.CreateDirectory("C:\\jtelockdll");
                            CopyDirectory(localdriverPath, "C:\\jtelockdll");
                        }
                        // Only a failure is reported here; unlike the Lockstar36 branch, success
                        // shows no message.
                        result = new LockAdell().InitDevice(lockerParamInfo, out cardData);
                        if (!result.Equals("Success"))
                        {
                            NotificationShow.ShowErrorBox(WindowsConstants.InitError + "," + result);
                        }
                        break;
                    }
                case "Lockstar36":
                    {
                        result = new Lockstar36().InitDevice(lockerParamInfo,out cardData);
                        if (result.Equals("Success"))
                        {
                            NotificationShow.ShowSuccessBox(WindowsConstants.InitSuccess);
                        }
                        else
                        {
                            NotificationShow.ShowErrorBox(WindowsConstants.InitError + "," + result);
                        }
                        break;
                    }
                default:
                    {
                        result = proxyObj.Invoke("InitDevice", objArray_Parameter);
                        // Success is detected by substring, so any result text that contains
                        // Success counts.
                        if (result.Contains("Success"))
                        {
                            // The plugin returns its card data through slot 1 of the argument
                            // array.
                            cardData = (string)objArray_Parameter[1];
                        }
                        else
                        {
                            NotificationShow.ShowErrorBox(WindowsConstants.InitError + "," + result);
                        }
                        break;
                    }

            }
        }

        /// <summary>
        /// 读卡器读取房间号
        /// </summary>
        /// <returns></returns>
        public string ReadCard()
        {
            // Null means card reading is switched off in local settings; GetRoomNoByReadingCard
            // returns an empty string when no room is found, so callers can tell the two cases
            // apart.
            string roomNo = null;
            if (PrintSetConfig.GetLocalSettingBreakfastIsActived() == "1")
            {
                roomNo = GetRoomNoByReadingCard();
                // The device is disposed after every read, whether or not a room was found.
                Preview_Closed();
            }
            return roomNo;
        }
        /// <summary>
        /// 读卡器读取房间号
        /// </summary>
        /// <returns></returns>
        private string GetRoomNoByReadingCard()
        {
            string roomNo = string.Empty;
            string result;
            //如果是接口文件调用
            result = proxyObj.Invoke("ReadLockCard", objArray_Parameter);


            //接口读取房号逻辑
            if (result.Contains("Success"))
            {
                cardData = (string)objArray_Parameter[1];
                if (cardData != null)
                {
                    // Lock types 1 and 3 map the card data to a room through lock records; any
                    // other type treats the card data as the room's DoorLockNum. For example,
                    // lock_type 2 with card data 0105 searches for rooms whose DoorLockNum is
                    // 0105.
                    switch (lock_type)
                    {
                        case 1:
                            {
                                var trlockRecord = new TRLockRecord { CardData = cardData, HotelCode = StockUsers.GetStockUser().HotelCode };
                                TRLockRecord[] trLockRecords = CommonConnect.SearchTRLockRecord(trlockRecord);
                                if (trLockRecords.Any())
                                {
                                    // When several records match, the first one returned gives the
                                    // room number.
                                    roomNo = trLockRecords.FirstOrDefault().RoomNo;
                                }
                            }
                            return roomNo;
                        case 3:
                            {
                                var trlockRecord = new TRLockRecord { CardData = cardData, HotelCode = StockUsers.GetStockUser().HotelCode };
                                TRLockRecord[] trLockRecords = CommonConnect.SearchTRLockRecord(trlockRecord);
                                if (trLockRecords.Any())
                                {
                                    roomNo = trLockRecords.FirstOrDefault().RoomNo;
                                }
                            }
                            return roomNo;
                    }

                    var roomSearch = new TRRoom { DoorLockNum = cardData, HotelCode = StockUsers.GetStockUser().HotelCode };
                    TRRoom[] trRooms = CommonConnect.SearchRRoom(roomSearch);
                    if (trRooms.Any())
                    {
                        roomNo = trRooms.FirstOrDefault().RoomNo;
                    }
                }
            }
            return roomNo;
        }

        /// <summary>
        /// 关闭读卡器
        /// </summary>
        private void Preview_Closed()
        {
            string result = proxyObj.Invoke("DisposeDevice", objArray_Parameter);
            // An empty result is ignored; Invoke returns one when no DLL is loaded or
            // DisposeDevice is missing. Any other text without Success is shown as an error.
            if (!result.Contains("Success") && !string.IsNullOrWhiteSpace(result))
            {
                NotificationShow.ShowErrorBox(WindowsConstants.InitError + "," + result);
            }
        }

        /// <summary>
        /// 拷贝文件夹以及子文件夹下的所有文件
        /// </summary>
        /// <param name="source">源目录</param>
        /// <param name="destination">目标目录</param>
        public static void CopyDirectory(string source, string destination)
        {
            // Copies recursively and overwrites existing files. The top-level destination folder
            // must already exist, and subfolders are created as they are met.
            var dir = new DirectoryInfo(source);
            var fileSystemInfos = dir.GetFileSystemInfos();
            foreach (var item in fileSystemInfos)
            {
                var destName = Path.Combine(destination, item.Name);
                if (item is FileInfo)
                {
                    File.Copy(item.FullName, destName, true);
                }
                else
                {
                    Directory.CreateDirectory(destName);
                    CopyDirectory(item.FullName, destName);
                }
            }
        }

    }

    /// <summary>
    /// 门锁接口调用
    /// </summary>
    public class ProxyObject : MarshalByRefObject
    {
        /// <summary>
        /// Set by LoadAssembly; while it is null, Invoke returns an empty string.
        /// </summary>
        private Assembly MyAssembly = null;

        /// <summary>
        /// Created on the first Invoke that finds its method and reused after that, so the plugin
        /// keeps its state between InitDevice, ReadLockCard and DisposeDevice.
        /// </summary>
        private object instanceObject = null;

        /// <summary>
        /// 加载dll文件
        /// </summary>
        /// <param name="dllFilePath">dll文件路径</param>
        /// <returns></returns>
        public string LoadAssembly(string dllFilePath)
        {
            string result = "Success";
            // A missing file leaves MyAssembly unset and returns a message instead of throwing.
            if (File.Exists(dllFilePath))
            {
                MyAssembly = Assembly.LoadFrom(dllFilePath);
            }
            else
            {
                result = "门锁接口文件不存在，请检查或重新下载";
            }

            return result;
        }
        /// <summary>
        /// 调用方法
        /// </summary>
        /// <param name="methodName">方法名称</param>
        /// <param name="args">参数</param>
        /// <returns>错误信息</returns>
        public string Invoke(string methodName, object[] args)
        {
            string result = "";
            if (MyAssembly == null)
            {
                return result;
            }

            // The plugin must expose a public class LockNameSpace.LockInterfaceInvoke with a
            // parameterless constructor, and its methods are looked up by name.
            Type type = MyAssembly.GetType("LockNameSpace.LockInterfaceInvoke");
            MethodInfo method = type.GetMethod(methodName);
            if (method != null)
            {
                if (instanceObject == null)
                {
                    instanceObject = Activator.CreateInstance(type);
                }
                // Reflection copies ref and out results back into args, which is how callers
                // receive the card data; the return value is turned into text.
                result = method.Invoke(instanceObject, args).ToString();
            }
            return result;
        }
    }
}

/*
 * Shows a door lock dialog that reads an ID number and issues lock cards through a per-interface
 * plugin assembly loaded by reflection. The constructor refreshes the room record by room code,
 * packs the lock settings into a hashtable and fills the time and room number fields. Each button
 * handler finds LockReader\<code>\<code>.dll under the application base and creates
 * LockNameSpace.LockInterfaceInvoke. It calls one named method with the hashtable and a string,
 * and treats the exact return text "Success" as success. A successful card issue raises the room's
 * card count, saves it and closes the window.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Room;
using Model.RoomModels;
using Common.Event;
using Telerik.Windows.Controls;

namespace Common.InterfaceFile.DoorLock
{
    /// <summary>
    /// DoorLockIoT.xaml 的交互逻辑
    /// </summary>
    public partial class DoorLockIoT : RadWindow
    {
        /// <summary>
        /// The constructor replaces TrRoom here, and the card handlers update TrRoom.CardNum and
        /// IssueCardFlag on this same object.
        /// </summary>
        public DoorLockModel DoorLockInfo;//门锁信息

        /// <summary>
        /// This is filled once in the constructor, so later changes to TrRoom, such as the raised
        /// CardNum, are not copied into it.
        /// </summary>
        public Hashtable lockerParamInfo;//门锁配置传值


        public DoorLockIoT(DoorLockModel doorLock)
        {
            InitializeComponent();
            Owner = (ContentControl)Application.Current.MainWindow;

            DoorLockInfo = doorLock;
            // The lookup uses only RoomCode. If it returns null or no rows, the TrRoom passed in
            // stays; otherwise the first match replaces it.
            TRRoom[] trRooms = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom() { RoomCode = doorLock.TrRoom.RoomCode});
            if(trRooms != null && trRooms.Any())
                DoorLockInfo.TrRoom = trRooms.FirstOrDefault();
            // Null values get defaults before they reach the plugin: "" for text, 0 for
            // ReverseOpen and CardNum, "COM1" for the port and the current time for the start.
            // LockEndTime has no fallback.
            lockerParamInfo = new Hashtable
            {
                { "LockInterfaceCode", DoorLockInfo.TrRoom.InterfaceCode == null ? "" : DoorLockInfo.TrRoom.InterfaceCode},
                { "LockUnlock", DoorLockInfo.TrRoom.ReverseOpen == null ? 0 : DoorLockInfo.TrRoom.ReverseOpen},
                { "LockCardNum",DoorLockInfo.TrRoom.CardNum == null?0: DoorLockInfo.TrRoom.CardNum },
                { "LockBuild", DoorLockInfo.TrRoom.DoorLockBuild == null ? "" : DoorLockInfo.TrRoom.DoorLockBuild},
                { "LockFloor", DoorLockInfo.TrRoom.DoorLockFloor == null? "": DoorLockInfo.TrRoom.DoorLockFloor},
                { "LockNum", DoorLockInfo.TrRoom.DoorLockNum == null? "":DoorLockInfo.TrRoom.DoorLockNum},
                { "LockCom", DoorLockInfo.Port == null ?"COM1":DoorLockInfo.Port},
                { "LockInfo", DoorLockInfo.TrRoom.LockInfo == null? "":DoorLockInfo.TrRoom.LockInfo},
                { "LockBeginTime", DoorLockInfo.CheckInTime==null?DateTime.Now:DoorLockInfo.CheckInTime},
                { "LockEndTime", DoorLockInfo.DueCheckOutTime},
                { "LockParam1", DoorLockInfo.TrRoom.LockParameterf == null ? "" : DoorLockInfo.TrRoom.LockParameterf},
                { "LockParam2", DoorLockInfo.TrRoom.LockParametero == null ? "" : DoorLockInfo.TrRoom.LockParametero},
                { "LockParam3", DoorLockInfo.TrRoom.LockParameters == null ? "" : DoorLockInfo.TrRoom.LockParameters},
                { "LockParam4", DoorLockInfo.TrRoom.LockParametert == null ? "" : DoorLockInfo.TrRoom.LockParametert},
                { "LockParam5", DoorLockInfo.TrRoom.LockParameterv == null ? "" : DoorLockInfo.TrRoom.LockParameterv}
            };
            // This uses the same fallback as LockBeginTime, but DateTime.Now is read again, so the
            // shown time can differ slightly from the one in the hashtable.
            BeginT.Text = DoorLockInfo.CheckInTime == null ? 
                DateTime.Now.ToString() : 
                DoorLockInfo.CheckInTime.ToString();

            EndT.Text = DoorLockInfo.DueCheckOutTime.ToString();

            // Each time and room number value is written to two controls, BeginT/BeginTime,
            // EndT/EndTime and RoomNo/RoomNoC, so each pair shows the same values.
            BeginTime.Text = DoorLockInfo.CheckInTime == null
                ? DateTime.Now.ToString()
                : DoorLockInfo.CheckInTime.ToString();

            EndTime.Text = DoorLockInfo.DueCheckOutTime.ToString();

            RoomNo.Text = DoorLockInfo.TrRoom.RoomNo;
            RoomNoC.Text = DoorLockInfo.TrRoom.RoomNo;
        }

        private void ReadID_OnClick(object sender, RoutedEventArgs e)
        {
            string ret;
            // idno goes into the argument array, and the plugin's written value is read back from
            // param[1], because reflection copies by-ref results into that array.
            string idno = "";
            string interfaceCode = DoorLockInfo.TrRoom.InterfaceCode;
            string pathstr = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            string strFilePath = pathstr + "LockReader\\" + interfaceCode + "\\" + interfaceCode + ".dll";

            // A blank interface code ends the handler with no message.
            if (string.IsNullOrWhiteSpace(interfaceCode)) return;
            if (!File.Exists(strFilePath))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.LockerFileNotExists });
                return;
            }

            Type type = Assembly.LoadFrom(strFilePath).GetType("LockNameSpace.LockInterfaceInvoke");
            MethodInfo method = type.GetMethod("GetIDNumber");
            // If the plugin type has no GetIDNumber method, the handler returns without telling
            // the user.
            if (method == null) return;
            object[] param = { lockerParamInfo, idno };
            object obj = Activator.CreateInstance(type);
            // Any return text other than exactly "Success" counts as a failure, and that text is
            // added to the read error message.
            ret = method.Invoke(obj, param).ToString();
            if (ret.Equals("Success"))
            {
                // The ID number comes from the argument array, not the local variable, which
                // Invoke does not change.
                idno = (string)param[1];
                IDNo.Content = idno;
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.ReadCardSuccess });
                return;
            }
            CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.ReadCardError + "," + ret });
        }
        /// <summary>
        /// 身份证授权
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AuthorID_OnClick(object sender, RoutedEventArgs e)
        {
            string ret;
            string idno = "";
            string interfaceCode = DoorLockInfo.TrRoom.InterfaceCode;
            string pathstr = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            string strFilePath = pathstr + "LockReader\\" + interfaceCode + "\\" + interfaceCode + ".dll";

            // This uses the same checks as ReadID_OnClick: a blank code returns silently and a
            // missing DLL shows a message.
            if (string.IsNullOrWhiteSpace(interfaceCode)) return;
            if (!File.Exists(strFilePath))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.LockerFileNotExists });
                return;
            }

            Type type = Assembly.LoadFrom(strFilePath).GetType("LockNameSpace.LockInterfaceInvoke");
            // MakeLockCardByID gets the same hashtable and an empty second argument. Nothing the
            // plugin writes back to it is read.
            MethodInfo method = type.GetMethod("MakeLockCardByID");
            if (method == null) return;
            object[] param = { lockerParamInfo, idno };
            object obj = Activator.CreateInstance(type);
            ret = method.Invoke(obj, param).ToString();
            if (ret.Equals("Success"))
            {
                //门锁计数+1
                DoorLockInfo.TrRoom.CardNum = (DoorLockInfo.TrRoom.CardNum ?? 0) + 1;
                // Only Id and CardNum are sent, so the update carries just the new count, for
                // example null becomes 1 and 3 becomes 4.
                ServiceConnect.RoomConnect.UpdateRoomLockNewById(new TRRoom()
                {
                    Id = DoorLockInfo.TrRoom.Id,
                    CardNum = DoorLockInfo.TrRoom.CardNum
                });

                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "身份证授权成功" });
                // The window closes only on success. On failure it stays open with the plugin's
                // text shown, so the user can try again.
                Close();
                return;
            }
            CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = ret });
        }
        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ColseID_OnClick(object sender, RoutedEventArgs e)
        {
            // Only closes the window; nothing is saved.
            Close();//ID窗体关闭
        }
        private void AuthorCard_OnClick(object sender, RoutedEventArgs e)
        {
            string ret;
            string idno = "";
            string interfaceCode = DoorLockInfo.TrRoom.InterfaceCode;
            string pathstr = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            string strFilePath = pathstr + "LockReader\\" + interfaceCode + "\\" + interfaceCode + ".dll";

            if (string.IsNullOrWhiteSpace(interfaceCode)) return;
            if (!File.Exists(strFilePath))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.LockerFileNotExists });
                return;
            }

            Type type = Assembly.LoadFrom(strFilePath).GetType("LockNameSpace.LockInterfaceInvoke");
            // MakeLockCardByCard follows the same call pattern as the ID authorisation, with the
            // same hashtable and empty second argument.
            MethodInfo method = type.GetMethod("MakeLockCardByCard");
            if (method == null) return;
            object[] param = { lockerParamInfo, idno };
            object obj = Activator.CreateInstance(type);
            ret = method.Invoke(obj, param).ToString();
            if (ret.Equals("Success"))
            {
                //门锁计数+1
                DoorLockInfo.TrRoom.CardNum = (DoorLockInfo.TrRoom.CardNum ?? 0) + 1;
                // The count is raised locally first and then saved, so DoorLockInfo matches what
                // was sent to the room service.
                ServiceConnect.RoomConnect.UpdateRoomLockNewById(new TRRoom()
                {
                    Id = DoorLockInfo.TrRoom.Id,
                    CardNum = DoorLockInfo.TrRoom.CardNum
                });

                // Only the card path sets IssueCardFlag; a successful ID authorisation leaves it
                // unchanged.
                DoorLockInfo.IssueCardFlag = true;

                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "卡授权成功" });
                Close();
                return;
            }
            CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = ret });
        }
        private void CloseCard_OnClick(object sender, RoutedEventArgs e)
        {
            // Closes the window without saving, in the same way as ColseID_OnClick.
            Close();//ID窗体关闭
        }

        
    }
}

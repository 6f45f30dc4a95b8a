/*
 * Routes room-card work by the room's lock InterfaceCode. "LockIoT800" goes through a lock DLL
 * loaded by reflection from the LockReader folder. "LockQuhuhu" goes through the user service's
 * Quhuhu check-in and check-out calls, keyed by the room's first order. Any other code opens the
 * DoorLockNew dialog. Rooms and orders come from ServiceConnect searches by room number, and each
 * path uses the first match. The LockIoT800 paths write the room's CardNum back through
 * UpdateRoomLockNewById, and ClearCardBeforeCheckOut later reads CardNum to decide whether cards
 * are still outstanding before checkout.
 */
using Common.InterfaceFile.DoorLock;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using Model.RoomModels;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Common.Utils;
using Common.ShowWindow;
using Common.ViewModelBase;

namespace Common
{
    /// <summary>
    /// 房卡处理类
    /// </summary>
    public class DoorLockProcess : BaseViewModel
    {
        /// <summary>
        /// 开房卡界面
        /// </summary>
        /// <param name="lockModel">房卡信息</param>
        /// <param name="fla">(传入1)时需房间已有房卡才弹出房卡界面</param>
        /// <param name="callFlag">(0:不是打电话接口调用,1:是打电话接口调用)</param>
        public static void ShowDoorLockUI(DoorLockModel lockModel, int fla = 0, int callFlag = 0)
        {
            // A room whose InterfaceCode is null, empty or whitespace gets no dialog and no
            // service call; otherwise exactly one of the three paths below runs.
            if (!string.IsNullOrWhiteSpace(lockModel.TrRoom.InterfaceCode))
            {
                string InterfaceCode = lockModel.TrRoom.InterfaceCode;
                // LockIoT800 rooms ignore fla and callFlag and open DoorLockIoT with only the
                // model.
                if (InterfaceCode == "LockIoT800")
                {
                    new DoorLockIoT(lockModel).ShowDialog();
                }
                else if (InterfaceCode == "LockQuhuhu")
                {
                    // Quhuhu rooms open no dialog. If the room has orders, the first order's room
                    // number and order number go to QuhuhuCheckIn; with no orders nothing happens.
                    var orderList = ServiceConnect.UserConnect.SearchUOrder(new TUOrder()
                    {
                        RoomNo = lockModel.TrRoom.RoomNo
                    });
                    if (orderList.Count > 0)
                    {
                        // User.GetUser() is cast to THUser, so the logged-in user must be of that
                        // type to supply QlyHotelCode.
                        ServiceConnect.UserConnect.QuhuhuCheckIn(((THUser)User.GetUser()).QlyHotelCode
                                                                    , orderList.First().RoomNo
                                                                    , orderList.First().OrderNo
                                                                    , null);
                    }
                }
                else
                {
                    // With fla 1 the dialog opens only when CardNum is above zero, and a null
                    // CardNum compares false. Example: fla 0 always shows it, fla 1 with CardNum 2
                    // shows it, fla 1 with CardNum 0 shows nothing.
                    if ((fla != 1) || lockModel.TrRoom.CardNum > 0)
                    {
                        new DoorLockNew(lockModel, fla, callFlag).ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// 开门卡界面
        /// </summary>
        /// <param name="lockModelList">房卡信息列表</param>
        /// <param name="fla">房卡界面标识</param>
        /// <param name="callFlag">(0:不是打电话接口调用,1:是打电话接口调用)</param>
        public static void ShowDoorLockUI(List<DoorLockModel> lockModelList, int fla = 0, int callFlag = 0)
        {
            // Unlike the single-model overload, this opens DoorLockNew for the whole list without
            // checking any InterfaceCode or card count.
            new DoorLockNew(lockModelList, fla, callFlag).ShowDialog();
        }

        /// <summary>
        /// LockIoT800换房开卡
        /// </summary>
        /// <param name="oldRoomNo">老房号</param>
        /// <param name="newRoomNo">新房号</param>
        /// <returns></returns>
        public static string LockIoT800ChangeRoom(string oldRoomNo, string newRoomNo)
        {
            // Stays null when the new room is not LockIoT800 or the DLL has no ChangeRoom method;
            // otherwise holds the DLL's returned text or Constants.LockerFileNotExists.
            string result = null;
            var oldRoomLockList = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom()
            {
                RoomNo = oldRoomNo
            });
            var newRoomLockList = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom()
            {
                RoomNo = newRoomNo
            });
            // The old-room values stay null when the old room number matches no room, and are then
            // handed to the DLL as nulls.
            string oldLockInfo = null, oldDoorLockNum = null, newLockInfo = null, newDoorLockNum = null;
            if ((null != oldRoomLockList) && oldRoomLockList.Any())
            {
                oldLockInfo = oldRoomLockList.First().LockInfo;
                oldDoorLockNum = oldRoomLockList.First().DoorLockNum;
            }
            if ((null != newRoomLockList) && newRoomLockList.Any())
            {
                newLockInfo = newRoomLockList.First().LockInfo;
                newDoorLockNum = newRoomLockList.First().DoorLockNum;
            }
            // Only the new room's InterfaceCode decides whether the DLL is used. First() here
            // requires the new room number to match at least one room.
            if (!string.IsNullOrWhiteSpace(newRoomLockList.First().InterfaceCode) && (newRoomLockList.First().InterfaceCode == "LockIoT800"))
            {
                string interfaceCode = newRoomLockList.First().InterfaceCode;
                //获取程序所在目录
                string BaseDirectory = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                //组装完整路径
                string fileFullName = BaseDirectory + "LockReader\\" + interfaceCode + "\\" + interfaceCode + ".dll";
                if (!string.IsNullOrWhiteSpace(interfaceCode))
                {
                    // For a base directory ending in a separator, the file checked is
                    // <base>LockReader\LockIoT800\LockIoT800.dll. A missing file returns
                    // Constants.LockerFileNotExists and changes no room.
                    if (File.Exists(fileFullName))
                    {
                        // The DLL must contain the type LockNameSpace.LockInterfaceInvoke with a
                        // parameterless constructor, because a fresh instance is created for each
                        // call.
                        var type = Assembly.LoadFrom(fileFullName).GetType("LockNameSpace.LockInterfaceInvoke");
                        var method = type.GetMethod("ChangeRoom");
                        if (method != null)
                        {
                            // ChangeRoom receives, in this order, old lock info, old door lock
                            // number, new lock info and new door lock number.
                            object[] parameters = new object[4];
                            parameters[0] = oldLockInfo;
                            parameters[1] = oldDoorLockNum;
                            parameters[2] = newLockInfo;
                            parameters[3] = newDoorLockNum;
                            object o = Activator.CreateInstance(type);
                            result = method.Invoke(o, parameters).ToString();
                            // Only the exact case-sensitive text "Success" moves the cards: the
                            // new room takes the old room's count, with null read as 0, and the
                            // old room drops to 0. Example: old 2 and new 0 become new 2 and old
                            // 0. Any other text is returned with no room updated.
                            if (result.Equals("Success"))
                            {
                                //更改房间状态
                                newRoomLockList.First().CardNum = (oldRoomLockList.First().CardNum ?? 0);
                                // Each update sends only Id and CardNum, the new room first and
                                // then the old one; the old room must also exist here because its
                                // First() is read.
                                ServiceConnect.RoomConnect.UpdateRoomLockNewById(new TRRoom
                                {
                                    Id = newRoomLockList.First().Id,
                                    CardNum = newRoomLockList.First().CardNum,
                                });
                                ServiceConnect.RoomConnect.UpdateRoomLockNewById(new TRRoom
                                {
                                    Id = oldRoomLockList.First().Id,
                                    CardNum = 0,
                                });
                            }
                        }
                    }
                    else
                    {
                        result = Constants.LockerFileNotExists;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// LockIoT800退房退卡
        /// </summary>
        /// <param name="roomNo">退房房号</param>
        /// <returns></returns>
        public static string LockIoT800GuestCheckOut(string roomNo)
        {
            // Null unless the room uses LockIoT800 and the DLL exposes GuestCheckOut; a missing
            // DLL gives Constants.LockerFileNotExists.
            string result = null;
            var roomLockList = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom()
            {
                RoomNo = roomNo
            });
            string lockInfo = null, doorLockNum = null;
            if ((null != roomLockList) && roomLockList.Any())
            {
                lockInfo = roomLockList.First().LockInfo;
                doorLockNum = roomLockList.First().DoorLockNum;
            }
            // First() here requires roomNo to match at least one room.
            if (!string.IsNullOrWhiteSpace(roomLockList.First().InterfaceCode) && (roomLockList.First().InterfaceCode == "LockIoT800"))
            {
                string interfaceCode = roomLockList.First().InterfaceCode;
                //获取程序所在目录
                string BaseDirectory = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                //组装完整路径
                string fileFullName = BaseDirectory + "LockReader\\" + interfaceCode + "\\" + interfaceCode + ".dll";
                if (!string.IsNullOrWhiteSpace(interfaceCode))
                {
                    if (File.Exists(fileFullName))
                    {
                        var type = Assembly.LoadFrom(fileFullName).GetType("LockNameSpace.LockInterfaceInvoke");
                        var method = type.GetMethod("GuestCheckOut");
                        if (method != null)
                        {
                            // GuestCheckOut receives the room's lock info and door lock number, in
                            // that order.
                            object[] parameters = new object[2];
                            parameters[0] = lockInfo;
                            parameters[1] = doorLockNum;
                            object o = Activator.CreateInstance(type);
                            // CardNum is reset to 0 whatever text the DLL returns, unlike
                            // ChangeRoom, which updates rooms only on "Success".
                            result = method.Invoke(o, parameters).ToString();
                            //更改房间状态
                            ServiceConnect.RoomConnect.UpdateRoomLockNewById(new TRRoom
                            {
                                Id = roomLockList.First().Id,
                                CardNum = 0,
                            });
                        }
                    }
                    else
                    {
                        result = Constants.LockerFileNotExists;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 退房前清卡
        /// </summary>
        /// <param name="roomNo"></param>
        public static bool ClearCardBeforeCheckOut(string roomNo, DateTime? bgTime, DateTime? endTime)
        {
            // Only the default branch can set this to false, so LockIoT800 and Quhuhu rooms return
            // true whatever their calls report.
            bool res = true;
            List<TRRoom> trRoomList = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom()
            {
                RoomNo = roomNo
            }).ToList();
            // A room number that matches nothing skips all card work and returns true.
            if (trRoomList.Count > 0)
            {
                string interfaceCode = trRoomList.First().InterfaceCode;
                switch (interfaceCode)
                {
                    case "LockIoT800":
                        // The text returned by LockIoT800GuestCheckOut is ignored here.
                        LockIoT800GuestCheckOut(roomNo);//退卡
                        break;
                    case "LockQuhuhu":
                        // As in ShowDoorLockUI, the first order found for the room supplies the
                        // order number for QuhuhuCheckOut; with no orders nothing is sent.
                        var orderList = ServiceConnect.UserConnect.SearchUOrder(new TUOrder()
                        {
                            RoomNo = roomNo
                        });
                        if (orderList.Count > 0)
                        {
                            ServiceConnect.UserConnect.QuhuhuCheckOut(((THUser)User.GetUser()).QlyHotelCode
                                                                        , roomNo
                                                                        , orderList.First().OrderNo);
                        }
                        break; 
                    default:
                        // System constant C_QFK must exist, and its FirstValue must parse as an
                        // integer. Only the value 1 enables clearing, and then only when the room
                        // still holds cards, with a null CardNum read as 0.
                        int cardMore = int.Parse(ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant()
                        {
                            Code = "C_QFK"
                        }).First().FirstValue);
                        if (cardMore == 1 && (trRoomList.First().CardNum ?? 0) > 0)
                        {
                            DoorLockModel doorLockInfo = new DoorLockModel();
                            doorLockInfo.TrRoom = trRoomList.First();
                            doorLockInfo.CheckInTime = bgTime;
                            doorLockInfo.DueCheckOutTime = endTime;
                            // Dispatcher.Invoke runs the lambda on the UI thread and waits for it,
                            // so changes to res inside it are seen by the final return. A return
                            // inside the lambda leaves only the lambda.
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                //写卡
                                new DoorLockNew(doorLockInfo, 3, 0).ShowDialog();
                                // The room is read again after the write-card dialog (flag 3)
                                // closes, because its card count may have changed while the dialog
                                // was open.
                                var newTrRoomList = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom()
                                {
                                    RoomNo = roomNo
                                }).ToList();
                                if (newTrRoomList.Count > 0)
                                {
                                    if ((newTrRoomList.First().CardNum ?? 0) > 0)
                                    {
                                        // If cards remain, the operator decides. Yes with
                                        // authority TSQX0036 zeroes CardNum and keeps true. Yes
                                        // without that authority, no, or a null result all return
                                        // false.
                                        bool? result = UMessageBox.Show(Constants.TOOLTIPTITLE, "房卡未清，是否无卡退房?");
                                        if (result == true)
                                        {
                                            if (!User.VerifyAuthority(Constants.TSQX0036))
                                            {
                                                res = false;
                                                return;
                                            }
                                            ServiceConnect.RoomConnect.UpdateRoomLockNewById(new TRRoom
                                            {
                                                Id = newTrRoomList.First().Id,
                                                CardNum = 0,
                                            });
                                        }
                                        else
                                        {
                                            res = false;
                                        }
                                    }
                                }
                            }));
                        }
                        break;
                }
            }
            return res;
        }
    }
}

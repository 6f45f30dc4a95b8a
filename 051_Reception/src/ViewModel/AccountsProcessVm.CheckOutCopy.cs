/*
 * Checks out one order: it chooses the order, checks permission, housekeeping state and the door
 * card, then sends relation, order, room and history models to SaveOut and reacts to the text it
 * returns. A successful result can refresh the room state, call QunarCheckOut, mark the matching
 * AccountsOrdersList entry IsOut, print the detail bill through PrintMXZD and close the matching
 * window by message; which of these happen depends on GroupMark and OrderType. After that it may
 * ask the navigation system to reset the room, then calls Refresh(true). It reads and can change
 * the shared AccountsOrders, AccountsOrdersList and TeamInformation.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Model;
using Model.UserModels;
using Model.HotelModels;
using Model.NavigationSystem;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Server.Models.User;
using Common.ViewModelBase;
using Common.Event;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.CommonWindows;
using System.Transactions;
using Model.Common;
using MELREVIO.Server.Models.Room;
using Common;
using GalaSoft.MvvmLight.Command;
using Microsoft.Practices.Prism.Commands;
using Reception.AccountsProcessView;

namespace Reception.ViewModel
{
    /// <summary>
    /// 结账处理vm
    /// </summary>
    public partial class AccountsProcessVm : BaseViewModel
    {
        #region 方法

        /// <summary>
        /// 单一退房方法
        /// </summary>
        /// <param name="_accOrder">订单实体</param>
        /// <param name="isHasOKRoom">是否已经确定清洁OK</param>
        private void CheckOutCopy(AccountsOrder _accOrder = null, bool isHasOKRoom = false)
        {
            TUOrderRela TUOrderRelaModel = new TUOrderRela();
            AccountsOrder _tempModel = new AccountsOrder();
            // With no argument the bound AccountsOrders object itself is used, so later writes to
            // _tempModel, such as the union totals, change that bound order.
            if (_accOrder == null)
            {
                _tempModel = AccountsOrders;
            }
            else
            {
                _tempModel = _accOrder;
            }

            // Looks the room up by RoomCode within the current user's hotel and takes the first
            // match.
            TRRoom roomModel = (from m in ServiceConnect.RoomConnect.SearchRRoom(new TRRoom() { RoomCode = _tempModel.RoomCode, HotelCode = Common.User.GetHotel().HotelCode }) select m).FirstOrDefault();

            // Only RoomStateCode is copied into the room model given to SaveOut; no other room
            // field is sent.
            TRRoom _roomModel = new TRRoom();
            _roomModel.RoomStateCode = roomModel.RoomStateCode;
            // The permission gate applies only when no order was passed in.
            if (_accOrder == null)
            {
                // Stops silently when Ff is null or at most zero, the order is not the main one
                // (MainMark not "1") and the user lacks TSQX0021; e.g. Ff null counts as 0, so a
                // non-main order without that authority returns here.
                if ((_tempModel.Ff ?? 0) <= 0 && _tempModel.MainMark != "1" && !Common.User.VerifyAuthority(Common.Constants.TSQX0021))
                {
                    return;
                }
            }
            // For non-main orders, when the housekeeping setting query returns true, the room must
            // be in service state "ROOM_CHK_OK" or check-out is refused with a message.
            if (_tempModel.MainMark != "1" && Common.Control.HousekeepSetControl.SearchHouseSet() && roomModel.RoomServiceStateCode != "ROOM_CHK_OK")
            {
                Common.Event.CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "该房间是非OK状态,不允许退房!" });
                return;
            }
            //卡锁处理
            if (!DoorLockProcess.ClearCardBeforeCheckOut(_tempModel.RoomNo, _tempModel.CheckInTime, _tempModel.DueCheckOutTime))
            {
                // If clearing the door card fails, the method stops before anything is saved.
                return;
            }

            // The relation model carries only RelaCode and GroupMark.
            TUOrderRelaModel.RelaCode = _tempModel.RelaCode;
            TUOrderRelaModel.GroupMark = _tempModel.GroupMark;
            TUOrder TUOrderModel = new TUOrder
            {
                OrderNo = _tempModel.OrderNo,
                RoomNo = _tempModel.RoomNo,
                RoomCode = _tempModel.RoomCode,
                MemberAccNo = _tempModel.MemberAccNo,
                Name = _tempModel.Name,
                UnitAccNo = _tempModel.UnitAccNo,
                CheckInTime = _tempModel.CheckInTime,
                DueCheckOutTime = _tempModel.DueCheckOutTime,
                Price = _tempModel.Price,
                Remark = _tempModel.Remark,
                StandardType = _tempModel.StandardType,
                Standard = _tempModel.Standard,
                MediCode = _tempModel.MediCode,
                OrderSource = _tempModel.OrderSource,
                OrderType = _tempModel.OrderType,
                Cancel_Auto = _tempModel.Cancel_Auto,
                Receptionist = _tempModel.Receptionist,
            };
            // Reads the account balance rows for this order number and room number; only the first
            // row feeds the history figures below.
            ObservableCollection<Accounts> tempHAccountsModels = ServiceConnect.HotelConnect.SelectHAccountsYuee(new THAccounts { No = _tempModel.OrderNo, RoomNo = TUOrderModel.RoomNo });

            //先不管多人住同一个房间问题，把房费做为应收不打折。
            TUHistoryOrder tempModel = new TUHistoryOrder();
            // Room charge is the first row's Ff, or 0 when no rows come back.
            if (tempHAccountsModels.Count != 0)
            {
                tempModel.Roomcharge = (from m in tempHAccountsModels select m.Ff).FirstOrDefault();
            }
            else
            {
                tempModel.Roomcharge = 0;
            }

            if (tempHAccountsModels.Count != 0)
            {
                // Other is the first row's Zxf minus its Ff; e.g. Zxf 500 and Ff 300 give Other
                // 200.
                tempModel.Other = (from m in tempHAccountsModels select m.Zxf).FirstOrDefault() - (from m in tempHAccountsModels select m.Ff).FirstOrDefault();
            }
            else
            {
                tempModel.Other = 0;
            }

            string _result = string.Empty;
            try
            {
                // The returned text decides every branch below; on an exception its message is
                // shown and the method returns without reaching Refresh.
                _result = ServiceConnect.HotelConnect.SaveOut(TUOrderRelaModel, TUOrderModel, _roomModel, tempModel);
            }
            catch (Exception ex)
            {
                Common.Event.CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = ex.Message });
                return;
            }
            // Any non-blank result is shown, success or not. The branches below then act only on
            // the exact texts "联房退房成功" and "退房成功"; any other text skips them and the
            // navigation reset but still reaches Refresh.
            if (!string.IsNullOrWhiteSpace(_result))
            {
                Common.Event.CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = _result });
            }
            // Joined-room success: after the room refresh and QunarCheckOut, the order's totals
            // are replaced with sums over all accounts sharing its RelaCode before printing.
            if (_result == "联房退房成功")
            {
                MessageEx.RefreshRoomStateEx(TUOrderModel.RoomCode);
                QunarCheckOut(TUOrderRelaModel, TUOrderModel);
                AccountsOrder ak = AccountsOrdersList.FirstOrDefault(o => o.OrderNo == _tempModel.OrderNo);
                if (ak != null) ak.IsOut = true;

                // Both sums use nullable decimals, so one null Zxf or Zsk makes that total null;
                // e.g. rooms with Zxf 200 and 300 give 500.
                decimal? unionZxf = 0;
                decimal? unionZsk = 0;
                ServiceConnect.HotelConnect.SelectHAccountsYuee(new THAccounts { RelaCode = _tempModel.RelaCode }).ToList().ForEach(x =>
                {
                    unionZxf = unionZxf + x.Zxf;
                    unionZsk = unionZsk + x.Zsk;
                });
                _tempModel.Zxf = unionZxf;
                _tempModel.Zsk = unionZsk;
                PrintMXZD(_tempModel);

                // Type "7" orders close CripAccountsProcessWindow; otherwise the ZwzqInterFace
                // flag of the first hotel's version type picks the advanced or the plain window.
                if (_tempModel.OrderType == "7")
                {
                    Messenger.Default.Send<NotificationMessage, CripAccountsProcessWindow>(new NotificationMessage("关闭CripAccountsProcessWindow窗口"));
                }
                else if (MELREVIO.Shared.UserCommon.StockUsers.VerifyByVersiontype(Common.User.GetUser().HHotels[0].VersionType).ZwzqInterFace)
                {
                    Messenger.Default.Send<NotificationMessage, AccountsProcessAdvancedWindow>(new NotificationMessage("关闭AccountsProcessAdvancedWindow窗口"));
                }
                else
                {
                    Messenger.Default.Send<NotificationMessage, AccountsProcessWindow>(new NotificationMessage("关闭AccountsProcessWindow窗口"));
                }
            }
            else if (_tempModel.GroupMark != "1" && _tempModel.GroupMark != "2" && _result == "退房成功" && _tempModel.OrderType != "6" && _tempModel.OrderType != "7")
            {
                // Plain success for orders outside groups 1 and 2 and not of type 6 or 7: the same
                // steps as the joined case, but the order's own totals are printed.
                MessageEx.RefreshRoomStateEx(TUOrderModel.RoomCode);
                QunarCheckOut(TUOrderRelaModel, TUOrderModel);
                AccountsOrder ak = AccountsOrdersList.FirstOrDefault(o => o.OrderNo == _tempModel.OrderNo);
                if (ak != null) ak.IsOut = true;
                PrintMXZD(_tempModel);
                if (MELREVIO.Shared.UserCommon.StockUsers.VerifyByVersiontype(Common.User.GetUser().HHotels[0].VersionType).ZwzqInterFace)
                {
                    Messenger.Default.Send<NotificationMessage, AccountsProcessAdvancedWindow>(new NotificationMessage("关闭AccountsProcessAdvancedWindow窗口"));
                }
                else
                {
                    Messenger.Default.Send<NotificationMessage, AccountsProcessWindow>(new NotificationMessage("关闭AccountsProcessWindow窗口"));
                }
            }
            else
            {
                // Here the texts are the same as in the branch above but the type is 6 or 7; these
                // orders skip QunarCheckOut and close a window matching their type.
                if (_tempModel.GroupMark != "1" && _tempModel.GroupMark != "2" && _result == "退房成功")
                {
                    if (_tempModel.OrderType == "6" || _tempModel.OrderType == "7")
                    {
                        MessageEx.RefreshRoomStateEx(TUOrderModel.RoomCode);
                        AccountsOrder ak = AccountsOrdersList.FirstOrDefault(o => o.OrderNo == _tempModel.OrderNo);
                        if (ak != null) ak.IsOut = true;
                        PrintMXZD(_tempModel);
                        if (_tempModel.OrderType == "6")
                        {
                            Messenger.Default.Send<NotificationMessage, CreditInAccountsProcessWindow>(new NotificationMessage("关闭CreditInAccountsProcessWindow窗口"));
                        }
                        if (_tempModel.OrderType == "7")
                        {
                            Messenger.Default.Send<NotificationMessage, CripAccountsProcessWindow>(new NotificationMessage("关闭CripAccountsProcessWindow窗口"));
                        }
                    }
                }
                else if (_result == "退房成功")
                {
                    // Group orders with GroupMark "1" or "2" arrive here; no window is closed in
                    // this branch.
                    MessageEx.RefreshRoomStateEx(TUOrderModel.RoomCode);
                    QunarCheckOut(TUOrderRelaModel, TUOrderModel);
                    // Only GroupMark "2" recomputes the balance and prints; GroupMark "1" is
                    // marked out without a printed bill.
                    if (_tempModel.GroupMark == "2")
                    {
                        // The team's MaleCode selects the account set, with an empty string when
                        // TeamInformation is null.
                        BalanceMode<Accounts> ComputeModel = ServiceConnect.HotelConnect.SearchHAccountsAndBalance(new THAccounts { No = _tempModel.OrderNo }, TeamInformation == null ? "" : TeamInformation.MaleCode);
                        AccountsOrders.MaleCode = TeamInformation == null ? null : TeamInformation.MaleCode;  //为了打印结账明细能显示账套名称
                        SetAccountOrderComputeData(ComputeModel, _tempModel);
                        PrintMXZD(_tempModel);
                    }
                    AccountsOrder ak = AccountsOrdersList.FirstOrDefault(o => o.OrderNo == _tempModel.OrderNo);
                    if (ak != null) ak.IsOut = true;
                }
            }

            //调用导航系统重启
            NaviGationSystem model = new NaviGationSystem();
            // The navigation settings are fetched for the hotel whatever the check-out result was.
            model.HotelCode = Common.User.GetHotel().HotelCode;
            NaviGationSystem _ModelNa = ServiceConnect.HotelConnect.GetNaviGationIsReboot(model);
            // The navigation system is reset only after a successful check-out, when it is enabled
            // for the hotel and the room's InterfaceCode equals NavigaitonByDoorlock.Active.
            // First() throws if the room number finds no room.
            if ((_result == "联房退房成功" || _result == "退房成功") && _ModelNa.IsOpen)
            {
                //调用导航系统重置房间
                string InterfaceCode = (from a in ServiceConnect.RoomConnect.SearchRRoom(new TRRoom { HotelCode = model.HotelCode, RoomNo = TUOrderModel.RoomNo }) select a).First().InterfaceCode;
                // Only rooms whose InterfaceCode matches the text of NavigaitonByDoorlock.Active
                // get the reset request.
                if (NavigaitonByDoorlock.Active.ToString().Equals(InterfaceCode))
                {
                    ServiceConnect.HotelConnect.RequestNaviGationSystem(model.HotelCode, TUOrderModel.RoomNo, "", NaviGationSystemTypeEnum.退房, "checkout");
                }
            }
          
            // Reached by every path that got a reply from SaveOut, including unrecognised result
            // texts, so the view is reloaded even when check-out did not succeed.
            Refresh(true);
        }

        #endregion
    }
}

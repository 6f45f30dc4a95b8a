/*
 * Runs the reception checkout flow and the bill printing that follows it. CheckOut checks
 * authorisation and, when HousekeepSetControl.SearchHouseSet returns true, room state. It then
 * copies each selected AccountsOrder into a TUOrder and sends the list to the hotel service
 * through one of three checkout calls, chosen by group mark. The response's result code and remark
 * text pick the follow-up: marking orders out, calling QunarCheckOut, refreshing room states,
 * printing through PrintMXZD and closing the matching window by message. CheckOutTeam checks out a
 * whole team with one request, and the print methods read the P-TFZD system constant to choose how
 * the bill is printed.
 */
using MELREVIO.Server.Models.User;
using Model.UserModels;
using GalaSoft.MvvmLight.Command;
using Common.ViewModelBase;
using GalaSoft.MvvmLight.Messaging;
using Common;
using MELREVIO.Client.Services.ServiceConnect;
using System;
using System.Collections.Generic;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using Common.Event;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Server.Models.Hotel;
using Model.HotelModels;
using Reception.AccountsProcessView;
using MELREVIO.Server.NewModel.Common;
using Model.NavigationSystem;
using MELREVIO.Server.Models.Room;
using PrintDocument.DocumentRenderer;
using PrintDocument;
using System.Linq;
using Common.Control;
using System.Threading;
using System.Windows;

namespace Reception.ViewModel
{
    /// <summary>
    /// 状态页面
    /// </summary>
    public partial class AccountsProcessVm : BaseViewModel
    {
        /// <summary>
        /// 显示状态页面
        /// </summary>
        private void CheckOut(List<AccountsOrder> obj = null)
        {
            #region 权限校验
            // When this stays true, pending authorisations are gathered and handled before
            // checkout; it only turns false for group mark "1" with more than two orders in
            // AccountsOrdersList.
            bool bl_quanxian = true;    //控制医健啊金权限弹出是否弹出相应验证
            // Passed to both GetNeedResolveAuth and HandleAuth, so those two calls use the same
            // setting.
            bool bl_isliangfangOne = false;

            // Case table for group mark "1": exactly 2 orders keeps the check and sets
            // bl_isliangfangOne; 3 or more skips the check entirely; 0 or 1 orders keeps the check
            // with the flag false.
            if (AccountsOrders.GroupMark == "1")
            {
                if (AccountsOrdersList.Count == 2)
                {
                    bl_isliangfangOne = true;
                }
                else if (AccountsOrdersList.Count > 2)
                {
                    bl_quanxian = false;
                }
            }

            if (bl_quanxian)    //控制医健啊金权限弹出是否弹出相应验证
            {
                List<Accounts> aList = GetNeedResolveAuth(bl_isliangfangOne);
                // If authorisation is refused, the view is reloaded and checkout stops before any
                // order is read.
                if (aList.Count > 0 && !HandleAuth(aList, 0, bl_isliangfangOne)) { Refresh(true); return; }
            }
            #endregion
            //获取状态项
            List<TUOrder> _succeedlist = new List<TUOrder>();
            // With no argument, only the currently selected AccountsOrders is checked out.
            if (obj == null)
            {
                obj = new List<AccountsOrder>();
                obj.Add(AccountsOrders);
            }

            string hotelCode = Common.User.GetHotel().HotelCode;
            string _tempOrderType = string.Empty, _MainMark = string.Empty;
            string _groupmark = string.Empty;
            string _RelaCode = string.Empty;
            string _RoomCodes = string.Empty;
            // Room state is checked only when SearchHouseSet returns true.
            if (HousekeepSetControl.SearchHouseSet())
            {
                foreach (AccountsOrder item in obj)
                {
                    // The scan stops at the first order whose MainMark is "1", and that order
                    // disables the whole room-state check. Otherwise the room codes are joined
                    // with commas, e.g. A and B give "A,B," and then "A,B" after trimming.
                    if (item.MainMark == "1") { _MainMark = item.MainMark; break; }
                    else
                        _RoomCodes += item.RoomCode + ",";
                }
                if (_MainMark != "1")
                {
                    // Trimming is skipped on an empty string, so Substring never gets a negative
                    // length.
                    if (!string.IsNullOrEmpty(_RoomCodes))
                        _RoomCodes = _RoomCodes.Substring(0, _RoomCodes.Length - 1);
                    var _roomlist = RoomConnect.SelectTRRoomList(_RoomCodes, hotelCode).ToList();
                    foreach (var _roomitem in _roomlist)
                    {
                        // Every listed room must be in state ROOM_CHK_OK. The first room that is
                        // not aborts the checkout, and its room number is shown in the message.
                        if (_roomitem.RoomServiceStateCode != "ROOM_CHK_OK")
                        {
                            // IsBusy is cleared before the message so the busy state does not stay
                            // on after this early exit.
                            IsBusy = false;
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = _roomitem.RoomNo + " 房间是非OK状态,不允许退房!" });
                            return;
                        }
                    }
                }

            }

            // These three values are overwritten on each pass, so the last order in obj decides
            // which checkout call and which follow-up branch run below.
            foreach (AccountsOrder item in obj)
            {
                _groupmark = item.GroupMark;
                _tempOrderType = item.OrderType;
                _RelaCode = item.RelaCode;
                // Orders with a room fee of zero or less that are not main orders require authority
                // TSQX0021; without it checkout stops.
                if (item != null && (item.Ff ?? 0) <= 0 && item.MainMark != "1")
                {
                    // If the authority check fails, the method returns before any door-lock or
                    // service call.
                    if (!User.VerifyAuthority(Constants.TSQX0021))
                    {
                        return;
                    }

                }
                // A false result for any order aborts the whole checkout before the service is
                // called, and the remaining orders are not processed.
                if (!DoorLockProcess.ClearCardBeforeCheckOut(item.RoomNo, item.CheckInTime, item.DueCheckOutTime))
                    return;
                // Only the fields copied here reach the service; a field added to AccountsOrder
                // must also be copied here to be sent.
                TUOrder uOrder = new TUOrder();
                uOrder.RelaCode = item.RelaCode;
                uOrder.OrderNo = item.OrderNo;
                uOrder.RoomNo = item.RoomNo;
                uOrder.RoomCode = item.RoomCode;
                uOrder.MemberAccNo = item.MemberAccNo;
                uOrder.Name = item.Name;
                uOrder.UnitAccNo = item.UnitAccNo;
                uOrder.CheckInTime = item.CheckInTime;
                uOrder.DueCheckOutTime = item.DueCheckOutTime;
                uOrder.Price = item.Price;
                uOrder.Remark = item.Remark;
                uOrder.StandardType = item.StandardType;
                uOrder.Standard = item.Standard;
                uOrder.MediCode = item.MediCode;
                uOrder.OrderSource = item.OrderSource;
                uOrder.OrderType = item.OrderType;
                uOrder.Cancel_Auto = item.Cancel_Auto;
                uOrder.Receptionist = item.Receptionist;
                uOrder.RoompriceSecrecy = item.RoompriceSecrecy;
                uOrder.IsMeeting = item.IsMeeting;//是否会议控制
                uOrder.RoomPriceCode = item.RoomPriceCode;
                _succeedlist.Add(uOrder);
            }
            // 调用WCF方法
            CheckOutResponse response = new CheckOutResponse();
            try
            {
                // Group mark "1" sends the whole list to OutUnionRoom, "2" sends it to OutTeam
                // with the flag false, and any other value sends only the first order to
                // OutCustomer.
                if (_groupmark == "1")
                    response = HotelConnect.OutUnionRoom(_succeedlist, hotelCode);
                else if (_groupmark == "2")
                    response = HotelConnect.OutTeam(_succeedlist, false, hotelCode);
                else
                    response = HotelConnect.OutCustomer(_succeedlist[0], hotelCode);
            }
            catch (Exception ex)
            {
                // On a service exception, busy is cleared, the error text is shown and the view
                // reloads; nothing is marked out or printed.
                IsBusy = false;
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = ex.Message });
                Refresh(true);
                return;
            }
            // Any non-blank remark is shown, including on success, because the success branches
            // below test the remark text too.
            if (!string.IsNullOrWhiteSpace(response.ResultRemark))
            {
                isFlag = false;
                IsBusy = false;
                // The calling thread waits 100 ms after busy is cleared and before the message
                // appears.
                System.Threading.Thread.Sleep(100);
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = response.ResultRemark });
            }
            TUOrderRela _orderrela = new TUOrderRela();
            _orderrela.RelaCode = _RelaCode;
            _orderrela.GroupMark = _groupmark;
            _orderrela.Hotelcode = hotelCode;
            // The four branches below are tried in order: union checkout needs remark "联房退房成功",
            // and the other three need "退房成功". A success code with any other remark runs none of
            // them.
            if (response.ResultCode == ResultCodeEnum.退房成功_完成退房 && response.ResultRemark == "联房退房成功")
            {
                List<string> _roomlist = new List<string>();
                foreach (TUOrder item in _succeedlist)
                {
                    AccountsOrder accountsOrder = new AccountsOrder();
                    _roomlist.Add(item.RoomCode);
                    // Orders are matched by OrderNo. An order missing from AccountsOrdersList is
                    // not marked, but its room is still refreshed and QunarCheckOut still runs.
                    accountsOrder = AccountsOrdersList.FirstOrDefault(o => o.OrderNo == item.OrderNo);
                    if (accountsOrder != null) accountsOrder.IsOut = true;
                    QunarCheckOut(_orderrela, item);
                }
                MessageEx.RefreshRoomStateEx(_roomlist);
                isadd = false;
                // Printing happens after room states are refreshed and before the window is
                // closed.
                PrintMXZD(_succeedlist, _groupmark, _RelaCode);

                // Order type "7" closes CripAccountsProcessWindow. Otherwise the ZwzqInterFace
                // flag of the first hotel's version type picks the advanced or the plain window.
                if (_tempOrderType == "7")
                {
                    Messenger.Default.Send<NotificationMessage, CripAccountsProcessWindow>(new NotificationMessage("关闭CripAccountsProcessWindow窗口"));//关闭窗口

                }
                else if (StockUsers.VerifyByVersiontype(((THUser)User.GetUser()).HHotels[0].VersionType).ZwzqInterFace)
                    Messenger.Default.Send<NotificationMessage, AccountsProcessAdvancedWindow>(new NotificationMessage("关闭AccountsProcessAdvancedWindow窗口"));//关闭窗口
                else
                    Messenger.Default.Send<NotificationMessage, AccountsProcessWindow>(new NotificationMessage("关闭AccountsProcessWindow窗口"));//关闭窗口
            }
            else if (_groupmark != "1" && _groupmark != "2" && response.ResultCode == ResultCodeEnum.退房成功_完成退房 && response.ResultRemark == "退房成功" && _tempOrderType != "6" && _tempOrderType != "7")
            {
                // Single-order checkout with an order type other than "6" or "7"; unlike the
                // branch for types "6" and "7", it sets isadd to true.
                List<string> _roomlist = new List<string>();
                foreach (TUOrder item in _succeedlist)
                {
                    AccountsOrder accountsOrder = new AccountsOrder();
                    _roomlist.Add(item.RoomCode);
                    accountsOrder = AccountsOrdersList.FirstOrDefault(o => o.OrderNo == item.OrderNo);
                    if (accountsOrder != null) accountsOrder.IsOut = true;
                    QunarCheckOut(_orderrela, item);
                }
                MessageEx.RefreshRoomStateEx(_roomlist);
                isadd = true;
                PrintMXZD(_succeedlist, _groupmark, _RelaCode);
                if (StockUsers.VerifyByVersiontype(((THUser)User.GetUser()).HHotels[0].VersionType).ZwzqInterFace)
                    Messenger.Default.Send<NotificationMessage, AccountsProcessAdvancedWindow>(new NotificationMessage("关闭AccountsProcessAdvancedWindow窗口"));//关闭窗口
                else
                    Messenger.Default.Send<NotificationMessage, AccountsProcessWindow>(new NotificationMessage("关闭AccountsProcessWindow窗口"));//关闭窗口
            }//团体退房打印
            else if (_groupmark != "1" && _groupmark != "2" && response.ResultCode == ResultCodeEnum.退房成功_完成退房 && response.ResultRemark == "退房成功" && (_tempOrderType == "6" || _tempOrderType == "7"))
            {
                // Order types "6" and "7" skip QunarCheckOut and close the window that belongs to
                // their own type.
                List<string> _roomlist = new List<string>();
                foreach (TUOrder item in _succeedlist)
                {
                    AccountsOrder accountsOrder = new AccountsOrder();
                    _roomlist.Add(item.RoomCode);
                    accountsOrder = AccountsOrdersList.FirstOrDefault(o => o.OrderNo == item.OrderNo);
                    if (accountsOrder != null) accountsOrder.IsOut = true;
                }
                MessageEx.RefreshRoomStateEx(_roomlist);
                isadd = false;
                PrintMXZD(_succeedlist, _groupmark, _RelaCode);

                if (_tempOrderType == "6")
                    Messenger.Default.Send<NotificationMessage, CreditInAccountsProcessWindow>(new NotificationMessage("关闭CreditInAccountsProcessWindow窗口"));//关闭窗口
                if (_tempOrderType == "7")
                    Messenger.Default.Send<NotificationMessage, CripAccountsProcessWindow>(new NotificationMessage("关闭CripAccountsProcessWindow窗口"));//关闭窗口
            }
            else if (response.ResultCode == ResultCodeEnum.退房成功_完成退房 && response.ResultRemark == "退房成功")//团体退房之后运行以下代码
            {
                // Reached by a successful "退房成功" checkout whose group mark is "1" or "2". Only
                // group mark "2" prints, and no window is closed here.
                List<string> _roomlist = new List<string>();
                foreach (TUOrder item in _succeedlist)
                {
                    AccountsOrder accountsOrder = new AccountsOrder();
                    _roomlist.Add(item.RoomCode);
                    accountsOrder = AccountsOrdersList.FirstOrDefault(o => o.OrderNo == item.OrderNo);
                    if (accountsOrder != null) accountsOrder.IsOut = true;
                    QunarCheckOut(_orderrela, item);
                }
                MessageEx.RefreshRoomStateEx(_roomlist);
                if (_groupmark == "2")
                {
                    isadd = true;
                    // MaleCode is copied from TeamInformation before printing; if TeamInformation
                    // is null, it becomes null.
                    AccountsOrders.MaleCode = TeamInformation?.MaleCode;
                    PrintMXZD(_succeedlist, _groupmark, _RelaCode);
                }
            }
            // The navigation check runs after every service response. Its IsOpen status is only
            // fetched when the result code is a successful checkout, because && short-circuits.
            NaviGationSystem navigation = new NaviGationSystem();
            string _hotelCode = Common.User.GetHotel().HotelCode;
            navigation.HotelCode = _hotelCode;
            // Room-control notification runs only after a successful checkout, and only when the
            // navigation system reports that it is open. First() throws if a room
            // number is not found.
            if (response.ResultCode == ResultCodeEnum.退房成功_完成退房 && HotelConnect.GetNaviGationIsReboot(navigation).IsOpen)
            {
                foreach (TUOrder item in _succeedlist)
                {
                    string _interfacecode = RoomConnect.SearchRRoom(new TRRoom { HotelCode = _hotelCode, RoomNo = item.RoomNo }).First().InterfaceCode;
                    // Only rooms whose interface code equals the name of
                    // NavigaitonByDoorlock.FALCON get the room-control "checkout" request.
                    if (NavigaitonByDoorlock.FALCON.ToString().Equals(_interfacecode))
                    {
                        HotelConnect.RequestNaviGationSystem(_hotelCode, item.RoomNo, string.Empty, NaviGationSystemTypeEnum.ROOMCONTROl, "checkout");
                    }
                }
            }
            // The upload depends only on the result code, so it also runs when the remark text
            // matched none of the branches above.
            if (response.ResultCode == ResultCodeEnum.退房成功_完成退房)
            {
                uploadJiangXiPublic(_succeedlist);
            }

            // Every path that reaches here reloads the view, whether checkout succeeded or failed.
            Refresh(true);
        }

        /// <summary>
        /// 仅供打印的用
        /// </summary>
        private bool PrintCustom(string relaCode, string OrderNo)
        {
            // Returns true only when a bill was actually sent to print. The print methods check
            // this to decide whether to fall back to PrintHZZD.
            bool _result = false;

            // Only the "PrintHKS" format prints here; any other customedPrintFormat returns false
            // immediately.
            if (customedPrintFormat.Equals("PrintHKS"))
            {
                // The format argument is an empty string here, while the other detail-bill
                // requests pass customedPrintFormat.
                DetailBillPrintModelS detailBillPrintModelS = HotelConnect.GetBillDetailsDataSourceByFJ(relaCode, ((THUser)User.GetUser()).HotelCode, "MXZD", OrderNo, 0, false, "");
                // Printing needs CanPrint equal to 1 and at least one bill line; otherwise the
                // result stays false.
                if (detailBillPrintModelS.CanPrint == 1 && detailBillPrintModelS.BillInfoList.Count() > 0)
                {
                    // Dispatcher.Invoke runs the print on the application's UI thread and blocks
                    // until it returns.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        CommonPrintNew.Print(detailBillPrintModelS, new DetailBillRendererNew());
                    }));
                    _result = true;
                }
            }

            return _result;
        }

        /// <summary>
        /// 打印明细账单
        /// </summary>
        /// <param name="tuorder"></param>
        /// <param name="groupMark"></param>
        /// <param name="relaCode"></param>
        private void PrintMXZD(List<TUOrder> tuorder, string groupMark, string relaCode)
        {

            // The first value of system constant P-TFZD selects the print mode: "0" or "1" try the
            // custom print and then fall back to PrintHZZD with 1 or 2, and "2" prints a detail
            // bill. Any other value prints nothing.
            string _setvalue = HotelConnect.SearchHSysConstant(new THSysConstant() { Code = "P-TFZD", IsLink = 0 }).FirstOrDefault().FirstValue;
            // Group mark "2" prints one bill per order in the list; all other group marks print
            // only for the first order.
            if (groupMark == "2" && !"1".Equals(groupMark))
            {
                foreach (var tuo in tuorder)
                {
                    if (_setvalue == "0")
                    {
                        // A successful custom print replaces the standard bill for this order, and
                        // the loop moves on to the next team order.
                        if (PrintCustom(relaCode, tuo.OrderNo)) continue;
                        PrintHZZD(1, relaCode, tuo.OrderNo);
                    }
                    else if (_setvalue == "1")
                    {
                        if (PrintCustom(relaCode, tuo.OrderNo)) continue;
                        PrintHZZD(2, relaCode, tuo.OrderNo);
                    }
                    else if (_setvalue == "2")// 退房分单
                    {
                        #region 打印退房分单账单
                        DetailBillPrintModelS detailBillPrintModelS = HotelConnect.GetBillDetailsDataSourceByFJ(relaCode, ((THUser)User.GetUser()).HotelCode, "MXZD", tuo.OrderNo, 0, false, customedPrintFormat);
                        // In the team loop, a detail bill is printed only when CanPrint is 1 and
                        // it has lines; empty results are skipped.
                        if (detailBillPrintModelS.CanPrint == 1 && detailBillPrintModelS.BillInfoList.Count() > 0)
                        {
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                CommonPrintNew.Print(detailBillPrintModelS, new DetailBillRendererNew());
                            }));
                        }
                        #endregion
                    }
                }

            }
            else
            {
                if (_setvalue == "0")
                {
                    // Here a successful custom print ends the method, since only tuorder[0] is
                    // printed.
                    if (PrintCustom(relaCode, tuorder[0].OrderNo)) return;

                    PrintHZZD(1, relaCode, tuorder[0].OrderNo);
                }
                else if (_setvalue == "1")
                {
                    if (PrintCustom(relaCode, tuorder[0].OrderNo)) return;
                    PrintHZZD(2, relaCode, tuorder[0].OrderNo);
                }
                else if (_setvalue == "2")
                {
                    #region 打印退房分单账单
                    // The non-team detail bill is printed without checking CanPrint or line count.
                    DetailBillPrintModelS detailBillPrintModelS = HotelConnect.GetBillDetailsDataSourceByFJ(relaCode, ((THUser)User.GetUser()).HotelCode, "MXZD", tuorder[0].OrderNo, 0, false, customedPrintFormat);
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        CommonPrintNew.Print(detailBillPrintModelS, new DetailBillRendererNew());
                    }));
                    #endregion
                }
            }
        }

        /// <summary>
        /// Overload for a single AccountsOrder. It uses the same P-TFZD modes but takes its
        /// relation code, order number and group mark from the order itself.
        /// </summary>
        private void PrintMXZD(AccountsOrder ao)
        {

            string _setvalue = HotelConnect.SearchHSysConstant(new THSysConstant() { Code = "P-TFZD", IsLink = 0 }).FirstOrDefault().FirstValue;
            // For group mark "2", mode "2" requests bill type "TEAMZHZD" and checks CanPrint and
            // line count; every other case requests "MXZD".
            if (ao.GroupMark == "2" && !"1".Equals(ao.GroupMark))
            {
                if (_setvalue == "0")
                {
                    if (PrintCustom(ao.RelaCode, ao.OrderNo)) return;

                    PrintHZZD(1, ao.RelaCode, ao.OrderNo);
                }
                else if (_setvalue == "1")
                {
                    if (PrintCustom(ao.RelaCode, ao.OrderNo)) return;

                    PrintHZZD(2, ao.RelaCode, ao.OrderNo);
                }

                else if (_setvalue == "2")
                {
                    #region 打印退房分单账单
                    DetailBillPrintModelS detailBillPrintModelS = HotelConnect.GetBillDetailsDataSourceByFJ(ao.RelaCode, ((THUser)User.GetUser()).HotelCode, "TEAMZHZD", ao.OrderNo, 0, false, customedPrintFormat);
                    if (detailBillPrintModelS.CanPrint == 1 && detailBillPrintModelS.BillInfoList.Count() > 0)
                    {
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            CommonPrintNew.Print(detailBillPrintModelS, new DetailBillRendererNew());
                        }));
                    }
                    #endregion
                }
            }
            else
            {
                if (_setvalue == "0")
                {
                    if (PrintCustom(ao.RelaCode, ao.OrderNo)) return;

                    PrintHZZD(1, ao.RelaCode, ao.OrderNo);
                }
                else if (_setvalue == "1")
                {
                    if (PrintCustom(ao.RelaCode, ao.OrderNo)) return;

                    PrintHZZD(2, ao.RelaCode, ao.OrderNo);
                }
                else if (_setvalue == "2")
                {
                    #region 打印退房分单账单
                    DetailBillPrintModelS detailBillPrintModelS = HotelConnect.GetBillDetailsDataSourceByFJ(ao.RelaCode, ((THUser)User.GetUser()).HotelCode, "MXZD", ao.OrderNo, 0, false, customedPrintFormat);
                    // As in the list overload, this non-team detail bill is printed without
                    // checking CanPrint or line count.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        CommonPrintNew.Print(detailBillPrintModelS, new DetailBillRendererNew());
                    }));
                    #endregion
                }
            }
        }

        /// <summary>
        /// Prints a bill for a team order regardless of its group mark. In mode "2" it requests
        /// bill type "TEAMMXZD".
        /// </summary>
        private void PrintTeamMXZD(AccountsOrder ao)
        {
            string _setvalue = HotelConnect.SearchHSysConstant(new THSysConstant() { Code = "P-TFZD", IsLink = 0 }).FirstOrDefault().FirstValue;
            if (_setvalue == "0")
            {
                if (PrintCustom(ao.RelaCode, ao.OrderNo)) return;

                PrintHZZD(1, ao.RelaCode, ao.OrderNo);
            }
            else if (_setvalue == "1")
            {
                if (PrintCustom(ao.RelaCode, ao.OrderNo)) return;

                PrintHZZD(2, ao.RelaCode, ao.OrderNo);
            }
            else if (_setvalue == "2")
            {
                #region 打印退房分单账单
                // This team detail bill is printed without checking CanPrint or line count.
                DetailBillPrintModelS detailBillPrintModelS = HotelConnect.GetBillDetailsDataSourceByFJ(ao.RelaCode, ((THUser)User.GetUser()).HotelCode, "TEAMMXZD", ao.OrderNo, 0, false, customedPrintFormat);
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    CommonPrintNew.Print(detailBillPrintModelS, new DetailBillRendererNew());
                }));
                #endregion
            }
        }

        private void QunarCheckOut(TUOrderRela uOrderRela, TUOrder order)
        {
            // Only orders whose OrderSource is "4" are passed to the service; all others return at
            // once.
            if (order.OrderSource != "4")
            {
                return;
            }
            // The service result is compared but not acted on, so a failure here does not change
            // the checkout outcome.
            if (HotelConnect.QunarCheckOut(uOrderRela, order) == Constants.SUCCESS) { };
            return;
        }

        /// <summary>
        /// 显示团体的状态页面
        /// </summary>
        private void CheckOutTeam()
        {
            // Authorisation uses mode 1 and a false flag, unlike the individual checkout, and a
            // refusal reloads the view and stops.
            List<Accounts> aList = GetNeedResolveAuth(false);
            if (aList.Count > 0 && !HandleAuth(aList, 1, false)) { Refresh(true); return; }
            List<TUOrder> _succeedlist = new List<TUOrder>();
            // The team request carries only RelaCode and GroupMark from the current
            // AccountsOrders; no per-room fields are filled.
            TUOrder theOrder = new TUOrder();
            theOrder.RelaCode = AccountsOrders.RelaCode;
            theOrder.GroupMark = AccountsOrders.GroupMark;
            _succeedlist.Add(theOrder);
            // 调用WCF方法
            CheckOutResponse response = new CheckOutResponse();
            // Passing true to OutTeam distinguishes this call from the false passed during
            // individual checkout.
            response = HotelConnect.OutTeam(_succeedlist, true, Common.User.GetHotel().HotelCode);
            // 弹出弹窗
            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = response.ResultRemark });
            // Success is judged only by the remark text "退团成功". The remark is shown whatever it
            // is.
            if (response.ResultRemark.Equals("退团成功"))
            {
                // The bill is printed before the window is closed. The window is chosen by the
                // same ZwzqInterFace flag as in CheckOut.
                PrintTeamMXZD(AccountsOrders);//打印已经结账账单

                if (StockUsers.VerifyByVersiontype(((THUser)User.GetUser()).HHotels[0].VersionType).ZwzqInterFace)
                    Messenger.Default.Send<NotificationMessage, AccountsProcessAdvancedWindow>(new NotificationMessage("关闭AccountsProcessAdvancedWindow窗口"));//关闭窗口
                else
                    Messenger.Default.Send<NotificationMessage, AccountsProcessWindow>(new NotificationMessage("关闭AccountsProcessWindow窗口"));//关闭窗口
            }
            //数据加载
            Refresh(true);


        }
    }
}

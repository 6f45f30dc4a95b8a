/*
 * Decides how the selected account record is checked out and, for credit-stay orders, settles the
 * stay before checkout. SaveOut branches on GroupMark, the record's Name, the row count, the
 * balance Ye and OrderType. It then opens a batch selection dialog or runs a team checkout, a
 * direct CheckOut, HandleTKSK, or the credit-stay or flash-stay path. All paths read the partial
 * class's shared AccountsOrders, AccountsOrdersList and ThAccountsList state. GetNeedResolveAuth
 * supplies outstanding pre-authorisation deposits to the selection dialog. VerifyBeforeCheckOut
 * gates SetAliCreditCheckin, which settles remotely, posts a collection entry and reloads the
 * balance before calling CheckOut.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Common.Event;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.MemberManagement;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using log4net;
using Model.HotelModels;
using Model.UserModels;
using Reception.AccountsProcessView;
using Common;
using Common.Control;
using System.Windows;
using MELREVIO.Server.Models.Member;

namespace Reception.ViewModel
{
    public partial class AccountsProcessVm : BaseViewModel
    {
        /// <summary>
        /// Returns false only when the room-management lock blocks checkout or a team batch fails
        /// the zero-room-fee authority check. Every other branch returns true, even those that only
        /// show a message.
        /// </summary>
        public bool SaveOut()
        {

            // The lock check runs only for records with an order number. Any order for this hotel
            // and number whose RoomManageState is "1" refuses checkout before any branch is taken.
            if (AccountsOrders.OrderNo != null)
            {
                if (ServiceConnect.UserConnect.SearchUOrder(new TUOrder()
                { Hotelcode = AccountsOrders.Hotelcode, RoomManageState = "1", OrderNo = AccountsOrders.OrderNo }).Count > 0)
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "房管未解除,不允许退房" });
                    return false;
                }
            }
            // GroupMark "1" is handled per order. "2" is a team. Any other value falls through to
            // plain single-order checkout.
            if (AccountsOrders.GroupMark == "1")
            {
                // For the "all orders" record, the operator picks rooms in a dialog. It receives
                // the outstanding pre-authorisations and the rows whose business type contains
                // YW-SR-FF.
                if (AccountsOrders.Name == "全部订单")
                {
                    var needResolveAuth = GetNeedResolveAuth();
                    // The dialog is told it can resolve pre-authorisations only when at least one
                    // has a positive remaining amount.
                    bool canResolveMember = needResolveAuth.Count > 0;
                    var yjDataList = ThAccountsList.Where(c => c.BusinessType.Contains("YW-SR-FF")).ToList();
                    CheckOutChooseWindow window = new CheckOutChooseWindow(AccountsOrders, needResolveAuth, canResolveMember, yjDataList);
                    window.ShowDialog();
                    OnBatchCheckClick(window.ResultList);
                    // Example: an account list of 4 rows and 3 selected results means every
                    // companion room is checked out, so the flash-stay main order is settled.
                    if (AccountsOrders.OrderType == "7")
                    {
                        //判断闪住陪客的房间是否已全部退房
                        //window.ResultList.Count是陪客的退房数量
                        //AccountsOrdersList.Count是主单和陪客的数量，因为AccountsOrdersList是全账务(点击的订单号下所有的房间都会显示(不管主单还是陪客的))
                        if ((AccountsOrdersList.Count - 1) == window.ResultList.Count)
                        {
                            SetFlashCheckin();
                        }
                    }
                }
                else
                {
                    //如果此账务下 只有2行(一笔当日结算)
                    if (AccountsOrdersList.Count == 2)
                    {
                        if (AccountsOrders.Cancel_Auto == "yes")
                        {
                            // The first row of the two-row list is adjusted before the flash-stay
                            // or HandleTKSK path runs.
                            AccountsOrder ao = AccountsOrdersList[0];
                            ao.Ye = ao.Ye + removeMoney;/*退房会自动核销加上金额*/
                        }
                        if (AccountsOrders.Ye == Decimal.Zero && AccountsOrders.OrderType == "7")
                        {
                            if (AccountsOrders.Ff <= Decimal.Zero && AccountsOrders.OrderType == "7")
                            {
                                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs
                                {
                                    Message = "闪住订单不能零房费退房。"
                                });
                            }

                        }

                        // With exactly two rows, a flash-stay order (type 7) goes to flash
                        // settlement. Any other type goes to HandleTKSK.
                        if (AccountsOrders.OrderType == "7")
                        {

                            SetFlashCheckin();
                        }
                        else
                        {
                            HandleTKSK();
                        }
                    }
                    else
                    {
                        // More than two rows goes straight to the normal checkout.
                        CheckOut(null);
                    }
                }
            }
            else if (AccountsOrders.GroupMark == "2")
            {
                // The team master account with only its two rows is checked out as a whole team
                // when Ye is zero. Otherwise it goes to HandleTKSK.
                if (AccountsOrders.Name == "团队总账务")
                {
                    if (AccountsOrdersList.Count == 2)
                    {
                        if (AccountsOrders.Ye == Decimal.Zero)
                            CheckOutTeam();
                        else
                            HandleTKSK();
                    }
                    else
                    {
                        // No deposit list is passed for teams. The dialog gets only the
                        // pre-authorisations.
                        var needResolveAuth = GetNeedResolveAuth();
                        bool canResolveMember = needResolveAuth.Count > 0;
                        CheckOutChooseWindow window = new CheckOutChooseWindow(AccountsOrders, needResolveAuth, canResolveMember, null);
                        window.ShowDialog();
                        if (window.ResultList.Count > 0)
                        {
                            foreach (var item in window.ResultList)
                            {
                                // Any selected room with a null or zero room fee needs authority
                                // TSQX0021. One refusal aborts the whole batch before
                                // OnBatchCheckClick runs.
                                if (item.Ff == Decimal.Zero || item.Ff == null)
                                {
                                    if (!User.VerifyAuthority(Constants.TSQX0021))
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                        OnBatchCheckClick(window.ResultList);
                        // The account grid is reloaded for the selected item after the batch so it
                        // shows the new state.
                        LoadingAccounts(selectedItemDg, null);
                    }

                }
                else
                {
                    // A single team member record checks out directly only at zero balance.
                    // Otherwise it goes to HandleTKSK.
                    if (AccountsOrders.Ye == Decimal.Zero)
                        CheckOut(null);
                    else
                        HandleTKSK();
                }
            }
            else
            {
                //订单退房
                ObservableCollection<TUOrder> OrderList = ServiceConnect.UserConnect.SearchUOrder(new TUOrder
                {
                    OrderNo = AccountsOrders.OrderNo
                });

                // At zero balance, credit-stay (6) and flash-stay (7) orders still need a positive
                // room fee Ff to check out. Other types check out after the optional Ali step
                // below.
                if (AccountsOrders.Ye == Decimal.Zero)
                {
                    if (AccountsOrders.OrderType == "6" || AccountsOrders.OrderType == "7")
                    {

                        if (AccountsOrders.Ff <= Decimal.Zero)
                        {
                            if (AccountsOrders.OrderType == "6")
                            {
                                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs
                                {
                                    Message = "信用住订单不能零房费退房。"
                                });
                            }
                            if (AccountsOrders.OrderType == "7")
                            {
                                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs
                                {
                                    Message = "闪住订单不能零房费退房。"
                                });
                            }

                        }
                        else
                        {
                            CheckOut(null);
                        }
                    }
                    else
                    {
                        // When Ali account rows exist for this order, SetAliZiZhiJi runs on the
                        // fetched orders before checkout.
                        if (SearchHAccountsForListByAli().Count > 0)
                        {
                            SetAliZiZhiJi(OrderList);
                        }
                        CheckOut(null);
                    }
                }
                else
                {
                    // With a non-zero balance, the credit-stay and flash-stay types settle through
                    // their own paths. These check out only after settlement. All other types go
                    // to HandleTKSK.
                    if (AccountsOrders.OrderType == "6" || AccountsOrders.OrderType == "7")
                    {
                        if (AccountsOrders.OrderType == "6")
                        {
                            SetAliCreditCheckin(OrderList);
                        }
                        if (AccountsOrders.OrderType == "7")
                        {
                            SetFlashCheckin();
                        }
                    }
                    else
                    {
                        HandleTKSK();
                    }

                    
                }
            }
            return true;
        }

        /// <summary>
        /// 获取需要被解决的权限表
        /// </summary>
        /// <returns></returns>
        private List<Accounts> GetNeedResolveAuth(bool isLian = false)
        {
            // Only deposit pre-authorisation rows of the Ali or WeChat type are considered. Each
            // root row is netted against its child rows.
            List<Accounts> needResolveAuth = new List<Accounts>();
            var checkoutList = new ObservableCollection<Accounts>();
            // When isLian is true, the rows come from the alliance accounts computed for the
            // record's RelaCode. Otherwise the loaded ThAccountsList is used.
            if (isLian)
            {
                THAccounts Thaccounts = new THAccounts();
                Thaccounts.RelaCode = AccountsOrders.RelaCode;
                checkoutList = ComputeAllianceAccAndStat(Thaccounts).List; ;
            }
            else
            {
                checkoutList = ThAccountsList;
            }
            foreach (var item in checkoutList.Where(x => x.BusinessType == "YW-JS-YJ-AliYSQ" || x.BusinessType == "YW-JS-YJ-WxYSQ").ToList())
            {
                // A row without RichId is a root. Its children are rows whose RichId is its Id and
                // whose business type matches.
                if (!item.RichId.HasValue)
                {
                    // Example: a root of 500 with a child of -200 nets to 300 and is kept. A child
                    // of -500 nets to 0, so the row is dropped. Null amounts count as 0.
                    decimal money = (item.Money ?? 0) + checkoutList.Where(x => x.RichId == item.Id && x.BusinessType == item.BusinessType).ToList().Sum(y => y.Money ?? 0);
                    if (money > 0)
                    {
                        // A copy carries the net amount so the loaded row keeps its own Money.
                        Accounts need = item.Copy();
                        need.Money = money;
                        needResolveAuth.Add(need);
                    }


                }
            }
            return needResolveAuth;
        }
        /// <summary>
        /// 退房前的验证
        /// </summary>
        /// <returns></returns>
        private bool VerifyBeforeCheckOut()
        {
            // The room-state rule applies only when the housekeeping setting is on. Checkout then
            // requires the room's service state to be ROOM_CHK_OK.
            if (HousekeepSetControl.SearchHouseSet())
            {
                var roomDataList = ServiceConnect.RoomConnect.SearchRRooms(new TRRoom { HotelCode = AccountsOrders.Hotelcode, RoomCode = AccountsOrders.RoomCode });
                if (roomDataList.Count > 0 &&
                    roomDataList.FirstOrDefault().RoomServiceStateCode != "ROOM_CHK_OK")
                {
                    // IsBusy is cleared and the message is raised through the application
                    // dispatcher, so this check also works when called off the UI thread.
                    IsBusy = false;
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs
                        {
                            Message = roomDataList.FirstOrDefault().RoomNo + " 房间是非OK状态,不允许退房!"
                        });
                    }));
                    return false;
                }
            }

            // A non-main record with a null, zero or negative room fee needs authority TSQX0021 to
            // continue.
            if (AccountsOrders != null &&
                (AccountsOrders.Ff ?? 0) <= Decimal.Zero && AccountsOrders.MainMark != "1"
)
            {
                if (!User.VerifyAuthority(Constants.TSQX0021))
                {
                    return false;
                }
            }


            //判断是否需要退门卡以及自动退开门密码
            if (!DoorLockProcess.ClearCardBeforeCheckOut(AccountsOrders.RoomNo, AccountsOrders.CheckInTime, AccountsOrders.DueCheckOutTime))
                return false;
            // Passing all three checks, including the door-card clearing, lets the caller proceed.
            return true;
        }

        /// <summary>
        /// 设置信用住
        /// </summary>
        /// <returns></returns>
        private void SetAliCreditCheckin(ObservableCollection<TUOrder> OrderList)
        {
            // Amounts sent to the settlement service are scaled by 100. The logged and posted
            // amounts divide by 100.00m to return to the original units.
            int rt = 100; //rt是倍数
            //退房之前先进行验证
            if (!VerifyBeforeCheckOut())
                return;
            // When FaceMoney is positive and differs from Zsk, no settlement is attempted. The
            // balance is reloaded and the collection window is shown instead.
            if (AccountsOrders.FaceMoney > decimal.Zero && AccountsOrders.FaceMoney != AccountsOrders.Zsk)
            {
                THAccounts temp = new THAccounts();
                if (!string.IsNullOrWhiteSpace(AccountsOrders.OrderNo))
                {
                    temp.No = AccountsOrders.OrderNo;
                }
                if (!string.IsNullOrWhiteSpace(AccountsOrders.RelaCode))
                {
                    temp.RelaCode = AccountsOrders.RelaCode;
                }
                var bal = ServiceConnect.HotelConnect.SearchHAccountsAndBalance(temp);
                SetAccountOrderComputeData(bal, AccountsOrders);
                // 显示收款窗口
                ShowCollectionWindow(AccountsOrders);
            }
            else if (AccountsOrders.Ff > decimal.Zero)
            {
                decimal ScMomey = 0;
                // The room part is capped at the order's total room price. Example: Ff 350 and
                // OrderAllRoomPrice 300 give 30000.
                if ((AccountsOrders.Ff ?? 0) <= (AccountsOrders.OrderAllRoomPrice ?? 0))
                {
                    ScMomey = (AccountsOrders.Ff ?? 0) * rt;
                }
                else
                {
                    ScMomey = (AccountsOrders.OrderAllRoomPrice ?? 0) * rt;
                }

                decimal TxMomey = 0;
                // The consumption part is Sp plus Thirdxf, which counts as 0 if either is null,
                // capped at Guarantee. Example: a sum of 50 with Guarantee 80 gives 5000, so
                // 350.00 is posted.
                if ((AccountsOrders.Sp + AccountsOrders.Thirdxf ?? 0) <= (AccountsOrders.Guarantee ?? 0))
                {
                    TxMomey = ((AccountsOrders.Sp + AccountsOrders.Thirdxf) ?? 0) * rt;
                }
                else
                {
                    TxMomey = (AccountsOrders.Guarantee ?? 0) * rt;
                }

                // If no order was found for the number, nothing is settled and checkout does not
                // proceed.
                if (OrderList.Count > 0)
                {
                    string result = ServiceConnect.HotelConnect.CreditCheckInSettle(
                            new TUOrder
                            {
                                OrderNo = OrderList.First().OrderNo,
                                RoomNo = OrderList.First().RoomNo,
                                OrderSource = OrderList.First().OrderSource,
                                OrderType = OrderList.First().OrderType,
                                ThirdOrderNo = OrderList.First().ThirdOrderNo
                            }, ScMomey, TxMomey);
                    try
                    {
                        string s = "信用住结账成功";
                        // A failed settlement is logged and shown, and checkout stops here. No
                        // collection entry is posted for money that was not collected.
                        if (result != Constants.SUCCESS)
                        {
                            s = "信用住结账失败";
                            // The failure log records the unscaled total, the room and the order
                            // under business type Y5-0.
                            TUCheckInLog uUCheckInLog = new TUCheckInLog();
                            uUCheckInLog.HotelCode = AccountsOrders.Hotelcode;
                            uUCheckInLog.Ip = User.GetUser().Ip;
                            uUCheckInLog.Name = User.GetUser().Name;

                            uUCheckInLog.RoomNo = AccountsOrders.RoomNo;
                            uUCheckInLog.OrderNo = AccountsOrders.OrderNo;
                            uUCheckInLog.Price = (ScMomey + TxMomey) / 100.00m;
                            uUCheckInLog.BusinessType = "Y5-0";
                            uUCheckInLog.BusinessDetail = "退房日志(信用住订单结账失败/结账时间：" + DateTime.Now + "/房间号:" + uUCheckInLog.RoomNo +
                                                          "/金额：" + uUCheckInLog.Price + ")";
                            uUCheckInLog.Bigbusinesstype = "Y5";
                            uUCheckInLog.CreateTime = DateTime.Now;
                            ServiceConnect.UserConnect.SaveUCheckInLog(uUCheckInLog);
                            CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs
                            { Message = s });
                            return;
                        }
                        // The settled total is posted as an AliCreditIn collection. It is filed
                        // under the order number, or under RelaCode when there is no order number.
                        result = ServiceConnect.HotelConnect.CollectionHAccounts(
                            new THAccounts
                                {
                                    No = AccountsOrders.OrderNo ?? AccountsOrders.RelaCode,
                                    Name = AccountsOrders.Name,
                                    RoomCode = AccountsOrders.RoomCode,
                                    RoomNo = AccountsOrders.RoomNo,
                                    BusinessType = "YW-JS-SK-AliCreditIn",
                                    BusinessDetail = "信用住结账",
                                    Money = (ScMomey + TxMomey) / 100.00m,
                                    CustomAccNo = AccountsOrders.MemberAccNo,
                                    Num = 1,
                                    ClassNo = AccountsOrders.InClassNo,
                                    ArchivesNo = AccountsOrders.ArchivesNo,
                                    Creater = User.GetUser().UserId,
                                    Remark = s,
                                    PaymentMethod = "ZFFS-AliCreditIn"

                                }, new TUMember() { AccNo = AccountsOrders.MemberAccNo }, out id);
                        if (result.Equals(Constants.SUCCESS))
                        {
                            // After posting, the query uses both the order number and RelaCode
                            // when present. This lets the refreshed balance include the new
                            // collection before CheckOut runs.
                            THAccounts temp = new THAccounts();
                            if (!string.IsNullOrWhiteSpace(AccountsOrders.OrderNo))
                            {
                                temp.No = AccountsOrders.OrderNo;
                            }
                            if (!string.IsNullOrWhiteSpace(AccountsOrders.RelaCode))
                            {
                                temp.RelaCode = AccountsOrders.RelaCode;
                            }
                            var bal = ServiceConnect.HotelConnect.SearchHAccountsAndBalance(temp);
                            Refresh(true);
                            SetAccountOrderComputeData(bal, AccountsOrders);
                            CheckOut(null);
                        }
                        else
                        {
                            CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs
                            { Message = result });
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions from posting or reloading are logged and shown, and checkout
                        // is not performed.
                        log.Error(ex.Message, ex);
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs
                        {
                            Message = ex.Message
                        });
                    }
                }

            }
            else
            {
                // A credit-stay order with no positive room fee and no outstanding face amount
                // cannot be settled, so only the message is shown.
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs
                {
                    Message = "信用住订单不能零房费退房。"
                });
            }
        }

    }
}

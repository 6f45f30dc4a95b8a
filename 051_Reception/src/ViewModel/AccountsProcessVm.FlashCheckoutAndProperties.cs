/*
 * Runs the flash-stay checkout for the current accounts order, builds the account lines printed at
 * checkout, and holds the bindable state of the checkout screen. SetFlashCheckin gathers the
 * orders linked to reCode. If FaceMoney is positive it opens the collection window. Otherwise, if
 * Ff is positive, it sends the orders to the flash-checkout service, logs the result, writes a
 * receipt line and then calls CheckOut. GetPrintAccountsList chooses lines by group mark, main
 * mark and relation state, then adds the lines of invoiced sibling orders. Most properties store a
 * backing field and raise PropertyChanged; the AccountsOrders setter also resets the transfer
 * panels and check flags.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Windows.Media.Imaging;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Collections.Concurrent;
using Microsoft.Practices.Prism.Commands;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Server.Models.Hotel;

using MELREVIO.Server.Models.User;
using Reception.AccountsProcessView;
using Common;
using Model;
using Model.UserModels;
using Model.HotelModels;
using Common.ViewModelBase;
using Common.Event;
using MELREVIO.Client.Services;
using Reception;

namespace Reception.ViewModel
{
    /// <summary>
    /// 结账主页面ViewModel
    /// </summary>
    public partial class AccountsProcessVm : BaseViewModel
    {
        #region Property
        #region 闪住
        /// <summary>
        /// 闪住结账
        /// </summary>
        void SetFlashCheckin()
        {
            // Scales amounts to hundredths for FlashAmont; the cap branch below uses the literal
            // 100 for the same scale, and the receipt divides by 100 to get back to whole units.
            int dollarToIntegerFactor = 100;

            // When the pre-checkout check fails the method stops before any lookup, service call
            // or log entry.
            if (!VerifyBeforeCheckOut())
            {
                return;
            }

            // Each relation record under reCode names one order; the loop turns each into one
            // TUOrder in temp, in the order the relation records come back.
            var urlist = ServiceConnect.UserConnect.SearchUOrderRela(new TUOrderRela() { RelaCode = reCode });
            ObservableCollection<TUOrder> temp = new ObservableCollection<TUOrder>();
            ObservableCollection<TUOrder> hoders = new ObservableCollection<TUOrder>();
            foreach (var ur in urlist)
            {
                // Starts as an empty order, so a number found in neither the live table nor the
                // history table still adds a blank entry and temp keeps one entry per relation
                // record.
                TUOrder os = new TUOrder();
                var oso = ServiceConnect.UserConnect.SearchUOrder(new TUOrder() { OrderNo = ur.OrderNo });

                // The history lookup uses the order number as the check-in number; when both
                // tables match, the history fields overwrite the live ones on the same object.
                var osio = ServiceConnect.UserConnect.SearchUHistoryOrder(new TUHistoryOrder() { CheckInno = ur.OrderNo }); ;
                if (oso.Count > 0)
                {
                    os = oso.First();
                    hoders.Add(os);
                }
                if (osio.Count > 0)
                {
                    var hoder = osio.First();
                    os.OrderNo = hoder.CheckInno;
                    os.RoomNo = hoder.Roomno;
                    os.OrderSource = hoder.OrderSource;
                    os.OrderType = hoder.OrderType;
                    os.ThirdOrderNo = hoder.ThirdOrderNo;
                    os.CheckInTime = hoder.CheckIntime;
                    os.DueCheckOutTime = hoder.OutTime;
                    os.Name = hoder.Name;
                }
                temp.Add(os);
            }

            #region 订单移动处理
            // There are three outcomes. A positive FaceMoney only recomputes the order and opens
            // the collection window. Otherwise a positive Ff runs the flash checkout. Otherwise
            // only a message is shown or the window is closed.
            if (AccountsOrders.FaceMoney > 0)
            {
                THAccounts aa = new THAccounts();
                if (!String.IsNullOrWhiteSpace(AccountsOrders.OrderNo))
                {
                    aa.No = AccountsOrders.OrderNo;
                }
                // When both are set the relation code wins and No is cleared, so the balance
                // covers the whole linked group instead of one order.
                if (!String.IsNullOrWhiteSpace(AccountsOrders.RelaCode))
                {
                    aa.RelaCode = AccountsOrders.RelaCode;
                    aa.No = null;
                }
                var list = ServiceConnect.HotelConnect.SearchHAccountsAndBalance(aa, "#");
                // The figures on AccountsOrders are refreshed from the fresh balance before the
                // collection window is shown for it.
                SetAccountOrderComputeData(list, AccountsOrders);
                ShowCollectionWindow(AccountsOrders);
            }
            else if (AccountsOrders.Ff > 0)
            {
                #region 闪住结账
                // Zxf is nullable; setting it to 0 keeps the sum below and the amount sent to the
                // service from being empty.
                if (AccountsOrders.Zxf == null)
                {
                    AccountsOrders.Zxf = 0;
                }
                // The casts to long drop any fractional part before the cap needAmount is formed.
                long roomAmount = (long)AccountsOrders.OrderAllRoomPrice;
                long depositAmount = (long)AccountsOrders.Guarantee;
                long needAmount = roomAmount + depositAmount;
                decimal FlashAmont = 0;
                // Worked example: with Zxf 300, Thirdxf 0, Zsk 50, room 200 and deposit 100, the
                // cap is 300. Since 250 ≤ 300, FlashAmont is 25000. With Zxf 500, the value 450
                // exceeds the cap and FlashAmont is 30000.
                if ((AccountsOrders.Zxf + AccountsOrders.Thirdxf) - AccountsOrders.Zsk <= needAmount)
                {
                    // A lifted comparison with any null operand is false and sends control to the
                    // cap branch, so .Value here always has a value.
                    FlashAmont = (((AccountsOrders.Zxf + AccountsOrders.Thirdxf) - AccountsOrders.Zsk) * dollarToIntegerFactor).Value;
                }
                else
                {
                    FlashAmont = needAmount * 100;
                }

                // If temp is empty, nothing is sent, logged or recorded and the method simply
                // ends.
                if (temp.Count > 0)
                {
                    List<TUOrder> orderList = new List<TUOrder>();
                    foreach (var o in temp)
                    {
                        // Copies only these eight fields into fresh objects, so the service gets
                        // no other data from the loaded orders.
                        TUOrder orderInfo = new TUOrder
                        {
                            OrderNo = o.OrderNo,
                            RoomNo = o.RoomNo,
                            OrderSource = o.OrderSource,
                            OrderType = o.OrderType,
                            ThirdOrderNo = o.ThirdOrderNo,
                            CheckInTime = o.CheckInTime,
                            DueCheckOutTime = o.DueCheckOutTime,
                            Name = o.Name,
                        };
                        orderList.Add(orderInfo);
                    }

                    // The service returns Constants.SUCCESS on success. Any other string is
                    // treated as a failure; it is logged and shown, and checkout stops there.
                    string result = ServiceConnect.HotelConnect.AlneRiaOrderFlashCheckOut(orderList != null ? orderList.ToArray() : null, Convert.ToDecimal(AccountsOrders.Zxf));
                    var remark = "闪住结账成功";
                    if (result != Constants.SUCCESS)
                    {

                        remark = "闪住结账失败";
                        // The failure log uses the same type codes Y5-0 and Y5 as the success log;
                        // only the detail text and the remark tell them apart.
                        TUCheckInLog log = new TUCheckInLog();
                        log.HotelCode = AccountsOrders.Hotelcode;
                        log.Ip = User.GetUser().Ip;
                        log.Name = User.GetUser().Name;
                        log.RoomNo = AccountsOrders.RoomNo;
                        log.OrderNo = AccountsOrders.OrderNo;
                        log.Price = Convert.ToDecimal(FlashAmont);
                        log.BusinessType = "Y5-0";
                        log.BusinessDetail = "退房日志(闪住住订单结账失败/结账时间：" + DateTime.Now + "/房间号:" + log.RoomNo + "/金额：" + log.Price + ")";
                        log.Bigbusinesstype = "Y5";
                        log.CreateTime = DateTime.Now;
                        ServiceConnect.UserConnect.SaveUCheckInLog(log);
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = remark });
                        // Returning here skips the receipt line and CheckOut, so a failed flash
                        // checkout writes only the log entry and the message.
                        return;
                    }
                    else
                    {
                        remark = "闪住结账成功";
                        // The success log is saved before the receipt is attempted, so it remains
                        // even if the receipt call below fails or throws.
                        TUCheckInLog log = new TUCheckInLog();
                        log.HotelCode = AccountsOrders.Hotelcode;
                        log.Ip = User.GetUser().Ip;
                        log.Name = User.GetUser().Name;
                        log.RoomNo = AccountsOrders.RoomNo;
                        log.OrderNo = AccountsOrders.OrderNo;
                        log.Price = Convert.ToDecimal(FlashAmont);
                        log.BusinessType = "Y5-0";
                        log.BusinessDetail = "退房日志(闪住住订单结账成功/结账时间：" + DateTime.Now + "/房间号:" + log.RoomNo + "/金额：" + log.Price + ")";
                        log.Bigbusinesstype = "Y5";
                        log.CreateTime = DateTime.Now;
                        ServiceConnect.UserConnect.SaveUCheckInLog(log);
                    }
                    #region 插入记录收款内容
                    //报表离财务确认合并后，退房的时候也要插入一笔收款内容信息
                    THAccounts accounts = new THAccounts
                    {
                        No = AccountsOrders.OrderNo ?? AccountsOrders.RelaCode,
                        Name = AccountsOrders.Name,
                        RoomCode = AccountsOrders.RoomCode,
                        RoomNo = AccountsOrders.RoomNo,
                        BusinessType = "YW-JS-SK-CripIn",
                        BusinessDetail = "携程闪住结账已付金额:房费" + roomAmount + "押金金额:" + (depositAmount / 100),
                        Money = Convert.ToDecimal(FlashAmont / 100),
                        CustomAccNo = AccountsOrders.MemberAccNo,
                        Num = 1,
                        ClassNo = AccountsOrders.InClassNo,
                        ArchivesNo = AccountsOrders.ArchivesNo,
                        Creater = User.GetUser().UserId,
                        Remark = remark,
                        PaymentMethod = "ZFFS-CripIn"
                    };
                    // The receipt line is written only after the service reported success. The
                    // remark set above records that the flash checkout succeeded.
                    try
                    {
                        // The receipt's No is OrderNo, or RelaCode when OrderNo is null. Its money
                        // is FlashAmont back in whole units, e.g. 25000 gives 250. The new
                        // record's id comes back through the out field.
                        var Column = ServiceConnect.HotelConnect.CollectionHAccounts(accounts, new TUMember() { AccNo = AccountsOrders.MemberAccNo }, out id);
                        if (Column.Equals(Constants.SUCCESS))                    //如果首添加数据成功
                        {

                            // Unlike the earlier lookup, setting RelaCode here does not clear No,
                            // so both filters may be sent together.
                            THAccounts acc = new THAccounts();
                            if (!String.IsNullOrWhiteSpace(AccountsOrders.OrderNo))
                            {
                                acc.No = AccountsOrders.OrderNo;
                            }
                            if (!String.IsNullOrWhiteSpace(AccountsOrders.RelaCode))
                            {
                                acc.RelaCode = AccountsOrders.RelaCode;
                            }
                            var list = ServiceConnect.HotelConnect.SearchHAccountsAndBalance(acc, "#");
                            // CheckOut runs only after the receipt succeeded, the view was
                            // refreshed and the order figures were recomputed from the new
                            // balance.
                            Refresh(true);
                            SetAccountOrderComputeData(list, AccountsOrders);
                            CheckOut(null);
                        }
                        else
                        {
                            // Any other result string from the receipt call is shown as is; the
                            // flash checkout has already been logged as a success, but CheckOut is
                            // not called.
                            CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = Column });
                        }
                    }
                    catch (Exception ce)
                    {
                        // Here log is the class logger; the check-in log records above are locals
                        // scoped to their own branches.
                        log.Error(ce.Message, ce);
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = ce.Message });
                    }
                    #endregion
                }
                #endregion
            }
            else
            {
                // Reached when neither FaceMoney nor Ff is positive. A single order gets a message
                // that a flash-stay order cannot check out with zero room fee. Any other count
                // closes the flash checkout window through the messenger.
                if (temp.Count() == 1)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "闪住订单不能零房费退房。" });
                }
                else
                {
                    Messenger.Default.Send<NotificationMessage, CripAccountsProcessWindow>(new NotificationMessage("关闭CripAccountsProcessWindow窗口"));
                }
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// Returns the lines to print for one order. The base list depends on GroupMark and, for
        /// team members, on the team's public payment mode and the relation state. Lines of
        /// invoiced orders under the same relation code are added next, and two transfer types are
        /// removed last.
        /// </summary>
        public List<Accounts> GetPrintAccountsList(AccountsOrder accountsOrder)
        {
            // The order's relation record: its InState selects the team member branch, and its
            // RelaCode finds the sibling orders at the end.
            TUOrderRela relaOrder = ServiceConnect.UserConnect.SearchUOrderRela(new TUOrderRela { OrderNo = accountsOrder.OrderNo }).FirstOrDefault();
            List<Accounts> retAccountsList = new List<Accounts>();
            if (accountsOrder.GroupMark == "2")
            {
                #region 团队打印账单
                // Resolves the team's public payment mode name: team by RelaCode, then its
                // MaleCode, then that model's Name. Both First calls need the lookup to return a
                // row.
                string pulbicway = ServiceConnect.UserConnect.SearchUMaleModel(new TUMaleModel()
                {
                    Code = ServiceConnect.UserConnect.SearchUTeam(new TUTeam()
                    {
                        RelaCode = accountsOrder.RelaCode
                    }).First().MaleCode
                }).First().Name;
                // Team master account: starts from lines whose CustomAccNo and NoforTeam are the
                // team code, then adds member lines according to the payment mode.
                if (accountsOrder.MainMark == "1")
                {
                    retAccountsList = ServiceConnect.HotelConnect.SearchHAccountsAndBalance(new THAccounts { CustomAccNo = accountsOrder.RelaCode, NoforTeam = accountsOrder.RelaCode }, "#").List.ToList();
                    var ordlist = ServiceConnect.UserConnect.SearchUOrder(new TUOrder { RelaCode = accountsOrder.RelaCode });
                    if (ordlist.Count > 0)
                    {
                        #region 打印的团队账单明细 根据公付方式的不同显示不同
                        ordlist.ToList().ForEach(item =>
                        {
                            // "仅房费" (room fee only) adds each member's YW-SR-FF room-fee lines;
                            // "房费+消费" (room fee plus spending) adds all of a member's lines. Any
                            // other mode adds none.
                            if ("仅房费".Equals(pulbicway))
                            {
                                retAccountsList.AddRange(ServiceConnect.HotelConnect.SearchHAccountsAndBalance(new THAccounts { No = item.OrderNo }, "#").List.Where(cc => cc.BusinessType.Contains("YW-SR-FF")).ToList());
                            }
                            else if ("房费+消费".Equals(pulbicway))
                            {
                                retAccountsList.AddRange(ServiceConnect.HotelConnect.SearchHAccountsAndBalance(new THAccounts { No = item.OrderNo }, "#").List.ToList());
                            }
                        });
                        #endregion
                    }
                }
                else if (relaOrder.InState == "4")
                {
                    //团队付款方成员结账退房打印账单，显示该成员的消费账单与附属成员的账单
                    retAccountsList = ServiceConnect.HotelConnect.SearchHAccountsAndBalance(new THAccounts { No = accountsOrder.OrderNo }, "#").List.Where(cc => cc.CustomAccNo != accountsOrder.RelaCode).ToList();
                }
                else if (relaOrder.InState == "3")
                {
                    #region 根据公付方式的不同显示不同 团队附属房价方账单打印内容
                    // InState 3 member: drops what the team pays, meaning room-fee lines under
                    // room-fee-only, or room-fee and YW-SR-SP lines under room-fee-plus-spending.
                    // Any other mode or InState leaves the base list empty before the sibling
                    // lines are added.
                    if ("仅房费".Equals(pulbicway))
                    {
                        var ThAccountsToDb = ServiceConnect.HotelConnect.SearchHAccountsAndBalance(new THAccounts { No = accountsOrder.OrderNo }, "#").List;
                        retAccountsList = ThAccountsToDb.Where(cc => !cc.BusinessType.Contains("YW-SR-FF")).ToList();
                    }
                    else if ("房费+消费".Equals(pulbicway))
                    {
                        var ThAccountsToDb = ServiceConnect.HotelConnect.SearchHAccountsAndBalance(new THAccounts { No = accountsOrder.OrderNo }, "#").List;
                        retAccountsList = ThAccountsToDb.Where(cc => !cc.BusinessType.Contains("YW-SR-FF") && !cc.BusinessType.Contains("YW-SR-SP")).ToList();
                    }
                    #endregion
                }
                #endregion
            }
            else if (accountsOrder.GroupMark == "1")
            {
                // GroupMark 1 prints the user's current selection without a query; ToList copies
                // it, so the appends below leave SelectedAccountsItems unchanged.
                retAccountsList = SelectedAccountsItems.ToList();
            }
            else                        //散客付款方附属消费转移
            {
                // Any group mark other than 1 or 2 prints every line of this order.
                retAccountsList = ServiceConnect.HotelConnect.SearchHAccountsAndBalance(new THAccounts { No = accountsOrder.OrderNo }, "#").List.ToList();
            }
            // Every order under the same relation code whose InvoicState is 2 adds all of its
            // lines.
            var orderList = ServiceConnect.UserConnect.SearchUOrderRela(new TUOrderRela { RelaCode = relaOrder.RelaCode });
            orderList.Where(cc => cc.InvoicState == "2").ToList().ForEach(item =>
            {
                retAccountsList.AddRange(ServiceConnect.HotelConnect.SearchHAccountsAndBalance(new THAccounts { No = item.OrderNo }, "#").List.ToList());
            });
            // YW-JS-GZ-GFC and YW-JS-GZ-GFR lines are filtered out last, whichever branch or
            // append brought them in.
            return retAccountsList.Where(x => x.BusinessType != "YW-JS-GZ-GFC").Where(y => y.BusinessType != "YW-JS-GZ-GFR").ToList();
        }

        /// <summary>
        /// The setter stores the value and raises PropertyChanged with the property's name; the
        /// properties below follow this pattern unless noted.
        /// </summary>
        public TeamInfo TeamInformation
        {
            get { return _TeamInfo; }
            set
            {
                _TeamInfo = value;
                RaisePropertyChanged("TeamInformation");
            }
        }
        public string TeamFlag
        {
            get { return _TeamFlag; }
            set
            {
                _TeamFlag = value;
                RaisePropertyChanged("TeamFlag");
            }
        }
        /// <summary>
        /// 是否表扎默认
        /// </summary>
        public bool IsVisibleofIsMalePay
        {
            get { return _IsVisibleofIsMalePay; }
            set
            {
                _IsVisibleofIsMalePay = value;
                RaisePropertyChanged("IsVisibleofIsMalePay");
            }
        }

        public string BusyContent
        {
            get { return _BusyContent; }
            set
            {
                _BusyContent = value;

                RaisePropertyChanged("BusyContent");
            }
        }

        public bool IsBusy
        {
            get { return _IsBusy; }
            set
            {
                _IsBusy = value;

                RaisePropertyChanged("IsBusy");
            }
        }

        public ObservableCollection<AccountsOrder> AccountsOrdersList
        {
            get
            {
                // Created on first read, so reading never returns null; assigning null makes the
                // next read create a fresh empty collection.
                return _accountsOrdersList ?? (_accountsOrdersList = new ObservableCollection<AccountsOrder>());
            }
            set
            {
                _accountsOrdersList = value;
                RaisePropertyChanged("AccountsOrdersList");
            }
        }

        public AccountsOrder AccountsOrders
        {
            get
            {
                // As with the lists, a null value here is replaced by a new AccountsOrder on the
                // next read.
                return _accountsOrders ?? (_accountsOrders = new AccountsOrder());
            }
            set
            {
                _accountsOrders = value;
                // The checks read through the getter, so assigning null tests a new, empty
                // AccountsOrder instead of throwing.
                if (AccountsOrders.Name == "全部订单")
                {
                    // "全部订单" (all orders): clears the selection, shows all three panels and checks
                    // options one and two.
                    SelectedAccountsItems.Clear();
                    IsAll = Visibility.Visible;
                    IsRoom = Visibility.Visible;
                    IsTeamAcc = Visibility.Visible;
                    is_check_one = true;
                    is_check_two = true;
                    is_check_five = false;
                    is_check_four = false;
                    is_check_three = false;
                }
                else if (AccountsOrders.GroupMark == "2" && AccountsOrders.MainMark == "1")
                {
                    //团队总账
                    //全单转移
                    SelectedAccountsItems.Clear();

                    // Team master account: only the team panel is shown, and options one and three
                    // are checked.
                    IsTeamAcc = Visibility.Visible;
                    IsAll = Visibility.Collapsed;
                    IsRoom = Visibility.Collapsed;
                    //单房转移
                    is_check_one = true;
                    is_check_two = false;
                    is_check_five = false;
                    is_check_four = false;
                    is_check_three = true;
                }
                else if (AccountsOrders.GroupMark == "2" && AccountsOrders.MainMark != "1")
                {
                    //这是团队的附属房间
                    SelectedAccountsItems.Clear();
                    // Team member room: only the room panel is shown and option five is checked.
                    // An order matching no branch keeps the previous panels, flags and selection.
                    IsRoom = Visibility.Visible;
                    IsTeamAcc = Visibility.Collapsed;
                    is_check_five = true;
                    IsAll = Visibility.Collapsed;
                    //单房转移
                    is_check_four = false;
                    is_check_one = false;
                    is_check_three = false;
                    is_check_two = false;
                }
                // Raised after the panel and check flags are set, so bindings that react to the
                // new order see its panels already chosen.
                RaisePropertyChanged("AccountsOrders");
            }
        }

        /// <summary>
        /// 全选状态（总账-全部（转账订单））
        /// </summary>
        public bool? IsAllChecked
        {
            get { return _IsAllChecked; }
            set
            {
                _IsAllChecked = value;
                RaisePropertyChanged("IsAllChecked");
            }
        }

        /// <summary>
        /// 订单列表
        /// </summary>
        public ObservableCollection<TUOrder> TuOrdersList
        {
            get
            {
                return _tuOrdersList ?? (_tuOrdersList = new ObservableCollection<TUOrder>());
            }
            set
            {
                _tuOrdersList = value;
                RaisePropertyChanged("TuOrdersList");
            }
        }

        public ObservableCollection<Accounts> OriThAccountsList
        {
            get
            {
                return _orithAccounts ?? (_orithAccounts = new ObservableCollection<Accounts>());
            }
            set
            {
                _orithAccounts = value;
                RaisePropertyChanged("OriThAccountsList");
            }
        }

        public ObservableCollection<Accounts> ThAccountsList
        {
            get
            {
                return _thAccounts ?? (_thAccounts = new ObservableCollection<Accounts>());
            }
            set
            {
                _thAccounts = value;
                RaisePropertyChanged("ThAccountsList");
            }
        }

        /// <summary>
        /// 帐目选择
        /// </summary>
        public Accounts SelectAccounts
        {
            get { return _selectAccounts; }
            set
            {
                _selectAccounts = value;
                RaisePropertyChanged("SelectAccounts");
            }
        }

        public ObservableCollection<Accounts> SelectedAccountsItems
        {
            // Unlike the lists around it, this has no lazy default and stays null until assigned.
            get { return _SelectedAccountsItems; }
            set
            {
                _SelectedAccountsItems = value;
                RaisePropertyChanged("SelectedAccountsItems");
            }
        }

        public ObservableCollection<Accounts> ThAccountsYe
        {
            get
            {
                return _thAccountsYe ?? (_thAccountsYe = new ObservableCollection<Accounts>());
            }
            set
            {
                _thAccountsYe = value;
                RaisePropertyChanged("ThAccountsYe");
            }
        }
        /// <summary>
        /// 拿到客人的房费上限的Model
        /// </summary>
        public RoomMaxStateModel MaxStateModel
        {
            get
            {
                return _maxstatemodel;
            }
            set
            {
                _maxstatemodel = value;
                RaisePropertyChanged("MaxStateModel");
            }
        }
        /// <summary>
        /// 判断是否为团队结账 是显示
        /// </summary>
        public Visibility IsTeam
        {
            get
            {
                // For a team order (GroupMark 2) the getter sets Visible; otherwise it returns the
                // last stored value. This change raises no notification.
                if (AccountsOrders.GroupMark == "2")
                {
                    _isTeam = Visibility.Visible;
                }

                return _isTeam;
            }
            set
            {
                _isTeam = value;
                RaisePropertyChanged("IsTeam");
            }
        }

        /// <summary>
        /// 用来存放新增帐目的实体
        /// </summary>
        public THAccounts AddHAccounts
        {
            get
            {
                return _addHAccounts ?? (_addHAccounts = new THAccounts());
            }
            set
            {
                _addHAccounts = value;
                RaisePropertyChanged("AddHAccounts");
            }
        }

        public BitmapImage GuestImage
        {
            get
            {
                return guestImage;
            }
            set
            {
                guestImage = value;
                RaisePropertyChanged("GuestImage");
            }
        }


        public string RoomPriceTip
        {
            get
            {
                return _RoomPriceTip;
            }
            set
            {
                _RoomPriceTip = value;
                RaisePropertyChanged("RoomPriceTip");
            }
        }

        /// <summary>
        /// 预授权是否显示
        /// </summary>
        public Visibility YsqVisibility
        {
            get
            {
                return _YsqVisibility;
            }
            set
            {
                _YsqVisibility = value;
                RaisePropertyChanged("YsqVisibility");
            }
        }
        /// <summary>
        /// 是否显示公司担保
        /// </summary>
        public Visibility GfeVisibility
        {
            get
            {
                return _GfeVisibility;
            }
            set
            {
                _GfeVisibility = value;
                RaisePropertyChanged("GfeVisibility");
            }
        }


        public Visibility CSListVis
        {
            get
            {
                return _CSListVis;
            }
            set
            {
                _CSListVis = value;
                RaisePropertyChanged("CSListVis");
            }
        }

        #endregion

        #region Command
        /// <summary>
        /// 账目转移
        /// </summary>
        public DelegateCommand MoveAccounts { get { return new DelegateCommand(ExecMoveCommand, CanMoveCommand); } }
        #endregion
    }
}

/*
 * Settles an order's balance by charging it to a hotel room's account or a team's account, either
 * as a plain collection entry or as a full checkout. The constructor takes the accounts set and
 * the order's dish, surcharge and operation lists. The room is found from typed text or a
 * door-lock card read, and the team comes from a picker dialog. Both commands run CheckData first,
 * then turn the current state into ledger entries through BuildAccounts. The collection path saves
 * only those entries, while the checkout path saves them together with the order. Results are
 * shown in notification boxes, and on success a Messenger string asks the view to close.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Timers;
using System.Windows;
using System.Windows.Input;
using ALMERO.Common;
using ALMERO.FrontManage.ChildView;
using ALMERO.FrontManage.Model;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.Hotel;
using ALMERO.SvcModel.Member;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.CommonWindows.InterfaceFile;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.User;
using MELREVIO.Shared.BaseModel;
using RelayCommand = MELREVIO.Shared.BaseModel.RelayCommand;

namespace ALMERO.FrontManage.ViewModel
{
    /// <summary>
    /// View model behind the charge-to-room dialog; all bound properties raise change notifications
    /// by name so the view refreshes on each assignment.
    /// </summary>
    public class GuaRoomVM : BaseViewModel
    {

        public delegate void RefreshDeleagte();

        /// <summary>
        /// Set by the owner; CheckOutMethod invokes it only when the server reports that the
        /// accounts are unbalanced, so the owner can reload its figures.
        /// </summary>
        public RefreshDeleagte RefreshHandle;

        //房卡控制器的卡读取器
        private Timer _roomReaderTimer;

        /// <summary>
        /// 登录达到的最大抹零额度
        /// </summary>
        public int limits;

        /// <summary>
        /// Cached command backing fields; the public getters create each one lazily on first access
        /// and reuse it afterwards.
        /// </summary>
        private RelayCommand _selectRoomCommand;
        private RelayCommand _ClearComm;
        public RelayCommand _CollectionComm;
        public RelayCommand _CheckOutComm;

        //房间验证
        private bool _roomChecked;

        //团队验证
        private bool _teamChecked;

        //是否读房卡
        private bool _isReadCardEnabled;
        private string _SelectText;
        private string _SelectTeamText;
        private bool _MLCheck;
        /// <summary>
        /// Amounts are held as nullable integers in hundredths of the currency unit, which is why
        /// CheckData divides ActualReceipt by 100 before comparing it with a balance.
        /// </summary>
        private int? _removeOddment;
        private int? _receivable;
        private int? _actualReceipt;
        private string _remark;
        /// <summary>
        /// Lazily replaced by an empty set in the property getter, so reads through
        /// OrderAccountsInfo never return null.
        /// </summary>
        private OrderAccountsSet _orderAccountsInfo;
        private string detailInfo;

        /// <summary>
        /// Passed through unchanged to SaveCheckOut; this view model never reads or edits them.
        /// </summary>
        private List<YUOrderDishes> OrderDishes = new List<YUOrderDishes>();
        private List<OrderSurcharge> OrderSurcharge = new List<OrderSurcharge>();
        private List<YUOperation> Operation = new List<YUOperation>();
        /// <summary>
        /// Starts as an empty model so that checks on Order.RoomNo work before any room has been
        /// looked up.
        /// </summary>
        private OrderModel _Order = new OrderModel();
        private TUTeam _Team = new TUTeam();

        /// <summary>
        /// The constructor captures the caller's lists and accounts set, then prefills the form so
        /// the whole balance is proposed as the received amount.
        /// </summary>
        public GuaRoomVM(OrderAccountsSet accountSet,List<YUOrderDishes> OrderDishesList,List<OrderSurcharge> OrderSurchargeList,List<YUOperation> OperationList)
        {
            OrderAccountsInfo = accountSet;
            OrderDishes = OrderDishesList;
            OrderSurcharge = OrderSurchargeList;
            Operation = OperationList;

            // Room charging is the default mode; team charging must be switched on by the view.
            RoomChecked = true;
            // Receivable takes the order's remaining balance, and ActualReceipt copies it, so an
            // unchanged form passes the equality test in CheckOutMethod.
            Receivable = OrderAccountsInfo.Ye;
            ActualReceipt = Receivable;
            GetMLLimits();

            // When the room-locker setting is "1", the manual read button stays disabled while a
            // timed read runs; ReadCard enables it again after a successful read.
            if (PrintSetConfig.GetIsRoomLocker() == "1")
            {
                IsReadCardEnabled = false;
                AutoReadCard();
            }
        }

        /// <summary>
        /// Queries the login records for the current user id and stores the allowed rounding-off
        /// amount in limits.
        /// </summary>
        private void GetMLLimits()
        {
            ObservableCollection<UserLoginModel> list = ServiceConnect.UserConnect.SearchLoginUserForList(new UserLoginModel()
            {
                UserId = User.GetUser().UserId
            });
            // This takes the first record for the current user. Without one, or without a
            // MaxMaleAmount, the limit is 0 and no rounding-off is allowed.
            limits = list?.FirstOrDefault()?.MaxMaleAmount ?? 0;
        }

        #region 房间卡

        /// <summary>
        /// 自动读取
        /// </summary>
        public void AutoReadCard()
        {
            // Each call creates a new timer; StopTimer disposes the old one only if it is still
            // enabled.
            this._roomReaderTimer = new Timer();

            this._roomReaderTimer.Interval = 2000;

            // System.Timers.Timer raises Elapsed on a pool thread, so ReadCard is marshalled to
            // the UI thread, where it sets bound properties and may show boxes.
            this._roomReaderTimer.Elapsed += (s, r) =>
            {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    ReadCard();
                });
            };

            this._roomReaderTimer.Start();
        }

        /// <summary>
        /// 読取房卡
        /// </summary>
        public void ReadCard()
        {
            try
            {
                DoorLock door = new DoorLock();

                // The timer is stopped before the result is checked, so the automatic read makes
                // one attempt, about two seconds after start, whether or not a card is present.
                StopTimer();

                // If the lock device reports no result, nothing changes and no warning is shown.
                if (door.Result)
                {
                    // The card text is placed in SelectText and resolved by the same lookup that
                    // handles a typed room number.
                    SelectText = door.ReadCard();

                    GetRoomInfo();

                    IsReadCardEnabled = true;
                }
            }
            catch (Exception ex)
            {
                // Ensures the polling timer cannot fire again after a failed read; the exception
                // is then rethrown to the caller.
                StopTimer();
                throw;
            }
        }

        public void StopTimer()
        {
            // The Enabled check makes repeated calls harmless: after the first stop, Enabled is
            // false and the block is skipped.
            if ((this._roomReaderTimer != null) && this._roomReaderTimer.Enabled)
            {
                this._roomReaderTimer.Stop();

                this._roomReaderTimer.Enabled = false;

                this._roomReaderTimer.Dispose();
            }
        }
        #endregion

        #region 获取房间信息
        /// <summary>
        /// Resolves SelectText into Order by searching orders whose Name matches the text within
        /// the user's hotel. It then refreshes the balance, fills Remark and, when a guest archive
        /// exists, fills DetailInfo.
        /// </summary>
        private void GetRoomInfo()
        {
            //自动读取,处理房卡信息
            if (!string.IsNullOrWhiteSpace(SelectText))
            {
                ObservableCollection<OrderModel> list = ServiceConnect.HotelConnect.SearchOrderList(new OrderModel()
                {
                    Name = SelectText,
                    HotelCode = User.GetUser().HotelCode
                }, null).List;

                // When there are several matches, the first is used; when there are none, Order is
                // left unchanged and only a warning is shown.
                if (list.Any())
                {
                    Order = list.First();
                    // Replaces the typed or card text with the matched room number, so the field
                    // shows the canonical room.
                    SelectText = Order.RoomNo;
                    // The live order state overrides the balance from the search result; if no
                    // state is returned, the searched balance is kept.
                    var guestModel = GetRoomState(this.Order);
                    if(guestModel!=null)
                    {
                        Order.Ye = guestModel.Ye;
                    }
                    // Example: order A1, guest Li, room 808 with balance 120 gives
                    // "A1|Li|808|余额:120", which BuildAccounts later copies into the main entry's
                    // Remark.
                    Remark = string.Format("{0}|{1}|{2}|余额:{3}", Order.OrderNo, Order.Name, Order.RoomNo, Order.Ye);
                    if (!string.IsNullOrEmpty(Order.ArchivesNo))
                    {
                        GuestModel guest = ServiceConnect.HotelConnect.SearchGuest(new GuestModel()
                        {
                            ArchivesNo = Order.ArchivesNo
                        });
                        if (guest != null)
                        {
                            DetailInfo = guest.Name + "|手机号:" + guest.Mobile + "|身份证:" + guest.CertNo;
                        }
                    }
                }
                else
                {
                    NotificationShow.ShowWarningBox("房号无效！");
                }

            }
            else
            {
                NotificationShow.ShowWarningBox("房号为空！");
            }
        }
        #endregion
        #region 验证
        /// <summary>
        /// Runs checks in a fixed order and stops at the first failure with a warning; it returns
        /// false when validation fails and true when it passes. The final room-balance check can
        /// instead return the user's answer to a confirmation box.
        /// </summary>
        private bool CheckData()
        {
            // A null or zero receivable fails first, before any account checks.
            if (Receivable == 0 || Receivable == null)
            {
                NotificationShow.ShowWarningBox("应收为0！");
                return false;
            }
            else
            {
                if (RoomChecked)
                {
                    // A room typed by hand but not yet looked up is resolved here. If the lookup
                    // finds no room, the check fails after the "invalid" warning.
                    if (!string.IsNullOrWhiteSpace(SelectText) && string.IsNullOrWhiteSpace(Order.RoomNo))
                    {
                        GetRoomInfo();
                        if (string.IsNullOrWhiteSpace(Order.RoomNo))
                        {
                            return false;
                        }
                    }
                    else if (string.IsNullOrWhiteSpace(Order.RoomNo))
                    {
                        NotificationShow.ShowWarningBox("请选择房间挂账信息！");
                        return false;
                    }
                }
                if (TeamChecked)
                {
                    if (string.IsNullOrWhiteSpace(Team.TeamName))
                    {
                        NotificationShow.ShowWarningBox("请选择团队挂账信息！");
                        return false;
                    }
                }
                // Null ActualReceipt also fails here, which lets the later .Value access and the
                // division run without a null value.
                if (ActualReceipt <= 0 || ActualReceipt == null)
                {
                    NotificationShow.ShowWarningBox("请收款！");
                    return false;
                }
                if (MLCheck)
                {
                    // Only an exact zero fails; a null RemoveOddment passes this check, and
                    // BuildAccounts then adds no rounding entry.
                    if (RemoveOddment == 0)
                    {
                        NotificationShow.ShowWarningBox("该用户最大抹零额度不足！");
                        return false;
                    }
                }
                if (RoomChecked)
                {
                    var guestModel = GetRoomState(this.Order);
                    if (guestModel != null)
                    {
                        // Converts hundredths to whole units before comparing. Example:
                        // ActualReceipt 15000 is 150.00, against a room balance of 120, so the
                        // user is asked to confirm.
                        if (ActualReceipt.Value / 100.0m > guestModel.Ye)
                        {
                            // The dialog's answer becomes the validation result, so confirming
                            // allows the charge despite the shortfall.
                            return UMessageBox.Show("提示", guestModel.RoomNo + "房间剩余金额" + guestModel.Ye + "元，余额不足，确认是否挂账？").Value;
                        }
                    }
                }
            }
            return true;
        }
        #endregion
        #region 账务记录
        /// <summary>
        /// Builds one or two entries for the order's batch: an optional rounding-off entry first,
        /// then the main charge entry for ActualReceipt, tagged with either the room or the team.
        /// </summary>
        private List<YUAccounts> BuildAccounts()
        {
            string Remark1 = Constants.JS_GZ_FF;
            string Remark2 = Constants.ZFFS_GFF;
            string Remark3 = "";
            // If both modes are checked, the room takes precedence here and again when the account
            // fields are set below.
            if (RoomChecked)
            {
                Remark3 = "挂房账(" + Order.RoomNo + "/" + Order.Name + ")";
            }
            else if (TeamChecked)
            {
                Remark3 = "挂团队账(" + Team.TeamName + ")";
            }
            List<YUAccounts> list = new List<YUAccounts>();

            // Null and zero both fail this comparison, so a rounding entry is added only for a
            // positive amount. Example: RemoveOddment 50 yields an extra 50 entry.
            if (RemoveOddment > 0)
            {
                YUAccounts accountsSetML = new YUAccounts()
                {
                    OrderNo = OrderAccountsInfo.UOrder.OrderNo,
                    BusinessType = Constants.JS_SK_ML,
                    BusinessDetail = "抹零",
                    PaymentMethod = Constants.ZFFS_ML,
                    Money = RemoveOddment,
                    AccAttr = 1,
                    CheckoutState = 1,
                    Creater = User.GetUser().UserId,
                    SiteCode = User.GetSiteCode().SiteCode,
                    HotelCode = User.GetUser().HotelCode,
                    BatchNumber = OrderAccountsInfo.UOrder.BatchNumber
                };
                list.Add(accountsSetML);
            }
            YUAccounts accounts = new YUAccounts()
            {
                OrderNo = OrderAccountsInfo.UOrder.OrderNo,
                BusinessType = Remark1,
                BusinessDetail = Remark3,
                PaymentMethod = Remark2,
                Money = ActualReceipt,
                AccAttr = 1,
                CheckoutState = 1,
                Remark = Remark,
                Creater = User.GetUser().UserId,
                SiteCode = User.GetSiteCode().SiteCode,
                HotelCode = User.GetUser().HotelCode,
                BatchNumber = OrderAccountsInfo.UOrder.BatchNumber
            };
            // Room mode links the entry to the looked-up order; team mode stores the team id and
            // relation code in the same account fields instead.
            if (RoomChecked)
            {
                accounts.RoomAccountId = Order.Id;
                accounts.RoomAccountOrderno = Order.OrderNo;
                accounts.RoomAccountRoomno = Order.RoomNo;
                accounts.RoomHost = Order.Name;
            }
            else if (TeamChecked)
            {
                accounts.RoomAccountId = Team.Id;
                accounts.RoomAccountOrderno = Team.RelaCode;
                accounts.TeamName = Team.TeamName;
            }
            list.Add(accounts);
            return list;
        }
        #endregion

        /// <summary>
        /// Looks up the room from the current text, typically after it is typed by hand.
        /// </summary>
        public ICommand SelectRoomComm
        {
            get
            {
                return this._selectRoomCommand ??
                  (this._selectRoomCommand = new RelayCommand(param => _SelectRoomComm()));
            }
        }
        private void _SelectRoomComm()
        {
            GetRoomInfo();
        }

        /// <summary>
        /// Unlike the other commands, this getter returns a new command instance on every access.
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand<object> SelectCommand
        {
            get
            {
                return new GalaSoft.MvvmLight.Command.RelayCommand<object>(SelectMethod);
            }
        }

        /// <summary>
        /// Dispatches on a string parameter from the view; any other value does nothing.
        /// </summary>
        private void SelectMethod(object obj)
        {
            string str = obj as string;

            if (str == "readCard_gua")
            {
                ReadCard();
            }

            // Opening the team picker does not change RoomChecked or TeamChecked, so the view must
            // switch the mode itself.
            if (str == "team_gua")
            {
                //选择团队
                SelectTeam SelectTeam = new SelectTeam();

                SelectTeam.ShowDialog();

                // The team is replaced only when the dialog reports a result and has a selection;
                // cancelling keeps the previous team.
                if (SelectTeam.Result)
                {
                    if (SelectTeam._vm.SelectTeam != null)
                    {
                        Team = SelectTeam._vm.SelectTeam;
                        SelectTeamText = Team.TeamName;
                        Remark = Team.RelaCode + "|" + Team.TeamName;
                    }
                }
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        public CurrentOrderState GetRoomState(OrderModel SelectOrder)
        {
            // Queries the current state by hotel, order and room number and returns the first
            // record, or null if there are none.
            CurrentOrderState orderModel = new CurrentOrderState()
            {
                HotelCode = SelectOrder.HotelCode,
                OrderNo = SelectOrder.OrderNo,
                RoomNo = SelectOrder.RoomNo
            };
            return ServiceConnect.HotelConnect.SelectCurrentOrderState1(orderModel).FirstOrDefault();
        }

        public ICommand ClearComm
        {
            get
            {
                return this._ClearComm ??
                  (this._ClearComm = new RelayCommand(param => ClearMethod()));
            }
        }

        /// <summary>
        /// Resets only the selected room, team and their texts; amounts, mode flags and DetailInfo
        /// keep their values.
        /// </summary>
        public void ClearMethod()
        {
            Order = new OrderModel();
            Team = new TUTeam();
            SelectText = null;
            SelectTeamText = null;
            Remark = null;
        }

        public ICommand CollectionComm
        {
            get
            {
                return this._CollectionComm ??
                  (this._CollectionComm = new RelayCommand(para => CollectionMethod()));
            }
        }

        /// <summary>
        /// Posts the built entries without checking out the order; success is detected by the
        /// returned message containing "成功".
        /// </summary>
        private void CollectionMethod()
        {
            try
            {
                if (CheckData())
                {
                    string msg = ServiceConnect.FrontConnect.SaveAccounts(BuildAccounts(), true);
                    if (msg.Contains("成功"))
                    {
                        NotificationShow.ShowSuccessBox(msg);

                        // A MVVM Light Messenger string that the view listens for to close this
                        // dialog.
                        Messenger.Default.Send("CloseGuaRoom");
                    }
                    else
                    {
                        NotificationShow.ShowErrorBox(msg);
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public ICommand CheckOutComm
        {
            get
            {
                return this._CheckOutComm ??
                    (this._CheckOutComm = new RelayCommand(para => CheckOutMethod()));
            }
        }

        /// <summary>
        /// Settles the order. On top of CheckData, it requires the received amount to equal the
        /// receivable exactly before it sends the order with its dishes, entries, surcharges and
        /// operations.
        /// </summary>
        private void CheckOutMethod()
        {
            try
            {
                if (!CheckData())
                {
                    return;
                }
                // Example: receivable 10000 with 9950 received is refused here, even if a 50
                // rounding amount is also entered.
                if (ActualReceipt != Receivable)
                {
                    NotificationShow.ShowWarningBox("账务未平,不能结账！");
                    return;
                }

                var accountsList = BuildAccounts();

                YUOrder order = new YUOrder();

                // The freshly created order is discarded; the order from the accounts set is
                // updated with the checkout user, modifier, consumption and discounts.
                order = OrderAccountsInfo.UOrder;
                order.CheckoutCreater = User.GetUser().UserId;
                order.Modifier = User.GetUser().UserId;
                order.ConsumeMoney = OrderAccountsInfo.SumConsume;
                order.Discounts = OrderAccountsInfo.Discounts;

                string msg = ServiceConnect.FrontConnect.SaveCheckOut(order, OrderDishes, accountsList, OrderSurcharge, Operation, OrderAccountsInfo.SumConsume, true);
                if (msg.Contains("成功"))
                {
                    NotificationShow.ShowSuccessBox(msg);

                    // Marks the shared accounts set as checked out, so the caller can see the
                    // result after the dialog closes.
                    OrderAccountsInfo.IsCheckOut = true;

                    Messenger.Default.Send("CloseGua");
                }
                else
                {
                    // On this specific server message, the owner is asked to refresh before the
                    // error is shown.
                    if (msg.Contains("账务未平，不能结账"))
                    {
                        RefreshHandle?.Invoke();
                    }
                    NotificationShow.ShowErrorBox(msg);
                }
            }
            catch (Exception ex)
            {
                throw;
            }

        }

        /// <summary>
        /// The two mode flags are independent, and nothing in this class clears one when the other
        /// is set.
        /// </summary>
        public bool RoomChecked
        {
            get { return _roomChecked; }
            set
            {
                _roomChecked = value;
                RaisePropertyChanged("RoomChecked");
            }
        }

        public bool TeamChecked
        {
            get { return _teamChecked; }
            set
            {
                _teamChecked = value;
                RaisePropertyChanged("TeamChecked");
            }
        }
        public bool IsReadCardEnabled
        {
            get
            {
                return _isReadCardEnabled;
            }
            set
            {
                _isReadCardEnabled = value;
                RaisePropertyChanged("IsReadCardEnabled");
            }
        }

        /// <summary>
        /// Replaced by GetRoomInfo and ClearMethod; CheckData and BuildAccounts read RoomNo, Id,
        /// OrderNo and Name from it.
        /// </summary>
        public OrderModel Order
        {
            get { return _Order; }
            set
            {
                _Order = value;
                RaisePropertyChanged("Order");
            }
        }

        public TUTeam Team
        {
            get { return _Team; }
            set
            {
                _Team = value;
                RaisePropertyChanged("Team");
            }
        }
        public string SelectText
        {
            get { return _SelectText; }
            set
            {
                _SelectText = value;
                RaisePropertyChanged("SelectText");
            }
        }
        public string SelectTeamText
        {
            get { return _SelectTeamText; }
            set
            {
                _SelectTeamText = value;
                RaisePropertyChanged("SelectTeamText");
            }
        }
        public bool MLCheck
        {
            get { return _MLCheck; }
            set
            {
                _MLCheck = value;
                RaisePropertyChanged("MLCheck");
            }
        }
        /// <summary>
        /// 抹零金额
        /// </summary>
        public int? RemoveOddment
        {
            get { return _removeOddment; }
            set
            {
                _removeOddment = value;
                RaisePropertyChanged("RemoveOddment");
            }
        }
        /// <summary>
        /// 应收
        /// </summary>
        public int? Receivable
        {
            get { return _receivable; }
            set
            {
                _receivable = value;
                RaisePropertyChanged("Receivable");
            }
        }
        /// <summary>
        /// 实收
        /// </summary>
        public int? ActualReceipt
        {
            // Must equal Receivable for checkout, and is compared against the room balance after
            // division by 100.
            get { return _actualReceipt; }
            set
            {
                _actualReceipt = value;
                RaisePropertyChanged("ActualReceipt");
            }
        }

        public string Remark
        {
            get { return _remark; }
            set
            {
                _remark = value;
                RaisePropertyChanged("Remark");
            }
        }
        /// <summary>
        /// The getter never returns null. The constructor reads Ye through it, and BuildAccounts
        /// and CheckOutMethod read UOrder through it.
        /// </summary>
        public OrderAccountsSet OrderAccountsInfo
        {
            get
            {
                if (_orderAccountsInfo == null)
                {
                    _orderAccountsInfo = new OrderAccountsSet();
                }
                return _orderAccountsInfo;
            }
            set
            {
                _orderAccountsInfo = value;
                RaisePropertyChanged("OrderAccountsInfo");
            }
        }

        public string DetailInfo
        {
            get { return detailInfo; }
            set
            {
                detailInfo = value;
                RaisePropertyChanged("DetailInfo");
            }
        }
    }
}

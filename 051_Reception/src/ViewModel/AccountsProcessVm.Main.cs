// 补写：首次提交缺少 AccountsProcessVm 的主体（字段、构造函数、Refresh、QueryOrderPrice、ShowImage、HandleNM、
// OnBatchCheckClick），按调用方（本类 .2–.12 各片，AccountsProcessWindow、AccountsProcessAdvancedWindow、
// CreditInAccountsProcessWindow、CripAccountsProcessWindow，OutVm 的“账务已平”消息）写出。
// 结算单列表：单房为该订单；联房（GroupMark "1"）、团队（"2"）首行为“全部订单”（只带联房/团队一级的字段，
// 各片以 [1] 取房间明细），其后为同一 RelaCode 下在住的订单（同 CheckOutChooseViewModel 的查询），团队主单
// （MainMark "1"）名为“团队总账务”；团队信息取 TUTeam。每日房价取 THLiveOrderPrice（同 053 RoomStateViewModel）。
// 无从知道：原类的列表是否另有排序或筛选，Refresh 的参数原名与 false 时的做法（调用方只传 true：此处 true 重查列表），
// 各 Visibility 的初值（此处团队、全部、团队账为 Collapsed）。
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media.Imaging;
using Common;
using Common.Utils;
using GalaSoft.MvvmLight.Messaging;
using log4net;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel.Hotel;
using Model;
using Model.HotelModels;
using Model.UserModels;
using Constants = Common.Constants;

namespace Reception.ViewModel
{
    public partial class AccountsProcessVm
    {
        #region 字段

        private static readonly ILog log = LogManager.GetLogger(typeof(AccountsProcessVm));

        private string _BusyContent;
        private bool _IsBusy;
        private TeamInfo _TeamInfo;
        private string _TeamFlag;
        private bool _IsVisibleofIsMalePay;
        private ObservableCollection<AccountsOrder> _accountsOrdersList;
        private AccountsOrder _accountsOrders;
        private bool? _IsAllChecked;
        private ObservableCollection<TUOrder> _tuOrdersList;
        private ObservableCollection<Accounts> _orithAccounts;
        private ObservableCollection<Accounts> _thAccounts;
        private Accounts _selectAccounts;
        private ObservableCollection<Accounts> _SelectedAccountsItems = new ObservableCollection<Accounts>();
        private ObservableCollection<Accounts> _thAccountsYe;
        private RoomMaxStateModel _maxstatemodel;
        /// <summary>
        /// The team, all-orders and team-account views start Collapsed and stay hidden until
        /// something sets them.
        /// </summary>
        private Visibility _isTeam = Visibility.Collapsed;
        private THAccounts _addHAccounts;
        private BitmapImage guestImage;
        private string _RoomPriceTip;
        private Visibility _YsqVisibility;
        private Visibility _GfeVisibility;
        private Visibility _CSListVis;
        private Visibility _is_room;
        private Visibility _is_team_acc = Visibility.Collapsed;
        private Visibility _is_all = Visibility.Collapsed;
        private bool _is_check_one;
        private bool _is_check_two;
        private bool _is_check_three;
        private bool _is_check_four;
        private bool _is_check_five;
        private string _teamacc;
        private string _roomoutacc;
        private string _roominacc;
        private string _payin;
        private string _payout;
        private int _teamaccnum;
        private int _roomoutaccnum;
        private int _roominaccnum;
        private int _payoutnum;
        private int _payinnum;
        private bool _IsCheckOne;
        private bool _IsCheckTwo;
        private PageUtil _pageUtil;
        private ObservableCollection<GuestCSModel> _GuestCSList;
        private string _SKXX;
        private string _XFXX;
        private string _QTXX;
        private string _DBXX;

        /// <summary>
        /// 联房/团队标记："1" 联房，"2" 团队，其它为单房
        /// </summary>
        public string groupMark;
        /// <summary>
        /// 联房/团队关联码
        /// </summary>
        private string reCode;
        /// <summary>
        /// 当前加载账目的结算单
        /// </summary>
        private AccountsOrder selectedItemDg;
        /// <summary>
        /// 取消自动计费时移出的金额
        /// </summary>
        private decimal? removeMoney = 0m;
        /// <summary>
        /// 订单里支付宝/微信自助机收款合计
        /// </summary>
        public decimal? aliamount = 0m;
        /// <summary>
        /// 收款入账返回的账目编号
        /// </summary>
        private long? id;
        private bool isFlag;
        private bool isadd;
        /// <summary>
        /// 账务增强版：只列未冲销的账目（AccountsProcessAdvancedWindow 置 true）
        /// </summary>
        public bool isstrong;
        /// <summary>
        /// 本机定制的账单格式
        /// </summary>
        public string customedPrintFormat = LocalConfigProperties.GetLocalSettingCustomizedListType();
        /// <summary>
        /// 补打账单是否记补打标记
        /// </summary>
        public bool cusLatePrint;
        /// <summary>
        /// Starts empty. QueryOrderPrice replaces the whole collection rather than editing it.
        /// </summary>
        private ObservableCollection<DateModel> _DateList = new ObservableCollection<DateModel>();

        #endregion

        #region 构造函数

        /// <summary>
        /// 构造：加载房间所在订单（联房、团队为全部关联订单）的结算单列表
        /// </summary>
        public AccountsProcessVm(RoomMaxStateModel maxModel)
        {
            // MaxStateModel must be set before LoadAccountsOrders, which reads its order number.
            // The room's relation code seeds reCode, which is replaced only when empty.
            MaxStateModel = maxModel;
            reCode = maxModel._rela_code;
            RoomPriceTip = maxModel.RoomPriceTip;
            // Read once at construction and not re-read while the view is open.
            cusLatePrint = ServiceConnect.HotelConnect.ChkCustomizedConfig("LatePrintLog");
            // 收款/退款窗口与 OutVm 发来“账务已平”后接着退房
            Messenger.Default.Register<NotificationMessage>(this, nm => HandleNM(nm.Notification));
            // Loading runs synchronously, so the constructor returns only after the service
            // queries finish.
            LoadAccountsOrders();
        }

        #endregion

        #region 属性

        /// <summary>
        /// 当前结算单的每日房价
        /// </summary>
        public ObservableCollection<DateModel> DateList
        {
            get { return _DateList; }
            set
            {
                _DateList = value;
                RaisePropertyChanged("DateList");
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 加载结算单列表
        /// </summary>
        private void LoadAccountsOrders()
        {
            // The list is built locally and assigned once at the end, so bindings see one change
            // instead of one per row.
            var list = new ObservableCollection<AccountsOrder>();
            // The room's own order decides the mode: its GroupMark is taken, and its RelaCode
            // fills reCode only when the room model had none.
            AccountsOrder current = ServiceConnect.UserConnect.QueryUOrder(new TUOrder { OrderNo = MaxStateModel._order_no }).FirstOrDefault();
            if (current != null)
            {
                groupMark = current.GroupMark;
                if (string.IsNullOrEmpty(reCode))
                    reCode = current.RelaCode;
            }
            // Linked rooms ("1") and teams ("2") also need a relation code. Otherwise only the
            // room's own order is listed, and the list stays empty if that order was not found.
            if ((groupMark == "1" || groupMark == "2") && !string.IsNullOrEmpty(reCode))
            {
                // InState1 "3" and InState2 "#" are passed as the in-house filter. A found current
                // order that the query missed is appended, so it is never left out.
                List<AccountsOrder> orders = ServiceConnect.UserConnect.QueryUOrder(new TUOrder { RelaCode = reCode, InState1 = "3", InState2 = "#" }).ToList();
                if (current != null && orders.All(p => p.OrderNo != current.OrderNo))
                    orders.Add(current);
                // The summary row copies group name, hotel, market, order type and meeting flag
                // from the room's order. If that order is missing, it copies them from the first
                // listed order. It carries no OrderNo.
                AccountsOrder first = current ?? orders.FirstOrDefault();
                list.Add(new AccountsOrder
                {
                    Name = Constants.AllOrderName,
                    GroupMark = groupMark,
                    GroupName = first == null ? null : first.GroupName,
                    RelaCode = reCode,
                    Hotelcode = first == null ? null : first.Hotelcode,
                    MarketType = first == null ? null : first.MarketType,
                    OrderType = first == null ? null : first.OrderType,
                    IsMeeting = first == null ? null : first.IsMeeting
                });
                // For teams, the other orders follow the master rows in query order. Team
                // information is built from the same order list.
                if (groupMark == "2")
                {
                    // 团队主单在前，名为“团队总账务”
                    foreach (var master in orders.Where(p => p.MainMark == "1"))
                    {
                        master.Name = Constants.TeamAccountName;
                        list.Add(master);
                    }
                    orders.Where(p => p.MainMark != "1").ToList().ForEach(list.Add);
                    TeamInformation = GetTeamInfo(orders);
                }
                else
                {
                    orders.ForEach(list.Add);
                }
            }
            else if (current != null)
            {
                list.Add(current);
            }
            // Dispatcher.Invoke lets the list be loaded from a non-UI thread and waits until the
            // assignment has run.
            Application.Current.Dispatcher.Invoke(new Action(() => { AccountsOrdersList = list; }));
        }

        /// <summary>
        /// 团队信息
        /// </summary>
        private TeamInfo GetTeamInfo(List<AccountsOrder> orders)
        {
            // No team record for the relation code gives null TeamInformation.
            TUTeam team = ServiceConnect.UserConnect.SearchUTeam(new TUTeam { RelaCode = reCode }).FirstOrDefault();
            if (team == null)
                return null;
            // Counts come from two sources that both skip the main order. RoomCount and OutCount
            // use all order relations, including checked-out ones (InState "4"). AliveCount and
            // the market-type counts use the in-house orders loaded above. Example: 5 relations
            // with 2 checked out and 3 in house give 5, 2 and 3.
            var rooms = orders.Where(p => p.MainMark != "1").ToList();
            var rela = ServiceConnect.UserConnect.SearchUOrderRela(new TUOrderRela { RelaCode = reCode }).Where(p => p.MainMark != "1").ToList();
            return new TeamInfo
            {
                MaleCode = team.MaleCode,
                TeamName = team.TeamName,
                MalePayType = team.MaleName,
                Customer = team.Customer,
                CustomerSource = team.MarketType,
                Channel = team.Channel,
                RoomCount = rela.Count,
                AliveCount = rooms.Count,
                OutCount = rela.Count(p => p.InState == "4"),
                SingleCount = rooms.Count(p => p.MarketType == Constants.KYSK),
                MemberCount = rooms.Count(p => p.MarketType == Constants.KYHY),
                UnitCount = rooms.Count(p => p.MarketType == Constants.KYDW),
                MediaCount = rooms.Count(p => p.MarketType == Constants.KYZJ)
            };
        }

        /// <summary>
        /// 刷新：重查结算单列表，仍选中原结算单（不在了则选第一行）并重新加载账目
        /// </summary>
        /// <param name="isReload">是否重查结算单列表</param>
        public void Refresh(bool isReload)
        {
            // Name and order number are saved before reloading, because the reload replaces every
            // instance. Matching on both finds summary rows, which have no OrderNo, by name.
            string name = AccountsOrders.Name;
            string orderNo = AccountsOrders.OrderNo;
            if (isReload)
                LoadAccountsOrders();
            // If the old selection is gone, the first row is taken. An empty list returns early,
            // leaving the loaded accounts untouched.
            AccountsOrder item = AccountsOrdersList.FirstOrDefault(p => p.Name == name && p.OrderNo == orderNo)
                                 ?? AccountsOrdersList.FirstOrDefault();
            if (item == null)
                return;
            // selectedItemDg records which statement the loaded accounts belong to. The photo and
            // the accounts are then reloaded for that row.
            selectedItemDg = item;
            ShowImage(item);
            LoadingAccounts(item, null);
        }

        /// <summary>
        /// 查询当前结算单的每日房价
        /// </summary>
        private void QueryOrderPrice()
        {
            var dates = new ObservableCollection<DateModel>();
            if (!string.IsNullOrWhiteSpace(AccountsOrders.OrderNo))
            {
                // Only OrderNo goes into the criteria table. Rows without an order number skip the
                // query and get an empty price list.
                var table = new System.Collections.Hashtable();
                table.Add("OrderNo", AccountsOrders.OrderNo);
                foreach (var price in ServiceConnect.HotelConnect.QueryTHLiveOrderPrice(table))
                {
                    // A missing date becomes DateTime.MinValue instead of dropping the row.
                    dates.Add(new DateModel { Date = price.Date ?? DateTime.MinValue, NewPrice = price.Price, UserFlag = price.IsUse });
                }
            }
            DateList = dates;
        }

        /// <summary>
        /// 显示结算单主客的照片（全部订单、团队总账务不显示）
        /// </summary>
        public void ShowImage(AccountsOrder ao)
        {
            GuestImage = null;
            // The photo is cleared first, so the skipped cases never show a previous guest's
            // photo. Rows without an archive number have nothing to look up.
            if (ao == null || ao.Name == Constants.AllOrderName || ao.Name == Constants.TeamAccountName || string.IsNullOrWhiteSpace(ao.ArchivesNo))
                return;
            TUGuest guest = ServiceConnect.UserConnect.SearchUGuest(new TUGuest { ArchivesNo = ao.ArchivesNo }).FirstOrDefault();
            if (guest == null || guest.Photo == null || guest.Photo.Length == 0)
                return;
            // OnLoad decodes the bytes during EndInit, so the stream is no longer needed
            // afterwards. Freeze makes the bitmap usable from other threads.
            var bi = new BitmapImage();
            bi.BeginInit();
            bi.CacheOption = BitmapCacheOption.OnLoad;
            bi.StreamSource = new MemoryStream(guest.Photo);
            bi.EndInit();
            bi.Freeze();
            GuestImage = bi;
        }

        /// <summary>
        /// 收款、退款后的结果：“账务已平”接着退房
        /// </summary>
        private void HandleNM(string result)
        {
            // Any other text, including "账务未平", is ignored. CheckOut receives null here instead of
            // the room list that OnBatchCheckClick passes.
            if (result == "账务已平")
            {
                CheckOut(null);
            }
        }

        /// <summary>
        /// 批量退房：选中的房间一起退
        /// </summary>
        private void OnBatchCheckClick(List<CheckOutRoomModel> resultList)
        {
            // A null or empty selection does nothing. Otherwise each room's order is passed on in
            // selection order.
            if (resultList == null || resultList.Count == 0)
                return;
            CheckOut(resultList.Select(p => p.AccOrder).ToList());
        }

        public override void OnDispose()
        {
            // Removes every messenger registration of this instance, including the checkout
            // handler from the constructor, before the base cleanup runs.
            Messenger.Default.Unregister(this);
            base.OnDispose();
        }

        #endregion
    }
}

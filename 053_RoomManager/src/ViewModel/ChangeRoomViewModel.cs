/*
 * Moves a checked-in order from its current room to another room and reprices the remaining
 * nights. The constructor loads the order's nightly prices and picks two nights to show side by
 * side. ChangePrice and SetIsChangePrice build NewPriceList from standard prices, an upgrade mode
 * or a batch-edit dialog, and UpgradeRoom re-applies the chosen upgrade mode. SaveChangeRoom
 * checks room state, stock and key cards, then sends the change to the server. After a successful
 * change it posts follow-up notifications, writes a room-change log entry and prints a change
 * slip. dt1/dt2, the three price lists and the cached pricing codes are shared across these calls,
 * so StandPriceList must be loaded before any pricing method runs.
 */
using Common;
using Common.Control;
using Common.Event;
using Common.InterfaceFile.DoorLock;
using Common.ShowWindow;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.NewModel.Hotel;
using log4net;
using Microsoft.Practices.Prism.Commands;
using Model;
using Model.HotelModels;
using Model.RoomModels;
using Model.UserModels;
using PrintDocument;
using RoomManager.View;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace RoomManager.ViewModel
{
    /// <summary>
    /// View model behind the change-room dialog. The display pairs Price1/Date1 and Price2/Date2
    /// show the order's current prices for the nights dt1 and dt2. Price11/Date11 and
    /// Price12/Date12 show the new prices for the same two nights.
    /// </summary>
    public class ChangeRoomViewModel : BaseViewModel
    {
        public bool ischanageprice = false;
        /// <summary>
        /// The two nights shown in the dialog. ShowOldPrice picks them from the order's price list.
        /// Every pricing method compares them with DateTime.Now.Date to decide which nights still
        /// count as "today or later".
        /// </summary>
        DateTime? dt1, dt2;
        /// <summary>
        /// Passed to ChangeRoomNew as its last argument. Nothing in this class assigns it, so it
        /// keeps its initial value.
        /// </summary>
        decimal difmoney = 0;
        /// <summary>
        /// Set to true whenever UpgradeRoom applies one of the three upgrade modes, and reset to
        /// false when prices come from the batch-edit dialog.
        /// </summary>
        bool upgradeFlag = false;
        /// <summary>
        /// Cached customer code for the price query. GetStandPrice fills it through GetCustomCode
        /// only while it is null or empty.
        /// </summary>
        string customcode = "";
        /// <summary>
        /// Cached order price standard. It is refilled from the order only while empty, so a
        /// missing order means it is looked up again on every GetStandPrice call.
        /// </summary>
        string standcode = "";
        /// <summary>
        /// Collects "date(old-new)" fragments for the room-change log entry. Each successful save
        /// appends to it.
        /// </summary>
        List<string> logList = new List<string>();
        private log4net.ILog log = LogManager.GetLogger(typeof(ChangeRoomViewModel));
        #region 绑定属性
        string _NewRoomTypeCode;
        /// <summary>
        /// Room type of the target room. ChangePrice passes it to GetStandPrice to load that type's
        /// standard prices.
        /// </summary>
        public string NewRoomTypeCode
        {
            get
            {
                return _NewRoomTypeCode;
            }
            set
            {
                _NewRoomTypeCode = value;
                RaisePropertyChanged("NewRoomTypeCode");
            }
        }
        decimal _price;
        /// <summary>
        /// Holds the first old nightly price once the server call in SaveChangeRoom returns. That
        /// value is written to the room-change log as the old price.
        /// </summary>
        public decimal Price
        {
            get
            {
                return _price;
            }
            set
            {
                _price = value;
                RaisePropertyChanged("Price");
            }
        }
        decimal _new_price;
        /// <summary>
        /// Price sent with the change: the first entry of NewPriceList, or of OldPriceList when no
        /// new prices were built, or 0 when both are empty.
        /// </summary>
        public decimal _NewPrice
        {
            get
            {
                return _new_price;
            }
            set
            {
                _new_price = value;
                RaisePropertyChanged("_NewPrice");
            }
        }

        /// <summary>
        /// The order's nightly prices, sorted by date in the constructor. Every pricing method
        /// treats this list as the reference for what the guest pays now.
        /// </summary>
        public List<THLiveOrderPrice> OldPriceList { get; set; }
        /// <summary>
        /// Nightly prices to send with the change. SetIsChangePrice rebuilds it from OldPriceList,
        /// and UpgradeRoom then overwrites the Price and IsHandPrice of entries it reprices.
        /// </summary>
        public List<THLiveOrderPrice> NewPriceList { get; set; }
        /// <summary>
        /// Standard nightly prices for the target room type, loaded by GetStandPrice. Lookups by
        /// date here use First, so every unused night being repriced needs a matching PriceDate.
        /// </summary>
        public List<RoomPriceDailySchedule> StandPriceList { get; set; }
        /// <summary>
        /// Rows handed to the batch-edit price dialog and read back from it.
        /// SetIsChangePrice(false) copies prices from these rows into NewPriceList by date.
        /// </summary>
        public ObservableCollection<DateModel> DateModelList { get; set; }
        public decimal StandPrice { get; set; }
        /// <summary>
        /// Current-price text for dt1 and dt2, formatted "0.00". The matching date labels read
        /// "(MM-dd)", or are empty when that night is not in the order.
        /// </summary>
        public string Price1 { get; set; }
        public string Date1 { get; set; }
        public string Price2 { get; set; }
        public string Date2 { get; set; }
        string _price11;
        /// <summary>
        /// New-price text for dt1. Each pricing method sets it so the dialog can show the current
        /// and new price of the same night together.
        /// </summary>
        public string Price11
        {
            get
            {
                return _price11;
            }
            set
            {
                _price11 = value;
                RaisePropertyChanged("Price11");
            }
        }
        string _date11;
        public string Date11
        {
            get
            {
                return _date11;
            }
            set
            {
                _date11 = value;
                RaisePropertyChanged("Date11");
            }
        }
        string _price12;
        public string Price12
        {
            get
            {
                return _price12;
            }
            set
            {
                _price12 = value;
                RaisePropertyChanged("Price12");
            }
        }
        string _date12;
        public string Date12
        {
            get
            {
                return _date12;
            }
            set
            {
                _date12 = value;
                RaisePropertyChanged("Date12");
            }
        }
        string eventTitle;
        public string EventTitle
        {
            get
            {
                return eventTitle;
            }
            set
            {
                eventTitle = value;
                RaisePropertyChanged("EventTitle");
            }
        }
        string changeRemark;
        public string ChangeRemark
        {
            get
            {
                return changeRemark;
            }
            set
            {
                changeRemark = value;
                RaisePropertyChanged("ChangeRemark");
            }
        }
        RoomMaxStateModel _maxstatemodel;
        public RoomMaxStateModel _MaxStateModel
        {
            get
            {
                return _maxstatemodel;
            }
            set
            {
                _maxstatemodel = value;
                RaisePropertyChanged("_MaxStateModel");
            }
        }
        ObservableCollection<RoomInfoTemplateModel> _roominfolist;
        /// <summary>
        /// Created on first read, so RefreshSelectRoom can call Clear without a null check.
        /// </summary>
        public ObservableCollection<RoomInfoTemplateModel> _RoomInfoList
        {
            get
            {
                if (_roominfolist == null)
                {
                    _roominfolist = new ObservableCollection<RoomInfoTemplateModel>();
                }
                return _roominfolist;
            }
            set
            {
                _roominfolist = value;
                RaisePropertyChanged("RoomInfoList");
            }
        }
        string _roomno;
        public string _RoomNo
        {
            get
            {
                return _roomno;
            }
            set
            {
                _roomno = value;
                RaisePropertyChanged("_RoomNo");
            }
        }
        string _selectremark;
        public string _SelectRemark
        {
            get
            {
                return _selectremark;
            }
            set
            {
                _selectremark = value;
                RaisePropertyChanged("_SelectRemark");
            }
        }
        string _selectroomno;
        /// <summary>
        /// Room number chosen as the target. SaveChangeRoom refuses to run while it is blank, and
        /// RefreshSelectRoom uses it to look up the room's features.
        /// </summary>
        public string _SelectRoomNo
        {
            get
            {
                return _selectroomno;
            }
            set
            {
                _selectroomno = value;
                RaisePropertyChanged("_SelectRoomNo");
            }
        }
        string _headertext;
        public string _HeaderText
        {
            get
            {
                return _headertext;
            }
            set
            {
                _headertext = value;
                RaisePropertyChanged("_HeaderText");
            }
        }
        Visibility upgradeVis = Visibility.Collapsed;
        /// <summary>
        /// When Visible, the upgrade radio options apply. Both ChangePrice and SaveChangeRoom map
        /// the selected option to a mode number; otherwise the mode number is 3.
        /// </summary>
        public Visibility UpgradeVis
        {
            get
            {
                return upgradeVis;
            }
            set
            {
                upgradeVis = value;
                RaisePropertyChanged("UpgradeVis");
            }
        }
        Visibility changeVis = Visibility.Collapsed;
        public Visibility ChangeVis
        {
            get
            {
                return changeVis;
            }
            set
            {
                changeVis = value;
                RaisePropertyChanged("ChangeVis");
            }
        }
        bool upgradeAuthority;
        /// <summary>
        /// Set in the constructor from the user's role permission. SetIsChangePrice runs
        /// UpgradeRoom only when this is true and the upgrade options are visible.
        /// </summary>
        public bool UpgradeAuthority
        {
            get
            {
                return upgradeAuthority;
            }
            set
            {
                upgradeAuthority = value;
                RaisePropertyChanged("UpgradeAuthority");
            }
        }
        bool upgradeNone = true;
        /// <summary>
        /// UpgradeNone, UpgradeToday and UpgradeAll act as one choice. UpgradeRoom and the mode
        /// mapping test them in a fixed order (None, All, Today in UpgradeRoom; All, Today, None in
        /// the mapping), so only the first true one takes effect. UpgradeNone starts true.
        /// </summary>
        public bool UpgradeNone
        {
            get
            {
                return upgradeNone;
            }
            set
            {
                upgradeNone = value;
                RaisePropertyChanged("UpgradeNone");
            }
        }
        bool upgradeToday = false;
        public bool UpgradeToday
        {
            get
            {
                return upgradeToday;
            }
            set
            {
                upgradeToday = value;
                RaisePropertyChanged("UpgradeToday");
            }
        }
        bool upgradeAll = false;
        public bool UpgradeAll
        {
            get
            {
                return upgradeAll;
            }
            set
            {
                upgradeAll = value;
                RaisePropertyChanged("UpgradeAll");
            }
        }
        #endregion
        #region 执行命令
        /// <summary>
        /// Each read of the property builds a new command. The command runs UpgradeRoom when the
        /// user switches upgrade option.
        /// </summary>
        public DelegateCommand SelectUpgradeCommand
        {
            get
            {
                return new DelegateCommand(ExecSelectUpgrade, CanExecSelectUpgrade);
            }
        }
        #endregion
        #region 执行命令方法
        #region 改变房间类型提示
        private void ExecSelectUpgrade()
        {
            UpgradeRoom();
        }
        /// <summary>
        /// Always enabled; UpgradeRoom itself copes with an empty NewPriceList by changing nothing
        /// in its loops.
        /// </summary>
        private bool CanExecSelectUpgrade()
        {
            return true;
        }
        #endregion
        #endregion
        /// <summary>
        /// 按升级模式计算新房价
        /// </summary>
        private void UpgradeRoom()
        {
            // UpgradeRoom reprices NewPriceList for the selected upgrade option and refreshes the
            // new-price display. It only acts on the night among dt1/dt2 that equals today.
            // UpgradeNone moves unused nights to the target type's standard price. UpgradeAll
            // keeps the old price on unused nights, marking them hand-priced. UpgradeToday keeps
            // the old price for today and uses standard prices after it. It needs StandPriceList
            // and NewPriceList already filled, which SetIsChangePrice(true) does before calling
            // it.
            if (UpgradeNone)
            {
                // dt1 is today, so both shown nights are still to come. For example, with nights T
                // and T+1 and T today, dt1 = T and dt2 = T+1.
                if (dt1 == DateTime.Now.Date)
                {
                    // The new-price slot for dt1 is filled only when a standard price exists for
                    // that night; otherwise Date11 and Price11 keep their earlier values.
                    var s1 = StandPriceList.Where(x => x.PriceDate == dt1);
                    if (s1.Count() > 0)
                    {
                        Date11 = Date1;
                        var o1 = OldPriceList.Where(x => x.Date == dt1);
                        if (o1.Count() > 0)
                        {
                            // An IsUse of 1 marks a night already consumed, so its price stays as
                            // charged and the old display text is reused.
                            if (o1.FirstOrDefault().IsUse == 1)
                            {
                                Price11 = Price1;
                            }
                            else
                            {
                                var price1 = s1.FirstOrDefault().RoomPrice;
                                Price11 = price1.ToString("0.00");
                            }
                        }
                        else
                        {
                            var price1 = s1.FirstOrDefault().RoomPrice;
                            Price11 = price1.ToString("0.00");
                        }
                    }
                    // dt2 is null when the order has a single night or when ShowOldPrice could not
                    // pair today with a neighbour, so the second slot is skipped.
                    if (dt2 != null)
                    {
                        var s2 = StandPriceList.Where(x => x.PriceDate == dt2);
                        if (s2.Count() > 0)
                        {
                            Date12 = Date2;
                            var o2 = OldPriceList.Where(x => x.Date == dt2);
                            if (o2.Count() > 0)
                            {
                                if (o2.FirstOrDefault().IsUse == 1)
                                {
                                    Price12 = Price2;
                                }
                                else
                                {
                                    var price2 = s2.FirstOrDefault().RoomPrice;
                                    Price12 = price2.ToString("0.00");
                                }
                            }
                            else
                            {
                                var price2 = s2.FirstOrDefault().RoomPrice;
                                Price12 = price2.ToString("0.00");
                            }
                        }
                    }
                    // Reprices every unused night from dt1 onward. A night without a matching
                    // standard price makes First throw, which propagates to the caller.
                    foreach (var item in NewPriceList)
                    {
                        if (item.Date >= dt1 && item.IsUse == 0)
                        {
                            item.Price = StandPriceList.Where(x => x.PriceDate == item.Date).First().RoomPrice;
                            // IsHandPrice 0 marks the night as priced by the standard rate rather
                            // than set by hand.
                            item.IsHandPrice = 0;
                        }
                    }
                }
                else if (dt2 == DateTime.Now.Date)
                {
                    // dt2 is today, so dt1 is yesterday and only today's night is repriced here.
                    var s2 = StandPriceList.Where(x => x.PriceDate == dt2);
                    if (s2.Count() > 0)
                    {
                        Date12 = Date2;
                        var o2 = OldPriceList.Where(x => x.Date == dt2);
                        if (o2.Count() > 0)
                        {
                            if (o2.FirstOrDefault().IsUse == 1)
                            {
                                Price12 = Price2;
                            }
                            else
                            {
                                var price2 = s2.FirstOrDefault().RoomPrice;
                                Price12 = price2.ToString("0.00");
                            }
                        }
                        else
                        {
                            var price2 = s2.FirstOrDefault().RoomPrice;
                            Price12 = price2.ToString("0.00");
                        }
                    }
                    // Only the night equal to dt2 gets the standard price; later nights, if any,
                    // keep what SetIsChangePrice copied. A used dt1 night resets Price11 to its
                    // old text.
                    foreach (var item in NewPriceList)
                    {
                        if (item.Date == dt2 && item.IsUse == 0)
                        {
                            item.Price = StandPriceList.Where(x => x.PriceDate == item.Date).First().RoomPrice;
                            item.IsHandPrice = 0;
                        }
                        else if (item.Date == dt1 && item.IsUse == 1)
                        {
                            Price11 = Price1;
                        }
                    }
                }
                else
                {
                    // Neither shown night is today, so the display just repeats the current prices
                    // and NewPriceList is left as it is.
                    Price11 = Price1;
                    Price12 = Price2;
                }
                // Set in every UpgradeNone branch, including the one that changes no price.
                upgradeFlag = true;
            }
            else if (UpgradeAll)
            {
                // UpgradeAll keeps the guest's current price for every unused night. It takes the
                // display values straight from OldPriceList rather than from standard prices.
                if (dt1 == DateTime.Now.Date)
                {
                    var o1 = OldPriceList.Where(x => x.Date == dt1);
                    if (o1.Count() > 0)
                    {
                        Date11 = Date1;
                        var price1 = o1.FirstOrDefault().Price;
                        Price11 = price1.ToString("0.00");
                    }
                    if (dt2 != null)
                    {
                        var o2 = OldPriceList.Where(x => x.Date == dt2);
                        if (o2.Count() > 0)
                        {
                            Date12 = Date2;
                            var price2 = o2.FirstOrDefault().Price;
                            Price12 = price2.ToString("0.00");
                        }
                    }
                    // Copies each unused night's old price from dt1 onward and sets IsHandPrice to
                    // 1 so the kept price counts as a manual price. First throws if a NewPriceList
                    // date is missing from OldPriceList.
                    foreach (var item in NewPriceList)
                    {
                        if (item.Date >= dt1 && item.IsUse == 0)
                        {
                            item.Price = OldPriceList.Where(x => x.Date == item.Date).First().Price;
                            item.IsHandPrice = 1;
                        }
                    }
                }
                else if (dt2 == DateTime.Now.Date)
                {
                    var o2 = OldPriceList.Where(x => x.Date == dt2);
                    if (o2.Count() > 0)
                    {
                        Date12 = Date2;
                        var price2 = o2.FirstOrDefault().Price;
                        Price12 = price2.ToString("0.00");
                    }
                    foreach (var item in NewPriceList)
                    {
                        // Unlike the UpgradeNone branch, this one repriced every unused night from
                        // dt2 onward, not only the dt2 night.
                        if (item.Date >= dt2 && item.IsUse == 0)
                        {
                            item.Price = OldPriceList.Where(x => x.Date == item.Date).First().Price;
                            item.IsHandPrice = 1;
                        }
                        else if (item.Date == dt1 && item.IsUse == 1)
                        {
                            Price11 = Price1;
                        }
                    }
                }
                else
                {
                    Price11 = Price1;
                    Price12 = Price2;
                }
                upgradeFlag = true;
            }
            else if (UpgradeToday)
            {
                // UpgradeToday keeps the old price only for today's night. The dt2 slot shows the
                // standard price because that night is repriced.
                if (dt1 == DateTime.Now.Date)
                {
                    var o1 = OldPriceList.Where(x => x.Date == dt1);
                    if (o1.Count() > 0)
                    {
                        Date11 = Date1;
                        var price1 = o1.FirstOrDefault().Price;
                        Price11 = price1.ToString("0.00");
                    }
                    if (dt2 != null)
                    {
                        var s2 = StandPriceList.Where(x => x.PriceDate == dt2);
                        if (s2.Count() > 0)
                        {
                            Date12 = Date2;
                            var price2 = s2.FirstOrDefault().RoomPrice;
                            Price12 = price2.ToString("0.00");
                        }
                    }
                    // Today's unused night keeps its old price as a hand price. Every later night,
                    // used or not, takes the standard price with IsHandPrice 0.
                    foreach (var item in NewPriceList)
                    {
                        if (item.Date == dt1 && item.IsUse == 0)
                        {
                            item.Price = o1.FirstOrDefault().Price;
                            item.IsHandPrice = 1;
                        }
                        else if (item.Date > dt1)
                        {
                            item.Price = StandPriceList.Where(x => x.PriceDate == item.Date).First().RoomPrice;
                            item.IsHandPrice = 0;
                        }
                    }
                }
                else if (dt2 == DateTime.Now.Date)
                {
                    var o2 = OldPriceList.Where(x => x.Date == dt2);
                    if (o2.Count() > 0)
                    {
                        Date12 = Date2;
                        var price2 = o2.FirstOrDefault().Price;
                        Price12 = price2.ToString("0.00");
                    }
                    foreach (var item in NewPriceList)
                    {
                        // dt2 is today, so only that night keeps its old price. Nights after dt2
                        // keep whatever SetIsChangePrice copied into them.
                        if (item.Date == dt2 && item.IsUse == 0)
                        {
                            item.Price = o2.FirstOrDefault().Price;
                            item.IsHandPrice = 1;
                        }
                        else if (item.Date == dt1 && item.IsUse == 1)
                        {
                            Price11 = Price1;
                        }
                    }
                }
                else
                {
                    // No shown night is today, so the display repeats the current prices
                    // unchanged.
                    Price11 = Price1;
                    Price12 = Price2;
                }
                upgradeFlag = true;
            }
            // Re-evaluates the "price changed" flag after any branch, including ones that changed
            // nothing.
            isRoomPriceChange();
        }
        /// <summary>
        /// Builds the dialog state from the selected room's order. It sets the header text, sorts
        /// the nightly prices, picks the two shown nights and checks the upgrade permission.
        /// StandPriceList stays null until GetStandPrice runs.
        /// </summary>
        public ChangeRoomViewModel(RoomMaxStateModel _maxmodel)
        {
            _RoomNo = _maxmodel._room_no;
            _MaxStateModel = _maxmodel;
            _HeaderText = _maxmodel._room_no + "  " + _maxmodel._room_type_title + "  " + _maxmodel._name;
            // Sorting by date lets ShowOldPrice treat index 0 and 1 as the first two nights when
            // the stay is only one or two nights.
            OldPriceList = _maxmodel.PriceList.OrderBy(x => x.Date).ToList();
            ShowOldPrice(OldPriceList);
            _SelectRemark = string.Empty;
            NewPriceList = new List<THLiveOrderPrice>();
            // The permission decides whether SetIsChangePrice may apply an upgrade mode.
            UpgradeAuthority = User.VerifyRolePerm(Constants.TSQX0090);
        }
        /// <summary>
        /// Picks dt1/dt2 and fills the current-price display. One- and two-night stays show their
        /// own nights in order. Longer stays centre on today when possible. An empty list leaves
        /// everything unset.
        /// </summary>
        public void ShowOldPrice(List<THLiveOrderPrice> lopList)
        {
            if (lopList.Count > 0)
            {
                if (lopList.Count == 1)
                {
                    Price1 = lopList[0].Price.ToString("0.00");
                    dt1 = lopList[0].Date;
                    Date1 = "(" + dt1.Value.ToString("MM-dd") + ")";
                }
                else if (lopList.Count == 2)
                {
                    Price1 = lopList[0].Price.ToString("0.00");
                    dt1 = lopList[0].Date;
                    Date1 = "(" + dt1.Value.ToString("MM-dd") + ")";

                    Price2 = lopList[1].Price.ToString("0.00");
                    dt2 = lopList[1].Date;
                    Date2 = "(" + dt2.Value.ToString("MM-dd") + ")";
                }
                // With more than two nights, the pair is today plus tomorrow when tomorrow is in
                // the list, otherwise yesterday plus today. If today is listed with neither
                // neighbour, dt1 and dt2 keep their previous values (null for a new instance).
                if (lopList.Count > 2)
                {
                    if (lopList.Where(x => x.Date.Value == DateTime.Now.Date).FirstOrDefault() != null)
                    {
                        if (lopList.Where(x => x.Date.Value == DateTime.Now.Date.AddDays(1)).FirstOrDefault() != null)
                        {
                            dt1 = DateTime.Now.Date;
                            dt2 = DateTime.Now.Date.AddDays(1);
                        }
                        else if (lopList.Where(x => x.Date.Value == DateTime.Now.Date.AddDays(-1)).FirstOrDefault() != null)
                        {
                            dt1 = DateTime.Now.Date.AddDays(-1);
                            dt2 = DateTime.Now.Date;
                        }
                    }
                    else
                    {
                        // Today is not a night of the stay, so the pair falls back to the two days
                        // before today. For example, with today T the pair is T-2 and T-1, either
                        // of which may be absent.
                        dt2 = DateTime.Now.Date.AddDays(-1);
                        dt1 = DateTime.Now.Date.AddDays(-2);
                    }
                    // A chosen night missing from the list leaves its price and date text empty
                    // rather than failing.
                    var dto1 = lopList.Where(x => x.Date.Value == dt1).FirstOrDefault();
                    if (dto1 != null)
                    {
                        Price1 = dto1.Price.ToString("0.00");
                        Date1 = "(" + dt1.Value.ToString("MM-dd") + ")";
                    }
                    else
                    {
                        Price1 = "";
                        Date1 = "";
                    }
                    var dto2 = lopList.Where(x => x.Date.Value == dt2).FirstOrDefault();
                    if (dto2 != null)
                    {
                        Price2 = dto2.Price.ToString("0.00");
                        Date2 = "(" + dt2.Value.ToString("MM-dd") + ")";
                    }
                    else
                    {
                        Price2 = "";
                        Date2 = "";
                    }
                }
            }
        }
        /// <summary>
        /// ChangePrice loads standard prices for NewRoomTypeCode and lets the user edit the nightly
        /// prices in the batch-edit dialog. The edited prices are then written into NewPriceList
        /// through SetIsChangePrice(false). It stops early when the night counts differ, a standard
        /// price is missing, or the dialog is cancelled.
        /// </summary>
        public void ChangePrice()
        {
            GetStandPrice(NewRoomTypeCode, false);
            // A count mismatch means the standard price query covers a different number of nights
            // than the order. The user is told to extend the stay first and nothing is changed.
            if (OldPriceList.Count != StandPriceList.Count)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "请先续住" });
            }
            else
            {
                DateModelList = new ObservableCollection<DateModel>();
                // When no new prices exist yet, the dialog starts from the current prices;
                // otherwise it starts from the last new prices so repeated edits build on each
                // other.
                if (NewPriceList.Count == 0)
                {
                    foreach (var old in OldPriceList)
                    {
                        var sp = StandPriceList.Where(x => x.PriceDate.Date == old.Date.Value.Date).FirstOrDefault();
                        // A night with no standard price ends the method silently. DateModelList
                        // may then hold only the rows built so far.
                        if (sp == null)
                        {
                            return;
                        }
                        DateModel dm = new DateModel();
                        dm.Date = old.Date.Value;
                        dm.NewPrice = old.Price;
                        dm.StandPrice = sp.RoomPrice;
                        dm.UserFlag = (int)old.IsUse;
                        DateModelList.Add(dm);
                    }
                }
                else
                {
                    foreach (var old in NewPriceList)
                    {
                        var sp = StandPriceList.Where(x => x.PriceDate.Date == old.Date.Value.Date).FirstOrDefault();
                        if (sp == null)
                        {
                            return;
                        }
                        DateModel dm = new DateModel();
                        dm.Date = old.Date.Value.Date;
                        dm.NewPrice = old.Price;
                        dm.StandPrice = sp.RoomPrice;
                        dm.UserFlag = (int)old.IsUse;
                        DateModelList.Add(dm);
                    }
                }
                if (DateModelList.Count > 0)
                {
                    // Mode number for the dialog and the server: 0 keep all old prices, 1 keep
                    // today only, 2 standard prices, 3 when the upgrade options are hidden.
                    int bppType = 3;
                    if (UpgradeVis == Visibility.Visible)
                    {
                        if (UpgradeAll)
                        {
                            bppType = 0;
                        }
                        else if (UpgradeToday)
                        {
                            bppType = 1;
                        }
                        else if (UpgradeNone)
                        {
                            bppType = 2;
                        }
                    }
                    Common.CommonView.BatchAlterPriceWindow w = new Common.CommonView.BatchAlterPriceWindow(DateModelList, true, bppType);
                    w.Owner = Application.Current.MainWindow;
                    w.ShowDialog();
                    // Cancelling keeps the NewPriceList and display from before the dialog opened.
                    if (w.isCancel)
                    {
                        return;
                    }
                    Common.CommonView.BatchAlterPriceVM bpvm = w.DataContext as Common.CommonView.BatchAlterPriceVM;
                    ObservableCollection<DateModel> dmlist = new ObservableCollection<DateModel>();
                    // Rebuilds the rows from the dialog's view model so DateModelList holds the
                    // edited values, including each row's IsHandPrice flag.
                    foreach (var item in bpvm.DailyRoomPriceList)
                    {
                        DateModel dm = new DateModel
                        {
                            Date = item.Date,
                            OriPrice = item.OriPrice,
                            StandPrice = item.StandPrice,
                            WeekDay = item.WeekDay,
                            UserFlag = item.UserFlag,
                            IsHandPrice = item.IsHandPrice,
                            Id = item.Id,
                            NewPrice = (decimal)item.NewPrice
                        };
                        dmlist.Add(dm);
                    }
                    DateModelList = dmlist;
                    // Copies the edited prices into NewPriceList and refreshes the new-price
                    // display.
                    SetIsChangePrice(false);
                }
            }
        }
        /// <summary>
        /// SetIsChangePrice rebuilds NewPriceList from OldPriceList, one entry per night with
        /// IsReservePrice 0. With isstand true it starts from the current prices and applies either
        /// the selected upgrade mode or standard pricing. With false it takes each night's price
        /// and hand-price flag from DateModelList. Every path ends with isRoomPriceChange.
        /// </summary>
        public void SetIsChangePrice(bool isstand)
        {
            // Clearing first keeps NewPriceList aligned with OldPriceList one entry per night,
            // whatever was built before.
            NewPriceList.Clear();
            if (isstand)
            {
                foreach (var item in OldPriceList)
                {
                    THLiveOrderPrice lop = new THLiveOrderPrice();
                    lop.Date = item.Date.Value;
                    lop.IsChanged = false;
                    lop.Price = item.Price;
                    lop.Id = item.Id;
                    lop.IsUse = item.IsUse;
                    lop.CheckInType = item.CheckInType;
                    lop.IsHandPrice = item.IsHandPrice;
                    lop.IsReservePrice = 0;
                    NewPriceList.Add(lop);
                }
            }
            else
            {
                foreach (var item in OldPriceList)
                {
                    THLiveOrderPrice lop = new THLiveOrderPrice();
                    lop.Date = item.Date.Value;
                    lop.IsChanged = false;
                    lop.Id = item.Id;
                    lop.IsUse = item.IsUse;
                    lop.CheckInType = item.CheckInType;
                    lop.IsReservePrice = 0;
                    // Nights with no row in DateModelList keep Price and IsHandPrice at whatever a
                    // new THLiveOrderPrice holds.
                    var dm = DateModelList.Where(x => x.Date.Date == item.Date.Value.Date).FirstOrDefault();
                    if (dm != null)
                    {
                        lop.IsHandPrice = (short)dm.IsHandPrice;
                        lop.Price = dm.NewPrice;
                    }
                    NewPriceList.Add(lop);
                }
                // Manual prices replace any upgrade mode, so the upgrade flag is cleared.
                upgradeFlag = false;
            }
            if (isstand)
            {
                // The upgrade mode is used only when the options are shown and the user holds the
                // upgrade permission. Otherwise the standard-price branch below runs.
                if (UpgradeVis == Visibility.Visible && UpgradeAuthority)
                {
                    UpgradeRoom();
                }
                else
                {
                    // Same repricing as the UpgradeNone branch of UpgradeRoom: unused nights from
                    // today get the target type's standard price. Unlike that branch, upgradeFlag
                    // is not touched here.
                    if (dt1 == DateTime.Now.Date)
                    {
                        var s1 = StandPriceList.Where(x => x.PriceDate == dt1);
                        if (s1.Count() > 0)
                        {
                            Date11 = Date1;
                            var o1 = OldPriceList.Where(x => x.Date == dt1);
                            if (o1.Count() > 0)
                            {
                                if (o1.FirstOrDefault().IsUse == 1)
                                {
                                    Price11 = Price1;
                                }
                                else
                                {
                                    var price1 = s1.FirstOrDefault().RoomPrice;
                                    Price11 = price1.ToString("0.00");
                                }
                            }
                            else
                            {
                                var price1 = s1.FirstOrDefault().RoomPrice;
                                Price11 = price1.ToString("0.00");
                            }
                        }
                        if (dt2 != null)
                        {
                            var s2 = StandPriceList.Where(x => x.PriceDate == dt2);
                            if (s2.Count() > 0)
                            {
                                Date12 = Date2;
                                var o2 = OldPriceList.Where(x => x.Date == dt2);
                                if (o2.Count() > 0)
                                {
                                    if (o2.FirstOrDefault().IsUse == 1)
                                    {
                                        Price12 = Price2;
                                    }
                                    else
                                    {
                                        var price2 = s2.FirstOrDefault().RoomPrice;
                                        Price12 = price2.ToString("0.00");
                                    }
                                }
                                else
                                {
                                    var price2 = s2.FirstOrDefault().RoomPrice;
                                    Price12 = price2.ToString("0.00");
                                }
                            }
                        }
                        foreach (var item in NewPriceList)
                        {
                            if (item.Date >= dt1 && item.IsUse == 0)
                            {
                                item.Price = StandPriceList.Where(x => x.PriceDate == item.Date).First().RoomPrice;
                                item.IsHandPrice = 0;
                            }
                        }
                    }
                    else if (dt2 == DateTime.Now.Date)
                    {
                        var s2 = StandPriceList.Where(x => x.PriceDate == dt2);
                        if (s2.Count() > 0)
                        {
                            Date12 = Date2;
                            var o2 = OldPriceList.Where(x => x.Date == dt2);
                            if (o2.Count() > 0)
                            {
                                if (o2.FirstOrDefault().IsUse == 1)
                                {
                                    Price12 = Price2;
                                }
                                else
                                {
                                    var price2 = s2.FirstOrDefault().RoomPrice;
                                    Price12 = price2.ToString("0.00");
                                }
                            }
                            else
                            {
                                var price2 = s2.FirstOrDefault().RoomPrice;
                                Price12 = price2.ToString("0.00");
                            }
                        }
                        foreach (var item in NewPriceList)
                        {
                            if (item.Date == dt2 && item.IsUse == 0)
                            {
                                item.Price = StandPriceList.Where(x => x.PriceDate == item.Date).First().RoomPrice;
                                item.IsHandPrice = 0;
                            }
                            else if (item.Date == dt1 && item.IsUse == 1)
                            {
                                Price11 = Price1;
                            }
                        }
                    }
                    else
                    {
                        Price11 = Price1;
                        Price12 = Price2;
                    }
                }
            }
            else
            {
                ShowNewPrice();
            }
            // Runs after either path so the "price changed" notice matches the rebuilt list.
            isRoomPriceChange();
        }
        /// <summary>
        /// Fills the new-price slots with the target type's standard price for dt1 and dt2. A slot
        /// is blanked when no standard price exists for its night. A null dt1 or dt2 leaves its
        /// slot untouched, and an empty OldPriceList leaves both untouched.
        /// </summary>
        public void ShowNormalStandPrice()
        {
            if (OldPriceList.Count > 0)
            {
                if (dt1 != null)
                {
                    var s1 = StandPriceList.Where(x => x.PriceDate.Date == dt1).ToList();
                    if (s1.Count > 0)
                    {
                        Date11 = Date1;
                        Price11 = s1.FirstOrDefault().RoomPrice.ToString("0.00");
                    }
                    else
                    {
                        Date11 = "";
                        Price11 = "";
                    }
                }
                if (dt2 != null)
                {
                    var s2 = StandPriceList.Where(x => x.PriceDate.Date == dt2).ToList();
                    if (s2.Count > 0)
                    {
                        Date12 = Date2;
                        Price12 = s2.FirstOrDefault().RoomPrice.ToString("0.00");
                    }
                    else
                    {
                        Date12 = "";
                        Price12 = "";
                    }
                }
            }
        }
        /// <summary>
        /// Fills the new-price slots from NewPriceList for dt1 and dt2, blanking a slot whose night
        /// has no entry. Nothing changes when NewPriceList is empty.
        /// </summary>
        public void ShowNewPrice()
        {
            if (NewPriceList.Count > 0)
            {
                if (dt1 != null)
                {
                    var n1 = NewPriceList.Where(x => x.Date.Value.Date == dt1).ToList();
                    if (n1.Count > 0)
                    {
                        Date11 = Date1;
                        Price11 = n1.FirstOrDefault().Price.ToString("0.00");
                    }
                    else
                    {
                        Date11 = "";
                        Price11 = "";
                    }
                }
                if (dt2 != null)
                {
                    var n2 = NewPriceList.Where(x => x.Date.Value.Date == dt2).ToList();
                    if (n2.Count > 0)
                    {
                        Date12 = Date2;
                        Price12 = n2.FirstOrDefault().Price.ToString("0.00");
                    }
                    else
                    {
                        Date12 = "";
                        Price12 = "";
                    }
                }
            }
        }
        /// <summary>
        /// The customer code that pricing uses depends on the market type: member type for members,
        /// agent code for agents, unit account for companies, and empty otherwise. A member that
        /// is not found gives no code.
        /// </summary>
        private void GetCustomCode()
        {
            string type = _MaxStateModel._market_type;
            switch (type)
            {
                case ("会员"):
                    // Looks up the member by account number. No match leaves customcode null,
                    // which makes GetStandPrice call this method again next time.
                    ObservableCollection<MemberClient> tMember = ServiceConnect.UserConnect.QueryUMember(new MELREVIO.Server.Models.User.TUMember { AccNo = _MaxStateModel._member_acc_no });
                    customcode = tMember.FirstOrDefault()?.MemberType;
                    break;
                case ("中介"):
                    customcode = _MaxStateModel._medi_code;
                    break;
                case ("单位"):
                    customcode = _MaxStateModel._unit_acc_no;
                    break;
                default:
                    customcode = "";
                    break;
            }
        }
        /// <summary>
        /// Reads the price standard from the order. When the order is not found, standcode stays as
        /// it was.
        /// </summary>
        private void GetStandCode()
        {
            var order = ServiceConnect.UserConnect.SearchUOrder(new MELREVIO.Server.Models.User.TUOrder { OrderNo = _MaxStateModel._order_no }).FirstOrDefault();
            if (order != null)
            {
                standcode = order.Standard;
            }
        }
        /// <summary>
        /// Loads StandPriceList for the given room type using the order's standard type, market
        /// type, customer and standard codes, the hotel, the number of days and the due check-out
        /// time. The two codes are fetched only when empty, so later calls reuse them. With
        /// needshow true the new-price display is refreshed from the result.
        /// </summary>
        public void GetStandPrice(string roomrypecode, bool needshow)
        {
            if (string.IsNullOrEmpty(customcode))
            {
                GetCustomCode();
            }
            if (string.IsNullOrEmpty(standcode))
            {
                GetStandCode();
            }
            string hotelCode = ((MELREVIO.Server.Models.Hotel.THUser)Common.User.GetUser()).HotelCode;
            // _due_check_out_time.Value throws when the order has no due check-out time, and the
            // exception propagates to the caller.
            StandPriceList = ServiceConnect.HotelConnect.GetOrderForwardPrice(roomrypecode, Convert.ToInt32(_MaxStateModel._standard_type), _MaxStateModel._market_type, customcode, standcode, hotelCode, _MaxStateModel._days, _MaxStateModel._due_check_out_time.Value, "", _maxstatemodel.RoomPriceCode).ToList();
            if (needshow)
            {
                ShowNormalStandPrice();
            }
        }
        /// <summary>
        /// 保存
        /// </summary>
        public bool SaveChangeRoom()
        {
            // SaveChangeRoom returns true only after the server confirms the change. It first
            // checks the target room's dirty state, the old room's housekeeping state, room-type
            // stock and key cards. Any refusal shows a message and returns false before the server
            // is called.
            if (string.IsNullOrWhiteSpace(_SelectRoomNo))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "请选择房间" });
                return false;
            }
            try
            {
                var newRoom = ServiceConnect.RoomConnect.SearchRRoom(new MELREVIO.Server.Models.Room.TRRoom { RoomNo = _SelectRoomNo }).FirstOrDefault();
                // For a vacant-dirty target room, the system constant C_ZFRZ decides: a first
                // value of 0 blocks the move.
                if (newRoom.RoomStateCode.Equals("VD"))
                {
                    if (int.Parse(ServiceConnect.HotelConnect.SearchHSysConstant(new MELREVIO.Server.Models.Hotel.THSysConstant { Code = "C_ZFRZ" }).First()
                        .FirstValue) == 0)
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "脏房不允许入住，需要脏房允许入住请改相关全局参数" });
                        return false;
                    }
                }
                // The old room is read again by room code so the card count and service state
                // checked below are current.
                var oldRoom = ServiceConnect.RoomConnect.SearchRRoom(new MELREVIO.Server.Models.Room.TRRoom { RoomCode = _MaxStateModel._room_code }).FirstOrDefault();
                //是否关闭房务 2017-07-10
                if (HousekeepSetControl.SearchHouseSet())
                {
                    // With the housekeeping setting on, the old room must be in ROOM_CHK_OK
                    // service state before the guest can leave it.
                    if (oldRoom.RoomServiceStateCode != "ROOM_CHK_OK")
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "该房间非OK状态,不允许换房!" });
                        return false;
                    }
                }

                var order = ServiceConnect.UserConnect.SearchUOrder(new MELREVIO.Server.Models.User.TUOrder { OrderNo = _MaxStateModel._order_no }).FirstOrDefault();
                // Whole days left until due check-out, with the part day dropped. For example, 1
                // day 20 hours left gives 1. DueCheckOutTime being null makes .Value throw into
                // the outer catch.
                var ts = (order.DueCheckOutTime - DateTime.Now).Value;
                var day = ts.Days;

                List<CheckInRoomPara> checkInRoomList = new List<CheckInRoomPara>();
                checkInRoomList.Add(new CheckInRoomPara
                {
                    CheckinType = (int?)order.StandardType,
                    Day = day,
                    DestineSource = false,
                    RoomTypeCode = newRoom.RoomTypeCode,
                    RoomCode = newRoom.RoomCode,
                    RoomNo = newRoom.RoomNo,
                    StartTime = DateTime.Now,
                    EndTime = order.DueCheckOutTime,
                    DestineDay = 0
                });
                // The stock check returns a tip only when the new room's type is short. A
                // non-empty tip asks the user whether to continue.
                if (!string.IsNullOrWhiteSpace(ServiceConnect.UserConnect.RoomTypeNum(checkInRoomList.ToArray()).RoomTypeTip))
                {
                    bool retValue = false;
                    // The question runs on the UI dispatcher, and its answer comes back through
                    // the captured retValue.
                    Application.Current.Dispatcher.Invoke(new Action(delegate
                    {
                        if (UMessageBox.Show(Constants.TOOLTIPTITLE, "房型数量不足，是否继续换房", "是", "否") == true)
                        {
                            retValue = true;
                        }
                        else
                        {
                            retValue = false;
                        }
                    }));
                    if (!retValue)
                    {
                        return retValue;
                    }
                }
                //是否启用钥匙卡
                #region 钥匙卡控制
                if (int.Parse(ServiceConnect.HotelConnect.SearchHSysConstant(new MELREVIO.Server.Models.Hotel.THSysConstant { Code = "C_QFK" }).First()
                        .FirstValue) == 1)
                {
                    // With the key-card constant C_QFK set to 1 and cards still issued on the old
                    // room, the door-lock dialog runs before the move.
                    if ((oldRoom.CardNum ?? 0) > 0)
                    {
                        DoorLockModel dlm = new DoorLockModel();
                        dlm.TrRoom = oldRoom;
                        dlm.CheckInTime = order.CheckInTime;
                        dlm.DueCheckOutTime = order.DueCheckOutTime;
                        DoorLockNew dln = new DoorLockNew(new List<DoorLockModel> { dlm }, 3);
                        dln.ShowDialog();
                        //房卡写卡现在在换房前，所以现在读到的房卡数量就是写完卡的数量
                        var trs1 = ServiceConnect.RoomConnect.SearchRRoom(new MELREVIO.Server.Models.Room.TRRoom { RoomNo = oldRoom.RoomNo }).ToList();
                        // The card count is read again after the dialog, so a non-zero value means
                        // cards are still outstanding.
                        if (trs1.Count > 0)
                        {
                            if ((trs1.First().CardNum ?? 0) > 0)
                            {
                                // Continuing without the cards requires the TSQX0036 authority.
                                // The old room's card count is then lowered by one.
                                if (UMessageBox.Show(Constants.TOOLTIPTITLE, "房卡未清，是否无卡退房?") == true)
                                {
                                    if (!User.VerifyAuthority(Constants.TSQX0036))
                                    {
                                        return false;
                                    }
                                    ServiceConnect.RoomConnect.UpdateRoomLockNewById(new MELREVIO.Server.Models.Room.TRRoom { Id = trs1.First().Id, CardNum = (trs1.First().CardNum ?? 0) - 1 });
                                }
                                else
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
                #endregion
                _NewPrice = 0;
                // Same mode mapping as in ChangePrice; the server receives it with the new price
                // list.
                int bppType = 3;
                if (UpgradeVis == Visibility.Visible)
                {
                    if (UpgradeAll)
                    {
                        bppType = 0;
                    }
                    else if (UpgradeToday)
                    {
                        bppType = 1;
                    }
                    else if (UpgradeNone)
                    {
                        bppType = 2;
                    }

                }
                // The first night's price stands for the whole change in the server call and in
                // the log entry.
                if (NewPriceList.Count > 0)
                {
                    _NewPrice = NewPriceList[0].Price;
                }
                else if (OldPriceList.Count > 0)
                {
                    _NewPrice = OldPriceList[0].Price;
                }
                // The server performs the change. Every step after this runs only when it returns
                // Constants.SUCCESS; any other result returns false with no message.
                string result = ServiceConnect.RoomConnect.ChangeRoomNew(_MaxStateModel._order_no, oldRoom, newRoom, _NewPrice, NewPriceList.ToArray(), Convert.ToInt32(_MaxStateModel._is_handprice), "", bppType, difmoney);
                if (OldPriceList.Count > 0)
                {
                    // Kept for the log entry's old price, the counterpart of _NewPrice.
                    Price = OldPriceList[0].Price;
                }
                if (result.Equals(Constants.SUCCESS))
                {
                    // Runs before the other notifications. An exception it rethrows reaches the
                    // outer catch, which reports it and returns false even though the server
                    // change is already done.
                    UploadJiangXiPublic(oldRoom, order, newRoom);
                    // Target rooms with the LockIoT800 interface code also get a lock-side room
                    // change. A result other than "Success" is shown to the user but does not stop
                    // the save.
                    if (newRoom.InterfaceCode == "LockIoT800")
                    {
                        var lockIoTRet = DoorLockProcess.LockIoT800ChangeRoom(oldRoom.RoomNo, newRoom.RoomNo);
                        if (lockIoTRet != "Success")
                        {
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = lockIoTRet });
                        }
                    }
                    // Sends the new room number, old room number and order number through
                    // UserConnect.QuhuhuChangeRoom along with the hotel's QlyHotelCode.
                    ServiceConnect.UserConnect.QuhuhuChangeRoom(((MELREVIO.Server.Models.Hotel.THUser)Common.User.GetUser()).QlyHotelCode, newRoom.RoomNo, oldRoom.RoomNo, _MaxStateModel._order_no, "去呼呼换房操作");
                    // Both room codes are sent quoted and comma-separated so the room-state views
                    // refresh the old and the new room.
                    Common.MessageEx.RefreshRoomStateEx("'" + oldRoom.RoomCode + "','" + newRoom.RoomCode + "'");
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "换房成功!" });
                    //房间异动
                    try
                    {
                        // Lists each unused night whose price is known in the old list. For
                        // example, a night moved from 288 to 318 adds "(288.00-318.00)" after its
                        // short date.
                        foreach (var item in NewPriceList)
                        {
                            if (item.IsUse != 1)
                            {
                                var lop = OldPriceList.Where(x => x.Date == item.Date.Value.Date).FirstOrDefault();
                                if (lop != null)
                                {
                                    logList.Add(item.Date.Value.ToShortDateString() + "(" + lop.Price.ToString("0.00") + "-" + item.Price.ToString("0.00") + ")");
                                }
                            }
                        }
                        // Log entry of type YD-HF with old and new room numbers, old and new
                        // first-night prices, the operator's name, and the reason when one was
                        // given.
                        var ano = new MELREVIO.Server.Models.Room.TRAnomaly
                        {
                            AnomalyTypeCode = "YD-HF",
                            RoomCode = _MaxStateModel._room_code,
                            OldRoom = _RoomNo,
                            NewRoom = _SelectRoomNo,
                            OldPrice = Price.ToString("0.00"),
                            NewPrice = _NewPrice.ToString("0.00"),
                            Employee = ((MELREVIO.Server.Models.Hotel.THUser)Common.User.GetUser()).Name,
                            Remark = string.IsNullOrEmpty(_SelectRemark) ? string.Empty : "换房原因" + _SelectRemark,
                        };
                        string dates = string.Join(",", logList.ToArray());
                        ano.Remark = ano.Remark + "/" + dates;
                        // Appends the upgrade mode in words for modes 0 to 2; mode 3 adds nothing.
                        if (bppType == 0)
                        {
                            ano.Remark += "/房间升级模式：免费升级全部";
                        }
                        else if (bppType == 1)
                        {
                            ano.Remark += "/房间升级模式：免费升级当天";
                        }
                        else if (bppType == 2)
                        {
                            ano.Remark += "/房间升级模式：手动改价";
                        }
                        // The remark is cut to its first 500 characters before saving.
                        if (ano.Remark.Length > 500)
                        {
                            ano.Remark = ano.Remark.Substring(0, 500);
                        }
                        var line = ServiceConnect.RoomConnect.SaveRAnomaly(ano, _SelectRemark);
                        // A result of -1 or below returns false even though the room change itself
                        // already succeeded.
                        if (line <= -1)
                        {
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "房间异动更新失败" });
                            return false;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure here only shows a message; the save still goes on to printing
                        // and returns true.
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "房间异动更新异常" });
                    }
                    try
                    {
                        //打印换房单
                        var printModel = new MELREVIO.Server.NewModel.Hotel.PrintModel.RoomChangePrintModelS();
                        // The slip uses the old room number and type, the total of all old nightly
                        // prices formatted "#0.00", the reason and the order number.
                        var printDataSource = ServiceConnect.HotelConnect.GetRoomChangePrintDataSource(_RoomNo, _MaxStateModel._room_type_title, OldPriceList.Sum(x => x.Price).ToString("#0.00"), _SelectRemark, _MaxStateModel._order_no, ((MELREVIO.Server.Models.Hotel.THUser)Common.User.GetUser()).HotelCode);
                        printDataSource.IsPintDescribe = "换房单";
                        printDataSource.DataID = new List<string> { _MaxStateModel._order_no };
                        CommonPrintNew.Print(printDataSource, null);
                        //写房卡
                        string IsOpen = LocalConfigProperties.GetLocalSettingLockerIsActived();
                        // Writes the new room's code, Id and number back to the room record before
                        // the door-lock step.
                        ServiceConnect.RoomConnect.UpdateorAddRRoom(new MELREVIO.Server.Models.Room.TRRoom { RoomCode = newRoom.RoomCode, Id = newRoom.Id, RoomNo = newRoom.RoomNo });

                        DoorLockModel dlm = new DoorLockModel();
                        List<DoorLockModel> dlmList = new List<DoorLockModel>();
                        dlm.TrRoom = newRoom;
                        dlm.DueCheckOutTime = order.DueCheckOutTime;
                        dlm.CheckInTime = order.CheckInTime;
                        dlmList.Add(dlm);
                        // The card-writing dialog for the new room opens only when the local
                        // locker setting reads "1".
                        if (IsOpen.Equals("1"))
                        {
                            DoorLockProcess.ShowDoorLockUI(dlmList);
                        }

                        //备注信息更新
                        order.Remark = "原房备注:" + order.Remark + "|由" + order.RoomNo + "换房到" + newRoom.RoomNo;
                        // The old room number is saved in this local before order.RoomNo is
                        // overwritten below.
                        string _oldroom = order.RoomNo;
                        // Sends the rebuilt remark, which prefixes the old remark and notes the
                        // old and new room numbers, together with the new room and _NewPrice.
                        ServiceConnect.UserConnect.AbandonedBreakFast(order.OrderNo, order.RoomNo, order.Remark, order.Hotelcode, newRoom.RoomNo,_NewPrice);
                        order.RoomNo = newRoom.RoomNo;
                        //订单天数更新
                        DateTime dt1_1 = DateTime.Parse(order.DueCheckOutTime.ToString());
                        // Both dates are cut to midnight by the format round trip, so the span is
                        // a whole number of days. For example, a due check-out two days ahead at
                        // noon gives 2.
                        DateTime dt1_2 = DateTime.Parse(dt1_1.ToString("yyyy-MM-dd"));
                        DateTime dt2_1 = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd"));
                        TimeSpan span = dt1_2 - dt2_1;
                        order.Days = int.Parse(span.TotalDays.ToString());
                        // A check-out due today gives 0 days, which is raised to 1.
                        if (order.Days == 0)
                        {
                            order.Days = 1;
                        }
                        order.CheckInTime = DateTime.Now;
                    }
                    catch (Exception ex)
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "打印换房单异常" });
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the lookups, checks or server call is logged and shown, and
                // the method returns false.
                log.Error(ex.Message, ex);
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = ex.Message });
                return false;
            }
            // Returns true only when the server result is success and no exception reached the
            // outer catch.
            return true;
        }
        /// <summary>
        /// Rebuilds the feature list for the selected target room. The list is always emptied
        /// first. Entries are added only when exactly one room matches the number: its orientation,
        /// then tags for not facing a road, having a window, being quiet and being non-smoking.
        /// </summary>
        public void RefreshSelectRoom()
        {
            _RoomInfoList.Clear();
            if (_SelectRoomNo == null)
            {
                return;
            }
            var trs = ServiceConnect.RoomConnect.SearchRRoom(new MELREVIO.Server.Models.Room.TRRoom { RoomNo = _SelectRoomNo });
            if (trs != null)
            {
                if (trs.Count() == 1)
                {
                    _RoomInfoList.Add(new RoomInfoTemplateModel { RoomInfo = trs[0].Toward });
                    // Road 0 adds the not-by-the-road tag. Window, Quiet and Smokeless add their
                    // tags when equal to 1.
                    if (trs[0].Road == 0)
                    {
                        _RoomInfoList.Add(new RoomInfoTemplateModel { RoomInfo = "不靠马路" });
                    }
                    if (trs[0].Window == 1)
                    {
                        _RoomInfoList.Add(new RoomInfoTemplateModel { RoomInfo = "有窗" });
                    }
                    if (trs[0].Quiet == 1)
                    {
                        _RoomInfoList.Add(new RoomInfoTemplateModel { RoomInfo = "安静" });
                    }
                    if (trs[0].Smokeless == 1)
                    {
                        _RoomInfoList.Add(new RoomInfoTemplateModel { RoomInfo = "无烟房" });
                    }
                }
            }
        }

        /// <summary>
        /// 判断是否改变房价
        /// </summary>
        private void isRoomPriceChange()
        {
            // Compares each night's current price with the unused new price for the same date. The
            // first difference shows the notice; nights already used or missing from NewPriceList
            // are ignored.
            bool isChange = false;
            foreach (THLiveOrderPrice op in OldPriceList)
            {
                // A null Date in OldPriceList makes .Value throw here.
                THLiveOrderPrice np = NewPriceList.Where(x => x.Date == op.Date.Value.Date && x.IsUse == (short)0).FirstOrDefault();
                if (np != null && np.Price != op.Price)
                {
                    isChange = true;
                    break;
                }
            }
            if (isChange)
            {
                ChangeVis = Visibility.Visible;
                ChangeRemark = "房价已改变";
            }
            else
            {
                ChangeVis = Visibility.Collapsed;
                ChangeRemark = "";
            }
        }



        /// <summary>
        /// 换房调用公安接口
        /// </summary>
        /// <param name="originRoom">原房信息</param>
        /// <param name="order">单据信息</param>
        /// <param name="targetRoom">现在房间信息</param>
        public void UploadJiangXiPublic(MELREVIO.Server.Models.Room.TRRoom originRoom, MELREVIO.Server.Models.User.TUOrder order, MELREVIO.Server.Models.Room.TRRoom targetRoom)
        {
            // Reports the move to the configured police interface. It does this only when the
            // hotel's interface config is open and its type name matches the one checked here. The
            // request is built and sent on a background thread, so the save does not wait for it.
            try
            {
                // Config lookups run on the calling thread; a failure here is logged and rethrown
                // to SaveChangeRoom.
                string hotelCode = User.GetHotel().HotelCode;
                string TypeCode = ServiceConnect.HotelConnect.GetHaveconfigName(hotelCode);
                var policetype = ServiceConnect.HotelConnect.Getconfig(TypeCode, hotelCode);
                if (policetype.IsOpen)
                {
                    if (policetype.TypeName == "江西公安接口")
                    {
                        MELREVIO.Server.NewCommon.ApiPolice.JiangXi.API jianxi_api = new MELREVIO.Server.NewCommon.ApiPolice.JiangXi.API();
                        // Background thread at below-normal priority, so it does not keep the
                        // process alive and yields to the UI.
                        new System.Threading.Thread(() =>
                        {
                            try
                            {
                            MELREVIO.Server.NewCommon.ApiPolice.JiangXi.Model.requestExchange modle = new MELREVIO.Server.NewCommon.ApiPolice.JiangXi.Model.requestExchange();
                            modle.method = "exchange";
                            modle.out_room_id = originRoom.RoomCode;
                            modle.out_room_name = originRoom.RoomNo;
                            // The old room's type code is 0 when the order's standard type is 1
                            // and 1 otherwise. The new room's type code is the standard type
                            // itself. For example, standard type 1 sends 0 out and 1 in.
                            modle.out_room_type = Convert.ToInt32(order.StandardType) == 1 ? 0 : 1;
                            modle.in_room_id = targetRoom.RoomCode;
                            modle.in_room_name = targetRoom.RoomNo;
                            modle.in_room_type = Convert.ToInt32(order.StandardType);
                            // The time is formatted and parsed back, which drops fractions of a
                            // second.
                            modle.exchange_time = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            modle.customers = new System.Collections.Generic.List<MELREVIO.Server.NewCommon.ApiPolice.JiangXi.Model.customer>();
                            // First() throws when no guest record matches; the catch below logs it
                            // and nothing is sent. The null check below never sees an empty result.
                            var userguest = ServiceConnect.UserConnect.SearchUGuest(new MELREVIO.Server.Models.User.TUGuest() { ArchivesNo = order.ArchivesNo }).First();
                            if (userguest != null)
                            {
                                MELREVIO.Server.NewCommon.ApiPolice.JiangXi.Model.customer customer = new MELREVIO.Server.NewCommon.ApiPolice.JiangXi.Model.customer();
                                customer.id_code = userguest.CertNo;
                                modle.customers.Add(customer);
                            }
                            var querytogether = new MELREVIO.Server.Models.User.TUTogether() { CheckInNo = order.OrderNo };
                            // Each companion on the order adds their ID number after the main
                            // guest's certificate number.
                            foreach (var item in ServiceConnect.UserConnect.SearchUTogether(querytogether))
                            {
                                if (item != null)
                                {
                                    MELREVIO.Server.NewCommon.ApiPolice.JiangXi.Model.customer customer = new MELREVIO.Server.NewCommon.ApiPolice.JiangXi.Model.customer();
                                    customer.id_code = item.IdNumber;
                                    modle.customers.Add(customer);
                                }
                            }
                            // Sends the exchange request with the interface config; errors are
                            // handled by the catch below and stay on this thread.
                            jianxi_api.exchange(policetype, modle);
                            }
                            catch (Exception threadEx)
                            {
                                // Exceptions on the thread are only logged, so a failed report
                                // never reaches the user.
                                log.Error(string.Format("江西公安换房住:{0},{1}", threadEx.Message, threadEx));
                            }
                        })
                        { IsBackground = true, Name = "换房调用公安接口", Priority = System.Threading.ThreadPriority.BelowNormal }.Start();
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("江西公安换房住:{0},{1}", ex.Message, ex));
                // Rethrowing hands config lookup failures to SaveChangeRoom's outer catch.
                throw;
            }
        }
    }
}

/*
 * Reissues breakfast vouchers, either for the order on a room or, when no room is given, for a new
 * temporary order. The constructor loads a default voucher price from a hotel constant. Init loads
 * the room's first order, its breakfast count and any existing voucher, and it is reached
 * directly, through the room picker or by reading a door card. ReissueCard checks the count, dates
 * and price, then routes to NomalSend or TempAcount. NomalSend issues vouchers through the service
 * and prints type 0 vouchers; TempAcount builds one account line and one voucher per day for a
 * cashier window. The successful paths send a close message to the ReissueBreakfast view and a
 * refresh notification.
 */
using CheckIn.ChildWindow;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using Common;
using Common.Command;
using Common.Event;
using GalaSoft.MvvmLight.Messaging;
using Common.InterfaceFile.DoorLock;
using Model.UserModels;
using PrintDocument;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Common.Utils;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using MELREVIO.MemberManagement;
using System.Windows;
using Model.HotelModels;
using Reception.AccountsProcessView;
using System.Windows.Input;
using Common.ViewModelBase;

namespace CheckIn.ViewModel
{
    /// <summary>
    /// Holds the loaded order, the voucher being edited and the form fields; each Init replaces
    /// TUBreakFastVoucher, so edits made before a new room is loaded are discarded.
    /// </summary>
    public class ReissueBreakfastVM : BaseViewModel
    {
        /// <summary>
        /// 参数价格
        /// </summary>
        private Nullable<decimal> paramPrice = null;

        /// <summary>
        /// 早餐券
        /// </summary>
        TUBreakfastVoucher tubreakfastVoucher = null;
        /// <summary>
        /// 订单
        /// </summary>
        TUOrder order = null;
        /// <summary>
        /// Both dates start at today, so an untouched form covers exactly one day, and the voucher
        /// type is set to 1 before any room is loaded.
        /// </summary>
        public ReissueBreakfastVM()
        {
            //加载早餐券设置信息 
            this.InTime = DateTime.Now.Date;
            this.OutTime = DateTime.Now.Date;
            this.IsFree = false;
            this.IsAutoAddRoomPrice = true;
            TUBreakFastVoucher.Type = 1;

            // Takes the first constant found for the current user's hotel; a default price applies
            // only when its first value is "1" and its second value is non-blank, otherwise
            // paramPrice stays null and the price starts empty.
            THSysConstant constant = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant() { HotelCode = ((THUser)User.GetUser()).HotelCode, Code = "C_ZCQJG" }).FirstOrDefault();
            if (constant != null && constant.FirstValue == "1" && !string.IsNullOrWhiteSpace(constant.SecondValue))
            {
                // Convert.ToDecimal throws if the configured second value is not a number, which
                // would fail construction of the view model.
                this.paramPrice = Convert.ToDecimal(constant.SecondValue);
                TUBreakFastVoucher.Price = this.paramPrice;
            }
        }

        /// <summary>
        /// Resets the voucher to type 1 with the default price before anything else. A blank room
        /// number, or a room without an order, therefore leaves a fresh voucher; note that in the
        /// second case Roomno still holds the typed value.
        /// </summary>
        public void Init(string roomno)
        {
            //清空
            TUBreakFastVoucher = new TUBreakfastVoucher() { Type = 1, Price = paramPrice };
            //查询是否有房
            this.Roomno = roomno;

            if (!string.IsNullOrEmpty(this.Roomno))
            {
                // A room number with no order shows a message and leaves no order loaded.
                var order = ServiceConnect.UserConnect.SearchUOrder(new TUOrder() { RoomNo = this.Roomno });
                if (order == null || !order.Any())
                {
                    this.order = null;
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "该房间没有订单！" });
                    return;
                }
                // The order's breakfast count becomes the reissue count; an empty value gives 0,
                // which ReissueCard later rejects, and a non-numeric value makes Convert.ToInt32
                // throw.
                this.ReissueNum = Convert.ToInt32(string.IsNullOrEmpty(order.First().Breakfast) ? "0" : order.First().Breakfast);
                // This first order is the object NomalSend later fills with dates, count and
                // remark before sending.
                this.order = order.First();
                // An existing voucher for the order replaces the fresh one and keeps its stored
                // type, which decides whether vouchers get printed; the configured default price,
                // when present, overrides its stored price.
                var voucher = ServiceConnect.UserConnect.SearchBreakfastVoucherPage(new TUBreakfastVoucher() { OrderNo = order.First().OrderNo }, null);
                if (voucher.List.Count > 0)
                {
                    TUBreakFastVoucher = voucher.List.FirstOrDefault();
                    if (paramPrice.HasValue)
                    {
                        TUBreakFastVoucher.Price = paramPrice;
                    }
                }
            }
        }


        /// <summary>
        /// 选择房间号
        /// </summary>
        private RelayCommand _SelectOrderRoomNo;
        public ICommand SelectOrderRoomNo
        {
            get
            {
                // Built on first read and cached, so every binding to this property shares one
                // command instance.
                return this._SelectOrderRoomNo ?? (this._SelectOrderRoomNo = new RelayCommand(param =>
                {
                    this._SelectRoomCom();
                }));
            }
        }
        /// <summary>
        /// 选择房间号
        /// </summary>
        private void _SelectRoomCom()
        {
            SelectRoom();
        }
        /// <summary>
        /// 选择房间号
        /// </summary>
        public void SelectRoom()
        {
            // Opens the order-room picker modally; once it closes, Init reloads from the picked
            // order's room number only if the picker's view model holds a selected item with a
            // non-blank order number.
            OrderRoom room = new OrderRoom("3");
            room.Owner = Application.Current.MainWindow;
            room.ShowDialog();
            if (room != null)
            {
                OrderRoomVM vm = room.DataContext as OrderRoomVM;
                if (vm != null)
                {
                    OrderInfo si = vm.SelectedOrderItem;
                    if (si != null && !string.IsNullOrWhiteSpace(si.tUOrder.OrderNo))
                    {
                        this.Init(si.tUOrder.RoomNo);
                    }
                }
            }
        }

        /// <summary>
        /// 补发按钮
        /// </summary>
        private RelayCommand _BreakfastReissueCommand;
        public ICommand BreakfastReissueCommand
        {
            get
            {
                return this._BreakfastReissueCommand ?? (this._BreakfastReissueCommand = new RelayCommand(param =>
                {
                    this._MakeCardCom();
                }));
            }
        }
        /// <summary>
        /// 补发按钮
        /// </summary>
        private void _MakeCardCom()
        {
            ReissueCard();
        }

        /// <summary>
        /// Copies the count into the voucher first, then checks count, both dates, date order and
        /// price in that order, stopping with a message at the first failure. A free reissue skips
        /// both price checks and forces the price to 0.
        /// </summary>
        public void ReissueCard()
        {
            TUBreakFastVoucher.Num = ReissueNum;
            // Zero as well as negative counts are rejected here.
            if (ReissueNum <= 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "早餐券数量不能小于0！" });
                return;
            }
            if (InTime == null || OutTime == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "日期不能为空！" });
                return;
            }
            // Equal dates pass and count as a single day.
            if (OutTime < InTime)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "开始日期不能大于结束日期！" });
                return;
            }
            if (TUBreakFastVoucher.Price == null && !IsFree)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message="价格不能为空！"});
                return;
            }
            if (!IsFree && (TUBreakFastVoucher.Price <= 0 || TUBreakFastVoucher == null))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "价格必须大于0！" });
                return;
            }
            // With the price set to 0, the later send calls take the overload without the extra
            // true argument, since that branch requires a price above 0.
            if (IsFree)
                TUBreakFastVoucher.Price = 0;
            // With a room: automatic room price or a free reissue goes through NomalSend, and a
            // paid reissue without automatic room price opens the cashier window via TempAcount.
            // An exception from either is shown as a message.
            if (!string.IsNullOrEmpty(Roomno))
            {
                try
                {
                    if (IsAutoAddRoomPrice)
                    {
                        NomalSend();
                    }
                    else
                    {
                        //调用直接收银界面
                        if (IsFree)
                        {
                            NomalSend();
                        }
                        else
                        {
                            TempAcount();
                        }
                    }
                }
                catch (Exception ex)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = ex.Message });
                }
            }
            else
            {
                //判断是否自动添加房费
                if (string.IsNullOrEmpty(Roomno) && IsAutoAddRoomPrice)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "请选择房间！" });
                    return;
                }
                else
                {
                    // A free reissue without a room first saves a temporary order on the server
                    // and sends vouchers against that order's number, using the form's dates,
                    // count and remark. A paid one falls through to TempAcount.
                    if (IsFree)
                    {
                        TUOrder order = new TUOrder();
                        TUOrderRela orderRela = ServiceConnect.HotelConnect.SaveTemporaryOrder();
                        order.OrderNo = orderRela.OrderNo;
                        order.Hotelcode = ((THUser)User.GetUser()).HotelCode;
                        // The day count is inclusive: OutTime two days after InTime gives 2 + 1 =
                        // 3 days. Value cannot throw here because null dates were rejected above.
                        int num = (int)(OutTime - InTime).Value.TotalDays + 1;
                        order.Days = num;
                        order.DueCheckOutTime = OutTime;
                        order.CheckInTime = InTime;
                        order.Breakfast = ReissueNum.ToString();
                        order.Remark = Remark;
                        order.Standard = "standard";
                        string r = "";
                        if (TUBreakFastVoucher.Price != null && TUBreakFastVoucher.Price > 0)
                        {
                            r = ServiceConnect.UserConnect.SendBreakFast(order, false, null, ((THUser)User.GetUser()).UserId, TUBreakFastVoucher, true);
                        }
                        else
                        {
                            r = ServiceConnect.UserConnect.SendBreakFast(order, false, null, ((THUser)User.GetUser()).UserId, TUBreakFastVoucher);
                        }
                        //打印
                        if (r == Constants.SUCCESS)
                        {
                            // Only type 0 vouchers are printed, one slip per voucher per day: 3
                            // days with Num 2 gives 6 print calls, each fetching print data again
                            // and stamping that day's date.
                            if (TUBreakFastVoucher != null && TUBreakFastVoucher.Type == 0)
                            {
                                for (int ind = 0; ind < num; ind++)
                                {
                                    DateTime dt = new DateTime();
                                    dt = InTime.Value.AddDays(ind);
                                    for (int i = 0; i < TUBreakFastVoucher.Num; i++)
                                    {
                                        BreakFastPrintMode mode = new BreakFastPrintMode();
                                        mode = ServiceConnect.HotelConnect.GetBreakFastDataSource(order.OrderNo, null, User.GetHotel().HotelCode);
                                        mode.UserDate = dt;
                                        CommonPrintNew.Print(mode);
                                    }
                                }
                            }
                            // The generic Send delivers the close message only to recipients
                            // registered as ReissueBreakfast; the untyped notification goes to
                            // every listener for a refresh.
                            Messenger.Default.Send<string, ReissueBreakfast>("CloseReissueBreakfast");
                            Messenger.Default.Send<GalaSoft.MvvmLight.Messaging.NotificationMessage>(new GalaSoft.MvvmLight.Messaging.NotificationMessage("刷新"));//刷新界面
                        }
                        else
                        {
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "早餐券补发失败！" });
                        }
                        return;
                    }
                    TempAcount();
                }
            }
        }

        #region 常规发放
        /// <summary>
        /// 常规发放
        /// </summary>
        void NomalSend()
        {

            // Writes the inclusive day span, dates, count and remark onto the order that Init
            // loaded, so the order object itself carries the reissue parameters. This relies on
            // Init having found an order.
            int num = (int)(OutTime - InTime).Value.TotalDays + 1;
            order.Days = num;
            order.DueCheckOutTime = OutTime;
            order.CheckInTime = InTime;
            order.Breakfast = ReissueNum.ToString();
            order.Remark = Remark;
            //调用早餐券发行接口
            string result = "";
            // A price above 0 calls SendBreakFast with an extra true argument; a free or
            // zero-priced voucher uses the shorter overload.
            if (TUBreakFastVoucher.Price != null && TUBreakFastVoucher.Price > 0)
            {
                result = ServiceConnect.UserConnect.SendBreakFast(order, false, null, ((THUser)User.GetUser()).UserId, TUBreakFastVoucher, true);
            }
            else
            {
                result = ServiceConnect.UserConnect.SendBreakFast(order, false, null, ((THUser)User.GetUser()).UserId, TUBreakFastVoucher);
            }
            //打印
            if (result == Constants.SUCCESS)
            {
                // Prints as the temporary-order path does, one slip per voucher per day, and only
                // for type 0.
                if (TUBreakFastVoucher != null && TUBreakFastVoucher.Type == 0)
                {
                    for (int ind = 0; ind < num; ind++)
                    {
                        DateTime dt = new DateTime();
                        dt = InTime.Value.AddDays(ind);
                        for (int i = 0; i < TUBreakFastVoucher.Num; i++)
                        {
                            BreakFastPrintMode mode = new BreakFastPrintMode();
                            mode = ServiceConnect.HotelConnect.GetBreakFastDataSource(order.OrderNo, null, User.GetHotel().HotelCode);
                            mode.UserDate = dt;
                            CommonPrintNew.Print(mode);
                        }
                    }
                }
                Messenger.Default.Send<string, ReissueBreakfast>("CloseReissueBreakfast");
                Messenger.Default.Send<GalaSoft.MvvmLight.Messaging.NotificationMessage>(new GalaSoft.MvvmLight.Messaging.NotificationMessage("刷新"));//刷新界面
            }
            else
            {
                // Any result other than Constants.SUCCESS only shows a failure message; no close
                // or refresh message is sent, so the dialog stays open.
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "早餐券补发失败！" });
            }
        }
        #endregion

        #region 临散账
        /// <summary>
        /// 临散账
        /// </summary>
        void TempAcount()
        {
            // Builds one catering account line and one voucher per day in the range. It then opens
            // the cashier window modally and, once it returns, sends close and refresh whatever
            // happened inside it.
            ObservableCollection<Accounts> Accounts = new ObservableCollection<Accounts>();
            ObservableCollection<TUBreakfastVoucher> tUBreakfastVouchers = new ObservableCollection<TUBreakfastVoucher>();

            // Each line's money is price times count: price 20 and count 2 over 3 days gives three
            // lines of 40 each.
            int num = (int)(OutTime - InTime).Value.TotalDays + 1;
            for (int i = 0; i < num; i++)
            {
                Accounts acc = new Accounts();
                acc.BusinessName = "餐饮";
                acc.BusinessType = "YW-SR-XF-CY";
                acc.PayName = "早餐券";
                acc.BusinessDetail = "早餐券";
                acc.Num = this.ReissueNum;
                acc.Money = TUBreakFastVoucher.Price * ReissueNum;
                Accounts.Add(acc);

                TUBreakfastVoucher voucher = new TUBreakfastVoucher();
                // Each day's voucher starts from the current voucher via DeepCopy; it then gets
                // the count, the price, the remark, a valid date of InTime plus the day index, the
                // creation time, the hotel and its state.
                voucher = tuBreakFastVoucher.DeepCopy<TUBreakfastVoucher, TUBreakfastVoucher>();
                voucher.Num = _ReissueNum;
                voucher.Price = TUBreakFastVoucher.Price;
                voucher.Remark = Remark;
                voucher.Valid_date = InTime.Value.AddDays(i);
                voucher.CreateTime = DateTime.Now;
                voucher.HotelCode = ((THUser)User.GetUser()).HotelCode;
                voucher.State = "发放";
                tUBreakfastVouchers.Add(voucher);
            }
            new TemporaryWindow(null, Accounts, tUBreakfastVouchers).ShowDialog();
            Messenger.Default.Send<string, ReissueBreakfast>("CloseReissueBreakfast");
            Messenger.Default.Send<GalaSoft.MvvmLight.Messaging.NotificationMessage>(new GalaSoft.MvvmLight.Messaging.NotificationMessage("刷新"));//刷新界面
        }
        #endregion

        /// <summary>
        /// 读卡命令
        /// </summary>
        private RelayCommand _ReadCardCommand;
        public ICommand ReadCardCommand
        {
            get
            {
                return this._ReadCardCommand ?? (this._ReadCardCommand = new RelayCommand(param =>
                {
                    this._ReadCardCom();
                }));
            }
        }
        /// <summary>
        /// 读卡命令
        /// </summary>
        private void _ReadCardCom()
        {
            ReadCard();
        }
        /// <summary>
        /// 读卡函数
        /// </summary>
        public void ReadCard()
        {
            try
            {
                // Opens the door-lock reader with argument 0. The card's room number is loaded
                // through Init only when BreakfastResult is true, and any exception is rethrown to
                // the command's caller.
                DoorLock doorLock = new DoorLock(0);
                if (doorLock.BreakfastResult)
                {
                    string roomno = doorLock.BreakfastReadCard();
                    this.Init(roomno);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        private string _remark;
        public string Remark
        {
            get { return _remark; }
            set
            { _remark = value; RaisePropertyChanged("Remark"); }
        }

        private string _roomno;
        public string Roomno
        {
            get { return _roomno; }
            set { _roomno = value; RaisePropertyChanged("Roomno"); }
        }

        private Nullable<DateTime> _inTime;
        /// <summary>
        /// Nullable; ReissueCard rejects a null value before any day count is taken.
        /// </summary>
        public Nullable<DateTime> InTime
        {
            get { return _inTime; }
            set { _inTime = value; RaisePropertyChanged("InTime"); }
        }

        private Nullable<DateTime> _outTime;
        public Nullable<DateTime> OutTime
        {
            get { return _outTime; }
            set { _outTime = value; RaisePropertyChanged("OutTime"); }
        }

        /// <summary>
        /// Set by Init from the order's breakfast count and copied into the voucher's Num by
        /// ReissueCard; TempAcount reads the backing field directly.
        /// </summary>
        private int _ReissueNum;
        public int ReissueNum
        {
            get { return _ReissueNum; }
            set { _ReissueNum = value; RaisePropertyChanged("ReissueNum"); }
        }
        /// <summary>
        /// Starts non-null so the constructor can set the type and price before any Init runs.
        /// </summary>
        private TUBreakfastVoucher tuBreakFastVoucher = new TUBreakfastVoucher();

        public TUBreakfastVoucher TUBreakFastVoucher
        {
            get { return tuBreakFastVoucher; }
            set { tuBreakFastVoucher = value; RaisePropertyChanged("TUBreakFastVoucher"); }
        }

        private bool isFree;
        /// <summary>
        /// 判断是否为免费
        /// </summary>
        public bool IsFree
        {
            get { return isFree; }
            set { isFree = value; RaisePropertyChanged("IsFree"); }
        }

        private bool isAutoAddRoomPrice;
        /// <summary>
        /// 是否自动添加房费
        /// </summary>
        public bool IsAutoAddRoomPrice
        {
            get { return isAutoAddRoomPrice; }
            set { isAutoAddRoomPrice = value; RaisePropertyChanged("IsAutoAddRoomPrice"); }
        }
    }
}

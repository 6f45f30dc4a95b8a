/*
 * Drives a breakfast-voucher recycling screen. A room number comes in either from a door-lock card
 * read or from an order-picker dialog. Both paths call GetBreakfastInfo, which finds the room's
 * order, loads its voucher records for today's date, and works out how many vouchers remain.
 * RecycleBreakfast checks the room and the requested count against that remaining figure, saves a
 * recycled record built from the cached tubreakfastVoucher fields, and then reloads. Because
 * ResidueCount and tubreakfastVoucher are shared state, a recycle is only meaningful after
 * GetBreakfastInfo has run for the current room.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Data;
using System.Windows;
using System.Windows.Input;
using Common.Command;
using Common.ViewModelBase;
using Common;
using Common.Event;
using Common.InterfaceFile.DoorLock;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.User;
using System.Collections.ObjectModel;
using Model.UserModels;
using MELREVIO.Server.Models.Hotel;



namespace CheckIn.ViewModel
{
    public class BreakfastRecycleVM : BaseViewModel
    {
        #region 私有变量
        /// <summary>
        /// Set from the order's Breakfast value in GetBreakfastInfo.
        /// </summary>
        int breakfastCount;
        private RelayCommand _ReadCardCommand;
        private RelayCommand _breakfastRecycleCommand;
        private RelayCommand _SelectOrderRoomNo;
        private bool _isEnable;
        private string _roomno;
        private DateTime? _inTime;
        private DateTime? _outTime;
        private int _ResidueCount;  //早餐券剩余数量
        private DateTime? _recycleData;   //回收日期
        private int _RecycleNum;     //回收数量
        private string _remark;    //备注
        /// <summary>
        /// Today's date at midnight, taken when the view model is built; it seeds RecycleData.
        /// </summary>
        DateTime? data = System.DateTime.Now.Date;
        /// <summary>
        /// Carries OrderNo, StandardName, BreakfastNo, prices and Type from the last lookup into
        /// the record saved by RecycleBreakfast. Only OrderNo is rewritten when a lookup finds an
        /// order but no voucher records; in that case ResidueCount is 0, so saving is refused.
        /// </summary>
        TUBreakfastVoucher tubreakfastVoucher = new TUBreakfastVoucher();
        private ObservableCollection<TUBreakfastVoucher> _breakfastRecord;  //早餐回收记录

        #endregion

        #region 构造方法
        /// <summary>
        /// 构造方法
        /// </summary>
        public BreakfastRecycleVM()
        {
            RecycleData = data;
            RecycleNum = 0;
            // IsEnable stays at its default of false unless the current user holds this
            // permission.
            if (User.VerifyRolePerm(Constants.TSQX0068))
            {
                IsEnable = true;
            }
        }

        #endregion

        #region 绑定命令
        /// <summary>
        /// 读卡
        /// </summary>
        public ICommand ReadCardCommand
        {
            get
            {
                // The command is created on first access and cached, so bindings always get the
                // same instance.
                return _ReadCardCommand ?? (_ReadCardCommand = new RelayCommand(param => this._ReadCardCom()));
            }
        }
        /// <summary>
        /// 识别方法
        /// </summary>
        private void _ReadCardCom()
        {
            ReadCard();
        }

        /// <summary>
        /// 兑换早餐券
        /// </summary>
        public ICommand BreakfastRecycleCommand
        {
            get
            {
                // Cached the same way as ReadCardCommand.
                return _breakfastRecycleCommand ?? (_breakfastRecycleCommand = new RelayCommand(param => this._BreakfastRecycleCom()));
            }
        }
        /// <summary>
        /// 兑换方法
        /// </summary>
        private void _BreakfastRecycleCom()
        {
            RecycleBreakfast();
        }
        /// <summary>
        /// 房间选择
        /// </summary>
        public ICommand SelectOrderRoomNo
        {
            get
            {
                // Cached the same way as ReadCardCommand.
                return _SelectOrderRoomNo ?? (_SelectOrderRoomNo = new RelayCommand(param => this._SelectRoomCom()));
            }
        }
        /// <summary>
        /// 房间选择方法
        /// </summary>
        private void _SelectRoomCom()
        {
            SelectRoom();
        }

        #endregion

        #region 方法
        /// <summary>
        /// 房间选择框
        /// </summary>
        public void SelectRoom()
        {
            ChildWindow.OrderRoom open = new ChildWindow.OrderRoom("3");
            open.Owner = Application.Current.MainWindow;
            // ShowDialog blocks until the dialog closes, so the selection read below is final.
            open.ShowDialog();
            if (open != null)
            {
                // The chosen order is read from the dialog's view model rather than returned by
                // the dialog.
                OrderRoomVM ord = open.DataContext as OrderRoomVM;
                if (ord != null)
                {
                    OrderInfo order = ord.SelectedOrderItem;
                    // 取消或未选订单时 order 为 null，不改房号
                    if (order != null && !string.IsNullOrWhiteSpace(order.tUOrder.OrderNo))
                    {
                        // The room number is replaced only when a real order was chosen, then the
                        // voucher figures are reloaded for it.
                        Roomno = order.tUOrder.RoomNo;
                        GetBreakfastInfo();
                    }
                }
            }
        }

        /// <summary>
        /// 读卡
        /// </summary>
        public void ReadCard()
        {
            try
            {
                DoorLock DL = new DoorLock(0);
                // The card is read only when BreakfastResult is true; otherwise Roomno and the
                // figures stay as they were.
                if (DL.BreakfastResult)
                {
                    Roomno = DL.BreakfastReadCard();
                    GetBreakfastInfo();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 获取早餐回收信息
        /// </summary>
        public void GetBreakfastInfo()
        {
            if (!string.IsNullOrWhiteSpace(Roomno))
            {
                // Orders are searched by room number alone, and only the first result is used for
                // every field below.
                ObservableCollection<TUOrder> tuOrderResult = ServiceConnect.UserConnect.SearchUOrder(new TUOrder { RoomNo = Roomno });
                if (tuOrderResult != null && tuOrderResult.Any())
                {
                    // The order number is cached here because the voucher search and the later
                    // save both key on it.
                    tubreakfastVoucher.OrderNo = tuOrderResult.First().OrderNo;
                    //取得房间入住时间和离店时间及早餐数量
                    InTime = tuOrderResult.First().CheckInTime;
                    OutTime = tuOrderResult.First().DueCheckOutTime;
                    breakfastCount = Convert.ToInt32(tuOrderResult.First().Breakfast);
                }
                else
                {
                    // Clearing OrderNo and ResidueCount makes RecycleBreakfast refuse to save.
                    // InTime, OutTime and BreakfastRecord keep the previous room's values.
                    tubreakfastVoucher.OrderNo = null;
                    ResidueCount = 0;
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "该房间不是在住状态！" });
                    return;
                }
                //取得该入住单早餐派发记录
                ObservableCollection<TUBreakfastVoucher> breakfastResult = ServiceConnect.UserConnect.SearchBreakfastVoucher(new TUBreakfastVoucher { OrderNo = tubreakfastVoucher.OrderNo, Valid_date2 = DateTime.Now.Date, Type = 1 });
                if (breakfastResult != null && breakfastResult.Any())
                {
                    // Descriptive fields come from the first record; they are reused on every
                    // record this screen saves.
                    tubreakfastVoucher.StandardName = breakfastResult.First().StandardName;
                    tubreakfastVoucher.BreakfastNo = breakfastResult.First().BreakfastNo;
                    tubreakfastVoucher.RoomPrice = breakfastResult.First().RoomPrice;
                    tubreakfastVoucher.Price = breakfastResult.First().Price;
                    tubreakfastVoucher.Type = breakfastResult.First().Type;
                    int? recycleCount = 0;
                    int? ffangCount = 0;
                    int? feiqiCount = 0;
                    // Num values are summed per state over the same result set.
                    breakfastResult.ToList().Where(p => p.State == Constants.HSHOU).ToList().ForEach(x => recycleCount += x.Num);
                    breakfastResult.ToList().Where(p => p.State == Constants.FFANG).ToList().ForEach(x => ffangCount += x.Num);
                    breakfastResult.ToList().Where(p => p.State == Constants.FEIQI).ToList().ForEach(x => feiqiCount += x.Num);
                    // Example: issued records of 3 and 1 give 4; one recycled and one discarded
                    // leave 4 - 1 - 1 = 2. The result can be negative if recycled plus discarded
                    // exceed issued.
                    ResidueCount = (int)ffangCount - (int)recycleCount - (int)feiqiCount;  //可回收数量
                }
                else
                {
                    ResidueCount = 0;
                }
                // RecycleNum is reset to 1 only when something remains; otherwise it keeps
                // whatever value it held before.
                if (ResidueCount > 0)
                {
                    RecycleNum = 1;
                }

                // A null search result is stored as is; the getter then hands bindings a new empty
                // collection.
                BreakfastRecord = breakfastResult;
            }
            else
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "房号为空！" });
            }
        }

        /// <summary>
        /// 早餐回收
        /// </summary>
        public void RecycleBreakfast()
        {
            // The checks run in order: room, zero remaining, non-positive count, then count above
            // remaining. The first failure shows its message and stops.
            if (string.IsNullOrWhiteSpace(Roomno))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "房号不允许为空！" });
                return;
            }

            // Only exactly zero is caught here. A negative residue falls through to the later
            // checks: with RecycleNum at 1 or more, ResidueCount < RecycleNum stops it.
            if (ResidueCount == 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "早餐券剩余数量为0,不允许回收！" });
                return;
            }

            if (RecycleNum <= 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "回收数量为0！" });
                return;
            }
            // The upper bound is checked here; the lower bound is checked above.
            if (ResidueCount < RecycleNum)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "回收数量不能大于剩余数量！" });
                return;
            }

            // The record is stamped with DateTime.Now for both CreateTime and Valid_date. Lookups
            // filter on the date of each lookup, so a screen left open past midnight counts the
            // new day.
            if (ServiceConnect.UserConnect.SaveBreakfastVoucher(new TUBreakfastVoucher
            {
                BreakfastNo = tubreakfastVoucher.BreakfastNo,
                RoomNo = Roomno,
                State = Constants.HSHOU,
                Num = RecycleNum,
                StandardName = tubreakfastVoucher.StandardName,
                CreateTime = DateTime.Now,
                Remark = Remark,
                OrderNo = tubreakfastVoucher.OrderNo,
                Valid_date = DateTime.Now,
                Creater = User.GetUser().UserId,
                RoomPrice = tubreakfastVoucher.RoomPrice,
                Price = tubreakfastVoucher.Price,
                Type = tubreakfastVoucher.Type
            }))
            {
                // After a successful save the figures are reloaded from the server, not adjusted
                // locally. For example, a residue of 2 with 1 recycled reloads as 1, and
                // RecycleNum becomes 1 again.
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.SUCCESS });
                //更新回收记录
                GetBreakfastInfo();
            }
            else
            {
                // On failure nothing is reloaded, so the entered count and remark stay on screen
                // for another attempt.
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "回收失败！" });
            }
        }
        #endregion
        #region 界面绑定

        /// <summary>
        /// 是否可用
        /// </summary>
        public bool IsEnable
        {
            get { return _isEnable; }
            set
            {
                _isEnable = value;
                // Change notifications use literal property names, so renaming a property means
                // updating its string.
                this.RaisePropertyChanged("IsEnable");
            }
        }

        /// <summary>
        /// 房号
        /// </summary>
        public string Roomno
        {
            get { return _roomno; }
            set
            {
                _roomno = value;
                // Setting Roomno only notifies the view; it does not reload the figures. Callers
                // in this class call GetBreakfastInfo themselves.
                this.RaisePropertyChanged("Roomno");
            }
        }

        /// <summary>
        /// 入住时间
        /// </summary>
        public DateTime? InTime
        {
            get { return _inTime; }
            set
            {
                _inTime = value;
                this.RaisePropertyChanged("InTime");
            }
        }

        /// <summary>
        /// 离店时间
        /// </summary>
        public DateTime? OutTime
        {
            get { return _outTime; }
            set
            {
                _outTime = value;
                this.RaisePropertyChanged("OutTime");
            }
        }

        /// <summary>
        /// 早餐剩余数量
        /// </summary>
        public int ResidueCount
        {
            get { return _ResidueCount; }
            set
            {
                _ResidueCount = value;
                // Bound for display; RecycleBreakfast compares it with RecycleNum before saving.
                this.RaisePropertyChanged("ResidueCount");
            }
        }

        /// <summary>
        /// 回收日期
        /// </summary>
        public DateTime? RecycleData
        {
            get { return _recycleData; }
            set
            {
                _recycleData = value;
                this.RaisePropertyChanged("RecycleData");
            }
        }

        /// <summary>
        /// 回收数量
        /// </summary>
        public int RecycleNum
        {
            get { return _RecycleNum; }
            set
            {
                _RecycleNum = value;
                // Reset to 1 by GetBreakfastInfo whenever vouchers remain; otherwise it holds the
                // user's entry.
                this.RaisePropertyChanged("RecycleNum");
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set
            {
                _remark = value;
                this.RaisePropertyChanged("Remark");
            }
        }

        public ObservableCollection<TUBreakfastVoucher> BreakfastRecord
        {
            get
            {
                // The getter never returns null: a missing collection is replaced by an empty one
                // without raising a change event.
                if (_breakfastRecord == null)
                {
                    _breakfastRecord = new ObservableCollection<TUBreakfastVoucher>();
                }
                return _breakfastRecord;
            }
            set
            {
                // Assigning replaces the whole collection and raises a change, so bound lists
                // rebind to the new result set.
                _breakfastRecord = value;
                this.RaisePropertyChanged("BreakfastRecord");
            }
        }
        #endregion
    }
}

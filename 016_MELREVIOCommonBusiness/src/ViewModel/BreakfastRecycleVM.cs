/*
 * A WPF view model for taking breakfast vouchers back from a room. The room number is typed and
 * looked up through the select command, or read from a door-lock card; when the room-locker print
 * setting is "1" a two-second timer polls the reader until the first card reads. GetBreakfastInfo
 * finds the room's first order, then today's type 1 vouchers for that order, and sets ResidueCount
 * to issued minus recycled. RecycleBreakfast checks the entered count against ResidueCount, saves
 * a recycle record built from the fields cached in tubreakfastVoucher, and then repeats the
 * lookup, so a successful lookup must come before any save.
 */
using MELREVIO.CommonBusiness.ServiceConnect;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Server.Models.User;
using MELREVIO.Shared;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using System;
using System.Linq;
using System.Timers;
using System.Windows.Input;
using System.Collections.ObjectModel;
using ALMERO.Common;
using System.Windows;
using MELREVIO.CommonWindows.InterfaceFile;

namespace MELREVIO.CommonBusiness.ViewModel
{
    public class BreakfastRecycleVM : BaseViewModel
    {

        /// <summary>
        /// Null until AutoReadCard runs; a System.Timers.Timer raises Elapsed on a thread-pool
        /// thread, so its handler has to marshal to the UI thread.
        /// </summary>
        private Timer _roomReaderTimer = null;

        /// <summary>
        /// Captured once at construction, so a screen left open past midnight keeps defaulting to
        /// the day it was opened.
        /// </summary>
        private DateTime? data = DateTime.Now.Date;
        /// <summary>
        /// Cache filled by GetBreakfastInfo (order number from the order; standard name, breakfast
        /// number, prices and type from the first voucher) and copied by RecycleBreakfast into each
        /// saved record; a later lookup that finds no order or no vouchers leaves the earlier
        /// values in place.
        /// </summary>
        private TUBreakfastVoucher tubreakfastVoucher = new TUBreakfastVoucher();

        /// <summary>
        /// Breakfast allowance of the first matching order, converted to int.
        /// </summary>
        private int breakfastCount;
        #region command

        /// <summary>
        /// Sets the date and a zero recycle count; IsEnable stays false unless the user holds role
        /// permission CYTSQX0052.
        /// </summary>
        public BreakfastRecycleVM()
        {
            RecycleData = data;
            RecycleNum = 0;
            if (User.VerifyRolePerm(Constants.CYTSQX0052))
            {
                IsEnable = true;
            }
            // In room-locker mode the read button is disabled while polling runs, and ReadCard
            // turns it back on after the first successful read.
            if (ALMERO.Common.PrintSetConfig.GetIsRoomLocker() == "1")
            {
                IsReadCardEnabled = false;
                AutoReadCard();
            }
        }
        ///ICommand
        private RelayCommand _ReadCardCommand;

        public ICommand ReadCardCommand
        {
            get
            {
                // Created lazily on first get, so every later get returns the same command
                // instance.
                return _ReadCardCommand ?? (_ReadCardCommand = new RelayCommand(param => _ReadCardCom()));
            }
        }
        private void _ReadCardCom()
        {
            ReadCard();
        }


        private RelayCommand _breakfastRecycleCommand;

        public ICommand BreakfastRecycleCommand
        {
            get
            {
                return _breakfastRecycleCommand ?? (_breakfastRecycleCommand = new RelayCommand(param => _BreakfastRecycleCom()));
            }
        }
        private void _BreakfastRecycleCom()
        {
            RecycleBreakfast();
        }


        private RelayCommand _selectRoomCommand;
        public ICommand SelectRoomComm
        {
            get
            {
                // Looks up the room number currently bound to Roomno; the true/false result of the
                // lookup is discarded here.
                return _selectRoomCommand ?? (_selectRoomCommand = new RelayCommand(param => _SelectRoomComm()));
            }

        }
        private void _SelectRoomComm()
        {
            GetBreakfastInfo();
        }
        #endregion


        public void AutoReadCard()
        {
            // AutoReset is left at its default of true, so the timer keeps firing every 2000 ms
            // until StopTimer runs.
            _roomReaderTimer = new Timer();
            _roomReaderTimer.Interval = 2000;// 自动读卡系统将每隔(2秒)执行一次读卡操作
            _roomReaderTimer.Elapsed += (s, r) =>//注册定时读卡事件
             {
                 // Invoke is synchronous, so the timer thread waits while ReadCard updates bound
                 // properties and may show message boxes on the UI thread.
                 Application.Current.Dispatcher.Invoke(new Action(() =>
                 {
                     ReadCard();
                 }));
             };
            _roomReaderTimer.Start();
        }
        public void StopTimer() //添加自动读卡定时器停止判断
        {
            // Enabled is set to false before Dispose, so a second call finds the timer disabled
            // and does nothing.
            if (_roomReaderTimer != null && _roomReaderTimer.Enabled)
            {
                _roomReaderTimer.Stop();//停止定时器
                _roomReaderTimer.Enabled = false;
                _roomReaderTimer.Dispose();//释放定时器
            }
        }
        /// <summary>
        /// 读卡并获取房号
        /// </summary>
        public void ReadCard()
        {
            // The timer is stopped once a card reads, so automatic polling continues until the
            // first successful read; after that reading is manual.
            try
            {
                DoorLock doorLock = new DoorLock();
                // When Result is false nothing happens and the next tick tries again.
                if (doorLock.Result)
                {
                    // Polling stops before the room number is read, so a slow read or lookup
                    // cannot overlap the next tick.
                    StopTimer();
                    Roomno = doorLock.ReadCard();
                    GetBreakfastInfo();
                    IsReadCardEnabled = true;
                }
            }
            catch (Exception)
            {
                // A failing reader also ends polling, so the same exception is not raised again
                // every two seconds; the exception is then passed on to the caller.
                StopTimer();
                throw;
            }
        }

        /// <summary>
        /// 获取此房间的早餐券数量
        /// </summary>
        public bool GetBreakfastInfo()
        {
            // Returns false after a warning for a blank room or a room with no order, and true
            // otherwise, even when no vouchers are found.
            if (!(string.IsNullOrWhiteSpace(Roomno)))
            {
                // Orders are matched by room number and the current user's hotel code; only the
                // first match is used.
                var breakfast = BusinessConnect.SearchUOrder(new TUOrder() { RoomNo = Roomno, Hotelcode = StockUsers.GetStockUser().HotelCode });

                if (breakfast != null && breakfast.Any())
                {
                    tubreakfastVoucher.OrderNo = breakfast.First().OrderNo;
                    InTime = breakfast.First().CheckInTime;
                    OutTime = breakfast.First().DueCheckOutTime;
                    breakfastCount = Convert.ToInt32(breakfast.First().Breakfast);
                }
                else
                {
                    NotificationShow.ShowWarningBox("该房间没有早餐券！");
                    return false;
                }

                // Type 1 vouchers for this order valid today, the day a recycle is saved under;
                // Valid_date2 is taken at each lookup, so a screen left open past midnight counts
                // the new day.
                var breList = BusinessConnect.SearchBreakfastVoucher(new TUBreakfastVoucher() { OrderNo = tubreakfastVoucher.OrderNo,  Valid_date2=DateTime.Now.Date, HotelCode = StockUsers.GetStockUser().HotelCode,Type=1 });
                // Residue is issued (FFANG) minus recycled (HSHOU). For example, FFANG rows with
                // Num 3 and 1 and one HSHOU row with Num 2 give 4 - 2 = 2.
                if (breList != null && breList.Any())
                {
                    tubreakfastVoucher.StandardName = breList.First().StandardName; tubreakfastVoucher.BreakfastNo = breList.First().BreakfastNo;
                    tubreakfastVoucher.RoomPrice = breList.First().RoomPrice; tubreakfastVoucher.Price = breList.First().Price;
                    tubreakfastVoucher.Type = breList.First().Type;
                    int? recycleCount = 0, ffangCount = 0;
                    breList.ToList().Where(p => p.State == BusinessConstants.HSHOU).ToList().ForEach(x =>
                    {
                        recycleCount = recycleCount + x.Num;
                    });
                    breList.ToList().Where(p => p.State == BusinessConstants.FFANG).ToList().ForEach(x =>
                    {
                        ffangCount = ffangCount + x.Num;
                    });
                    ResidueCount = ffangCount.Value - recycleCount.Value;
                }
                else
                {
                    ResidueCount = 0;
                }

                // RecycleNum is preset to 1 only when vouchers remain; otherwise it keeps its
                // previous value.
                if (ResidueCount > 0)
                {
                    RecycleNum = 1;
                }
                // If the search returns null, the getter then hands out a fresh empty collection,
                // so RecycleBreakfast can still filter it.
                BreakfastRecord = breList;
                return true;
            }
            else
            {
                NotificationShow.ShowWarningBox("房号为空！");
                return false;
            }
        }

        /// <summary>
        /// 早餐券回收
        /// </summary>
        public void RecycleBreakfast()
        {
            if (string.IsNullOrWhiteSpace(Roomno))
            {
                NotificationShow.ShowWarningBox("房号不允许为空！"); return;
            }
            // Runs the lookup again when the listed vouchers belong to a room other than the one
            // now entered. An empty list never triggers this, so the checks below then rely on the
            // last lookup, or on the zero residue if none has run.
            if (BreakfastRecord.Where(x => x.RoomNo != Roomno).Any())//和查询的房号是否是同一个
            {
                if (!GetBreakfastInfo())
                {
                    return;
                }
            }
            // The checks run in this order: no vouchers left, zero count, then too many. For
            // example, residue 2 with RecycleNum 3 is rejected by the last check.
            if (ResidueCount == 0)
            {
                NotificationShow.ShowWarningBox("早餐券剩余数量为0,不允许回收！"); return;
            }
            if (RecycleNum == 0)
            {
                NotificationShow.ShowWarningBox("回收数量为0！"); return;
            }
            if (ResidueCount < RecycleNum)
            {
                NotificationShow.ShowWarningBox("回收数量不能大于剩余数量！"); return;
            }
            // Saved with state HSHOU, so the next lookup counts it in recycleCount. The remark is
            // the site name alone, or the typed remark, a full-width comma and the site name, such
            // as "abc，SiteA".
            var result = BusinessConnect.SaveBreakfastVoucher(new TUBreakfastVoucher()
            {
                BreakfastNo = tubreakfastVoucher.BreakfastNo,
                RoomNo = Roomno,
                State = BusinessConstants.HSHOU,
                Num = RecycleNum,
                StandardName = tubreakfastVoucher.StandardName,
                CreateTime = DateTime.Now,
                Remark = string.IsNullOrEmpty(Remark) ? StockUsers.GetStockUser().SiteName : Remark + "，" + StockUsers.GetStockUser().SiteName,
                OrderNo = tubreakfastVoucher.OrderNo,
                Valid_date = DateTime.Now,
                Creater = StockUsers.GetStockUser().UserId,
                RoomPrice = tubreakfastVoucher.RoomPrice,
                Price = tubreakfastVoucher.Price,
                Type = tubreakfastVoucher.Type,
                HotelCode = StockUsers.GetStockUser().HotelCode
            });

            if (result)
            {
                NotificationShow.ShowSuccessBox(BusinessConstants.SUCCESS);
                // The refresh lowers ResidueCount by the saved number and reloads BreakfastRecord.
                GetBreakfastInfo();
            }
            else
                NotificationShow.ShowErrorBox("回收失败！");
        }





        /// <summary>
        /// 是否启用 按钮
        /// </summary>
        private bool _isEnable;
        public bool IsEnable
        {
            get { return _isEnable; }
            set
            {
                _isEnable = value;
                RaisePropertyChanged("IsEnable");
            }
        }



        private bool _isReadCardEnabled;
        public bool IsReadCardEnabled
        {
            get { return _isReadCardEnabled; }
            set
            {
                _isReadCardEnabled = value;
                RaisePropertyChanged("IsReadCardEnabled");
            }
        }




        private string _roomno;
        /// <summary>
        /// 房间号
        /// </summary>
        public string Roomno
        {
            get { return _roomno; }
            set
            {
                _roomno = value;
                RaisePropertyChanged("Roomno");
            }
        }

        private DateTime? _inTime;
        /// <summary>
        /// 入住日期
        /// </summary>
        public DateTime? InTime
        {
            get { return _inTime; }
            set { _inTime = value; RaisePropertyChanged("InTime"); }
        }

        private DateTime? _outTime;
        /// <summary>
        /// 离店日期
        /// </summary>
        public DateTime? OutTime
        {
            get { return _outTime; }
            set { _outTime = value; RaisePropertyChanged("OutTime"); }
        }

        private int _ResidueCount;
        /// <summary>
        /// 剩余数量
        /// </summary>
        public int ResidueCount
        {
            get { return _ResidueCount; }
            set { _ResidueCount = value; RaisePropertyChanged("ResidueCount"); }
        }

        private DateTime? _recycleData;
        /// <summary>
        /// 回收日期
        /// </summary>
        public DateTime? RecycleData
        {
            get { return _recycleData; }
            set { _recycleData = value; RaisePropertyChanged("RecycleData"); }
        }
        private int _RecycleNum;
        /// <summary>
        ///回收数量
        /// </summary>
        public int RecycleNum
        {
            get { return _RecycleNum; }
            set { _RecycleNum = value; RaisePropertyChanged("RecycleNum"); }
        }


        private string _remark;
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; RaisePropertyChanged("Remark"); }
        }


        private ObservableCollection<TUBreakfastVoucher> _breakfastRecord;
        /// <summary>
        /// 消费记录
        /// </summary>
        public ObservableCollection<TUBreakfastVoucher> BreakfastRecord
        {
            // Created on first read, so bindings and the filter in RecycleBreakfast never see
            // null.
            get
            {
                if (_breakfastRecord == null)
                {
                    _breakfastRecord = new ObservableCollection<TUBreakfastVoucher>();
                }
                return _breakfastRecord;
            }
            set
            {
                _breakfastRecord = value;
                RaisePropertyChanged("BreakfastRecord");
            }
        }



    }
}

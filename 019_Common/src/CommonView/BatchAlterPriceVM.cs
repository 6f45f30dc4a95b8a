/*
 * Backs a dialog for editing nightly room prices in bulk. A constructor gets a list of DateModel
 * entries, either passed in or fetched from the hotel price service for a date range. InitData
 * turns that list into DailyRoomPriceList rows and keeps an untouched OriDailyRoomPriceList
 * snapshot. Commands then set one price on every editable row, put rows back to their stand price,
 * or restore the snapshot. Confirming checks each edited price against the user's discount floor,
 * marks rows as hand-priced or not, sets flag to 1 and broadcasts a close message; cancelling
 * restores the snapshot first, and the hosting window reads flag and eventname after the message.
 */
using Common.ViewModelBase;
using MELREVIO.CommonWindows;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Shared;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Model.HotelModels;

using MELREVIO.Client.Services;
using MELREVIO.Server.Models;
using MELREVIO.Server.Models.User;
using System.Windows;
using GalaSoft.MvvmLight.Messaging;
namespace Common.CommonView
{
    public class BatchAlterPriceVM : BaseViewModel
    {
        /// <summary>
        /// Set to 1 only by ExcSure after every row passes; the window restores the snapshot
        /// whenever it holds anything else.
        /// </summary>
        public int flag = 0; //判断是点击确定按钮 还是取消按钮关闭
        /// <summary>
        /// Read only by InitData on the change-room path: 1 locks today's row, 0 locks today and
        /// every later row, and any other value, such as the default 3, locks none.
        /// </summary>
        public int upgrade = 0; //当天与次日都允许修改
        /// <summary>
        /// Set to "Sure" or "CanCle" by the commands and cleared to empty when confirmation fails;
        /// the window maps it to isCancel.
        /// </summary>
        public string eventname = "";  //窗口关闭的触发按钮

        private bool _isSameRoomType;
        private ObservableCollection<DailyRoomPrice> _OriDailyRoomPriceList = new ObservableCollection<DailyRoomPrice>();
        private ObservableCollection<DailyRoomPrice> _DailyRoomPriceList = new ObservableCollection<DailyRoomPrice>();
        private ObservableCollection<DateModel> _DateList = new ObservableCollection<DateModel>();

        private ObservableCollection<DateModel> _ChangeDateList = new ObservableCollection<DateModel>(); //换房最终提交的从(从最小日期到最大日期)

        private ObservableCollection<DateModel> _OriDateList = new ObservableCollection<DateModel>(); //修在前

        // 锁定仅显示堂牌价 = false，可查看底价
        private Visibility _StandPriceVis;

        /// <summary>
        /// Plain entry: rows are built without any change-room locking, so IsUpGrade keeps whatever
        /// value a new DailyRoomPrice starts with.
        /// </summary>
        public BatchAlterPriceVM(ObservableCollection<DateModel> dataList, bool isSameRoomType)
        {
            IsSameRoomType = isSameRoomType;
            InitData(dataList, false);
        }

        /// <summary>
        /// Change-room entry: passing upGrade sends InitData through the locking rules driven by
        /// upgrade.
        /// </summary>
        public BatchAlterPriceVM(ObservableCollection<DateModel> dataList, bool isSameRoomType, int upGrade = 3)
        {
            IsSameRoomType = isSameRoomType;
            upgrade = upGrade;
            InitData(dataList, true);  //换房判断
        }

        public BatchAlterPriceVM(DateTime? bt, DateTime? et, string guestsource, string code, string roomtypecode, string standcode, int checkintype, ObservableCollection<DateModel> _dataList, int day, bool isSameRoomType, string roompricecode)
        {
            IsSameRoomType = isSameRoomType;  //修改房价修改时间后判断
            // The guest source is reduced to a query flag: the first literal gives "2", the second
            // "3", and anything else, null included, gives "1". This local shadows the int field
            // flag, which stays 0.
            string flag = guestsource == "单位" ? "2" : guestsource == "中介" ? "3" : "1";

            // For check-in type 3 the begin time is compared with today's date at the special-room
            // plan's out time, and an earlier begin time moves back one day; with out time 12:00
            // and bt today at 09:00, bt becomes yesterday at 09:00. bt must be non-null and the
            // plan lookup must return a row with OutTime set, or First or Value throws.
            if (checkintype == 3)
            {
                DateTime outTime = ServiceConnect.RoomConnect.SearchRSpecialRoom(new TRSpecialRoom() { HotelCode = User.GetHotel().HotelCode, PlanCode = standcode }).First().OutTime.Value;
                DateTime time = DateTime.Now.Date.AddHours(outTime.Hour).AddMinutes(outTime.Minute).AddSeconds(outTime.Second);
                if (DateTime.Compare(bt.Value, time) < 0)
                    bt = bt.Value.AddDays(-1);
            }


            // For check-in type 1 the range is recomputed back from the end: et on the 10th with
            // day 3 gives bt on the 7th. et must be non-null.
            if (checkintype == 1)
            {
                bt = et.Value.AddDays(-day);
            }


            // Service rows are read by the keys "Date" and "Price"; Price seeds both NewPrice and
            // StandPrice.
            List<Hashtable> list = ServiceConnect.HotelConnect.SelectForwardPriceAndStandPrice(new Hashtable() { { "Begindate", bt }, { "Enddate", et }, { "Flag", flag }, { "HotelCode", User.GetHotel().HotelCode }, { "Code", code }, { "RoomtypeCode", roomtypecode }, { "CheckInType", checkintype }, { "StandCode", standcode }, { "RoomPriceCode", roompricecode } });
            ObservableCollection<DateModel> dataList = new ObservableCollection<DateModel>();
            foreach (Hashtable o in list)
            {
                DateModel d = new DateModel();
                d.Date = Convert.ToDateTime(o["Date"]);
                d.NewPrice = Convert.ToDecimal(o["Price"]);
                d.StandPrice = Convert.ToDecimal(o["Price"]);
                dataList.Add(d);
            }
            // Each fetched date then takes its NewPrice from the caller's list by calendar date,
            // so the caller's edits carry over to the new range. A fetched date missing from
            // _dataList makes First throw.
            foreach (DateModel item in dataList)
            {
                item.NewPrice = _dataList.Where(cc => cc.Date.Date == item.Date.Date).First().NewPrice;
            }
            InitData(dataList, false);  //真正换房判断
        }


        /// <summary>
        /// Snapshot taken at the end of InitData; both restore paths copy from it.
        /// </summary>
        public ObservableCollection<DailyRoomPrice> OriDailyRoomPriceList
        {
            get
            {
                return _OriDailyRoomPriceList;
            }
            set
            {
                _OriDailyRoomPriceList = value;
                RaisePropertyChanged("DailyRoomPriceList");
            }
        }

        /// <summary>
        /// Rows shown in the grid. The restore paths replace the whole collection, so the setter's
        /// notification is what rebinds the view.
        /// </summary>
        public ObservableCollection<DailyRoomPrice> DailyRoomPriceList
        {
            get
            {
                return _DailyRoomPriceList;
            }
            set
            {
                _DailyRoomPriceList = value;
                RaisePropertyChanged("DailyRoomPriceList");
            }
        }

        public bool IsSameRoomType
        {
            get
            {
                return _isSameRoomType;
            }
            set
            {
                _isSameRoomType = value;
                RaisePropertyChanged("IsSameRoomType");
            }
        }
        /// <summary>
        /// 价格进行锁定，默认仅堂牌价
        /// </summary>
        public Visibility StandPriceVis
        {
            get
            {
                return _StandPriceVis;
            }
            set
            {
                _StandPriceVis = value;
                RaisePropertyChanged("StandPriceVis");
            }
        }

        public ObservableCollection<DateModel> DateList
        {
            get
            {
                return _DateList;
            }
            set
            {
                _DateList = value;
                RaisePropertyChanged("DateList");
            }
        }

        public ObservableCollection<DateModel> ChangeDateList
        {
            get
            {
                return _ChangeDateList;
            }
            set
            {
                _ChangeDateList = value;
                RaisePropertyChanged("ChangeDateList");
            }
        }

        public ObservableCollection<DateModel> OriDateList
        {
            get
            {
                return _OriDateList;
            }
            set
            {
                _OriDateList = value;
                RaisePropertyChanged("OriDateList");
            }
        }


        private Decimal? _Price;
        /// <summary>
        /// Single price typed by the user. Null means there is nothing to apply, and both restore
        /// commands clear it.
        /// </summary>
        public Decimal? Price
        {
            get { return _Price; }
            set
            {
                _Price = value;
                RaisePropertyChanged("Price");
            }
        }

        /// <summary>
        /// Rebuilds DailyRoomPriceList from dataList and then snapshots it. Each row copies the
        /// date, prices and flags from its entry, but NewPrice is copied only when IsSameRoomType
        /// is true, so rows for a different room type start without the caller's new price.
        /// dataList must be non-empty, because the last steps call First.
        /// </summary>
        public void InitData(ObservableCollection<DateModel> dataList, bool isChangeRoom)
        {
            DailyRoomPriceList.Clear();
            foreach (DateModel item in dataList)
            {
                DailyRoomPrice daily = new DailyRoomPrice() { Date = item.Date, OriPrice = item.OriPrice, StandPrice = item.StandPrice, WeekDay = item.WeekDay ,UserFlag = item.UserFlag ,IsHandPrice=item.IsHandPrice,Id=item.Id};
                if (isChangeRoom)
                {  //换房进去判断是否可修改
                    // These date checks are exact equality or ordering against today's midnight,
                    // so the today check only matches entries whose Date has no time part.
                    if (upgrade == 1)  //只修改当天
                    {
                        if (daily.Date == DateTime.Now.Date)
                        {
                            daily.IsUpGrade = false;
                        }

                    }
                    if (upgrade == 0)
                    {
                        if (daily.Date >= DateTime.Now.Date)
                        {
                            daily.IsUpGrade = false;
                        }

                    }




                }
                //是否同房型
                if (IsSameRoomType)
                {
                    daily.NewPrice = item.NewPrice;
                }


                DailyRoomPriceList.Add(daily);
            }
            // Only the first row's WeekDay is recomputed from its date; the other rows keep the
            // value taken from the input.
            DailyRoomPriceList.First().WeekDay = WeekDayToNum(DailyRoomPriceList.First().Date.DayOfWeek.ToString());
            OriDailyRoomPriceList = DailyRoomPriceList.Copy();


        }

        //设置相同价格
        public void SetTheSamePrice()
        {

            // Does nothing until Price has a value. Rows with UserFlag 1 or IsUpGrade false keep
            // their price, and every other row gets Price: Price 199 over rows of 180, 220 and a
            // UserFlag 1 row gives 199, 199 and the unchanged value.
            if (Price == null)
                return;
            DailyRoomPriceList.ToList().ForEach(a =>
            {
                if (a.UserFlag != 1 && a.IsUpGrade)
                {
                    a.NewPrice = Price.Value;
                }
            });

        }
        //日期转换为对应的1-7
        private int WeekDayToNum(string week)
        {
            // Maps the English day name from DayOfWeek.ToString to 1 for Monday through 7 for
            // Sunday; any other string yields 0.
            int daynum = 0;
            switch (week)
            {
                case "Monday":
                    daynum = 1;
                    break;
                case "Tuesday":
                    daynum = 2;
                    break;
                case "Wednesday":
                    daynum = 3;
                    break;
                case "Thursday":
                    daynum = 4;
                    break;
                case "Friday":
                    daynum = 5;
                    break;
                case "Saturday":
                    daynum = 6;
                    break;
                case "Sunday":
                    daynum = 7;
                    break;
            }

            return daynum;
        }


        #region 绑定命令
        /// <summary>
        /// 恢复原始设置
        /// </summary>
        public DelegateCommand RecoverOriginalComm
        {
            get
            {
                // A new command object is built on each read, and its CanExecute is always true.
                return new DelegateCommand(ExcRecoverComm, CanExcRecoverComm);
            }
        }

        private void ExcRecoverComm()
        {
            // Clearing first also empties the old collection instance before the property is
            // pointed at the result of Copy on the snapshot.
            DailyRoomPriceList.Clear();
            DailyRoomPriceList = OriDailyRoomPriceList.Copy();
            Price = null;
        }

        private bool CanExcRecoverComm()
        {
            return true;
        }

        /// <summary>
        /// 恢复堂牌价
        /// </summary>
        public DelegateCommand RecoverStandPriceComm
        {
            get
            {
                return new DelegateCommand(ExcRecStandComm, CanExcRecStandComm);
            }
        }

        private void ExcRecStandComm()
        {
            // Puts the stand price back on the same rows SetTheSamePrice is allowed to change,
            // then clears Price.
            DailyRoomPriceList.ToList().ForEach(a =>
            {
                if (a.UserFlag != 1 && a.IsUpGrade)
                {
                    a.NewPrice = a.StandPrice;
                }
            });
            Price = null;
        }

        private bool CanExcRecStandComm()
        {
            return true;
        }


        /// <summary>
        /// 窗口关闭传值
        /// </summary>
        public DelegateCommand SureCommand
        {
            get
            {
                return new DelegateCommand(ExcSure, CanExcSure);
            }
        }

        private void ExcSure()
        {
            // Set before the checks so that a passing run leaves "Sure". Each failure path resets
            // it to empty and returns without sending the close message, which leaves the dialog
            // open.
            eventname = "Sure";
            // A user without manual-price permission (AllowManualPrice not 1), or with no
            // discount floor set, is stopped here before any row is checked.
            if (((THUser)User.GetUser()).AllowManualPrice != 1 || ((THUser)User.GetUser()).DiscountLowerLimit == null)
            {
                Common.Event.CustomShowMessage.ShowMessage.Invoke(null, new Common.Event.EventHandlerArgs()
                {
                    Message = "当前用户有手工房价权限,但未设置打折下限"
                });
                this.eventname = "";
                return;
            }
            // Rows with no new price or with UserFlag 1 are skipped and keep their IsHandPrice.
            // Rows checked before a failing row have already had IsHandPrice updated.
            foreach (var item in DailyRoomPriceList)
            {  //遍历每个日期 取出底价 价、设置价格，打折下限
                if (item.NewPrice == null || item.UserFlag == 1)
                    continue;
                decimal standPrice = item.StandPrice;
                // The floor is StandPrice times one tenth of the user's discount lower limit. If
                // the limit over ten comes to 0.8, a stand price of 300 gives 240, so 230 is
                // rejected with the row's date in the message and 240 passes.
                decimal computValue = Convert.ToDecimal(standPrice * Decimal.Parse(((THUser)User.GetUser()).DiscountLowerLimit.Value / 10 + ""));
                decimal valueResult;
                if (Decimal.TryParse(computValue.ToString(), out valueResult))
                {
                    if (item.NewPrice.Value < Decimal.Parse(valueResult.ToString()))
                    {
                        Common.Event.CustomShowMessage.ShowMessage.Invoke(null, new Common.Event.EventHandlerArgs()
                        {
                            Message = item.Date.ToString("yy-MM-dd") + "价格不能低于" + valueResult
                        });
                        this.eventname = "";
                        return;
                    }
                }
                //判断房价修改
                if (item.NewPrice == item.StandPrice)
                {
                    // IsHandPrice becomes 0 when the new price equals the stand price and 1 for
                    // any other value.
                    item.IsHandPrice = 0;
                }
                else
                {
                    item.IsHandPrice = 1;
                }
            }

            // flag reaches 1 only here, after every row has passed, so the window's close handler
            // keeps the edits.
            flag = 1; //点击确定按钮，关闭窗口
            // This text must match the string that CloseWindow in BatchAlterPriceWindow listens
            // for.
            Messenger.Default.Send("CloseBitchAlterPriceWindow");

        }

        private bool CanExcSure()
        {
            return true;
        }


        /// <summary>
        /// 取消事件
        /// </summary>
        public DelegateCommand CanCleCommand
        {
            get
            {
                return new DelegateCommand(ExcCanCle, CanExcCanCle);
            }
        }

        private void ExcCanCle()
        {
            // Cancel restores the snapshot here, and the window restores it again on the close
            // message whenever flag is not 1.
            this.eventname = "CanCle";
            ResetDataToOri();
            Messenger.Default.Send("CloseBitchAlterPriceWindow");
        }

        private bool CanExcCanCle()
        {
            return true;
        }

        #endregion

        /// <summary>
        /// Used by cancel and by the window whenever it closes without a confirmed run.
        /// </summary>
        public void ResetDataToOri()
        {
            DailyRoomPriceList.Clear();
            DailyRoomPriceList = OriDailyRoomPriceList.Copy();
        }
    }
}

/*
 * View model for the price calendar of one room type under one price code. Construction loads the
 * price code and fills the year and month pickers, selecting the current month. SetCalendar
 * fetches forward prices for a six-week grid around a month and turns each returned Hashtable row
 * into a RoomRice with a text summary of its hourly-rate fields. UpdateRoomPrice sends one edited
 * day back. It fills blank codes from this view model's price code and room type, and it fills the
 * creator and operator from the current user.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Common.RoomPriceCode;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using MELREVIO.Client.Services;
using Common.ViewModelBase;
using MELREVIO.Server.Models.Utils;

namespace Common.RoomPriceCode.ViewModel
{
    public class RoomPriceDetailVM : BaseViewModel
    {
        /// <summary>
        /// 房型
        /// </summary>
        TRRoomType TrroomType;
        /// <summary>
        /// 价格代码
        /// </summary>
        string roompricecode;
        /// <summary>
        /// Init runs at once, so constructing the view model makes a service call; roomType must
        /// not be null.
        /// </summary>
        public RoomPriceDetailVM(string pricecode, TRRoomType roomType)
        {
            roompricecode = pricecode;
            TrroomType = roomType;
            Init();
        }

        void Init()
        {
            RoomTypeTitle = TrroomType.RoomTypeTitle;
            // If no price code matches, PriceCode is set to null, but its getter then returns a
            // new empty record, so ValidTimeStart is null and the current year is used.
            PriceCode = ServiceConnect.HotelConnect.SearchTHRoomPriceCode(new THRoomPriceCode() { RoomPriceCode = roompricecode }).FirstOrDefault();
            YearItems.Clear();
            // Start year Y gives year choices Y through Y+4, and the first one is selected, not
            // necessarily the current year.
            int year = PriceCode.ValidTimeStart == null ? DateTime.Now.Year : PriceCode.ValidTimeStart.Value.Year;
            for (int i = 0; i < 5; i++)
            {
                YearItems.Add(year + i);
            
            }
            SelectYear = YearItems.First();
            MonthItems.Clear();
            for (int i = 1; i < 13; i++)
			{
			    MonthItems.Add(i);
			}
            // Always found, since the list holds 1 to 12. This only sets the selection;
            // SetCalendar is not called here.
            SelectMonth = MonthItems.First(x => x == DateTime.Now.Month);
        }

        /// <summary>
        /// 查询房型的价格
        /// </summary>
        public void SetCalendar(int year, int month)
        {
            RoomRiceList.Clear();

            // Month must be 1 to 12, or the DateTime constructor throws.
            DateTime startDate = new DateTime(year, month, 1);
            // Monday to Saturday map to 1–6 and Sunday to 7. Going back that many days always
            // lands on the Sunday before the 1st: if the 1st is a Wednesday, the grid starts 3
            // days earlier; if it is a Sunday, 7 days earlier.
            int week = startDate.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)startDate.DayOfWeek;
            startDate = startDate.AddDays(-week);
            // The end date is 41 days after the start, the last day of six seven-day rows, which
            // holds the whole month.
            MELREVIO.Server.NewModel.Hotel.THRoomForwardPriceParams param = new MELREVIO.Server.NewModel.Hotel.THRoomForwardPriceParams()
            {
                StartTime = startDate.AddDays(0),
                EndTime = startDate.AddDays(41),
                HotelCode = (User.GetUser() as THUser).HotelCode,
                RoomPriceCode = roompricecode,
                RoomTypeCode=TrroomType.RoomTypeCode
            };
            System.Collections.Generic.List<Hashtable> ret = ServiceConnect.HotelConnect.SelectTHRoomForwardPriceByRoomType(ref param);

            foreach (Hashtable item in ret)
            {
                string hsPrice = "";
                RoomRice rice = new RoomRice();
                // Keys not listed below are ignored. "id", "create_time" and "last_mod_time" are
                // cast directly, so they must be a boxed long, a boxed DateTime or null.
                foreach (DictionaryEntry it in item)
                {
                    if (it.Key.ToString() == "date")
                    {
                        rice.Date = Convert.ToDateTime(it.Value.ToString()); 
                    }
                    else if (it.Key.ToString() == "id")
                    {
                        rice.Id = (long?)it.Value;
                    }
                    else if (it.Key.ToString() == "hotel_code")
                    {
                        rice.HotelCode = it.Value == null ? "" : it.Value.ToString();
                    }
                    else if (it.Key.ToString() == "room_price_code")
                    {
                        rice.RoomPriceCode = it.Value == null ? "" : it.Value.ToString();
                    }
                    else if (it.Key.ToString() == "creater")
                    {
                        rice.Creater = it.Value == null ? "" : it.Value.ToString();
                    }
                    else if (it.Key.ToString() == "create_time")
                    {
                        rice.CreateTime = (DateTime?)it.Value;
                    }
                    else if (it.Key.ToString() == "last_mod_operater")
                    {
                        rice.LastModOperater =it.Value == null ? "" : it.Value.ToString();
                    }
                    else if (it.Key.ToString() == "last_mod_time")
                    {
                        rice.LastModTime = (DateTime?)it.Value;
                    }
                    else if (it.Key.ToString() == "room_type_code")
                    {
                        rice.RoomTypeCode = it.Value == null ? "" : it.Value.ToString();
                    }
                    else if (it.Key.ToString() == "roomtypetitle")
                    {
                        rice.RoomTypeTitle = it.Value == null ? "" : it.Value.ToString();
                    }
                    else if (it.Key.ToString() == "price")
                    {
                        // Price and OldPrice start equal, so OldPrice keeps the loaded value while
                        // Price is edited; null becomes 0.
                        rice.OldPrice = Convert.ToDecimal(it.Value ?? 0);
                        rice.Price = Convert.ToDecimal(it.Value ?? 0);
                    }
                    else if (it.Key.ToString() == "start_price")
                    {
                        rice.StartPrice = Convert.ToDecimal(it.Value ?? 0);
                        // Hashtable order is not defined, so the parts may appear in any order.
                        // The Trim(',') at the end removes a leading comma: with only a deposit of
                        // 100, ",预收房费：100" becomes "预收房费：100".
                        hsPrice += it.Value != null ? "起步价：" + it.Value : "";
                        
                    }
                    else if (it.Key.ToString() == "add_unit_time_price")
                    {
                        rice.AddUnitTimePrice = Convert.ToDecimal(it.Value ?? 0);
                        hsPrice += it.Value != null ? ",小时价：" + it.Value : "";
                    }
                    else if (it.Key.ToString() == "add_top_money")
                    {
                        rice.AddTopMoney = Convert.ToDecimal(it.Value ?? 0);
                        hsPrice += it.Value != null ? ",加收封顶：" + it.Value : "";
                    }
                    else if (it.Key.ToString() == "deposit")
                    {
                        rice.Deposit = Convert.ToDecimal(it.Value ?? 0);
                        hsPrice += it.Value != null ? ",预收房费：" + it.Value : "";
                    }

                    // Recomputed after every entry; the value after the last key is the one kept.
                    rice.PriceDetail = hsPrice.Trim(',');
                }
                RoomRiceList.Add(rice);
            }
        }


        /// <summary>
        /// 价格日历保存
        /// </summary>
        /// <returns></returns>
        public bool UpdateRoomPrice(RoomRice rice)
        {
            // Service exceptions propagate to the caller; the return value is the service's bool.
            try
            {
                // LastModOperater is always the current user, while LastModTime and CreateTime are
                // copied unchanged from the loaded row.
                return ServiceConnect.HotelConnect.UpdateForwardPriceSinge(new THRoomForwardPrice()
                {
                    Id = rice.Id,
                    HotelCode = rice.HotelCode,
                    RoomPriceCode = string.IsNullOrWhiteSpace(rice.RoomPriceCode) ? roompricecode : rice.RoomPriceCode,
                    Date = rice.Date,
                    Creater = string.IsNullOrWhiteSpace(rice.Creater) ? (User.GetUser() as THUser).UserId : rice.Creater,
                    CreateTime = rice.CreateTime,
                    LastModOperater = (User.GetUser() as THUser).UserId,
                    LastModTime = rice.LastModTime,
                    OldPrice = rice.OldPrice,
                    Price = rice.Price,
                    StartPrice = rice.StartPrice,
                    AddUnitTimePrice = rice.AddUnitTimePrice,
                    AddTopMoney = rice.AddTopMoney,
                    Deposit = rice.Deposit,
                    RoomTypeCode = string.IsNullOrWhiteSpace(rice.RoomTypeCode) ? TrroomType.RoomTypeCode : rice.RoomTypeCode,
                    RoomTypeTitle = rice.RoomTypeTitle
                });
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// 价格码
        /// </summary>
        public THRoomPriceCode PriceCode
        {
            // Created on first read, so it is never null; a null set is replaced by an empty
            // record on the next read.
            get { return _priceCode ?? (_priceCode = new THRoomPriceCode()); }
            set { _priceCode = value; RaisePropertyChanged("PriceCode"); }
        }

        /// <summary>
        /// 房型
        /// </summary>
        public string RoomTypeTitle
        {
            get { return _roomtypeTitle; }
            set { _roomtypeTitle = value; RaisePropertyChanged("RoomTypeTitle"); }
        }



        /// <summary>
        /// 房型
        /// </summary>
        public ObservableCollection<RoomRice> RoomRiceList
        {
            // Created on first read, so SetCalendar can clear and fill it without a null check.
            get { return _roompricelist ?? (_roompricelist = new ObservableCollection<RoomRice>()); }
            set { _roompricelist = value; RaisePropertyChanged("RoomRiceList"); }
        }


        /// <summary>
        /// 选择的年份
        /// </summary>
        public int SelectYear
        {
            get { return _selectYear; }
            set { _selectYear = value; RaisePropertyChanged("SelectYear"); }
        }

        /// <summary>
        /// 年份下拉集合
        /// </summary>
        public ObservableCollection<int> YearItems
        {
            get { return _yearItems ?? (_yearItems = new ObservableCollection<int>()); }
            set { _yearItems = value; RaisePropertyChanged("YearItems"); }
        }


        /// <summary>
        /// 选择的月份
        /// </summary>
        public int SelectMonth
        {
            get { return _selectMonth; }
            set { _selectMonth = value; RaisePropertyChanged("SelectMonth"); }
        }

        /// <summary>
        /// 月份下拉集合
        /// </summary>
        public ObservableCollection<int> MonthItems
        {
            get { return _monthItems ?? (_monthItems = new ObservableCollection<int>()); }
            set { _monthItems = value; RaisePropertyChanged("MonthItems"); }
        }


        /// <summary>
        /// Backing fields for the properties above; the collection fields are created lazily by
        /// their getters.
        /// </summary>
        THRoomPriceCode _priceCode;

        string _roomtypeTitle;
        /// <summary>
        /// 房型价格
        /// </summary>
        ObservableCollection<RoomRice> _roompricelist;

        int _selectYear;
        ObservableCollection<int> _yearItems;

        int _selectMonth;
        ObservableCollection<int> _monthItems;
    }
}

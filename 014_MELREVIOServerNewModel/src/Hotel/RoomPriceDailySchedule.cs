// 补写：首次提交缺少此类（MELREVIO.Server.NewModel.Hotel.RoomPriceDailySchedule，每日房价表：一个房型在住期内每天的价格），
// 按调用方（022 IThStandardService、041 HotelConnect、003 CheckInNewVM、008 DestineBussinessViewModel、051、053 ChangeRoom/ChangedStandard）用到的成员写出。
// 调用方把 RoomPrice 加总为 decimal，并读 PriceDate.Date，所以两者都不可为空。
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.NewModel.Hotel
{
    /// <summary>
    /// 每日房价: one day (PriceDate) of a stay with its price, breakfasts and where the price came from
    /// (IsHandPrice, IsReservePrice, CheckInType), for the order OrderNo. Setters record changes in _isChanged.
    /// </summary>
    [Serializable]
    public class RoomPriceDailySchedule : BaseViewModel
    {
        /// <summary>
        /// Dirty flag. It starts false because the constructor writes the fields directly. Once any
        /// setter sees a different value it stays true for the life of the object, since nothing
        /// clears it.
        /// </summary>
        private bool _isChanged;
        private string _order_no;
        /// <summary>
        /// Not nullable, so a new row's PriceDate is DateTime.MinValue until it is set.
        /// </summary>
        private DateTime _price_date;
        private decimal _room_price;
        private int _break_fast_num;
        private int _check_in_type;
        private int _is_hand_price;
        private int _is_reserve_price;

        public RoomPriceDailySchedule()
        {
            _order_no = null;
            _price_date = default(DateTime);
            _room_price = default(decimal);
            _break_fast_num = default(int);
            _check_in_type = default(int);
            _is_hand_price = default(int);
            _is_reserve_price = default(int);
        }

        public string OrderNo
        {
            get { return _order_no; }
            set
            {
                // String != compares content, so assigning an equal string does not mark a change,
                // although the notification still fires.
                _isChanged |= _order_no != value;
                _order_no = value;
                RaisePropertyChanged("OrderNo");
            }
        }

        public DateTime PriceDate
        {
            get { return _price_date; }
            set
            {
                // DateTime comparison includes the time of day, so the same day at a different
                // time counts as a change.
                _isChanged |= _price_date != value;
                _price_date = value;
                RaisePropertyChanged("PriceDate");
            }
        }

        public decimal RoomPrice
        {
            get { return _room_price; }
            set
            {
                // The OR-assign means no later set can clear the flag. For example, changing
                // RoomPrice from 200 to 180 sets it, and changing it back to 200 leaves it true
                // even though the value is where it started.
                _isChanged |= _room_price != value;
                _room_price = value;
                RaisePropertyChanged("RoomPrice");
            }
        }

        public int BreakFastNum
        {
            get { return _break_fast_num; }
            set
            {
                _isChanged |= _break_fast_num != value;
                _break_fast_num = value;
                RaisePropertyChanged("BreakFastNum");
            }
        }

        public int CheckInType
        {
            get { return _check_in_type; }
            set
            {
                _isChanged |= _check_in_type != value;
                _check_in_type = value;
                RaisePropertyChanged("CheckInType");
            }
        }

        public int IsHandPrice
        {
            get { return _is_hand_price; }
            set
            {
                // The flag and type fields are plain ints; any differing value counts as a change,
                // and the range is never checked.
                _isChanged |= _is_hand_price != value;
                _is_hand_price = value;
                RaisePropertyChanged("IsHandPrice");
            }
        }

        public int IsReservePrice
        {
            get { return _is_reserve_price; }
            set
            {
                _isChanged |= _is_reserve_price != value;
                _is_reserve_price = value;
                RaisePropertyChanged("IsReservePrice");
            }
        }

        /// <summary>
        /// Read-only: callers can test whether anything changed but cannot reset the flag, so
        /// starting clean needs a fresh object.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
        }
    }
}

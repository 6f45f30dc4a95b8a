// 补写：首次提交缺少此类（MELREVIO.Server.Models.Hotel.THCheckinAnalysisByGuest，客源入住分析），按调用方（022 IHCheckinAnalysisByGuestService、
// 041 HotelConnect、052 客源、单位与时段报表）用到的成员写出；类型照 THCheckinAnalysisByStandand。
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Hotel
{
    /// <summary>
    /// 客源入住分析: one guest source's rooms, nights, revenue, average price and occupancy for a business
    /// day. As a query it carries HotelCode and BusinessDate or the BusinessStartDatetime/BusinessEndDatetime
    /// range. Setters record changes in _isChanged.
    /// </summary>
    [Serializable]
    public class THCheckinAnalysisByGuest : BaseViewModel
    {
        /// <summary>
        /// Holds one row of per-guest-source check-in figures, or the filter for querying them, as
        /// a bindable model. Every setter works in the same order: it compares the old and new
        /// value, ORs the result into _isChanged, stores the value, then passes its own property
        /// name to the inherited RaisePropertyChanged. IsChanged exposes the flag read-only, and
        /// nothing in the class clears it.
        /// </summary>
        private bool _isChanged;
        private long? _id;
        private string _hotel_code;
        private DateTime? _business_date;
        private DateTime? _business_start_datetime;
        private DateTime? _business_end_datetime;
        private string _guest_source;
        private int? _day_room_num;
        private decimal? _day_nights;
        private decimal? _day_revenues;
        private decimal? _day_average_price;
        private decimal? _day_rent_rate;

        /// <summary>
        /// Writes the fields directly rather than through the setters, so construction raises no
        /// notification and a new instance reports IsChanged false.
        /// </summary>
        public THCheckinAnalysisByGuest()
        {
            _hotel_code = null;
            _business_date = null;
            _business_start_datetime = null;
            _business_end_datetime = null;
            _guest_source = null;
            _day_room_num = null;
            _day_nights = null;
            _day_revenues = null;
            _day_average_price = null;
            _day_rent_rate = null;
        }

        public Nullable<long> Id
        {
            get { return _id; }
            set
            {
                // The flag is sticky: setting null to 5 makes it true, and setting 5 back to null
                // leaves it true because |= never clears it. Assigning the current value leaves
                // the flag alone, yet the notification below still fires.
                _isChanged |= _id != value;
                _id = value;
                RaisePropertyChanged("Id");
            }
        }

        public string HotelCode
        {
            get { return _hotel_code; }
            set
            {
                // The string != compares characters ordinally and case-sensitively, so "A01" over
                // "a01" counts as a change while a separate string with the same characters does
                // not.
                _isChanged |= _hotel_code != value;
                _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }

        public DateTime? BusinessDate
        {
            get { return _business_date; }
            set
            {
                // DateTime equality compares ticks only, so a value with the same ticks but a
                // different DateTimeKind is not counted as a change.
                _isChanged |= _business_date != value;
                _business_date = value;
                RaisePropertyChanged("BusinessDate");
            }
        }

        public DateTime? BusinessStartDatetime
        {
            get { return _business_start_datetime; }
            set
            {
                _isChanged |= _business_start_datetime != value;
                _business_start_datetime = value;
                RaisePropertyChanged("BusinessStartDatetime");
            }
        }

        public DateTime? BusinessEndDatetime
        {
            get { return _business_end_datetime; }
            set
            {
                _isChanged |= _business_end_datetime != value;
                _business_end_datetime = value;
                RaisePropertyChanged("BusinessEndDatetime");
            }
        }

        public string GuestSource
        {
            get { return _guest_source; }
            set
            {
                _isChanged |= _guest_source != value;
                _guest_source = value;
                RaisePropertyChanged("GuestSource");
            }
        }

        public int? DayRoomNum
        {
            get { return _day_room_num; }
            set
            {
                // With the lifted int? comparison, null against 0 counts as a change and null
                // against null does not.
                _isChanged |= _day_room_num != value;
                _day_room_num = value;
                RaisePropertyChanged("DayRoomNum");
            }
        }

        public decimal? DayNights
        {
            get { return _day_nights; }
            set
            {
                // Decimal equality ignores scale, so replacing 2.0 with 2.00 leaves the flag as it
                // was even though the stored scale changes.
                _isChanged |= _day_nights != value;
                _day_nights = value;
                RaisePropertyChanged("DayNights");
            }
        }

        public decimal? DayRevenues
        {
            get { return _day_revenues; }
            set
            {
                _isChanged |= _day_revenues != value;
                _day_revenues = value;
                RaisePropertyChanged("DayRevenues");
            }
        }

        /// <summary>
        /// Stored as given; nothing in this class recomputes it when DayRevenues, DayRoomNum or
        /// DayNights change.
        /// </summary>
        public decimal? DayAveragePrice
        {
            get { return _day_average_price; }
            set
            {
                _isChanged |= _day_average_price != value;
                _day_average_price = value;
                RaisePropertyChanged("DayAveragePrice");
            }
        }

        public decimal? DayRentRate
        {
            get { return _day_rent_rate; }
            set
            {
                _isChanged |= _day_rent_rate != value;
                _day_rent_rate = value;
                RaisePropertyChanged("DayRentRate");
            }
        }

        /// <summary>
        /// Only a getter. Once any setter sees a different value, this stays true for the life of
        /// the object.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
        }
    }
}

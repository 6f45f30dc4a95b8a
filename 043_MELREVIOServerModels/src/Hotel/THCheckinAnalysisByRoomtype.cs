/*
 * Holds one per-room-type row of day and month check-in figures for a hotel and business date,
 * exposed as properties that notify listeners through the base view model. Each setter compares
 * the incoming value with the stored one and ORs the result into a private changed flag. It then
 * stores the value and raises the property's change notification, so the notification fires even
 * when nothing differs. Only the hotel code and room type code are validated, and they reject
 * strings longer than 32 characters. MarkAsDeleted sets both the changed and deleted flags, and
 * nothing in the class clears them afterwards.
 */
using System;
using MELREVIO.Shared.BaseModel;
namespace MELREVIO.Server.Models.Hotel
{
    public sealed class THCheckinAnalysisByRoomtype : BaseViewModel
    {
        /// <summary>
        /// Sticky flag: once any setter sees a differing value it stays true, because setters only
        /// OR into it and no member here resets it.
        /// </summary>
        private bool _isChanged;
        /// <summary>
        /// Set only by MarkAsDeleted; no property setter touches it.
        /// </summary>
        private bool _isDeleted;
        private long? _id;
        private string _hotel_code;
        private DateTime? _business_date;
        private DateTime? _business_begintime;
        private DateTime? _business_endtime;
        private string _room_type_code;
        private int? _day_room_num;
        private int? _month_room_num;
        /// <summary>
        /// The in-number and money figures are decimal? while the room numbers above are int?, so
        /// fractional values are accepted here.
        /// </summary>
        private decimal? _day_in_num;
        private decimal? _day_rent_rate;
        private decimal? _day_revenues;
        private decimal? _day_ave_price;
        private decimal? _month_in_num;
        private decimal? _month_rent_rate;
        private decimal? _month_revenues;
        private decimal? _month_ave_price;
        private string _hotel_name;
        private string _room_type_title;
        private string _business_week;
        /// <summary>
        /// Nulls the tracked fields explicitly, and hotel name and room-type title start null as
        /// reference-type defaults. Neither flag is set, so a new instance reads as unchanged.
        /// </summary>
        public THCheckinAnalysisByRoomtype()
        {
            _id = null;
            _hotel_code = null;
            _business_date = null;
            _business_begintime = null;
            _business_endtime = null;
            _room_type_code = null;
            _day_room_num = null;
            _month_room_num = null;
            _day_in_num = null;
            _day_rent_rate = null;
            _day_revenues = null;
            _day_ave_price = null;
            _month_in_num = null;
            _month_rent_rate = null;
            _month_revenues = null;
            _month_ave_price = null;
            _business_week = null;
        }

        public string BusinessWeek
        {
            get
            {
                return _business_week;
            }
            set
            {
                // The lifted != treats two nulls as equal and null versus any value as different,
                // so setting a value over null flags a change while setting null over null does
                // not.
                _isChanged |= _business_week != value;
                _business_week = value;
                RaisePropertyChanged("BusinessWeek");
            }
        }

        public long? Id
        {
            get
            {
                return _id;
            }
            set
            {
                // Example: with Id at 5, assigning 5 leaves the flag as it was but still raises
                // "Id", while assigning null then marks the row changed.
                _isChanged |= _id != value;
                _id = value;
                RaisePropertyChanged("Id");
            }
        }

        public string HotelCode
        {
            get
            {
                return _hotel_code;
            }
            set
            {
                if (value != null)
                {
                    // The check runs before any assignment, so a 33-character code throws with the
                    // field, flag and listeners untouched, while null and empty strings pass. The
                    // exception's parameter-name slot gets the "Invalid value for" text and its
                    // message is the rejected string.
                    if (value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }
                _isChanged |= _hotel_code != value;
                _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }

        public DateTime? BusinessDate
        {
            get
            {
                return _business_date;
            }
            set
            {
                // DateTime equality compares ticks only, so a value that differs just in Kind
                // leaves the flag unchanged but is still stored.
                _isChanged |= _business_date != value;
                _business_date = value;
                RaisePropertyChanged("BusinessDate");
            }
        }

        public DateTime? BusinessBegintime
        {
            get
            {
                return _business_begintime;
            }
            set
            {
                _isChanged |= _business_begintime != value;
                _business_begintime = value;
                RaisePropertyChanged("BusinessBegintime");
            }
        }

        public DateTime? BusinessEndtime
        {
            get
            {
                return _business_endtime;
            }
            set
            {
                _isChanged |= _business_endtime != value;
                _business_endtime = value;
                RaisePropertyChanged("BusinessEndtime");
            }
        }

        public string RoomTypeCode
        {
            get
            {
                return _room_type_code;
            }
            set
            {
                if (value != null)
                {
                    if (value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for RoomTypeCode", value, value.ToString());
                }
                _isChanged |= _room_type_code != value;
                _room_type_code = value;
                RaisePropertyChanged("RoomTypeCode");
            }
        }

        public int? DayRoomNum
        {
            get
            {
                return _day_room_num;
            }
            set
            {
                _isChanged |= _day_room_num != value;
                _day_room_num = value;
                RaisePropertyChanged("DayRoomNum");
            }
        }

        public int? MonthRoomNum
        {
            get
            {
                return _month_room_num;
            }
            set
            {
                _isChanged |= _month_room_num != value;
                _month_room_num = value;
                RaisePropertyChanged("MonthRoomNum");
            }
        }

        public decimal? DayInNum
        {
            get
            {
                return _day_in_num;
            }
            set
            {
                // Decimal equality ignores scale: replacing 1.0 with 1.00 leaves the flag
                // unchanged, though the stored value now carries two decimal places.
                _isChanged |= _day_in_num != value;
                _day_in_num = value;
                RaisePropertyChanged("DayInNum");
            }
        }

        public decimal? DayRevenues
        {
            get
            {
                return _day_revenues;
            }
            set
            {
                _isChanged |= _day_revenues != value;
                _day_revenues = value;
                RaisePropertyChanged("DayRevenues");
            }
        }

        public decimal? DayRentRate
        {
            get
            {
                return _day_rent_rate;
            }
            set
            {
                _isChanged |= _day_rent_rate != value;
                _day_rent_rate = value;
                RaisePropertyChanged("DayRentRate");
            }
        }

        public decimal? DayAvePrice
        {
            get
            {
                return _day_ave_price;
            }
            set
            {
                _isChanged |= _day_ave_price != value;
                _day_ave_price = value;
                RaisePropertyChanged("DayAvePrice");
            }
        }

        public decimal? MonthInNum
        {
            get
            {
                return _month_in_num;
            }
            set
            {
                _isChanged |= _month_in_num != value;
                _month_in_num = value;
                RaisePropertyChanged("MonthInNum");
            }
        }

        public decimal? MonthRentRate
        {
            get
            {
                return _month_rent_rate;
            }
            set
            {
                _isChanged |= _month_rent_rate != value;
                _month_rent_rate = value;
                RaisePropertyChanged("MonthRentRate");
            }
        }

        public decimal? MonthRevenues
        {
            get
            {
                return _month_revenues;
            }
            set
            {
                _isChanged |= _month_revenues != value;
                _month_revenues = value;
                RaisePropertyChanged("MonthRevenues");
            }
        }

        public decimal? MonthAvePrice
        {
            get
            {
                return _month_ave_price;
            }
            set
            {
                _isChanged |= _month_ave_price != value;
                _month_ave_price = value;
                RaisePropertyChanged("MonthAvePrice");
            }
        }

        public string HotelName
        {
            get
            {
                return _hotel_name;
            }
            set
            {
                // Unlike HotelCode, no length limit is applied to the hotel name.
                _isChanged |= _hotel_name != value;
                _hotel_name = value;
                RaisePropertyChanged("HotelName");
            }
        }

        public string RoomTypeTitle
        {
            get
            {
                return _room_type_title;
            }
            set
            {
                _isChanged |= _room_type_title != value;
                _room_type_title = value;
                RaisePropertyChanged("RoomTypeTitle");
            }
        }

        public void MarkAsDeleted()
        {
            // Sets the changed flag directly, so a deleted row counts as changed even if no
            // property was ever set.
            _isChanged = true;
            _isDeleted = true;
        }
    }
}

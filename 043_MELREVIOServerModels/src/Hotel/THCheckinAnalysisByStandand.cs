/*
 * Holds one hotel's check-in statistics for a business date, grouped by a check-in standard. It
 * covers room counts, nights, rent rate, revenue and average price, each for the day and for the
 * month, plus the start and end of the business window. Every figure is nullable, so a missing
 * figure is null rather than zero. Every setter ORs whether the new value differs into a shared
 * changed flag, stores the value and raises a notification with the property name. MarkAsDeleted
 * sets the deleted and changed flags together.
 */
using MELREVIO.Shared.BaseModel;
using System;

namespace MELREVIO.Server.Models.Hotel
{
    public sealed class THCheckinAnalysisByStandand : BaseViewModel
    {

        #region Private Variables
        /// <summary>
        /// Set by the setters and by MarkAsDeleted; once true, no member here resets either flag.
        /// </summary>
        private bool _isChanged;
        private bool _isDeleted;
        private Nullable<long> _id;
        private string _hotel_code;
        private Nullable<System.DateTime> _business_date;
        private Nullable<System.DateTime> _business_start_datetime;
        private Nullable<System.DateTime> _business_end_datetime;
        private Nullable<int> _day_room_num;
        private Nullable<int> _month_room_num;
        private string _checkin_standand;
        private Nullable<decimal> _day_nights;
        private Nullable<decimal> _day_rent_rate;
        private Nullable<decimal> _day_revenues;
        private Nullable<decimal> _day_average_price;
        private Nullable<decimal> _month_nights;
        private Nullable<decimal> _month_rent_rate;
        private Nullable<decimal> _month_revenues;
        private Nullable<decimal> _month_average_price;
        private string _standard_name;
        /// <summary>
        /// Stored as a nullable short rather than a bool, so it can hold null or any short value;
        /// the setter does not restrict it.
        /// </summary>
        private Nullable<short> _is_disable;


        #endregion //Private Variables

        #region Constructors
        /// <summary>
        /// StandardName's field is not assigned here, but like the others it starts as null by
        /// default, so every figure begins unset.
        /// </summary>
        public THCheckinAnalysisByStandand()
        {
            _id = null;
            _hotel_code = null;
            _business_date = null;
            _business_start_datetime = null;
            _business_end_datetime = null;
            _day_room_num = null;
            _month_room_num = null;
            _checkin_standand = null;
            _day_nights = null;
            _day_rent_rate = null;
            _day_revenues = null;
            _day_average_price = null;
            _month_nights = null;
            _month_rent_rate = null;
            _month_revenues = null;
            _month_average_price = null;
            _is_disable = null;

        }
        #endregion //Constructors


        #region Public Properties

        public Nullable<short> IsDisable
        {
            get { return _is_disable; }
            set
            {
                // The comparison uses the lifted != on Nullable<short>: null to 1 marks a change,
                // while null to null and 1 to 1 do not.
                _isChanged |= _is_disable != value;
                _is_disable = value;
                RaisePropertyChanged("IsDisable");
            }
        }

        public Nullable<long> Id
        {
            get { return _id; }
            set
            {
                // Id is nullable here, unlike the long ids of the bill classes, so a row can have
                // no id at all, and setting null over null is not a change.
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
                if (value != null)
                {
                    // HotelCode and CheckinStandand both cap at 50 characters and throw before any
                    // state changes; null passes unchecked.
                    if (value.Length > 50)
                        throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }
                _isChanged |= _hotel_code != value;
                _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }

        public Nullable<System.DateTime> BusinessDate
        {
            get { return _business_date; }
            set
            {
                // DateTime equality compares ticks only, so reassigning the same instant with a
                // different Kind does not mark the row changed.
                _isChanged |= _business_date != value;
                _business_date = value;
                RaisePropertyChanged("BusinessDate");
            }
        }

        public Nullable<System.DateTime> BusinessStartDatetime
        {
            get { return _business_start_datetime; }
            set
            {
                // Start and end are stored independently; no check keeps the start before the end
                // or either of them within BusinessDate.
                _isChanged |= _business_start_datetime != value;
                _business_start_datetime = value;
                RaisePropertyChanged("BusinessStartDatetime");
            }
        }

        public Nullable<System.DateTime> BusinessEndDatetime
        {
            get { return _business_end_datetime; }
            set
            {
                _isChanged |= _business_end_datetime != value;
                _business_end_datetime = value;
                RaisePropertyChanged("BusinessEndDatetime");
            }
        }

        public Nullable<int> DayRoomNum
        {
            get { return _day_room_num; }
            set
            {
                // DayRoomNum and MonthRoomNum are separate inputs; neither setter derives one from
                // the other.
                _isChanged |= _day_room_num != value;
                _day_room_num = value;
                RaisePropertyChanged("DayRoomNum");
            }
        }

        public Nullable<int> MonthRoomNum
        {
            get { return _month_room_num; }
            set
            {
                _isChanged |= _month_room_num != value;
                _month_room_num = value;
                RaisePropertyChanged("MonthRoomNum");
            }
        }

        public string CheckinStandand
        {
            get { return _checkin_standand; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 50)
                        throw new ArgumentOutOfRangeException("Invalid value for CheckinStandand", value, value.ToString());
                }
                _isChanged |= _checkin_standand != value;
                _checkin_standand = value;
                RaisePropertyChanged("CheckinStandand");
            }
        }

        public Nullable<decimal> DayNights
        {
            get { return _day_nights; }
            set
            {
                // Decimal equality ignores scale, so changing DayNights from 1.0 to 1.00 leaves
                // the changed flag untouched.
                _isChanged |= _day_nights != value;
                _day_nights = value;
                RaisePropertyChanged("DayNights");
            }
        }

        public Nullable<decimal> DayRentRate
        {
            get { return _day_rent_rate; }
            set
            {
                // Rent rate, revenue and average price are each stored as given; nothing here
                // computes average price from revenue and nights, so any relation among them rests
                // on whoever sets them.
                _isChanged |= _day_rent_rate != value;
                _day_rent_rate = value;
                RaisePropertyChanged("DayRentRate");
            }
        }

        public Nullable<decimal> DayRevenues
        {
            get { return _day_revenues; }
            set
            {
                _isChanged |= _day_revenues != value;
                _day_revenues = value;
                RaisePropertyChanged("DayRevenues");
            }
        }

        public Nullable<decimal> DayAveragePrice
        {
            get { return _day_average_price; }
            set
            {
                _isChanged |= _day_average_price != value;
                _day_average_price = value;
                RaisePropertyChanged("DayAveragePrice");
            }
        }

        public Nullable<decimal> MonthNights
        {
            get { return _month_nights; }
            set
            {
                // The month figures follow the same pattern as the day figures and are not summed
                // from them here.
                _isChanged |= _month_nights != value;
                _month_nights = value;
                RaisePropertyChanged("MonthNights");
            }
        }

        public Nullable<decimal> MonthRentRate
        {
            get { return _month_rent_rate; }
            set
            {
                _isChanged |= _month_rent_rate != value;
                _month_rent_rate = value;
                RaisePropertyChanged("MonthRentRate");
            }
        }

        public Nullable<decimal> MonthRevenues
        {
            get { return _month_revenues; }
            set
            {
                _isChanged |= _month_revenues != value;
                _month_revenues = value;
                RaisePropertyChanged("MonthRevenues");
            }
        }

        public Nullable<decimal> MonthAveragePrice
        {
            get { return _month_average_price; }
            set
            {
                _isChanged |= _month_average_price != value;
                _month_average_price = value;
                RaisePropertyChanged("MonthAveragePrice");
            }
        }

        public string StandardName
        {
            get { return _standard_name; }
            set
            {
                // StandardName has no length check, so a string of any length, including an empty
                // one, is stored.
                _isChanged |= _standard_name != value;
                _standard_name = value;
                RaisePropertyChanged("StandardName");
            }
        }

        #endregion //Public Properties

        /// <summary>
        /// Leaves every figure in place and only sets the two flags, so the row's data can still be
        /// read after marking.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }

    }

}

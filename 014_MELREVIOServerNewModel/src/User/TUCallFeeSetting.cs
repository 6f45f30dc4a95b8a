/*
 * Holds one call-fee setting (number, area number and name, type, unit and first-period lengths
 * and prices, discount period and prices, service charge, a local-calls value, hotel code and an
 * IsDelete value) as a bindable model derived from BaseViewModel. Each setter folds into a private
 * changed flag whether the value differed, stores the value and passes the property name to
 * RaisePropertyChanged. The five string setters also throw on text longer than 64 characters. The
 * IsDelete value and the in-memory deleted flag set by MarkAsDeleted are separate, and neither
 * updates the other.
 */
using System;
using MELREVIO.Shared.BaseModel;


namespace MELREVIO.Server.NewModel.User
{
    [System.Serializable()]
    public sealed class TUCallFeeSetting : BaseViewModel
    {
        /// <summary>
        /// The numeric fields start at zero rather than null, so a new setting reads UnitPrice 0.00
        /// and IsDelete 0; among the numbers, only Type starts null. Because the constructor
        /// assigns fields directly, IsChanged stays false.
        /// </summary>
        public TUCallFeeSetting()
        {
            _id = default(Int64);
            _number = null;
            _area_number = null;
            _are_name = null;
            _type = null;
            _unit_length = (int?)0;
            _unit_price = (decimal?)0.00m;
            _first_length = (int?)0;
            _first_price = (decimal?)0.00m;
            _discount_period = null;
            _discount_price = (decimal?)0.00m;
            _holidays_discount_price = (decimal?)0.00m;
            _service_charge = (decimal?)0;
            _is_add_localcalls = (int?)0;
            _hotel_code = null;
            _is_delete = (int?)0;
        }

        private bool _isChanged;
        private bool _isDeleted;
        /// <summary>
        /// Id is a non-nullable Int64, so a setting without an assigned Id reads 0.
        /// </summary>
        private Int64 _id;
        private String _number;
        private String _area_number;
        private String _are_name;
        private int? _type;
        private int? _unit_length;
        private decimal? _unit_price;
        private int? _first_length;
        private decimal? _first_price;
        private String _discount_period;
        private decimal? _discount_price;
        private decimal? _holidays_discount_price;
        private decimal? _service_charge;
        private int? _is_add_localcalls;
        private String _hotel_code;
        private int? _is_delete;

        public Int64 Id
        {
            get { return _id; }
            // |= keeps the flag set once any setter has seen a differing value: Id 0 -> 12 -> 0
            // still leaves IsChanged true.
            set { _isChanged |= (_id != value); _id = value; RaisePropertyChanged("Id"); }
        }

        public String Number
        {
            get { return _number; }
            set
            {

                // The check runs before the comparison and the assignment. A 65-character Number
                // throws and leaves the old value and the flag untouched, while null and strings
                // of up to 64 characters pass.
                if (value != null && value.Length > 64)
                {
                    // The "Invalid value" text occupies the parameter-name argument, and the
                    // rejected string is passed as both the actual value and the message.
                    throw new ArgumentOutOfRangeException("Invalid value for Number", value, value.ToString());
                }

                _isChanged |= (_number != value); _number = value; RaisePropertyChanged("Number");
            }
        }

        public String AreaNumber
        {
            get { return _area_number; }
            set
            {

                if (value != null && value.Length > 64)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for AreaNumber", value, value.ToString());
                }

                _isChanged |= (_area_number != value); _area_number = value; RaisePropertyChanged("AreaNumber");
            }
        }

        /// <summary>
        /// AreName follows the same 64-character rule, with the check written on one line.
        /// </summary>
        public String AreName
        {
            get { return _are_name; }
            set
            {
                if (value != null && value.Length > 64) { throw new ArgumentOutOfRangeException("Invalid value for AreName", value, value.ToString()); }

                _isChanged |= (_are_name != value); _are_name = value; RaisePropertyChanged("AreName");
            }
        }

        public int? Type
        {
            get { return _type; }
            set { _isChanged |= (_type != value); _type = value; RaisePropertyChanged("Type"); }
        }

        public int? UnitLength
        {
            get { return _unit_length; }
            // Changing a length or price from its starting 0 to null counts as a change, because
            // the lifted != treats null and 0 as different.
            set { _isChanged |= (_unit_length != value); _unit_length = value; RaisePropertyChanged("UnitLength"); }
        }

        public decimal? UnitPrice
        {
            get { return _unit_price; }
            // Decimal equality ignores trailing zeros, so setting 0.00m to 0m, or 1.5m to 1.50m,
            // does not set the flag.
            set { _isChanged |= (_unit_price != value); _unit_price = value; RaisePropertyChanged("UnitPrice"); }
        }

        public int? FirstLength
        {
            get { return _first_length; }
            set { _isChanged |= (_first_length != value); _first_length = value; RaisePropertyChanged("FirstLength"); }
        }

        public decimal? FirstPrice
        {
            get { return _first_price; }
            set { _isChanged |= (_first_price != value); _first_price = value; RaisePropertyChanged("FirstPrice"); }
        }

        public String DiscountPeriod
        {
            get { return _discount_period; }
            set
            {

                if (value != null && value.Length > 64)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for DiscountPeriod", value, value.ToString());
                }

                _isChanged |= (_discount_period != value); _discount_period = value; RaisePropertyChanged("DiscountPeriod");
            }
        }

        public decimal? DiscountPrice
        {
            get { return _discount_price; }
            set { _isChanged |= (_discount_price != value); _discount_price = value; RaisePropertyChanged("DiscountPrice"); }
        }

        public decimal? HolidaysDiscountPrice
        {
            get { return _holidays_discount_price; }
            set { _isChanged |= (_holidays_discount_price != value); _holidays_discount_price = value; RaisePropertyChanged("HolidaysDiscountPrice"); }
        }

        public decimal? ServiceCharge
        {
            get { return _service_charge; }
            set { _isChanged |= (_service_charge != value); _service_charge = value; RaisePropertyChanged("ServiceCharge"); }
        }

        /// <summary>
        /// Stored as int? and compared like the other numbers; this class does not restrict it to 0
        /// or 1.
        /// </summary>
        public int? IsAddLocalcalls
        {
            get { return _is_add_localcalls; }
            set { _isChanged |= (_is_add_localcalls != value); _is_add_localcalls = value; RaisePropertyChanged("IsAddLocalcalls"); }
        }

        public String HotelCode
        {
            get { return _hotel_code; }
            set
            {
                // Uses the same validation as Number, then updates the flag, the field and the
                // notification in that order.
                if (value != null && value.Length > 64) { throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString()); }
                _isChanged |= (_hotel_code != value);
                _hotel_code = value;
                RaisePropertyChanged("HotelCode");

            }
        }

        /// <summary>
        /// IsDelete is an ordinary tracked value: setting it can change IsChanged but never
        /// IsDeleted.
        /// </summary>
        public int? IsDelete
        {
            get { return _is_delete; }
            set { _isChanged |= (_is_delete != value); _is_delete = value; RaisePropertyChanged("IsDelete"); }
        }

        public bool IsChanged
        {
            get { return _isChanged; }
        }

        public bool IsDeleted
        {
            get { return _isDeleted; }
        }

        /// <summary>
        /// Sets the in-memory deleted flag and the changed flag only. It does not write IsDelete
        /// and raises no notification.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }

    }

}

/*
 * Models one hotel change-order record: order number, check name, check-in and due check-out
 * times, price and money totals, creator, three creation times, class number and hotel code. Each
 * setter optionally enforces a per-field length cap, then ORs a value-difference test into a
 * sticky change flag, stores the value and notifies by property name. The caps are 32 for OrderNo
 * and HotelCode, 50 for CheckName, 128 for CustomName, and 256 for Creater and ClassNo.
 * MarkAsDeleted sets both private flags.
 */
using System;
using System.Runtime.CompilerServices;
using MELREVIO.Shared.BaseModel;

using System.Xml.Serialization;

namespace MELREVIO.Server.Models.Hotel
{
    public sealed class THChangeOrder : BaseViewModel
    {
        #region Primitive Properties
        /// <summary>
        /// Only ever OR-ed by setters or forced true by MarkAsDeleted, so once true it stays true
        /// for the life of the instance.
        /// </summary>
        private bool _isChanged = false;
        /// <summary>
        /// Assigned only by MarkAsDeleted; nothing in this class reads it.
        /// </summary>
        private bool _isDeleted = false;
        private Nullable<long> _id; 
        private string _order_no; 
        private string _check_name; 
        private Nullable<System.DateTime> _check_in_time; 
        private Nullable<System.DateTime> _due_check_out_time; 
        private Nullable<decimal> _price; 
        private string _custom_name; 
        private Nullable<decimal> _room_charge_money; 
        private Nullable<decimal> _consume_money; 
        private Nullable<decimal> _check_money; 
        private string _creater; 
        private Nullable<System.DateTime> _create_time;
        /// <summary>
        /// CreateTime1 and CreateTime2 are stored and tracked exactly like CreateTime. This class
        /// sets no relation among the three values.
        /// </summary>
        private Nullable<System.DateTime> _create_time1;
        private Nullable<System.DateTime> _create_time2;
        private string _class_no; 
        private string _hotelcode;

        /// <summary>
        /// Nulls every data field and leaves both flags false, so a new order starts with no
        /// recorded change.
        /// </summary>
        public THChangeOrder()
        {
            this._id = null;
            this._order_no = null;
            this._check_name = null;
            this._check_in_time = null;
            this._due_check_out_time = null;
            this._price = null;
            this._custom_name = null;
            this._room_charge_money = null;
            this._consume_money = null;
            this._check_money = null;
            this._creater = null;
            this._create_time = null;
            this._create_time1 = null;
            this._create_time2 = null;
            this._class_no = null;
            this._hotelcode = null;
        }

        public Nullable<long> Id
        {
            get
            {
                return _id;
            }
            set
            {
                // Nullable comparison: null to 7 sets the flag, while 7 to 7 leaves it as it was.
                _isChanged |= _id != value;
                _id = value;
                RaisePropertyChanged("Id");
            }
        }

        public string OrderNo
        {
            get
            {
                return _order_no;
            }
            set
            {
                // 32 characters inclusive: a 33-character order number throws before the flag or
                // the field changes. Null skips the check.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for OrderNo", value, value.ToString());
                }
                _isChanged |= _order_no != value;
                _order_no = value;
                RaisePropertyChanged("OrderNo");
            }
        }
        public string CheckName
        {
            get
            {
                return _check_name;
            }
            set
            {
                // CheckName allows up to 50 characters, so 51 throws.
                if (value != null && value.Length > 50)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for CheckName", value, value.ToString());
                }
                _isChanged |= _check_name != value;
                _check_name = value;
                RaisePropertyChanged("CheckName");
            }
        }
        public Nullable<System.DateTime> CheckInTime
        {
            get
            {
                return _check_in_time;
            }
            set
            {
                // CheckInTime and DueCheckOutTime are independent; no setter checks that the due
                // time falls after check-in.
                _isChanged |= _check_in_time != value;
                _check_in_time = value;
                RaisePropertyChanged("CheckInTime");
            }
        }
        public Nullable<System.DateTime> DueCheckOutTime
        {
            get
            {
                return _due_check_out_time;
            }
            set
            {
                _isChanged |= _due_check_out_time != value;
                _due_check_out_time = value;
                RaisePropertyChanged("DueCheckOutTime");
            }
        }
        public Nullable<decimal> Price
        {
            get
            {
                return _price;
            }
            set
            {
                // Price has no range check, so zero or negative values are stored and compared by
                // numeric value.
                _isChanged |= _price != value;
                _price = value;
                RaisePropertyChanged("Price");
            }
        }
        public string CustomName
        {
            get
            {
                return _custom_name;
            }
            set
            {
                // CustomName allows up to 128 characters, so 129 throws.
                if (value != null && value.Length > 128)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for CustomName", value, value.ToString());
                }
                _isChanged |= _custom_name != value;
                _custom_name = value;
                RaisePropertyChanged("CustomName");
            }
        }
        public Nullable<decimal> RoomChargeMoney
        {
            get
            {
                return _room_charge_money;
            }
            set
            {
                _isChanged |= _room_charge_money != value;
                _room_charge_money = value;
                RaisePropertyChanged("RoomChargeMoney");
            }
        }
        public Nullable<decimal> ConsumeMoney
        {
            get
            {
                return _consume_money;
            }
            set
            {
                _isChanged |= _consume_money != value;
                // No setter enforces any sum relation among RoomChargeMoney, ConsumeMoney and
                // CheckMoney; each is stored as given.
                _consume_money = value;
                RaisePropertyChanged("ConsumeMoney");
            }
        }
        public Nullable<decimal> CheckMoney
        {
            get
            {
                return _check_money;
            }
            set
            {
                _isChanged |= _check_money != value;
                _check_money = value;
                RaisePropertyChanged("CheckMoney");
            }
        }
        public string Creater
        {
            get
            {
                return _creater;
            }
            set
            {
                if (value != null && value.Length > 256)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString());
                }
                _isChanged |= _creater != value;
                _creater = value;
                RaisePropertyChanged("Creater");
            }
        }
        public Nullable<System.DateTime> CreateTime
        {
            get
            {
                return _create_time;
            }
            set
            {
                _isChanged |= _create_time != value;
                _create_time = value;
                RaisePropertyChanged("CreateTime");
            }
        }
        public Nullable<System.DateTime> CreateTime1
        {
            get
            {
                return _create_time1;
            }
            set
            {
                _isChanged |= _create_time1 != value;
                _create_time1 = value;
                RaisePropertyChanged("CreateTime1");
            }
        }
        public Nullable<System.DateTime> CreateTime2
        {
            get
            {
                return _create_time2;
            }
            set
            {
                _isChanged |= _create_time2 != value;
                _create_time2 = value;
                RaisePropertyChanged("CreateTime2");
            }
        }
        public string ClassNo
        {
            get
            {
                return _class_no;
            }
            set
            {
                // ClassNo allows up to 256 characters, like Creater.
                if (value != null && value.Length > 256)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for ClassNo", value, value.ToString());
                }
                _isChanged |= _class_no != value;
                _class_no = value;
                RaisePropertyChanged("ClassNo");
            }
        }
        public string HotelCode
        {
            get
            {
                return _hotelcode;
            }
            set
            {
                // HotelCode is capped at 32 here, while THAccountBook accepts up to 256 for its
                // HotelCode.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }
                _isChanged |= _hotelcode != value;
                _hotelcode = value;
                RaisePropertyChanged("HotelCode");
            }
        }

        #endregion

        public void MarkAsDeleted()
        {
            // Deletion keeps all field values and forces the change flag, so the flag is true
            // afterwards regardless of earlier edits.
            _isDeleted = true;
            _isChanged = true;
        }
    }
}

/*
 * Holds a pricing record of nullable values: a long key, ZCode, RoomCode, HotelCode and a remark
 * as strings, five decimal amounts and a last-modified time, as a bindable model. Setters reject
 * over-long strings, fold a null-aware old-versus-new comparison into a sticky change flag, store
 * the value and call RaisePropertyChanged with the property's name. Amounts are stored as given;
 * the class neither adds them up nor checks their signs or their order. MarkAsDeleted sets the
 * deleted and changed flags together.
 */
using System;
using System.Collections.Generic;

using MELREVIO.Shared.BaseModel;


namespace MELREVIO.Server.Models.Room
{
    [Serializable]
    public sealed class TRHourRoomPrice : BaseViewModel
    {
        /// <summary>
        /// Defaults go straight into the fields, so a fresh object reports IsChanged false until a
        /// setter stores a value that differs.
        /// </summary>
        public TRHourRoomPrice()
        {
            _id = default(System.Nullable<long>);
            _z_code = null;
            _room_code = null;
            _price = default(System.Nullable<decimal>);
            _hotel_code = null;
            _deposit = default(System.Nullable<decimal>);
            _start_price = default(System.Nullable<decimal>);
            _add_unit_time_price = default(System.Nullable<decimal>);
            _add_top_money = default(System.Nullable<decimal>);
            _last_mod_time = default(System.Nullable<System.DateTime>);
            _remark = null;
        }

        private bool _isChanged;
        private bool _isDeleted;

        private System.Nullable<long> _id;
        private string _z_code;
        private string _room_code;
        private System.Nullable<decimal> _price;
        private string _hotel_code;
        private System.Nullable<decimal> _deposit;
        private System.Nullable<decimal> _start_price;
        private System.Nullable<decimal> _add_unit_time_price;
        private System.Nullable<decimal> _add_top_money;
        private System.Nullable<System.DateTime> _last_mod_time;
        private string _remark;

        public System.Nullable<long> Id
        {
            get { return _id; }
            set
            {
                // Null to 0 counts as a change through HasValue; setting the same key again does
                // not.
                _isChanged = _isChanged || _id.GetValueOrDefault() != value.GetValueOrDefault() || _id.HasValue != value.HasValue;
                _id = value;
                RaisePropertyChanged("Id");
            }
        }

        public string ZCode
        {
            get { return _z_code; }
            set
            {
                // A value of exactly 32 characters is stored; 33 throws
                // ArgumentOutOfRangeException, and the previous code, the flag and notifications
                // stay as they were.
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for ZCode", value, value.ToString());
                }
                _isChanged = _isChanged || _z_code != value;
                _z_code = value;
                RaisePropertyChanged("ZCode");
            }
        }

        public string RoomCode
        {
            get { return _room_code; }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for RoomCode", value, value.ToString());
                }
                // RoomCode is set separately from ZCode and HotelCode; nothing here derives one
                // code from another or keeps them in step.
                _isChanged = _isChanged || _room_code != value;
                _room_code = value;
                RaisePropertyChanged("RoomCode");
            }
        }

        public System.Nullable<decimal> Price
        {
            get { return _price; }
            set
            {
                // decimal equality ignores scale, so 88.0m to 88.00m does not set the flag,
                // although the stored value then has the new scale.
                _isChanged = _isChanged || _price.GetValueOrDefault() != value.GetValueOrDefault() || _price.HasValue != value.HasValue;
                _price = value;
                RaisePropertyChanged("Price");
            }
        }

        public string HotelCode
        {
            get { return _hotel_code; }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }
                _isChanged = _isChanged || _hotel_code != value;
                _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }

        public System.Nullable<decimal> Deposit
        {
            get { return _deposit; }
            set
            {
                // Deposit may be zero or negative; only a change of value or of HasValue affects
                // the flag, so null to 0m counts while 0m to 0.00m does not.
                _isChanged = _isChanged || _deposit.GetValueOrDefault() != value.GetValueOrDefault() || _deposit.HasValue != value.HasValue;
                _deposit = value;
                RaisePropertyChanged("Deposit");
            }
        }

        public System.Nullable<decimal> StartPrice
        {
            get { return _start_price; }
            set
            {
                _isChanged = _isChanged || _start_price.GetValueOrDefault() != value.GetValueOrDefault() || _start_price.HasValue != value.HasValue;
                _start_price = value;
                RaisePropertyChanged("StartPrice");
            }
        }

        public System.Nullable<decimal> AddUnitTimePrice
        {
            get { return _add_unit_time_price; }
            set
            {
                // AddUnitTimePrice and AddTopMoney follow the same comparison; neither is checked
                // against Price or StartPrice.
                _isChanged = _isChanged || _add_unit_time_price.GetValueOrDefault() != value.GetValueOrDefault() || _add_unit_time_price.HasValue != value.HasValue;
                _add_unit_time_price = value;
                RaisePropertyChanged("AddUnitTimePrice");
            }
        }

        public System.Nullable<decimal> AddTopMoney
        {
            get { return _add_top_money; }
            set
            {
                _isChanged = _isChanged || _add_top_money.GetValueOrDefault() != value.GetValueOrDefault() || _add_top_money.HasValue != value.HasValue;
                _add_top_money = value;
                RaisePropertyChanged("AddTopMoney");
            }
        }

        public System.Nullable<System.DateTime> LastModTime
        {
            get { return _last_mod_time; }
            set
            {
                // LastModTime is not touched by the other setters: changing Price leaves it as it
                // was unless the caller sets it too, which marks the object changed only if the
                // time differs by at least one tick.
                _isChanged = _isChanged || _last_mod_time.HasValue != value.HasValue || (_last_mod_time.HasValue && value.HasValue && _last_mod_time != value);
                _last_mod_time = value;
                RaisePropertyChanged("LastModTime");
            }
        }

        public string Remark
        {
            get { return _remark; }
            set
            {
                // Remark allows up to 512 characters, unlike the 32 of the codes; 513 throws and
                // the old remark stays.
                if (value != null && value.Length > 512)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                }
                _isChanged = _isChanged || _remark != value;
                _remark = value;
                RaisePropertyChanged("Remark");
            }
        }

        // flag if object changed since creation
        public bool IsChanged
        {
            get { return _isChanged; }
        }

        // flag if object marked as deleted
        public bool IsDeleted
        {
            get { return _isDeleted; }
        }

        // use this method to mark object as deleted
        // will set both deleted and changed flags
        public void MarkAsDeleted()
        {
            // Deletion also counts as a change, so IsChanged is true afterwards even if no
            // property was ever set.
            _isDeleted = true;
            _isChanged = true;
        }
    }
}

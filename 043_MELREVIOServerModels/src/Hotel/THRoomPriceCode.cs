/*
 * Holds a room price code definition for a hotel: its codes and name, check-in way and channel,
 * breakfast coupon value, validity window, open flag, remark and audit fields. Every setter stores
 * the incoming value and raises a change notification under the property's name. There is no
 * comparison, validation or change flag, so listeners are notified even when the same value is
 * assigned again.
 */
using System;
using MELREVIO.Shared.BaseModel;
namespace MELREVIO.Server.Models.Hotel
{
    /// <summary>
    /// Marks the type for runtime serialization of its private fields.
    /// </summary>
    [Serializable()]
    public class THRoomPriceCode : BaseViewModel
    {
        private long? _id;
        private string _hotel_code;
        private string _room_price_code;
        private string _price_code;
        private string _price_name;
        /// <summary>
        /// Check-in way, breakfast coupon, check-in channel and the open flag are short? codes with
        /// no range check, so any short or null is accepted.
        /// </summary>
        private short? _check_in_way;
        private string _price_standard;
        private short? _breakfast_coupon;
        /// <summary>
        /// The start and end of the validity window are independent nullable values, and nothing
        /// here requires the start to precede the end. Callers that compare them must handle either
        /// one being null.
        /// </summary>
        private DateTime? _valid_time_start;
        private DateTime? _valid_time_end;
        private short? _check_in_channel;
        /// <summary>
        /// The open flag is numeric rather than bool, so any short can be stored, not just 0 or 1.
        /// </summary>
        private short? _is_open;
        private string _remark;
        private string _creater;
        private DateTime? _create_time;
        private DateTime? _last_Mod_time;
        private string _last_mod_operater;

        public long? Id
        {
            get
            {
                return _id;
            }
            set
            {
                // Assigning the same Id again still raises "Id", so a binding sees a notification
                // without any actual change.
                this._id = value;
                this.RaisePropertyChanged("Id");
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
                this._hotel_code = value;
                this.RaisePropertyChanged("HotelCode");
            }
        }

        /// <summary>
        /// RoomPriceCode and PriceCode are separate strings with no length limit, unlike the
        /// 32-character checks in the tracked models.
        /// </summary>
        public string RoomPriceCode
        {
            get
            {
                return _room_price_code;
            }
            set
            {
                this._room_price_code = value;
                this.RaisePropertyChanged("RoomPriceCode");
            }
        }

        public string PriceCode
        {
            get
            {
                return _price_code;
            }
            set
            {
                this._price_code = value;
                this.RaisePropertyChanged("PriceCode");
            }
        }

        public string PriceName
        {
            get
            {
                return _price_name;
            }
            set
            {
                this._price_name = value;
                this.RaisePropertyChanged("PriceName");
            }
        }

        public short? CheckInWay
        {
            get
            {
                return _check_in_way;
            }
            set
            {
                this._check_in_way = value;
                this.RaisePropertyChanged("CheckInWay");
            }
        }

        public string PriceStandard
        {
            get
            {
                return _price_standard;
            }
            set
            {
                this._price_standard = value;
                this.RaisePropertyChanged("PriceStandard");
            }
        }

        public short? BreakfastCoupon
        {
            get
            {
                return _breakfast_coupon;
            }
            set
            {
                this._breakfast_coupon = value;
                this.RaisePropertyChanged("BreakfastCoupon");
            }
        }

        public DateTime? ValidTimeStart
        {
            get
            {
                return _valid_time_start;
            }
            set
            {
                this._valid_time_start = value;
                this.RaisePropertyChanged("ValidTimeStart");
            }
        }

        public DateTime? ValidTimeEnd
        {
            get
            {
                return _valid_time_end;
            }
            set
            {
                this._valid_time_end = value;
                this.RaisePropertyChanged("ValidTimeEnd");
            }
        }

        public short? CheckInChannel
        {
            get
            {
                return _check_in_channel;
            }
            set
            {
                this._check_in_channel = value;
                this.RaisePropertyChanged("CheckInChannel");
            }
        }

        public short? IsOpen
        {
            get
            {
                return _is_open;
            }
            set
            {
                this._is_open = value;
                this.RaisePropertyChanged("IsOpen");
            }
        }

        public string Remark
        {
            get
            {
                return _remark;
            }
            set
            {
                this._remark = value;
                this.RaisePropertyChanged("Remark");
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
                this._creater = value;
                this.RaisePropertyChanged("Creater");
            }
        }

        public DateTime? CreateTime
        {
            get
            {
                return _create_time;
            }
            set
            {
                this._create_time = value;
                this.RaisePropertyChanged("CreateTime");
            }
        }

        /// <summary>
        /// The name passed to RaisePropertyChanged is a literal string, so renaming this property
        /// without editing it would leave listeners waiting on the old name.
        /// </summary>
        public DateTime? LastModTime
        {
            get
            {
                return _last_Mod_time;
            }
            set
            {
                this._last_Mod_time = value;
                this.RaisePropertyChanged("LastModTime");
            }
        }

        /// <summary>
        /// Creater and LastModOperater are free text with no validation, and nothing here stamps
        /// them or the times automatically, so callers must set them.
        /// </summary>
        public string LastModOperater
        {
            get
            {
                return _last_mod_operater;
            }
            set
            {
                this._last_mod_operater = value;
                this.RaisePropertyChanged("LastModOperater");
            }
        }

    }
}

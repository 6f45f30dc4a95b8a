/*
 * Holds one record of goods stored for a guest as a bindable view model with change tracking: what
 * was stored, for whom, when and by whom, and whether and when it was collected. Each setter ORs
 * into _isChanged whether the value differs, stores it and calls RaisePropertyChanged.
 * MarkAsDeleted turns both flags on, and IsChanged and IsDeleted expose them read-only. No setter
 * here checks length or range.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.User
{
    [Serializable()]
    public class TUGuestsGoodsManagement : BaseViewModel
    {
        /// <summary>
        /// Stamps StorageTime with the local clock at construction, so a new record already has a
        /// storage time. IsReceive starts at 0 and the other fields at null. Because the fields are
        /// written directly, these starting values do not set the change flag or raise
        /// notifications.
        /// </summary>
        public TUGuestsGoodsManagement()
        {
            _hotel_code = null;
            _storage_time = DateTime.Now;
            _googs_type = null;
            _googs_name = null;
            _guest_name = null;
            _mobile = null;
            _room_no = null;
            _reference_price = null;
            _remark = null;
            _store_operator = null;
            _receive_operator = null;
            _receive_time = null;
            _is_receive = 0;
            _order_no = null;
            _id = null;
            _storage_time_start = null;
            _storage_time_end = null;
            _type_name = null;
        }

        #region Factory Methods

        #endregion

        #region Data Properties

        /// <summary>
        /// Both flags start false, and _isChanged latches: |= in the setters and MarkAsDeleted can
        /// only turn it on.
        /// </summary>
        private bool _isChanged, _isDeleted;

        private long? _id;
        public long? Id
        {
            get { return _id; }
            set
            {
                this._isChanged |= (this._id != value);
                this._id = value;
                this.RaisePropertyChanged("Id");
            }
        }

        private string _hotel_code;
        public string HotelCode
        {
            get { return _hotel_code; }
            set
            {
                _isChanged |= (this._hotel_code != value);
                _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }
        /// <summary>
        /// StorageTime is non-nullable, so it always holds a value. Re-assigning the same moment
        /// compares equal by ticks and leaves the flag alone.
        /// </summary>
        private DateTime _storage_time;
        public DateTime StorageTime
        {
            get { return _storage_time; }
            set
            {
                _isChanged |= (this._storage_time != value);
                _storage_time = value;
                RaisePropertyChanged("StorageTime");
            }
        }
        private string _googs_type;
        public string GoogsType
        {
            get { return _googs_type; }
            set
            {
                _isChanged |= (this._googs_type != value);
                _googs_type = value;
                RaisePropertyChanged("GoogsType");
            }
        }

        /// <summary>
        /// _type_name is public, so code that writes the field directly bypasses the setter. Such a
        /// write neither sets the change flag nor calls RaisePropertyChanged.
        /// </summary>
        public string _type_name;
        public string TypeName
        {
            get { return _type_name; }
            set
            {
                _isChanged |= (this._type_name != value);
                _type_name = value;
                RaisePropertyChanged("TypeName");
            }
        }

        private string _googs_name;
        public string GoogsName
        {
            get { return _googs_name; }
            set
            {
                _isChanged |= (this._googs_name != value);
                _googs_name = value;
                RaisePropertyChanged("GoogsName");
            }
        }
        private string _guest_name;
        public string GuestName
        {
            get { return _guest_name; }
            set
            {
                _isChanged |= (this._guest_name != value);
                _guest_name = value;
                RaisePropertyChanged("GuestName");
            }
        }
        private string _mobile;
        public string Mobile
        {
            get { return _mobile; }
            set
            {
                _isChanged |= (this._mobile != value);
                _mobile = value;
                RaisePropertyChanged("Mobile");
            }
        }
        private string _room_no;
        public string RoomNo
        {
            get { return _room_no; }
            set
            {
                _isChanged |= (this._room_no != value);
                _room_no = value;
                RaisePropertyChanged("RoomNo");
            }
        }
        /// <summary>
        /// ReferencePrice is kept as a string, so the setter does no numeric parsing or rounding,
        /// and "10" and "10.00" count as different values.
        /// </summary>
        private string _reference_price;
        public string ReferencePrice
        {
            get { return _reference_price; }
            set
            {
                _isChanged |= (this._reference_price != value);
                _reference_price = value;
                RaisePropertyChanged("ReferencePrice");
            }
        }
        private string _remark;
        public string Remark
        {
            get { return _remark; }
            set
            {
                _isChanged |= (this._remark != value);
                _remark = value;
                RaisePropertyChanged("Remark");
            }
        }
        private string _store_operator;
        public string StoreOperator
        {
            get { return _store_operator; }
            set
            {
                _isChanged |= (this._store_operator != value);
                _store_operator = value;
                RaisePropertyChanged("StoreOperator");
            }
        }
        /// <summary>
        /// ReceiveTime and ReceiveOperator are not tied to IsReceive. Setting IsReceive to 1 does
        /// not fill them, and they can be set while IsReceive is still 0.
        /// </summary>
        private Nullable<DateTime> _receive_time;
        public Nullable<DateTime> ReceiveTime
        {
            get { return _receive_time; }
            set
            {
                _isChanged |= (this._receive_time != value);
                _receive_time = value;
                RaisePropertyChanged("ReceiveTime");
            }
        }
        private string _receive_operator;
        public string ReceiveOperator
        {
            get { return _receive_operator; }
            set
            {
                _isChanged |= (this._receive_operator != value);
                _receive_operator = value;
                RaisePropertyChanged("ReceiveOperator");
            }
        }
        /// <summary>
        /// IsReceive is a plain int, and the setter stores any value, not only the 0 and 1 named in
        /// the summary.
        /// </summary>
        private int _is_receive;
        /// <summary>
        /// 0未领取  1已领取
        /// </summary>
        public int IsReceive
        {
            get { return _is_receive; }
            set
            {
                _isChanged |= (this._is_receive != value);
                _is_receive = value;
                RaisePropertyChanged("IsReceive");
            }
        }
        private string _order_no;
        /// <summary>
        /// 单号
        /// </summary>
        public string OrderNo
        {
            get { return _order_no; }
            set
            {
                _isChanged |= (this._order_no != value);
                _order_no = value;
                RaisePropertyChanged("OrderNo");
            }
        }

        /// <summary>
        /// StorageTimeStart and StorageTimeEnd are nullable and independent of StorageTime. The
        /// setters store either bound exactly as given, in any order.
        /// </summary>
        private DateTime? _storage_time_start;
        public DateTime? StorageTimeStart
        {
            get { return _storage_time_start; }
            set
            {
                _isChanged |= (this._storage_time_start != value);
                _storage_time_start = value;
                RaisePropertyChanged("StorageTimeStart");
            }
        }

        private DateTime? _storage_time_end;
        public DateTime? StorageTimeEnd
        {
            get { return _storage_time_end; }
            set
            {
                _isChanged |= (this._storage_time_end != value);
                _storage_time_end = value;
                RaisePropertyChanged("StorageTimeEnd");
            }
        }
        #endregion

        #region Change-Tracking

        /// <summary>
        /// Read-only. This class has no method to clear the flags once they are set.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
        }
        public bool IsDeleted
        {
            get { return _isDeleted; }
        }

        /// <summary>
        /// Marks the record deleted and forces IsChanged true, so a deletion is reported even if no
        /// field changed. It raises no notification and clears no data, and repeating the call has
        /// no further effect.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }

        #endregion
    }
}

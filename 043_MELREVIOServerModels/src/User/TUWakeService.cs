/*
 * Holds one wake-up service entry tied to an order number, with a wake time, hotel code, numeric
 * state, creator, creation time and remark, as a bindable model. Each setter flags a change only
 * when the value differs, stores it and raises a notification. String setters throw on overlong
 * input before anything is changed. IsChanged and IsDeleted expose two private flags that only
 * move from false to true, and the delete flag moves only through MarkAsDeleted.
 */
using System;
using MELREVIO.Shared.BaseModel;
namespace MELREVIO.Server.Models.User
{
    [Serializable]
    public class TUWakeService : BaseViewModel
    {
		/// <summary>
		/// Once true, later setters short-circuit past their comparison and the flag stays true.
		/// </summary>
		private bool _isChanged;

		private bool _isDeleted;
        /// <summary>
        ///     SETTER MEMBERS
        /// </summary>
		
        private System.Nullable<System.Int64> _id;
        private System.String _order_no;
        private System.Nullable<System.DateTime> _wake_time;
        private System.String _hotel_code;
        private System.Nullable<System.Int16> _state;
        private System.String _creater;
        private System.Nullable<System.DateTime> _create_time;
        private System.String _remark;
        
        /// <summary>
        /// These field assignments bypass the setters, so a new instance starts with IsChanged
        /// false and no notifications raised.
        /// </summary>
        public TUWakeService()
        {
        	_id = null;
        	_order_no = null;
        	_wake_time = null;
        	_hotel_code = null;
        	_state = null;
        	_creater = null;
        	_create_time = null;
        	_remark = null;
        }
        
        public System.Nullable<System.Int64> Id
        {
            get
            {
                return _id;
            }
            set
            {
                _isChanged = _isChanged || (((_id==null) != (value==null)) || (_id!=null && !_id.Value.Equals(value.Value)));
                _id = value;
                RaisePropertyChanged("Id");
            }
        }
        public System.String OrderNo
        {
            get
            {
                return _order_no;
            }
            set
            {
                if (value != null)
                    if (value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for OrderNo", value, value.ToString());
                _isChanged = _isChanged || _order_no != value;
                _order_no = value;
                RaisePropertyChanged("OrderNo");
            }
        }
        public System.Nullable<System.DateTime> WakeTime
        {
            get
            {
                return _wake_time;
            }
            set
            {
                // DateTime.Equals compares ticks only, so re-setting the same tick count with a
                // different Kind is not flagged as a change.
                _isChanged = _isChanged || (((_wake_time==null) != (value==null)) || (_wake_time!=null && !_wake_time.Value.Equals(value.Value)));
                _wake_time = value;
                RaisePropertyChanged("WakeTime");
            }
        }
        public System.String HotelCode
        {
            get
            {
                return _hotel_code;
            }
            set
            {
                if (value != null)
                    if (value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                _isChanged = _isChanged || _hotel_code != value;
                _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }
        public System.Nullable<System.Int16> State
        {
            get
            {
                return _state;
            }
            set
            {
                // A short? with no range check: any Int16 value or null is accepted. Setting 1
                // over 1 is not flagged, while null to 1 is.
                _isChanged = _isChanged || (((_state==null) != (value==null)) || (_state!=null && !_state.Value.Equals(value.Value)));
                _state = value;
                RaisePropertyChanged("State");
            }
        }
        public System.String Creater
        {
            get
            {
                return _creater;
            }
            set
            {
                if (value != null)
                    if (value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString());
                _isChanged = _isChanged || _creater != value;
                _creater = value;
                RaisePropertyChanged("Creater");
            }
        }
        public System.Nullable<System.DateTime> CreateTime
        {
            get
            {
                return _create_time;
            }
            set
            {
                _isChanged = _isChanged || (((_create_time==null) != (value==null)) || (_create_time!=null && !_create_time.Value.Equals(value.Value)));
                _create_time = value;
                RaisePropertyChanged("CreateTime");
            }
        }
        public System.String Remark
        {
            get
            {
                return _remark;
            }
            set
            {
                // Remark allows up to 512 characters, unlike the 32-character cap on the other
                // strings here; 512 passes and 513 throws.
                if (value != null)
                    if (value.Length > 512)
                        throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                _isChanged = _isChanged || _remark != value;
                _remark = value;
                RaisePropertyChanged("Remark");
            }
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
    	/// Setting the change flag as well means callers that only check IsChanged still pick up a
    	/// deletion. Field values are left as they are and no notification is raised.
    	/// </summary>
    	public void MarkAsDeleted()
    	{
    		_isDeleted = true;
			_isChanged = true;
    	}
    }
}

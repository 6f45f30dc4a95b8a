/*
 * Models one rule row tied to an activity and a hotel, with change tracking for saving. Each
 * string setter first enforces a maximum length, throwing ArgumentOutOfRangeException before
 * anything changes. Every setter then ORs into _isChanged whether the new value differs, stores
 * the value and calls RaisePropertyChanged. IsChanged and IsDeleted are read-only, so the setters
 * and MarkAsDeleted are the only ways they become true, and nothing in the class turns them back
 * to false.
 */
namespace MELREVIO.Server.Models.Market
{
    using System;
    using System.Xml.Serialization;
    using MELREVIO.Shared.BaseModel;

	[Serializable]
    public sealed class TMAccrule : BaseViewModel
    {
        /// <summary>
        /// _isChanged is sticky. With Daymoney at 10, setting 20 and then 10 leaves it true,
        /// because |= only ever adds, while setting the same value again leaves it as it was.
        /// </summary>
        private bool _isChanged;
		private bool _isDeleted;
		private long? _id;
		private long? _activitiesid;
		private string _accruletype;
		private decimal? _daymoney;
		private int? _point;
		private string _remark;
		private string _code;
		private string _hotel_code;
		private string _accrulename;

       
        /// <summary>
        /// The two flags are not assigned here and keep their default of false, so a new object
        /// reads as unchanged until a setter sees a different value.
        /// </summary>
        public TMAccrule()
        {
			        _id = null; 
			        _activitiesid = null; 
			        _accruletype = null; 
			        _daymoney = null; 
			        _point = null; 
			        _remark = null; 
			        _code = null; 
			        _hotel_code = null; 
			        _accrulename = null; 
			    
        }

        public long? Id
        {
            get { return _id; }
            set
            {
                // The nullable comparison is lifted: null against null counts as equal, and null
                // against 5 counts as different.
                _isChanged |= _id != value; 
				_id = value;
                RaisePropertyChanged("Id");
            }
        }

        public long? ActivitiesId
        {
            get { return _activitiesid; }
            set
            {
                _isChanged |= _activitiesid != value; 
				_activitiesid = value;
                RaisePropertyChanged("ActivitiesId");
            }
        }

        public string Accruletype
        {
            get { return _accruletype; }
            set{
				// The length test runs before _isChanged and the store. A rejected 33-character
				// value therefore leaves the object, its flag and its listeners untouched, while
				// 32 characters or null pass.
				if (value != null && value.Length > 32) {
					throw new ArgumentOutOfRangeException("Invalid value for Accruletype", value, value == null ? "null" : value.ToString());
				}
                _isChanged |= _accruletype != value;
                _accruletype = value;
                RaisePropertyChanged("Accruletype");
            }
        }

        public decimal? Daymoney
        {
            get { return _daymoney; }
            set
            {
                _isChanged |= _daymoney != value; 
				_daymoney = value;
                RaisePropertyChanged("Daymoney");
            }
        }

        public int? Point
        {
            get { return _point; }
            set
            {
                _isChanged |= _point != value; 
				_point = value;
                RaisePropertyChanged("Point");
            }
        }

        public string Remark
        {
            get { return _remark; }
            set{
				if (value != null && value.Length > 256) {
					throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value == null ? "null" : value.ToString());
				}
                _isChanged |= _remark != value;
                _remark = value;
                RaisePropertyChanged("Remark");
            }
        }

        public string Code
        {
            get { return _code; }
            set{
				if (value != null && value.Length > 32) {
					throw new ArgumentOutOfRangeException("Invalid value for Code", value, value == null ? "null" : value.ToString());
				}
                _isChanged |= _code != value;
                _code = value;
                RaisePropertyChanged("Code");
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
        public string HotelCode
        {
            get { return _hotel_code; }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value == null ? "null" : value.ToString());
                }
                _isChanged |= _hotel_code != value;
                _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }
        public string Accrulename
        {
            get { return _accrulename; }
            set
            {
                if (value != null && value.Length > 256)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Accrulename", value, value == null ? "null" : value.ToString());
                }
                _isChanged |= _accrulename != value;
                _accrulename = value;
                RaisePropertyChanged("Accrulename");
            }
        }
        /// <summary>
        /// Marks the row as deleted and also as changed, so code that saves only changed rows still
        /// sees a deleted one. The field values are kept.
        /// </summary>
        public void MarkAsDeleted()
		{
			_isDeleted = true;
			_isChanged = true;
		}
		
		
    }
}

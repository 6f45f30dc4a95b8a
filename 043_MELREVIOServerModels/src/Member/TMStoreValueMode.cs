/*
 * Models one row holding an activity id, a short mode and a double ratio, tracking edits through
 * _isChanged and deletion through MarkAsDeleted. Every setter ORs in whether the value differs,
 * stores the value and calls RaisePropertyChanged.
 */
namespace MELREVIO.Server.Models.Member
{
    using System;
    using System.Xml.Serialization;
    using MELREVIO.Shared.BaseModel;

	[Serializable]
    public sealed class TMStoreValueMode : BaseViewModel
    {
        private bool _isChanged;
		private bool _isDeleted;
		private long? _activitiesid;
        private long? _id;
		private short? _present_mode;
		private double? _ratio;

       
        public TMStoreValueMode()
        {
			        _activitiesid = null; 
			        _id = null; 
			        _present_mode = null; 
			        _ratio = null; 
			    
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

        public long? Id
        {
            get { return _id; }
            set
            {
                _isChanged |= _id != value; 
				_id = value;
                RaisePropertyChanged("Id");
            }
        }

        public short? PresentMode
        {
            get { return _present_mode; }
            set
            {
                _isChanged |= _present_mode != value; 
				_present_mode = value;
                RaisePropertyChanged("PresentMode");
            }
        }

        public double? Ratio
        {
            get { return _ratio; }
            set
            {
                // The double? comparison is exact. 0.1 + 0.2 differs from 0.3 and so marks the row
                // changed, and NaN never equals itself, so assigning NaN always sets _isChanged.
                _isChanged |= _ratio != value; 
				_ratio = value;
                RaisePropertyChanged("Ratio");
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
		/// Sets both flags, and neither flag has a setter or any reset in the class.
		/// </summary>
		public void MarkAsDeleted()
		{
			_isDeleted = true;
			_isChanged = true;
		}
		
		
    }
}

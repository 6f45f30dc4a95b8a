/*
 * Serializable view model linking an event to a single target, given as a numeric TargetType and a
 * TargetCode, along with the event and hotel codes. Setters follow the shared pattern: they reject
 * strings longer than 32 characters, fold any difference into a sticky change flag, store the
 * value and then call RaisePropertyChanged.
 */
namespace MELREVIO.Server.NewModel.Hotel
{
	using System;
	using MELREVIO.Shared.BaseModel;

	[Serializable]
	public sealed class THEventTarget : BaseViewModel
	{
		#region Fileds

		/// <summary>
		/// Never reset by the class, and MarkAsDeleted also sets it.
		/// </summary>
		private bool _isChanged;
		private bool _isDeleted;

		private System.Nullable<Int64> _id;
		private string _event_code;
		private System.Nullable<Int16> _target_type;
		private string _target_code;
		private string _hotel_code;
        #endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="THEventTarget"/> class.
		/// </summary>
		public THEventTarget()
		{
			_id = null;
			_event_code = null;
			_target_type = null;
			_target_code = null;
			_hotel_code = null;
        }

		#endregion

		#region Properties

		public Int64? Id
		{
			get { return _id; }
			set
			{
				_isChanged |= _id != value;
				_id = value;
				RaisePropertyChanged("Id");
			}
		}

		/// <summary>
		/// 优惠活动编码
		/// </summary>
		public string EventCode
		{
			get { return _event_code; }
			set
			{
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for EventCode", value, value.ToString());
                _isChanged |= _event_code != value;
                _event_code = value;
				RaisePropertyChanged("EventCode");
			}
		}

		/// <summary>
		/// 目标类型( 1-国家 2-省份 3-城市  4-地区  5-景区 6-客栈  7-房间 8-排房码 9-销售渠道)
		/// </summary>
		public Int16? TargetType
		{
			// Stored as Int16? with no check against a list of known types, so any short value,
			// including 0 or a negative number, is kept.
			get { return _target_type; }
			set
			{
				_isChanged |= _target_type != value;
				_target_type = value;
				RaisePropertyChanged("TargetType");
			}
		}

		/// <summary>
		/// 目标代码
		/// </summary>
		public string TargetCode
		{
			get { return _target_code; }
			set
			{
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for TargetCode", value, value.ToString());
                _isChanged |= _target_code != value;
                _target_code = value;
				RaisePropertyChanged("TargetCode");
			}
		}

		public string HotelCode
		{
			get { return _hotel_code; }
			set
			{
                // A 33-character hotel code throws before the field or the change flag is touched,
                // and null is accepted.
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for LastModPerson", value, value.ToString());
                _isChanged |= _hotel_code != value;
                _hotel_code = value;
				RaisePropertyChanged("HotelCode");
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
		/// Marking the record deleted also marks it changed, so IsChanged reads true even if no
		/// property was ever set.
		/// </summary>
		public void MarkAsDeleted()
		{
			_isDeleted = true;
			_isChanged = true;
		}

		#endregion Properties
	}
}

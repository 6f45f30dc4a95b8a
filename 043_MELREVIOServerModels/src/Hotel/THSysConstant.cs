/*
 * Holds one hotel system-constant record as a bindable model. Each setter checks the string
 * length, folds "does the new value differ" into a sticky change flag, and then raises a
 * property-changed notification through the base view model. Outside code can only read the change
 * and deletion flags; only the setters and MarkAsDeleted turn them on, and nothing in the class
 * turns them off. Equality and hashing depend on Id alone, so two instances with the same Id,
 * including two with a null Id, compare equal.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Hotel
{
	[Serializable]
	public sealed class THSysConstant : BaseViewModel
	{
		/// <summary>
		/// Becomes true when any setter stores a value unlike the one held, or on MarkAsDeleted. It
		/// is combined with |=, so putting the old value back later leaves it true.
		/// </summary>
		private bool _isChanged;
		private bool _isDeleted;
		private long? _id;
		private string _hotel_code;
		private string _code;
		private string _name;
		private string _type;
		private string _first_value;
		private string _second_value;
		private string _parent_code;
		private DateTime? _last_modi_time;
		private string _remark;
		private int? _parent_tab;
		private int? _sort;
		private string _control_type;
		private int? _can_mod;
        private int? _isLink;
		/// <summary>
		/// A fresh instance has every field null and both flags false, so it reports IsChanged
		/// false until a setter stores a different value. Assigning null to a property at this
		/// point does not count as a change.
		/// </summary>
		public THSysConstant()
		{			
			_id = null;
			_hotel_code = null;
			_code = null;
			_name = null;
			_type = null;
			_first_value = null;
			_second_value = null;
			_parent_code = null;
			_last_modi_time = null;
			_remark = null;
			_parent_tab = null;
			_sort = null;
			_control_type = null;
			_can_mod = null;
			_isLink = null;
		}

        public int? IsLink
        {
            get { return _isLink; }
            set
            {
                _isChanged |= _isLink != value;
                _isLink = value;
                // The notification is raised on every assignment, even when the new value equals
                // the old one and the change flag stays as it was.
                RaisePropertyChanged("IsLink");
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

		public string HotelCode
		{
			get { return _hotel_code; }
			set 
			{ 
				// The limit check runs before any field is touched, so a rejected value leaves
				// both the property and the change flag as they were. Null passes, a 32-character
				// code is accepted and a 33-character one throws.
				if ((value != null) && (value.Length > 32))
				{
					throw new System.ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
				}  
				_isChanged |= _hotel_code != value;  
				_hotel_code = value;
				RaisePropertyChanged("HotelCode");
			}
		}

		public string Code
		{
			get { return _code; }
			set 
			{ 
				if ((value != null) && (value.Length > 32))
				{
					throw new System.ArgumentOutOfRangeException("Invalid value for Code", value, value.ToString());
				}  
				_isChanged |= _code != value;  
				_code = value;
				RaisePropertyChanged("Code");
			}
		}

		public string Name
		{
			get { return _name; }
			set 
			{ 
				if ((value != null) && (value.Length > 128))
				{
					throw new System.ArgumentOutOfRangeException("Invalid value for Name", value, value.ToString());
				}  
				_isChanged |= _name != value;  
				_name = value;
				RaisePropertyChanged("Name");
			}
		}

		public string Type
		{
			get { return _type; }
			set 
			{ 
				if ((value != null) && (value.Length > 16))
				{
					throw new System.ArgumentOutOfRangeException("Invalid value for Type", value, value.ToString());
				}  
				_isChanged |= _type != value;  
				_type = value;
				RaisePropertyChanged("Type");
			}
		}

		public string FirstValue
		{
			get { return _first_value; }
			set 
			{ 
				if ((value != null) && (value.Length > 1024))
				{
					throw new System.ArgumentOutOfRangeException("Invalid value for FirstValue", value, value.ToString());
				}  
				_isChanged |= _first_value != value;  
				_first_value = value;
				RaisePropertyChanged("FirstValue");
			}
		}

		public string SecondValue
		{
			get { return _second_value; }
			set 
			{ 
				if ((value != null) && (value.Length > 1024))
				{
					throw new System.ArgumentOutOfRangeException("Invalid value for SecondValue", value, value.ToString());
				}  
				_isChanged |= _second_value != value;  
				_second_value = value;
				RaisePropertyChanged("SecondValue");
			}
		}

		public string ParentCode
		{
			get { return _parent_code; }
			set 
			{ 
				if ((value != null) && (value.Length > 32))
				{
					throw new System.ArgumentOutOfRangeException("Invalid value for ParentCode", value, value.ToString());
				}  
				_isChanged |= _parent_code != value;  
				_parent_code = value;
				RaisePropertyChanged("ParentCode");
			}
		}

		public DateTime? LastModiTime
		{
			get { return _last_modi_time; }
			set 
			{ 
				// Null to null is no change, null to a date or a date to null is a change, and two
				// dates are compared by value.
				_isChanged |= (_last_modi_time.HasValue != value.HasValue)
					|| (_last_modi_time.HasValue && (_last_modi_time.Value != value.Value));  
				_last_modi_time = value;
				RaisePropertyChanged("LastModiTime");
			}
		}

		public string Remark
		{
			get { return _remark; }
			set 
			{ 
				if ((value != null) && (value.Length > 1024))
				{
					throw new System.ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
				}  
				_isChanged |= _remark != value;  
				_remark = value;
				RaisePropertyChanged("Remark");
			}
		}

		public int? ParentTab
		{
			get { return _parent_tab; }
			set 
			{ 
				_isChanged |= _parent_tab != value;  
				_parent_tab = value;
				RaisePropertyChanged("ParentTab");
			}
		}

		public int? Sort
		{
			get { return _sort; }
			set 
			{ 
				_isChanged |= _sort != value;  
				_sort = value;
				RaisePropertyChanged("Sort");
			}
		}

		public string ControlType
		{
			get { return _control_type; }
			set 
			{ 
				if ((value != null) && (value.Length > 32))
				{
					throw new System.ArgumentOutOfRangeException("Invalid value for ControlType", value, value.ToString());
				}  
				_isChanged |= _control_type != value;  
				_control_type = value;
				RaisePropertyChanged("ControlType");
			}
		}

		public int? CanMod
		{
			get { return _can_mod; }
			set 
			{ 
				_isChanged |= _can_mod != value;  
				_can_mod = value;
				RaisePropertyChanged("CanMod");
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
		/// Forces IsChanged true even if no property was ever set; the class has no way to undo
		/// either flag.
		/// </summary>
		public void MarkAsDeleted()
		{
			_isDeleted = true;
			_isChanged = true;
		}

		/// <summary>
		/// Needs the exact same runtime type and then compares Id only, so two records with
		/// different codes but the same Id are equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			if ((object)this == obj)
			{
				return true;
			}
			else if (obj == null || obj.GetType() != this.GetType())
			{
				return false;
			}
			THSysConstant item = (THSysConstant)obj;
			return ((object)item != null) 
				&& (_id == item.Id);
		}

		public override int GetHashCode()
		{
			int hash = 57;
			// Equal Ids give equal hashes, matching Equals. A null Id hashes to 0 through
			// Nullable, so the product stays 0.
			hash = 27 * hash * _id.GetHashCode();
			return hash;
		}
	}
}

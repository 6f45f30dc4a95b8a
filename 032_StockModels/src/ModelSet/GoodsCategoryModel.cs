/*
 * Holds one goods category record as a bindable object and tracks whether it has been edited since
 * construction. Each setter compares the incoming value with the stored one and ORs the result
 * into a shared changed flag, so within this class the flag only ever goes from false to true.
 * String setters first reject values over a fixed length limit. MarkAsDeleted sets a separate
 * deleted flag and the changed flag together, and IsChanged and IsDeleted expose both flags
 * read-only.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MELREVIO.Shared.BaseModel;

namespace StockModels.ModelSet
{	
	[Serializable()]
	public sealed class GoodsCategoryModel : BaseViewModel
	{		
		#region Private Variables
		/// <summary>
		/// Stays set once it becomes true: any setter that receives a different value sets it, as
		/// does MarkAsDeleted, and nothing here clears it. Setting a field back to its old value
		/// still leaves it true.
		/// </summary>
		private bool	   _isChanged;
		/// <summary>
		/// Set only by MarkAsDeleted and unrelated to the numeric IsDelete field, which
		/// MarkAsDeleted does not change.
		/// </summary>
		private bool	   _isDeleted;
		
		private System.Int64? _id;
		private System.String _category_code;
		private System.String _category_name;
		private System.String _category_parent_code;
		private System.Int16? _category_level;
		private System.String _hotel_code;
		private System.String _remark;
		private System.Int16? _is_delete;
		private System.String _creater;
		private System.DateTime? _create_time;
		private System.String _modifier;
		private System.DateTime? _modify_time;

		#endregion
		
		#region Constructors

		/// <summary>
		/// Fields are assigned directly rather than through the setters, so a new instance starts
		/// with IsChanged false; CategoryLevel and IsDelete start at 0 instead of null.
		/// </summary>
		public GoodsCategoryModel() 
		{
						_id                  = null;
			_category_code       = null;
			_category_name       = null;
			_category_parent_code = null;
			_category_level      = 0;
			_hotel_code          = null;
			_remark              = null;
			_is_delete           = 0;
			_creater             = null;
			_create_time         = null;
			_modifier            = null;
			_modify_time         = null;
		}
		#endregion	// End of Constructors

		#region Public Properties
				public System.Int64? Id
		{
			get { return _id; }
			set 
			{
				// This is a lifted nullable comparison: null to null counts as unchanged, while
				// null to 5 counts as a change.
				_isChanged |= (_id != value); _id = value;
			}
		}
		
		public System.String CategoryCode
		{
			get { return _category_code; }
			set 
			{
				// The check runs before assignment, so a rejected value leaves the field and the
				// changed flag untouched. A 32-character code passes and a 33-character one
				// throws; null skips the check and clears the field.
				if (value != null && (value.ToString().Length > 32))
					throw new ArgumentOutOfRangeException("Invalid value " +
						"for CategoryCode", value, value.ToString());

				_isChanged |= (_category_code != value); _category_code = value;
				// CategoryCode, CategoryName and Remark are the only setters here that raise a
				// change notification, and they raise it even when the value is unchanged; the
				// other setters update silently.
				RaisePropertyChanged("CategoryCode");
			}
		}
		
		public System.String CategoryName
		{
			get { return _category_name; }
			set 
			{
				if (value != null && (value.ToString().Length > 64))
					throw new ArgumentOutOfRangeException("Invalid value " +
						"for CategoryName", value, value.ToString());

				_isChanged |= (_category_name != value); _category_name = value;
				RaisePropertyChanged("CategoryName");
			}
		}
		
		public System.String CategoryParentCode
		{
			get { return _category_parent_code; }
			set 
			{
				if (value != null && (value.ToString().Length > 32))
					throw new ArgumentOutOfRangeException("Invalid value " +
						"for CategoryParentCode", value, value.ToString());

				_isChanged |= (_category_parent_code != value); _category_parent_code = value;
			}
		}
		
		public System.Int16? CategoryLevel
		{
			get { return _category_level; }
			set 
			{
				_isChanged |= (_category_level != value); _category_level = value;
			}
		}
		
		public System.String HotelCode
		{
			get { return _hotel_code; }
			set 
			{
				if (value != null && (value.ToString().Length > 32))
					throw new ArgumentOutOfRangeException("Invalid value " +
						"for HotelCode", value, value.ToString());

				_isChanged |= (_hotel_code != value); _hotel_code = value;
			}
		}
		
		public System.String Remark
		{
			get { return _remark; }
			set 
			{
				if (value != null && (value.ToString().Length > 512))
					throw new ArgumentOutOfRangeException("Invalid value " +
						"for Remark", value, value.ToString());

				_isChanged |= (_remark != value); _remark = value;
				RaisePropertyChanged("Remark");
			}
		}
		
		public System.Int16? IsDelete
		{
			get { return _is_delete; }
			set 
			{
				_isChanged |= (_is_delete != value); _is_delete = value;
			}
		}
		
		public System.String Creater
		{
			get { return _creater; }
			set 
			{
				if (value != null && (value.ToString().Length > 32))
					throw new ArgumentOutOfRangeException("Invalid value " +
						"for Creater", value, value.ToString());

				_isChanged |= (_creater != value); _creater = value;
			}
		}
		
		public System.DateTime? CreateTime
		{
			get { return _create_time; }
			set 
			{
				_isChanged |= (_create_time != value); _create_time = value;
			}
		}
		
		public System.String Modifier
		{
			get { return _modifier; }
			set 
			{
				if (value != null && (value.ToString().Length > 32))
					throw new ArgumentOutOfRangeException("Invalid value " +
						"for Modifier", value, value.ToString());

				_isChanged |= (_modifier != value); _modifier = value;
			}
		}
		
		public System.DateTime? ModifyTime
		{
			get { return _modify_time; }
			set 
			{
				_isChanged |= (_modify_time != value); _modify_time = value;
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
        public void MarkAsDeleted()
        {
            // IsDelete keeps its value, so afterwards a caller sees IsDeleted and IsChanged true
            // while IsDelete still reads whatever it held.
            _isDeleted = true;
            _isChanged = true;
        }

		#endregion	// End of Public Properties
	}
} 

/*
 * Represents one goods item with its stock limits, prices, unit and category labels, and a list of
 * linked warehouse entries, and records whether any of these has been edited. Every setter ORs an
 * inequality test into the shared _isChanged flag before storing the value. String setters throw
 * ArgumentOutOfRangeException when the text exceeds their length limit, so an over-long value
 * never reaches the field. The warehouse list starts empty and flags a change only when the whole
 * list reference is replaced. MarkAsDeleted raises both the deleted and changed flags, and
 * IsChecked is the only setter that raises a property-change notification.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace StockModels.ModelSet
{	
	/// <summary>
	/// Because of this attribute, serializers that honour it write every field, including the
	/// changed and deleted flags and the warehouse list.
	/// </summary>
	[Serializable()]
    public sealed class GoodsModel : BaseViewModel
	{		
		#region Private Variables
		/// <summary>
		/// Becomes true on the first assignment of a differing value and stays true, because no
		/// member here resets it.
		/// </summary>
		private bool	   _isChanged;
		/// <summary>
		/// Only MarkAsDeleted sets this; it is independent of the numeric IsDelete property.
		/// </summary>
		private bool	   _isDeleted;
		
		private System.Int64?    _id;
		private System.String    _goods_code;
		private System.String    _goods_name;
		private System.String    _goods_spell;
		private System.String    _category_code;
		private System.String    _category_name;
		private System.Int16?    _goods_state;
		private System.String    _bar_code;
		private System.String    _main_unit_code;
		private System.String    _main_unit_name;
		private System.String    _remark;
		private System.String    _expiration_date;
		private System.String    _creater;
		private System.DateTime? _create_time;
		private System.String 	 _modifier;
		private System.DateTime? _modify_time;
		private System.Int16?    _is_delete;
		private System.Int32?    _stock_upper;
		private System.Int32?    _stock_lower;
		private System.String    _hotel_code;
		private System.Boolean?  _is_checked;
		private System.Int32?    _max_in_price;
		private System.Int32?    _cost_card_standard_price;
        /// <summary>
        /// The constructor creates this list empty rather than leaving it null, so callers can add
        /// to it straight away.
        /// </summary>
        private List<GoodsRelateWarehouseModel> _warehouse_list;
		#endregion
		
		#region Constructors

		/// <summary>
		/// Direct field assignment bypasses the setters, so IsChanged is false on a new instance.
		/// IsDelete, StockUpper and StockLower read 0 and IsChecked reads false rather than null,
		/// while both prices stay null.
		/// </summary>
		public GoodsModel() 
		{
						_id                  = null;
			_goods_code          = null;
			_goods_name          = null;
			_goods_spell         = null;
			_category_code       = null;
			_category_name       = null;
			_goods_state         = null;
			_bar_code            = null;
			_main_unit_code      = null;
			_main_unit_name      = null;
			_remark              = null;
			_expiration_date     = null;
			_creater             = null;
			_create_time         = null;
			_modifier            = null;
			_modify_time         = null;
			_is_delete           = 0;
			_stock_upper         = 0;
			_stock_lower         = 0;
			_hotel_code          = null;
			_is_checked          = false;
			_max_in_price        = null;
			_cost_card_standard_price = null;
            _warehouse_list      = new List<GoodsRelateWarehouseModel>();
		}
		#endregion	// End of Constructors

		#region Public Properties

        public List<GoodsRelateWarehouseModel> WarehouseList
        {
            get { return _warehouse_list; }
            // List<T> does not override equality, so this compares references. Adding or removing
            // items in the existing list leaves IsChanged false, while assigning a new list sets
            // it, even when the new list has identical contents.
            set { _isChanged |= (_warehouse_list != value); _warehouse_list = value; }
        }
        public System.Int32? MaxInPrice
        {
            get { return _max_in_price; }
            // With nullable comparison, setting 100 over 100 is no change, but 100 to null is a
            // change. Any integer value is stored.
            set { _isChanged |= (_max_in_price != value); _max_in_price = value; }
        }
        public System.Int32? CostCardStandardPrice
        {
            get { return _cost_card_standard_price; }
            set { _isChanged |= (_cost_card_standard_price != value); _cost_card_standard_price = value; }
        }
		public System.Int64? Id
		{
			get { return _id; }
			set 
			{
				_isChanged |= (_id != value); _id = value;
			}
		}

        public System.Boolean? IsChecked
        {
            get { return _is_checked; }
            set 
            {
                // The changed flag is updated before the notification, so a handler reacting to
                // IsChecked already sees IsChanged true. The notification is raised on every
                // assignment, even when the value is the same.
                _isChanged |= (_is_checked != value);
                _is_checked = value;
                this.RaisePropertyChanged("IsChecked");
            }
        }
		
		public System.String GoodsCode
		{
			get { return _goods_code; }
			set 
			{
				// Validation comes before assignment, so an over-long code leaves both the field
				// and the changed flag as they were. Codes of 32 characters pass and 33 throw;
				// null is accepted and clears the code.
				if (value != null && (value.ToString().Length > 32))
					throw new ArgumentOutOfRangeException("Invalid value " +
						"for GoodsCode", value, value.ToString());

				_isChanged |= (_goods_code != value); _goods_code = value;
			}
		}
		
		public System.String GoodsName
		{
			get { return _goods_name; }
			set 
			{
				// The limit here is 64 characters rather than the 32 used for codes, and a value
				// is still rejected before it is stored.
				if (value != null && (value.ToString().Length > 64))
					throw new ArgumentOutOfRangeException("Invalid value " +
						"for GoodsName", value, value.ToString());

				_isChanged |= (_goods_name != value); _goods_name = value;
			}
		}
		
		public System.String GoodsSpell
		{
			get { return _goods_spell; }
			set 
			{
				if (value != null && (value.ToString().Length > 64))
					throw new ArgumentOutOfRangeException("Invalid value " +
						"for GoodsSpell", value, value.ToString());

				_isChanged |= (_goods_spell != value); _goods_spell = value;
			}
		}
		
		/// <summary>
		/// CategoryCode and CategoryName are stored independently, so setting one never updates the
		/// other.
		/// </summary>
		public System.String CategoryCode
		{
			get { return _category_code; }
			set 
			{
				if (value != null && (value.ToString().Length > 32))
					throw new ArgumentOutOfRangeException("Invalid value " +
						"for CategoryCode", value, value.ToString());

				_isChanged |= (_category_code != value); _category_code = value;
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
			}
		}
		
		public System.Int16? GoodsState
		{
			get { return _goods_state; }
			set 
			{
				_isChanged |= (_goods_state != value); _goods_state = value;
			}
		}
		
		public System.String BarCode
		{
			get { return _bar_code; }
			set 
			{
				if (value != null && (value.ToString().Length > 64))
					throw new ArgumentOutOfRangeException("Invalid value " +
						"for BarCode", value, value.ToString());

				_isChanged |= (_bar_code != value); _bar_code = value;
			}
		}
		
		public System.String MainUnitCode
		{
			get { return _main_unit_code; }
			set 
			{
				if (value != null && (value.ToString().Length > 32))
					throw new ArgumentOutOfRangeException("Invalid value " +
						"for MainUnitCode", value, value.ToString());

				_isChanged |= (_main_unit_code != value); _main_unit_code = value;
			}
		}
		
		public System.String MainUnitName
		{
			get { return _main_unit_name; }
			set 
			{
				if (value != null && (value.ToString().Length > 64))
					throw new ArgumentOutOfRangeException("Invalid value " +
						"for MainUnitName", value, value.ToString());

				_isChanged |= (_main_unit_name != value); _main_unit_name = value;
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
			}
		}
		
		/// <summary>
		/// ExpirationDate is kept as text up to 64 characters and is not parsed or checked as a
		/// date here.
		/// </summary>
		public System.String ExpirationDate
		{
			get { return _expiration_date; }
			set 
			{
				if (value != null && (value.ToString().Length > 64))
					throw new ArgumentOutOfRangeException("Invalid value " +
						"for ExpirationDate", value, value.ToString());

				_isChanged |= (_expiration_date != value); _expiration_date = value;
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
				// Two equal timestamps count as unchanged, while null against any timestamp counts
				// as a change.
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
		
		public System.Int16? IsDelete
		{
			get { return _is_delete; }
			set 
			{
				_isChanged |= (_is_delete != value); _is_delete = value;
			}
		}
		
		/// <summary>
		/// StockUpper and StockLower both start at 0, and each setter stores its value without
		/// consulting the other bound.
		/// </summary>
		public System.Int32? StockUpper
		{
			get { return _stock_upper; }
			set 
			{
				_isChanged |= (_stock_upper != value); _stock_upper = value;
			}
		}
		
		public System.Int32? StockLower
		{
			get { return _stock_lower; }
			set 
			{
				_isChanged |= (_stock_lower != value); _stock_lower = value;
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
		

        public bool IsChanged
        {
            get { return _isChanged; }
        }

        public bool IsDeleted
        {
            get { return _isDeleted; }
        }
        /// <summary>
        /// Flags the record for deletion without touching IsDelete or the warehouse list. Both
        /// flags then stay true, since nothing here clears them.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }

		#endregion	// End of Public Properties
	}
} 

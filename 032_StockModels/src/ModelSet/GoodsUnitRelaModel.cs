/*
 * Models the link between a goods item and one of its units. It carries the unit's code and name,
 * a conversion ratio, flags for the main, stock and charge units, and an embedded GoodsUnitModel
 * instance. As in the other models, each setter ORs an inequality check into a shared _isChanged
 * flag, and string setters throw before storing text longer than 32 characters. MarkAsDeleted sets
 * the deleted and changed flags together, and only UnitName raises a property-change notification.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MELREVIO.Shared.BaseModel;
using StockModels.ModelSet;

namespace StockModels.ModelSet
{	
	[Serializable()]
    public sealed class GoodsUnitRelaModel : BaseViewModel
	{		
		#region Private Variables
		/// <summary>
		/// Once true it stays true, because none of the members here reset it.
		/// </summary>
		private bool	   _isChanged;
		private bool	   _isDeleted;
		
		private System.Int64? _id;
		private System.String _goods_code;
        private System.String _unit_code;
        private System.Boolean? _is_enable;
        private System.String _unit_name;
		private System.Int32? _is_main_code;
		private System.Int32? _ratio;
		private System.Int16? _is_stock_code;
		private System.Int16? _is_charge_unit;
		private System.String _creater;
		private System.DateTime? _create_time;
        private GoodsUnitModel _goodsUnitItem;
        private System.String _bar_code;
        private System.String _remark;

		#endregion
		
		#region Constructors

		/// <summary>
		/// The setters are bypassed here, so IsChanged starts false. IsEnabled starts true, the
		/// numeric flags and Ratio start at 0, and GoodsUnitItem holds a fresh GoodsUnitModel
		/// rather than null.
		/// </summary>
		public GoodsUnitRelaModel() 
		{
						_id                  = null;
			_goods_code          = null;
            _unit_code           = null;
            _unit_name           = null;
			_is_main_code        = 0;
			_ratio               = 0;
			_is_stock_code       = 0;
			_is_charge_unit      = 0;
			_creater             = null;
            _is_enable           = true;
            _create_time         = null;
            // Each instance creates its own GoodsUnitModel, so two relation objects never share a
            // default item.
            _goodsUnitItem       = new GoodsUnitModel();
            _bar_code            = null;
            _remark              = null;
		}
		#endregion	// End of Constructors

		#region Public Properties
				public System.Int64? Id
		{
			get { return _id; }
			set 
			{
				_isChanged |= (_id != value); _id = value;
			}
		}

        public System.String BarCode
        {
            get { return _bar_code; }
            set
            {
                if (value != null && (value.ToString().Length > 32))
                    throw new ArgumentOutOfRangeException("Invalid value " +
                        "for BarCode", value, value.ToString());

                _isChanged |= (_bar_code != value); _bar_code = value;
            }
        }

        public System.String Remark
        {
            get { return _remark; }
            set
            {
                // Remark is capped at 32 characters in this class, not the 512 used by the goods
                // and category models.
                if (value != null && (value.ToString().Length > 32))
                    throw new ArgumentOutOfRangeException("Invalid value " +
                        "for Remark", value, value.ToString());

                _isChanged |= (_remark != value); _remark = value;
            }
        }
		
		public System.String GoodsCode
		{
			get { return _goods_code; }
			set 
			{
				if (value != null && (value.ToString().Length > 32))
					throw new ArgumentOutOfRangeException("Invalid value " +
						"for GoodsCode", value, value.ToString());

				_isChanged |= (_goods_code != value); _goods_code = value;
			}
		}

        public System.Boolean? IsEnabled
        {
            get { return _is_enable; }
            // With nullable bool comparison, changing true to null or to false counts as a change,
            // while true to true does not.
            set {   _isChanged |= (_is_enable != value); _is_enable = value;  }
        }

        /// <summary>
        /// IsMainCode is an Int32? while IsStockCode and IsChargeUnit are Int16?; all three start
        /// at 0 and accept any value.
        /// </summary>
        public System.Int32? IsMainCode
        {
            get { return _is_main_code; }
            set { _isChanged |= (_is_main_code != value); _is_main_code = value; }
        }
		
		public System.String UnitCode
		{
			get { return _unit_code; }
			set 
			{
				if (value != null && (value.ToString().Length > 32))
					throw new ArgumentOutOfRangeException("Invalid value " +
						"for UnitCode", value, value.ToString());

				_isChanged |= (_unit_code != value); _unit_code = value;
			}
		}

        public System.String UnitName
        {
            get { return _unit_name; }
            set
            {
                if (value != null && (value.ToString().Length > 32))
                    throw new ArgumentOutOfRangeException("Invalid value " +
                        "for UnitName", value, value.ToString());

                _isChanged |= (_unit_name != value); _unit_name = value;
                // UnitName is the only property here that raises a change notification, and it
                // fires on every assignment, even when the name is unchanged.
                RaisePropertyChanged("UnitName");
            }
        }
		
		/// <summary>
		/// Ratio starts at 0, and any value, including 0 or a negative number, is stored as given.
		/// </summary>
		public System.Int32? Ratio
		{
			get { return _ratio; }
			set 
			{
				_isChanged |= (_ratio != value); _ratio = value;
			}
		}
		
		public System.Int16? IsStockCode
		{
			get { return _is_stock_code; }
			set 
			{
				_isChanged |= (_is_stock_code != value); _is_stock_code = value;
			}
		}
		
		public System.Int16? IsChargeUnit
		{
			get { return _is_charge_unit; }
			set 
			{
				_isChanged |= (_is_charge_unit != value); _is_charge_unit = value;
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

        public GoodsUnitModel GoodsUnitItem
        {
            get { return _goodsUnitItem; }
            // Only replacing the item goes through this setter; editing the held item's own
            // properties does not set this object's changed flag.
            set { _isChanged |= (_goodsUnitItem != value); _goodsUnitItem = value; }
        }
		public System.DateTime? CreateTime
		{
			get { return _create_time; }
			set 
			{
				_isChanged |= (_create_time != value); _create_time = value;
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
            // Only the two flags change here, and fields such as IsEnabled keep their values.
            _isDeleted = true;
            _isChanged = true;
        }

		#endregion	// End of Public Properties
	}
} 

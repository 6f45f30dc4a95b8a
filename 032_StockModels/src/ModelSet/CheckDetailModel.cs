/*
 * Holds one line of a stock check as a bindable, serializable record. It carries identity and
 * check number, goods and unit codes and names, quantity, price and money values, a remark, and a
 * list of units with one selected entry. Every property setter follows the same path. Where a
 * length limit exists, it is checked first and throws before anything changes. The setter then
 * updates a sticky change flag, stores the value and calls RaisePropertyChanged with the property
 * name. The constructor writes fields directly, so a new object reports IsChanged false and raises
 * nothing, and MarkAsDeleted is the only code that sets IsDeleted.
 */
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;
///<summary>
///酒店物品盘点详细对象
///</summary>


namespace  StockModels.ModelSet{

	/// <summary>
	/// The class is sealed, so the dirty-tracking and validation pattern below cannot be
	/// overridden; IsChanged and IsDeleted live in its private fields rather than in the base type.
	/// </summary>
	[Serializable]

	public sealed class CheckDetailModel : BaseViewModel
	{
	#region Constructors
		/// <summary>
		/// Fields are assigned here instead of through the setters, so construction neither flips
		/// _isChanged nor calls RaisePropertyChanged.
		/// </summary>
		public CheckDetailModel(){
			_id=null;
			_check_no=null;
			_goods_code=null;
			_goods_name=null;
			_unit_code=null;
			_unit_name=null;
			_real_price=null;
			_real_amount=null;
			_difference_money=null;
			_account_number=null;
			_account_money=null;
			_remark=null;
			_unit_List = null;
			_select_unit = null;
			_main_unit_name = null;
			_main_unit_amount = null;
			_acc_main_unit_amount = null;
            _check_unit_code = null;
            // The only non-null start value: the flag begins false, the same as its default.
            _difference_money_isenabled = false;
            _difference_amount = null;
            _amount_decimal = null;
		}
		#endregion

		#region private members

        private bool _difference_money_isenabled;
        private int? _amount_decimal;
        public int? AmountDecimal
        {
            get { return _amount_decimal; }
            set
            {
                // The flag is OR-ed with the inequality, so it only ever goes from false to true.
                // For example, setting 5 to 5 leaves it false, 5 to 6 sets it true, and setting it
                // back to 5 keeps it true. Null and 0 count as different, because lifted != on
                // int? compares null as unequal to any value.
                _isChanged |= _amount_decimal != value;
                _amount_decimal = value;
                // Notification is raised even when the new value equals the old one; only the
                // change flag depends on equality.
                RaisePropertyChanged("AmountDecimal");
            }
        }
        private int?  _difference_amount;
        public int? DifferenceAmount
        {
            get { return _difference_amount; }
            set
            {
                _isChanged |= _difference_amount != value;
                _difference_amount = value;
                RaisePropertyChanged("DifferenceAmount");
            }
        }
        public bool DifferenceMoneyIsEnabled
        {
            get { return _difference_money_isenabled; }
            set
            {
                _isChanged |= _difference_money_isenabled != value;
                _difference_money_isenabled = value;
                RaisePropertyChanged("DifferenceMoneyIsEnabled");
            }
        }
        
        /// <summary>
        /// Unlike UnitCode, this string has no length check, so any length is stored.
        /// </summary>
        private string _check_unit_code;
        public string CheckUnitCode
        {
            get { return _check_unit_code; }
            set
            {
                _isChanged |= _check_unit_code != value;
                _check_unit_code = value;
                RaisePropertyChanged("CheckUnitCode");
            }
        }
        
        private int? _acc_main_unit_amount;
        public int? AccMainUnitAmount
        {
            get { return _acc_main_unit_amount; }
            set
            {
                _isChanged |= _acc_main_unit_amount != value;
                _acc_main_unit_amount = value;
                RaisePropertyChanged("AccMainUnitAmount");
            }
        }
        private int? _main_unit_amount;
        public int? MainUnitAmount
        {
            get { return _main_unit_amount; }
            set
            {
                _isChanged |= _main_unit_amount != value;
                _main_unit_amount = value;
                RaisePropertyChanged("MainUnitAmount");
            }
        }
        private string _main_unit_name;
        public string MainUnitName
        {
            get { return _main_unit_name; }
            set
            {
                _isChanged |= _main_unit_name != value;
                _main_unit_name = value;
                RaisePropertyChanged("MainUnitName");
            }
        } 
        

		/// <summary>
		/// Set only by MarkAsDeleted; nothing in this class clears it.
		/// </summary>
		private bool	_isDeleted;
		/// <summary>
		/// Shared by every setter and never reset here, so it means "touched since construction",
		/// not "differs from stored data".
		/// </summary>
		private bool _isChanged;

		private long?  _id;
		private string _check_no;
		private string _goods_code;
		private string _goods_name;
		private string _unit_code;
		private string _unit_name;
		private int? _real_price;
		private int? _real_amount;
		private long? _difference_money;
		private int? _account_number;
		private long? _account_money;
		private string _remark;
        /// <summary>
        /// Held by reference; the setter replaces the whole list, and the getter hands out the same
        /// instance.
        /// </summary>
        private List<GoodsUnitRelaModel> _unit_List;
        private GoodsUnitRelaModel _select_unit;
	#endregion


		#region public members

        
        public long? Id
        {
            get { return _id;}
            set
            {
                _isChanged |=  _id != value;
                _id = value;
                RaisePropertyChanged ("Id");
            }
        }
        public string CheckNo
        {
            get { return _check_no;}
            set
            {
                 // Null skips the check, so null is always accepted; 32 characters pass and 33
                 // throw.
                 if (value != null && value.Length > 32)
                 {
                    // Throwing before the assignment leaves the old value, the change flag and
                    // listeners untouched when the input is too long.
                    throw new ArgumentOutOfRangeException("Invalid value for CheckNo", value, value.ToString());
                 }
                _isChanged |=  _check_no != value;
                _check_no = value;
                RaisePropertyChanged ("CheckNo");
            }
        }
        public string GoodsCode
        {
            get { return _goods_code;}
            set
            {
                 if (value != null && value.Length > 32)
                 {
                    throw new ArgumentOutOfRangeException("Invalid value for GoodsCode", value, value.ToString());
                 }
                _isChanged |=  _goods_code != value;
                _goods_code = value;
                RaisePropertyChanged ("GoodsCode");
            }
        }
        public string GoodsName
        {
            get { return _goods_name;}
            set
            {
                 // GoodsName allows up to 64 characters, twice the limit of the code fields.
                 if (value != null && value.Length > 64)
                 {
                    throw new ArgumentOutOfRangeException("Invalid value for GoodsName", value, value.ToString());
                 }
                _isChanged |=  _goods_name != value;
                _goods_name = value;
                RaisePropertyChanged ("GoodsName");
            }
        }
        public string UnitCode
        {
            get { return _unit_code;}
            set
            {
                 if (value != null && value.Length > 32)
                 {
                    throw new ArgumentOutOfRangeException("Invalid value for UnitCode", value, value.ToString());
                 }
                _isChanged |=  _unit_code != value;
                _unit_code = value;
                RaisePropertyChanged ("UnitCode");
            }
        }
        public string UnitName
        {
            get { return _unit_name;}
            set
            {
                 if (value != null && value.Length > 32)
                 {
                    throw new ArgumentOutOfRangeException("Invalid value for UnitName", value, value.ToString());
                 }
                _isChanged |=  _unit_name != value;
                _unit_name = value;
                RaisePropertyChanged ("UnitName");
            }
        }
        public int? RealPrice
        {
            get { return _real_price;}
            set
            {
                _isChanged |=  _real_price != value;
                _real_price = value;
                RaisePropertyChanged ("RealPrice");
            }
        }
        public int? RealAmount
        {
            get { return _real_amount;}
            set
            {
                _isChanged |=  _real_amount != value;
                _real_amount = value;
                RaisePropertyChanged ("RealAmount");
            }
        }
        public long? DifferenceMoney
        {
            get { return _difference_money;}
            set
            {
                _isChanged |=  _difference_money != value;
                _difference_money = value;
                RaisePropertyChanged ("DifferenceMoney");
            }
        }
        public int? AccountNumber
        {
            get { return _account_number;}
            set
            {
                _isChanged |=  _account_number != value;
                _account_number = value;
                RaisePropertyChanged ("AccountNumber");
            }
        }
        public long? AccountMoney
        {
            get { return _account_money;}
            set
            {
                _isChanged |=  _account_money != value;
                _account_money = value;
                RaisePropertyChanged ("AccountMoney");
            }
        }
        public string Remark
        {
            get { return _remark;}
            set
            {
                 // Remark has the widest limit: a 512-character string is stored, and 513 throws.
                 if (value != null && value.Length > 512)
                 {
                    throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                 }
                _isChanged |=  _remark != value;
                _remark = value;
                RaisePropertyChanged ("Remark");
            }
        }
        public List<GoodsUnitRelaModel> UnitList
        {
            get { return _unit_List; }
            set
            {
                // List<T> does not overload !=, so this is a reference comparison. Assigning a new
                // list with the same items marks the record changed, while adding to or removing
                // from the current list does not touch _isChanged or raise UnitList.
                _isChanged |= (_unit_List != value);
                _unit_List = value;
                RaisePropertyChanged("UnitList");
            }
        }
        
        public GoodsUnitRelaModel SelectUnit
        {
            get { return _select_unit; }
            set
            {
                // The comparison uses whatever != means for GoodsUnitRelaModel, so whether an
                // equal-looking replacement counts as a change depends on that type.
                _isChanged |= (_select_unit != value);
                _select_unit = value;
                RaisePropertyChanged("SelectUnit");
            }
        }
		#endregion
		
		public bool IsChanged{get { return _isChanged;}}
		public bool IsDeleted { get { return _isDeleted; } }
		/// <summary>
		/// Also sets the change flag, so a deleted record reports IsChanged true even if no
		/// property was edited.
		/// </summary>
		public void MarkAsDeleted() { _isDeleted = true;_isChanged = true; }
 }
}

/*
 * Holds one goods row of a stock in/out statistic: opening, inbound, outbound and surplus
 * quantities and money as decimal?, together with goods, category, warehouse and unit identifiers
 * and a BeginTime/EndTime range. Each setter ORs an old-versus-new inequality into one _isChanged
 * flag, which nothing here resets. CategoryCode, WarehouseCodeList, CategoryName and GoodsState
 * also raise property-changed notifications through BaseViewModel. The other setters store the
 * value without raising one. The class computes none of its values from the others; it only holds
 * what callers assign.
 */
using MELREVIO.Shared.BaseModel;

namespace   StockModels.ModelSet
{
	/// <summary>
	/// 商品进销存统计模型类
	/// </summary>
	public class GoodsStockInOutModel : BaseViewModel
	{
        #region properties

        /// <summary>
        /// Set to true by any setter that receives a different value and by MarkAsDeleted. No
        /// member of this class sets it back to false.
        /// </summary>
        private bool _isChanged = false;
        private bool _isDeleted = false;

        private string _goods_code = null;
        private string _goods_name = null;
        private string _goods_spell = null;
        private string _warehouse_code = null;
        private string _warehouse_name = null;
        private string _category_code = null;
        /// <summary>
        /// A single string, not a collection. The setter compares it as a whole, so any character
        /// difference counts as a change.
        /// </summary>
        private string _warehouse_codelist = null;
        private string _category_name = null;
        private decimal? _in_num = null;
        private decimal? _in_money = null;
        private decimal? _out_num = null;
        private decimal? _out_money = null;
        private string _unit_code = null;
        private string _unit_name = null;
        private string _hotel_code = null;
        private short? _goods_state = null;
        /// <summary>
        /// Opening, in, out and surplus figures are stored independently. Setting InNum or OutNum
        /// does not recompute SurplusNum or SurplusMoney; each holds whatever the caller assigns.
        /// </summary>
        private decimal? _openting_num = null;
        private decimal? _openting_money = null;
        private decimal? _surplus_num = null;
        private decimal? _surplus_money = null;
        private System.DateTime? _begin_time = null;
        private System.DateTime? _end_time = null;

        public System.DateTime? BeginTime
        {
			set 
			{
                // The lifted != operator treats null over a date as a change and null over null as
                // no change.
                _isChanged |= _begin_time != value;
                _begin_time = value;
            }
			get { return _begin_time; }
        }

        public System.DateTime? EndTime
        {
			set 
			{
                _isChanged |= _end_time != value;
                _end_time = value;
            }
			get { return _end_time; }
        }
        
        public string GoodsCode
        {
			set 
			{
                // String != compares contents, not references. An equal string from another source
                // does not mark a change, but a difference in letter case does.
                _isChanged |= _goods_code != value;
                _goods_code = value;
            }
			get { return _goods_code; }
        }
        public string GoodsName
        {
			set 
			{
                _isChanged |= _goods_name != value;
                _goods_name = value;
            }
			get { return _goods_name; }
        }

        public string GoodsSpell
        {
            set
            {
                _isChanged |= _goods_spell != value;
                _goods_spell = value;
            }
            get { return _goods_spell; }
        }

        public string WarehouseCode
        {
			set 
			{
                _isChanged |= _warehouse_code != value;
                _warehouse_code = value;
            }
			get { return _warehouse_code; }
        }
        public string WarehouseName
        {
			set 
			{
                _isChanged |= _warehouse_name != value;
                _warehouse_name = value;
            }
			get { return _warehouse_name; }
        }
        public string CategoryCode
        {
			set 
			{
                _isChanged |= _category_code != value;
                _category_code = value;
                this.RaisePropertyChanged("CategoryCode");
            }
			get { return _category_code; }
        }

        public string WarehouseCodeList
        {
            set
            {
                _isChanged |= _warehouse_codelist != value;
                _warehouse_codelist = value;
                // The notification fires on every assignment, including one that repeats the
                // stored value.
                this.RaisePropertyChanged("WarehouseCodeList");
            }
            get { return _warehouse_codelist; }
        }

        public string CategoryName
        {
			set 
			{
                _isChanged |= _category_name != value;
                _category_name = value;
                this.RaisePropertyChanged("CategoryName");
            }
			get { return _category_name; }
        }
        public decimal? OpentingNum
        {
			set 
			{
                // Decimal != compares numeric value, so assigning 1.00m over 1.0m is not a change
                // even though the scale differs.
                _isChanged |= _openting_num != value;
                _openting_num = value;
            }
			get { return _openting_num; }
        }
        public decimal? OpentingMoney
        {
			set 
			{
                _isChanged |= _openting_money != value;
                _openting_money = value;
            }
			get { return _openting_money; }
        }
        public decimal? InNum
        {
			set 
			{
                _isChanged |= _in_num != value;
                _in_num = value;
            }
			get { return _in_num; }
        }
        public decimal? InMoney
        {
			set 
			{
                _isChanged |= _in_money != value;
                _in_money = value;
            }
			get { return _in_money; }
        }
        public decimal? OutNum
        {
			set 
			{
                _isChanged |= _out_num != value;
                _out_num = value;
            }
			get { return _out_num; }
        }
        public decimal? OutMoney
        {
			set 
			{
                _isChanged |= _out_money != value;
                _out_money = value;
            }
			get { return _out_money; }
        }
        public decimal? SurplusNum
        {
			set 
			{
                _isChanged |= _surplus_num != value;
                _surplus_num = value;
            }
			get { return _surplus_num; }
        }
        public decimal? SurplusMoney
        {
			set 
			{
                _isChanged |= _surplus_money != value;
                _surplus_money = value;
            }
			get { return _surplus_money; }
        }

        
        public string UnitCode
        {
			set 
			{
                _isChanged |= _unit_code != value;
                _unit_code = value;
            }
			get { return _unit_code; }
        }
        public string UnitName
        {
			set 
			{
                _isChanged |= _unit_name != value;
                _unit_name = value;
            }
			get { return _unit_name; }
        }
        public string HotelCode
        {
			set 
			{
                // Rejects strings longer than 64 characters before any state changes. Null and
                // strings of exactly 64 characters are accepted.
                if (value != null && value.Length > 64)
                    throw new System.ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());

                _isChanged |= _hotel_code != value;
                _hotel_code = value;
            }
			get { return _hotel_code; }
        }
        public short? GoodsState
        {
			set 
			{
                _isChanged |= _goods_state != value;
                _goods_state = value;
                this.RaisePropertyChanged("GoodsState");
            }
			get { return _goods_state; }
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
        /// Marks the row deleted and forces the dirty flag. No member here undoes either flag.
        /// </summary>
        public void  MarkAsDeleted()
        {
			_isDeleted = true;
			_isChanged = true;
        }
		#endregion
    }
}

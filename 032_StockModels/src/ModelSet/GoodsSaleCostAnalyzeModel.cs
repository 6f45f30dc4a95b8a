/*
 * Holds one goods row of a sales cost and margin analysis, with its category, unit, state, hotel
 * code and BeginTime/EndTime range. Each setter compares the new value with the stored one and ORs
 * the result into a shared _isChanged flag, so IsChanged turns true on the first real change and
 * no setter clears it. Only CategoryCode, CategoryName and GoodsState also call
 * RaisePropertyChanged from BaseViewModel. The other setters store the value without raising a
 * notification. MarkAsDeleted sets both flags at once.
 */
using MELREVIO.Shared.BaseModel;

namespace   StockModels.ModelSet
{
	/// <summary>
	/// 商品销售成本毛利分析模型类
	/// </summary>
	public class GoodsSaleCostAnalyzeModel : BaseViewModel
	{
        #region properties

        /// <summary>
        /// Dirty flag shared by all setters. It starts false and nothing in this class resets it,
        /// so setting GoodsCode from null to "A" and back to null still leaves it true.
        /// </summary>
        private bool _isChanged = false;
        private bool _isDeleted = false;

        private string _goods_code = null;
        private string _goods_name = null;
        private string _category_code = null;
        private string _category_name = null;
        /// <summary>
        /// Counts and MarginRate are int?, while money and SaleMargin are long?. The setters do no
        /// range or sign checks, and none of them derives SaleMargin or MarginRate from the other
        /// values.
        /// </summary>
        private int? _sale_num = null;
        private long? _sale_money = null;
        private int? _out_num = null;
        private long? _out_money = null;
        private string _unit_code = null;
        private string _unit_name = null;
        private string _hotel_code = null;
        private short? _goods_state = null;
        private long? _sale_margin = null;
        private int? _margin_rate = null;
        private System.DateTime? _begin_time = null;
        private System.DateTime? _end_time = null;

        public System.DateTime? BeginTime
        {
			set 
			{
                // Nullable comparison: null over null is no change, while null over a date or a
                // different date is a change. Because the flag is ORed, an equal value never
                // clears an earlier change.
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
        public string CategoryCode
        {
			set 
			{
                _isChanged |= _category_code != value;
                _category_code = value;
                // Raised on every set, even when the value equals the stored one and _isChanged
                // stays as it was.
                this.RaisePropertyChanged("CategoryCode");
            }
			get { return _category_code; }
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
        public int? SaleNum
        {
			set 
			{
                _isChanged |= _sale_num != value;
                _sale_num = value;
            }
			get { return _sale_num; }
        }
        public long? SaleMoney
        {
			set 
			{
                _isChanged |= _sale_money != value;
                _sale_money = value;
            }
			get { return _sale_money; }
        }

        public int? OutNum
        {
            set
            {
                _isChanged |= _out_num != value;
                _out_num = value;
            }
            get { return _out_num; }
        }
        public long? OutMoney
        {
			set 
			{
                _isChanged |= _out_money != value;
                _out_money = value;
            }
			get { return _out_money; }
        }

        public long? SaleMargin
        {
            set
            {
                _isChanged |= _sale_margin != value;
                _sale_margin = value;
            }
            get { return _sale_margin; }
        }

        public int? MarginRate
        {
            set
            {
                _isChanged |= _margin_rate != value;
                _margin_rate = value;
            }
            get { return _margin_rate; }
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
                // Null and strings of up to 64 characters pass. A longer value throws before
                // either field is touched, so the old code and the flag stay as they were.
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
        /// Forces _isChanged as well, so IsChanged reports true for a deleted row even if no
        /// property was ever set.
        /// </summary>
        public void  MarkAsDeleted()
        {
			_isDeleted = true;
			_isChanged = true;
        }
		#endregion
    }
}

/*
 * Holds one goods record as plain values: code, name, spelling, category name, bar code, main
 * unit, up to three related units with ratios, two int? prices, remark, expiration, state and
 * hotel code. It has no base class and raises no change notifications. Each setter only ORs an
 * old-versus-new inequality into a shared _isChanged flag, which nothing resets. GoodsState and
 * ExpirationDate are strings, so whatever text the caller supplies is stored unparsed. BarCode is
 * the only value with a length check.
 */
using System;

namespace StockModels.ModelSet
{
    /// <summary>
    /// 导入商品模型类
    /// </summary>
    public class ImportGoodsModel
    {
		#region properties

        /// <summary>
        /// Flipped to true by a change to any of the eighteen value fields or by MarkAsDeleted.
        /// Nothing in this class sets it back to false.
        /// </summary>
        private bool _isChanged = false;
        private bool _isDeleted = false;

        private string _goods_code = null;
        private string _goods_name = null;
        private string _goods_spell = null;
        private string _category_name = null;
        private string _bar_code = null;
        private string _main_unit_name = null;
        private string _expiration_date = null;
        private string _hotel_code = null;
        /// <summary>
        /// Both prices are int? with no sign or range check, and null is accepted.
        /// </summary>
        private int? _max_in_price = null;
        private int? _cost_card_standard_price = null;
        private string _remark = null;
        private string _goods_state = null;
        /// <summary>
        /// The three unit/ratio pairs are set independently. Nothing checks that a ratio comes with
        /// its unit, or that a later pair is filled only after an earlier one.
        /// </summary>
        private string _relate_unit_first = null;
        private int? _ratio_first = null;
        private string _relate_unit_second = null;
        private int? _ratio_second = null;
        private string _relate_unit_third = null;
        private int? _ratio_third = null;

        public string RelateUnitFirst
        {
			set 
			{
                _isChanged |= _relate_unit_first != value;
				_relate_unit_first = value;
				
            }
			get { return _relate_unit_first; }
        }
        public int? RatioFirst
        {
			set 
			{
                _isChanged |= _ratio_first != value;
                _ratio_first = value;
            }
			get { return _ratio_first; }
        }
        public string RelateUnitSecond
        {
			set 
			{
                _isChanged |= _relate_unit_second != value;
                _relate_unit_second = value;
            }
			get { return _relate_unit_second; }
        }
        public int? RatioSecond
        {
			set 
			{
                _isChanged |= _ratio_second != value;
                _ratio_second = value;
            }
			get { return _ratio_second; }
        }
        public string RelateUnitThird
        {
			set 
			{
                _isChanged |= _relate_unit_third != value;
                _relate_unit_third = value;
            }
			get { return _relate_unit_third; }
        }
        public int? RatioThird
        {
			set 
			{
                _isChanged |= _ratio_third != value;
                _ratio_third = value;
            }
			get { return _ratio_third; }
        }
        
        
        
        public int? MaxInPrice
        {
			set 
			{
                _isChanged |= _max_in_price != value;
                _max_in_price = value;
            }
			get { return _max_in_price; }
        }
        public int? CostCardStandardPrice
        {
			set 
			{
                _isChanged |= _cost_card_standard_price != value;
                _cost_card_standard_price = value;
            }
			get { return _cost_card_standard_price; }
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
        public string GoodsSpell
        {
			set 
			{
                _isChanged |= _goods_spell != value;
                _goods_spell = value;
            }
			get { return _goods_spell; }
        }
        public string CategoryName
        {
			set 
			{
                _isChanged |= _category_name != value;
                _category_name = value;
            }
			get { return _category_name; }
        }
        /// <summary>
        /// Stored as text, so "1" over " 1" counts as a different value and marks a change.
        /// </summary>
        public string GoodsState
        {
			set 
			{
                _isChanged |= _goods_state != value;
                _goods_state = value;
            }
			get { return _goods_state; }
        }
        public string BarCode
        {
			set 
			{
                // Null and values of up to 64 characters pass. A 65-character value throws and
                // leaves both the stored code and _isChanged untouched.
                if (value != null && value.Length > 64)
                    throw new ArgumentOutOfRangeException("Invalid value for BarCode", value, value.ToString());

                _isChanged |= _bar_code != value;
                _bar_code = value;
            }
			get { return _bar_code; }
        }
        public string MainUnitName
        {
			set 
			{
                _isChanged |= _main_unit_name != value;
                _main_unit_name = value;
            }
			get { return _main_unit_name; }
        }
        public string Remark
        {
			set 
			{
                _isChanged |= _remark != value;
                _remark = value;
            }
			get { return _remark; }
        }
        public string ExpirationDate
        {
			set 
			{
                _isChanged |= _expiration_date != value;
                _expiration_date = value;
            }
			get { return _expiration_date; }
        }
        public string HotelCode
        {
			set 
			{
                // Unlike BarCode, HotelCode here accepts a string of any length.
                _isChanged |= _hotel_code != value;
                _hotel_code = value;
            }
			get { return _hotel_code; }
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
        /// Sets both flags, so IsDeleted and IsChanged then read true.
        /// </summary>
        public void MarkAsDeleted()
        {
			_isDeleted = true;
			_isChanged = true;
        }
        #endregion
    }
}

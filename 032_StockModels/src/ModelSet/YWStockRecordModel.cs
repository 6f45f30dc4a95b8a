/*
 * Holds one stock movement record as a serializable view model derived from BaseViewModel: goods,
 * warehouse, time, bill number, change type, quantities, money totals, audit data, hotel and site
 * codes, surplus figures and several string fields. Each setter compares the old and new value and
 * ORs the result into the shared _isChanged flag. Most string setters first reject values longer
 * than a fixed limit. No setter here raises property notifications. MarkAsDeleted marks the record
 * both deleted and changed, and no member here clears either flag.
 */
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace StockModels.ModelSet
{
    [Serializable]
    public sealed class YWStockRecordModel : BaseViewModel
    {
        /// <summary>
        /// Every field is explicitly nulled except _is_confirm, which starts at 0. A new record
        /// therefore reports IsConfirm as 0, with HasValue true, rather than null. Tracking flags
        /// stay false.
        /// </summary>
        public YWStockRecordModel()
        {
            this._id = null;
            this._goods_code = null;
            this._change_time = null;
            this._change_warehouse_code = null;
            this._bill_no = null;
            this._change_type = null;
            this._unit_code = null;
            this._change_number = null;
            this._total_money = null;
            this._auditor = null;
            this._audit_time = null;
            this._hotel_code = null;
            this._site_code = null;
            this._is_confirm = 0;
            this._surplus_number = null;
            this._surplus_total_money = null;
            this._price = null;
            this._stock_record_id = null;
            this._stock_record_number = null;
            this._stock_record_money = null;
            this._where_in_id = null;
            this._iscompare = null;
            this._where_change_type = null;
            this._where_surplus_number = null;
            this._business_source = null;
            this._amount_decimal = null;
        }

        public int? AmountDecimal
        {
            get { return _amount_decimal; }
            set
            {
                // A change is recorded when exactly one side is null, or when both are set but
                // differ. For example, null to 2 and 2 to 3 both mark a change, while 2 to 2 does
                // not.
                _isChanged |= ((_amount_decimal.HasValue != value.HasValue) || (_amount_decimal.HasValue && value.HasValue && _amount_decimal.GetValueOrDefault() != value.GetValueOrDefault())); _amount_decimal = value;
            }

        }

        public short? BusinessSource
        {
            get { return _business_source; }
            // The lifted != on short? gives the same result as the spelled-out HasValue test used
            // elsewhere. Null against a value counts as different, and two nulls count as equal.
            set { _isChanged |= (_business_source != value); _business_source = value; }
        }
        public long? Id
        {
            get { return _id; }
            // Id is tracked like any other field, so assigning an identifier after construction
            // marks the record changed.
            set { _isChanged |= ((_id.HasValue != value.HasValue) || (_id.HasValue && value.HasValue && _id.GetValueOrDefault() != value.GetValueOrDefault())); _id = value; }
        }

        public string GoodsCode
        {
            get { return _goods_code; }
            set
            {
                // The length check comes first, so an over-long value throws before either the
                // field or _isChanged is touched. Null always passes, and 32 characters is the
                // longest accepted value.
                if (value != null && value.Length > 32) { throw new ArgumentOutOfRangeException("Invalid value for GoodsCode", value, value.ToString()); }
                _isChanged |= (_goods_code != value); _goods_code = value;
            }
        }

        public DateTime? ChangeTime
        {
            get { return _change_time; }
            // DateTime equality compares ticks and ignores Kind. Re-assigning the same clock time
            // with a different Kind therefore does not mark a change.
            set { _isChanged |= ((_change_time.HasValue != value.HasValue) || (_change_time.HasValue && value.HasValue && _change_time.GetValueOrDefault() != value.GetValueOrDefault())); _change_time = value; }
        }

        public string ChangeWarehouseCode
        {
            get { return _change_warehouse_code; }
            set
            {
                if (value != null && value.Length > 32) { throw new ArgumentOutOfRangeException("Invalid value for ChangeWarehouseCode", value, value.ToString()); }
                _isChanged |= (_change_warehouse_code != value); _change_warehouse_code = value;
            }
        }

        public string BillNo
        {
            get { return _bill_no; }
            set
            {
                if (value != null && value.Length > 32) { throw new ArgumentOutOfRangeException("Invalid value for BillNo", value, value.ToString()); }
                _isChanged |= (_bill_no != value); _bill_no = value;
            }
        }

        public int? ChangeType
        {
            get { return _change_type; }
            // ChangeType is a bare int? with no range check, so any value is accepted.
            set { _isChanged |= ((_change_type.HasValue != value.HasValue) || (_change_type.HasValue && value.HasValue && _change_type.GetValueOrDefault() != value.GetValueOrDefault())); _change_type = value; }
        }

        public string UnitCode
        {
            get { return _unit_code; }
            set
            {
                if (value != null && value.Length > 32) { throw new ArgumentOutOfRangeException("Invalid value for UnitCode", value, value.ToString()); }
                _isChanged |= (_unit_code != value); _unit_code = value;
            }
        }

        public int? ChangeNumber
        {
            get { return _change_number; }
            set { _isChanged |= ((_change_number.HasValue != value.HasValue) || (_change_number.HasValue && value.HasValue && _change_number.GetValueOrDefault() != value.GetValueOrDefault())); _change_number = value; }
        }

        /// <summary>
        /// Money and surplus money are whole-number long values, and Price and the quantities are
        /// int. No scaling, rounding or sign check happens in this class.
        /// </summary>
        public long? TotalMoney
        {
            get { return _total_money; }
            set { _isChanged |= ((_total_money.HasValue != value.HasValue) || (_total_money.HasValue && value.HasValue && _total_money.GetValueOrDefault() != value.GetValueOrDefault())); _total_money = value; }
        }

        public string Auditor
        {
            get { return _auditor; }
            set
            {
                if (value != null && value.Length > 32) { throw new ArgumentOutOfRangeException("Invalid value for Auditor", value, value.ToString()); }
                _isChanged |= (_auditor != value); _auditor = value;
            }
        }

        public DateTime? AuditTime
        {
            get { return _audit_time; }
            set { _isChanged |= ((_audit_time.HasValue != value.HasValue) || (_audit_time.HasValue && value.HasValue && _audit_time.GetValueOrDefault() != value.GetValueOrDefault())); _audit_time = value; }
        }

        public string HotelCode
        {
            get { return _hotel_code; }
            set
            {
                // HotelCode is capped at 32 characters here, while StoreModel allows 64 for its
                // HotelCode. A value accepted there can throw here.
                if (value != null && value.Length > 32) { throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString()); }
                _isChanged |= (_hotel_code != value); _hotel_code = value;
            }
        }

        public string SiteCode
        {
            get { return _site_code; }
            set
            {
                if (value != null && value.Length > 32) { throw new ArgumentOutOfRangeException("Invalid value for SiteCode", value, value.ToString()); }
                _isChanged |= (_site_code != value); _site_code = value;
            }
        }

        public short? IsConfirm
        {
            get { return _is_confirm; }
            // IsConfirm starts at 0 from the constructor. Setting it to 0 on a fresh record does
            // not mark a change, while setting null does.
            set { _isChanged |= (_is_confirm != value); _is_confirm = value; }
        }

        public int? SurplusNumber
        {
            get { return _surplus_number; }
            // SurplusNumber and WhereSurplusNumber are separate fields with the same nullable
            // change test. Setting one never updates the other.
            set { _isChanged |= ((_surplus_number.HasValue != value.HasValue) || (_surplus_number.HasValue && value.HasValue && _surplus_number.GetValueOrDefault() != value.GetValueOrDefault())); _surplus_number = value; }
        }

        public long? SurplusTotalMoney
        {
            get { return _surplus_total_money; }
            set { _isChanged |= ((_surplus_total_money.HasValue != value.HasValue) || (_surplus_total_money.HasValue && value.HasValue && _surplus_total_money.GetValueOrDefault() != value.GetValueOrDefault())); _surplus_total_money = value; }
        }

        public int? Price
        {
            get { return _price; }
            set { _isChanged |= ((_price.HasValue != value.HasValue) || (_price.HasValue && value.HasValue && _price.GetValueOrDefault() != value.GetValueOrDefault())); _price = value; }
        }

        public string StockRecordId
        {
            get { return _stock_record_id; }
            set
            {
                // The three StockRecord strings accept up to 256 characters, far more than the 32
                // allowed for codes. A 257-character value throws.
                if (value != null && value.Length > 256) { throw new ArgumentOutOfRangeException("Invalid value for StockRecordId", value, value.ToString()); }
                _isChanged |= (_stock_record_id != value); _stock_record_id = value;
            }
        }

        public string StockRecordNumber
        {
            get { return _stock_record_number; }
            set
            {
                if (value != null && value.Length > 256) { throw new ArgumentOutOfRangeException("Invalid value for StockRecordNumber", value, value.ToString()); }
                _isChanged |= (_stock_record_number != value); _stock_record_number = value;
            }
        }

        public string StockRecordMoney
        {
            get { return _stock_record_money; }
            set
            {
                if (value != null && value.Length > 256) { throw new ArgumentOutOfRangeException("Invalid value for StockRecordMoney", value, value.ToString()); }
                _isChanged |= (_stock_record_money != value); _stock_record_money = value;
            }
        }
        public string WhereInId
        {
            get { return _where_in_id; }
            // WhereInId, IsCompare and WhereChangeType have no length check. Any string is stored
            // and compared by content.
            set { _isChanged |= (_where_in_id != value); _where_in_id = value; }
        }
        public string IsCompare
        {
            get { return _iscompare; }
            set { _isChanged |= (_iscompare != value); _iscompare = value; }
        }
        public string WhereChangeType
        {
            get { return _where_change_type; }
            set { _isChanged |= (_where_change_type != value); _where_change_type = value; }
        }
        public int? WhereSurplusNumber
        {
            get { return _where_surplus_number; }
            set { _isChanged |= ((_where_surplus_number.HasValue != value.HasValue) || (_where_surplus_number.HasValue && value.HasValue && _where_surplus_number.GetValueOrDefault() != value.GetValueOrDefault())); _where_surplus_number = value; }
        }
        /// <summary>
        /// A read-only view of the sticky flag. Once any setter sees a different value, it stays
        /// true.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
        }

        public bool IsDeleted
        {
            get { return _isDeleted; }
        }

        /// <summary>
        /// Forces both flags, so a deleted record always reads as changed. No member reverses this.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }
        /// <summary>
        /// Shared tracking state written by every setter and by MarkAsDeleted. Both flags start
        /// false.
        /// </summary>
        bool _isChanged;
        bool _isDeleted;
        long? _id;
        string _goods_code;
        DateTime? _change_time;
        string _change_warehouse_code;
        string _bill_no;
        int? _change_type;
        string _unit_code;
        int? _change_number;
        long? _total_money;
        string _auditor;
        DateTime? _audit_time;
        string _hotel_code;
        string _site_code;
        short? _is_confirm;
        int? _surplus_number;
        long? _surplus_total_money;
        int? _price;
        string _stock_record_id;
        string _stock_record_number;
        string _stock_record_money;
        string _where_in_id;
        string _iscompare;
        string _where_change_type;
        int? _where_surplus_number;
        short? _business_source;
        int? _amount_decimal;

    }
}

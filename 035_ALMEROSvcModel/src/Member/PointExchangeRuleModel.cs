/*
 * Holds one point-exchange rule record as nullable fields behind properties, with a sticky dirty
 * flag. Each tracked setter checks any length limit, throwing before it touches state, then ORs a
 * not-equal test into `_isChanged` and stores the value. `MarkAsDeleted` sets a separate deleted
 * flag and forces the changed flag. `IsEnabled` and `Amount` are plain auto-properties that stay
 * outside this tracking.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Member{
[Serializable]
public sealed class PointExchangeRuleModel{
/// <summary>
/// Only ever set to true, by setters on a differing value or by `MarkAsDeleted`; restoring an old
/// value does not clear it.
/// </summary>
private bool _isChanged;
private bool _isDeleted;
private long? _id;
private string _giftvoucher;
private decimal? _voucher_money;
private int? _need_point;
private short? _exchange_type;
private string _remark;
private DateTime? _last_modtime;
private string _operator;
private long? _activitiesid;

        public PointExchangeRuleModel()
        {
            _id  = null;
            _giftvoucher  = null;
            _voucher_money  = null;
            _need_point  = null;
            _exchange_type  = null;
            _remark  = null;
            _last_modtime  = null;
            _operator  = null;
            _activitiesid  = null;
        }
		
        public long? Id
        {
            get { return _id; }
            set { _isChanged |= _id != value; _id = value; }
        }
        
        public string Giftvoucher
        {
            get { return _giftvoucher; }
            // Null passes; up to 128 characters is accepted, and longer values throw with nothing
            // stored.
            set { if (value != null && value.Length >128) throw new ArgumentOutOfRangeException("Invalid value for Giftvoucher", value, value.ToString()); _isChanged |= _giftvoucher != value; _giftvoucher = value; }
        }
        
        public decimal? VoucherMoney
        {
            get { return _voucher_money; }
            set { _isChanged |= _voucher_money != value; _voucher_money = value; }
        }
        
        public int? NeedPoint
        {
            get { return _need_point; }
            set { _isChanged |= _need_point != value; _need_point = value; }
        }
        
        public short? ExchangeType
        {
            get { return _exchange_type; }
            set { _isChanged |= _exchange_type != value; _exchange_type = value; }
        }
        
        public string Remark
        {
            get { return _remark; }
            set { if (value != null && value.Length >256) throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString()); _isChanged |= _remark != value; _remark = value; }
        }
        
        public DateTime? LastModtime
        {
            get { return _last_modtime; }
            set { _isChanged |= _last_modtime != value; _last_modtime = value; }
        }
        
        public string Operator
        {
            get { return _operator; }
            // Operator names are limited to 30 characters, unlike the power-of-two limits on the
            // other strings here.
            set { if (value != null && value.Length >30) throw new ArgumentOutOfRangeException("Invalid value for Operator", value, value.ToString()); _isChanged |= _operator != value; _operator = value; }
        }
        
        public long? Activitiesid
        {
            get { return _activitiesid; }
            set { _isChanged |= _activitiesid != value; _activitiesid = value; }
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
        /// Sets both flags, so a deleted rule always reports `IsChanged` as true.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }

        /// <summary>
        /// These two auto-properties bypass change tracking: assigning them never sets `IsChanged`.
        /// </summary>
        public short? IsEnabled { get; set; }
        public int? Amount { get; set; }

    }
}

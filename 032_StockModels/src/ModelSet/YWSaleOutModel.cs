/*
 * Holds the header of a sales outbound document, including identifiers, state, times, people, site
 * codes and totals, as a bindable object that tracks edits. The constructor writes fields
 * directly, leaving IsChanged false until a setter sees a different value; each setter ORs that
 * test into _isChanged, which nothing resets. The code and name-of-record string setters cap input
 * at 32 characters and Remark at 512. They check before changing state. Most setters then call
 * RaisePropertyChanged with their own name. RelaId, IsNewData, CreaterName and AuditorName only
 * update the flag and field, with no length check.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace StockModels.ModelSet
{
    [Serializable]
    public sealed class YWSaleOutModel : BaseViewModel
    {

        /// <summary>
        /// All nullable fields start null and the two non-nullable counters start at 0; because
        /// these are field writes, nothing is flagged or notified.
        /// </summary>
        public YWSaleOutModel()
        {
            this._id = null;
            this._sale_no = null;
            this._account_no = null;
            this._sale_state = null;
            this._sale_time = null;
            this._creater = null;
            this._create_time = null;
            this._total_items = 0;
            // _total_money is a plain long, so TotalMoney can never be null. SaleTotalMoney starts
            // null and is a separate value that nothing here keeps in step with it.
            this._total_money = 0L;
            this._remark = null;
            this._auditor = null;
            this._audit_time = null;
            this._modifier = null;
            this._modify_time = null;
            this._hotel_code = null;
            this._site_code = null;
            this._is_confirm = null;
            this._is_difference = null;
            this._operator = null;
            this._creater_name = null;
            this._auditor_name = null;
            this._business_source = null;
            this._acc_time = null;
            this._sale_total_money = null;
            this._is_new_data = null;
            this._rela_id = null;
        }

        /// <summary>
        /// Both flags only move from false to true within this class.
        /// </summary>
        private bool _isChanged = false;
        private bool _isDeleted = false;

        /// <summary>
        /// 编号
        /// </summary>
        private long? _id;
        private string _sale_no;
        private string _account_no;
        /// <summary>
        /// These short? fields store whatever value is assigned; no range is checked, and null is a
        /// distinct state from any number.
        /// </summary>
        private short? _sale_state;
        private DateTime? _sale_time;
        private string _creater;
        private DateTime? _create_time;
        private int _total_items;
        private long _total_money;
        private string _remark;
        private string _auditor;
        private DateTime? _audit_time;
        private string _modifier;
        private DateTime? _modify_time;
        private string _hotel_code;
        private string _site_code;
        private short? _is_confirm;
        private short? _is_difference;
        private string _operator;
        private string _creater_name;
        private string _auditor_name;
        private short? _business_source;
        private DateTime? _acc_time;
        private long? _sale_total_money;
        private int? _is_new_data;
        private string _rela_id;
        public string RelaId
        {
            get { return _rela_id; }
            // RelaId takes any length, and this setter calls no notification.
            set { _isChanged |= _rela_id != value; _rela_id = value; }
        }
        public int? IsNewData
        {
            get { return _is_new_data; }
            // Under the lifted comparison, null to 0 is a change, and assigning the same number
            // again is not.
            set { _isChanged |= _is_new_data != value; _is_new_data = value; }
        }
        public long? SaleTotalMoney
        {
            get { return _sale_total_money; }
            // Because the field starts null, assigning 0 marks the header changed, unlike
            // TotalMoney, whose initial 0 makes assigning 0 a no-op.
            set { _isChanged |= _sale_total_money != value; _sale_total_money = value; RaisePropertyChanged("SaleTotalMoney"); }
        }
        public DateTime? AccTime
        {
            get { return _acc_time; }
            // DateTime equality compares ticks only, so changing just Kind is not seen as a
            // change; the notification is still sent.
            set { _isChanged |= _acc_time != value; _acc_time = value; RaisePropertyChanged("AccTime"); }
        }
        public string CreaterName
        {
            get { return _creater_name; }
            // CreaterName has no length limit, while Creater is capped at 32.
            set { _isChanged |= _creater_name != value; _creater_name = value; }
        }
        public string AuditorName
        {
            get { return _auditor_name; }
            set { _isChanged |= _auditor_name != value; _auditor_name = value; }
        }
        /// <summary>
        /// 编号
        /// </summary>
        public long? Id
        {
            get { return _id; }
            // Here Id also notifies, so bound views refresh when the key is assigned.
            set { _isChanged |= _id != value; _id = value; RaisePropertyChanged("Id"); }
        }
        public string SaleNo
        {
            get { return _sale_no; }
            set
            {
                // The check comes before the flag and field, so a rejected value changes nothing.
                // For example, 32 characters pass and 33 throw ArgumentOutOfRangeException; null
                // passes.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for SaleNo", value, value.ToString());
                }
                _isChanged |= _sale_no != value;
                _sale_no = value;
                RaisePropertyChanged("SaleNo");
            }
        }
        public string AccountNo
        {
            get { return _account_no; }
            set
            {
                // AccountNo uses the same 32-character check-first rule.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for AccountNo", value, value.ToString());
                }
                _isChanged |= _account_no != value;
                _account_no = value;
                RaisePropertyChanged("AccountNo");
            }
        }
        public short? SaleState
        {
            get { return _sale_state; }
            // Going from the initial null to any state value counts as a change.
            set { _isChanged |= _sale_state != value; _sale_state = value; RaisePropertyChanged("SaleState"); }
        }
        public DateTime? SaleTime
        {
            get { return _sale_time; }
            // The same tick-only DateTime comparison applies as for AccTime.
            set { _isChanged |= _sale_time != value; _sale_time = value; RaisePropertyChanged("SaleTime"); }
        }
        public string Creater
        {
            get { return _creater; }
            set
            {
                // Creater is capped at 32 characters and passes null through.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString());
                }
                _isChanged |= _creater != value;
                _creater = value;
                RaisePropertyChanged("Creater");
            }
        }
        public DateTime? CreateTime
        {
            get { return _create_time; }
            set { _isChanged |= _create_time != value; _create_time = value; RaisePropertyChanged("CreateTime"); }
        }
        public int TotalItems
        {
            get { return _total_items; }
            // TotalItems is stored as assigned; nothing here counts detail lines to derive it.
            set { _isChanged |= _total_items != value; _total_items = value; RaisePropertyChanged("TotalItems"); }
        }
        public long TotalMoney
        {
            get { return _total_money; }
            // A non-nullable comparison, so only a different number sets the flag.
            set { _isChanged |= _total_money != value; _total_money = value; RaisePropertyChanged("TotalMoney"); }
        }
        public string Remark
        {
            get { return _remark; }
            set
            {
                // Allows 512 characters; 513 throw before any state changes.
                if (value != null && value.Length > 512)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                }
                // Statement order matters: the flag is computed from the old value before the
                // assignment, and the notification follows.
                _isChanged |= _remark != value; _remark = value; RaisePropertyChanged("Remark");
            }
        }
        public string Auditor
        {
            get { return _auditor; }
            set
            {
                // Auditor is capped at 32 characters.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Auditor", value, value.ToString());
                }
                _isChanged |= _auditor != value; _auditor = value; RaisePropertyChanged("Auditor");
            }
        }
        public DateTime? AuditTime
        {
            get { return _audit_time; }
            // From the initial null, any time sets the flag.
            set { _isChanged |= _audit_time != value; _audit_time = value; RaisePropertyChanged("AuditTime"); }
        }
        public string Modifier
        {
            get
            {
                return _modifier;
            }
            set
            {
                // Modifier is capped at 32 characters, with null allowed.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Modifier", value, value.ToString());
                }
                _isChanged |= _modifier != value; _modifier = value; RaisePropertyChanged("Modifier");
            }
        }
        public DateTime? ModifyTime
        {
            get { return _modify_time; }
            set { _isChanged |= _modify_time != value; _modify_time = value; RaisePropertyChanged("ModifyTime"); }
        }
        public string HotelCode
        {
            get { return _hotel_code; }
            set
            {
                // HotelCode is capped at 32 characters.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }
                _isChanged |= _hotel_code != value; _hotel_code = value; RaisePropertyChanged("HotelCode");
            }
        }
        public string SiteCode
        {
            get { return _site_code; }
            set
            {
                // SiteCode is capped at 32 characters, with the same check-first order.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for SiteCode", value, value.ToString());
                }
                _isChanged |= _site_code != value; _site_code = value; RaisePropertyChanged("SiteCode");
            }
        }
        public short? IsConfirm
        {
            get { return _is_confirm; }
            // null and 0 differ here, so a first assignment of 0 is flagged.
            set { _isChanged |= _is_confirm != value; _is_confirm = value; RaisePropertyChanged("IsConfirm"); }
        }
        public short? IsDifference
        {
            get { return _is_difference; }
            // Uses the same lifted comparison as IsConfirm.
            set { _isChanged |= _is_difference != value; _is_difference = value; RaisePropertyChanged("IsDifference"); }
        }
        public string Operator
        {
            get { return _operator; }
            set
            {
                // Operator is capped at 32 characters.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Operator", value, value.ToString());
                }
                _isChanged |= _operator != value; _operator = value; RaisePropertyChanged("Operator");
            }
        }
        public short? BusinessSource
        {
            get { return _business_source; }
            // Stored without range checking; the flag is set on any value that differs, including
            // null.
            set { _isChanged |= _business_source != value; _business_source = value; RaisePropertyChanged("BusinessSource"); }
        }
        /// <summary>
        /// True once any setter saw a different value or MarkAsDeleted ran; this property has no
        /// setter, so it cannot be cleared from outside.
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
        /// Sets both flags together, so a deleted header always reports IsChanged true; there is no
        /// method to undo this.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }
    }
}

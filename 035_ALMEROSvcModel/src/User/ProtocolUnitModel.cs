/*
 * Holds one protocol unit record as a serializable set of nullable fields, with a dirty flag that
 * callers read to decide whether the record needs saving. The constructor fills the backing fields
 * directly, so a new instance starts with IsChanged false. After that, most setters compare the
 * incoming value with the stored one and OR the result into _isChanged, so the flag only ever goes
 * from false to true. Most string setters also reject over-long text before storing anything, and
 * MarkAsDeleted is the only member that sets IsDeleted.
 */
using System;

namespace ALMERO.SvcModel.User
{
    /// <summary>
    /// The attribute lets formatters that honour it copy every private field, including _isChanged
    /// and _isDeleted, so the dirty and deleted state travels with a serialized copy.
    /// </summary>
    [Serializable()]
    public sealed class ProtocolUnitModel
    {
        /// <summary>
        /// This flag is sticky: each tracking setter ORs into it and nothing in this class assigns
        /// it false. Setting a field to a new value and then back to the original still leaves it
        /// true.
        /// </summary>
        private bool _isChanged;
        /// <summary>
        /// Set only by MarkAsDeleted; no member clears it.
        /// </summary>
        private bool _isDeleted;
        /// <summary>
        /// Assigning fields here rather than through the properties keeps _isChanged false and
        /// skips the length checks. _attach_amount is the only field seeded with a value instead of
        /// null, so AttachAmount reads 0 on a fresh object: assigning 0 leaves IsChanged false,
        /// while assigning null sets it. _fax, _classify_code and _classify_name are not listed
        /// here but still start as null, the default for reference fields.
        /// </summary>
        public ProtocolUnitModel()
        {
            this._id = null;
            this._hotel_code = null;
            this._archives_no = null;
            this._name = null;
            this._spell = null;
            this._linkman = null;
            this._mobile = null;
            this._tel = null;
            this._email = null;
            this._addr = null;
            this._attach_amount = 0M;
            this._attach_name = null;
            this._balance = null;
            this._contract_no = null;
            this._contract_begin = null;
            this._contract_end = null;
            this._bank_account = null;
            this._creater = null;
            this._create_time = null;
            this._remark = null;
            this._is_disable = null;
            this._source = null;
            this._strname = null;
            this._hotel_name = null;
            this._site_code = null;
            this._business_source = null;
            this._user_id = null;
            this._user_name = null;
            this._is_auditing = null;
            this._customer_level =null;
            this._effectiveDate = null;
            this._customerState = null;
            this._breakfast = null;
            this._standard = null;
            this._secrecy = null;

            //经济账户
            this._un_sk = null;
            this._pre_pay = null;
            
        }
        //经济账户
        public System.Nullable<decimal> UnSk
        {
            get { return this._un_sk; }
            // Object.Equals boxes both nullables and compares them by value. Two nulls count as
            // equal, and 5.0 versus 5.00 also counts as equal, so neither case raises the flag.
            // Going from null to 0 does raise it.
            set { this._isChanged |= !Object.Equals(this._un_sk, value); this._un_sk = value; }
        }

        /// <summary>
        /// Tracked the same way as UnSk, with no range check, so negative amounts are stored as
        /// given.
        /// </summary>
        public System.Nullable<decimal> PrePay
        {
            get { return this._pre_pay; }
            set { this._isChanged |= !Object.Equals(this._pre_pay, value); this._pre_pay = value; }
        }


        /// <summary>
        /// Secrecy, like the other short-typed flags below, is stored without checking which
        /// numbers are allowed.
        /// </summary>
        public System.Nullable<short> Secrecy
        {
            get { return this._secrecy; }
            set { this._isChanged |= !Object.Equals(this._secrecy, value); this._secrecy = value; }
        }

        

        public System.String UserName
        {
            get { return this._user_name; }
            set
            {
                // The null-conditional makes the test int? > 32, which is false for null, so null
                // is accepted and clears the field. A 32-character string passes, and a
                // 33-character one throws before anything is stored.
                if ((value?.Length > 32))
                {
                    // The throw comes before either assignment, so a rejected value leaves both
                    // the field and _isChanged unchanged. The rejected string is passed as the
                    // exception's actual value and also as its message text.
                    throw new System.ArgumentOutOfRangeException(
                        "Invalid value for UserName", value, value.ToString());
                }
                // String != compares contents ordinally. Assigning an equal string held in a
                // separate instance marks nothing, while a case-only difference such as "a" to "A"
                // does mark a change.
                this._isChanged |= this._user_name != value; this._user_name = value;
            }
        }
        public System.String UserId
        {
            get { return this._user_id; }
            set
            {
                if ((value?.Length > 32))
                {
                    throw new System.ArgumentOutOfRangeException(
                        "Invalid value for UserId", value, value.ToString());
                }
                this._isChanged |= this._user_id != value; this._user_id = value;
            }
        }
        /// <summary>
        /// The customer state is kept as text with the common 32-character limit, while
        /// CustomerLevel below is a nullable short.
        /// </summary>
        public System.String CustomerState
        {
            get { return this._customerState; }
            set
            {
                if ((value?.Length > 32))
                {
                    throw new System.ArgumentOutOfRangeException(
                        "Invalid value for CustomerState", value, value.ToString());
                }
                this._isChanged |= this._customerState != value; this._customerState = value;
            }
        }
        public System.String SiteCode
        {
            get { return this._site_code; }
            set
            {
                if ((value?.Length > 32))
                {
                    throw new System.ArgumentOutOfRangeException(
                        "Invalid value for SiteCode", value, value.ToString());
                }
                this._isChanged |= this._site_code != value; this._site_code = value;
            }
        }

        /// <summary>
        /// Nullable short compared through Object.Equals, so null to 0 counts as a change but 0 to
        /// 0 does not.
        /// </summary>
        public System.Nullable<short> BusinessSource
        {
            get { return this._business_source; }
            set { this._isChanged |= !Object.Equals(this._business_source, value); this._business_source = value; }
        }

        public System.String Source
        {
            get { return this._source; }
            // Unlike the other setters, this one never touches _isChanged, so changing only Source
            // leaves IsChanged false.
            set { this._source = value; }
        }


        public System.Nullable<short> IsAuditing
        {
            get { return this._is_auditing; }
            set { this._isChanged |= !Object.Equals(this._is_auditing, value); this._is_auditing = value; }
        }
        public System.Nullable<short> CustomerLevel
        {
            get { return this._customer_level; }
            set { this._isChanged |= !Object.Equals(this._customer_level, value); this._customer_level = value; }
        }

        /// <summary>
        /// The key is tracked like the data fields, so assigning an Id to an unchanged object
        /// raises IsChanged.
        /// </summary>
        public System.Nullable<System.Int64> Id
        {
            get { return this._id; }
            set { this._isChanged |= !Object.Equals(this._id, value); this._id = value; }
        }
        public System.String HotelCode
        {
            get { return this._hotel_code; }
            set
            {
                if ((value?.Length > 32))
                {
                    throw new System.ArgumentOutOfRangeException(
                        "Invalid value for HotelCode", value, value.ToString());
                }
                this._isChanged |= this._hotel_code != value; this._hotel_code = value;
            }
        }
        /// <summary>
        /// No length limit, unlike HotelCode above, so any string including null is accepted. A
        /// differing value still marks the object changed.
        /// </summary>
        public System.String HotelName
        {
            get { return this._hotel_name; }
            set { this._isChanged |= this._hotel_name != value; this._hotel_name = value; }
        }
        public System.String ArchivesNo
        {
            get { return this._archives_no; }
            set
            {
                if ((value?.Length > 32))
                {
                    throw new System.ArgumentOutOfRangeException(
                        "Invalid value for ArchivesNo", value, value.ToString());
                }
                this._isChanged |= this._archives_no != value; this._archives_no = value;
            }
        }
        /// <summary>
        /// Name, strName and Spell share a 128-character limit, four times the 32 used by most
        /// code-like fields.
        /// </summary>
        public System.String Name
        {
            get { return this._name; }
            set
            {
                if ((value?.Length > 128))
                {
                    throw new System.ArgumentOutOfRangeException(
                        "Invalid value for Name", value, value.ToString());
                }
                this._isChanged |= this._name != value; this._name = value;
            }
        }
        public System.String strName
        {
            get { return this._strname; }
            set
            {
                if ((value?.Length > 128))
                {
                    throw new System.ArgumentOutOfRangeException(
                        "Invalid value for strName", value, value.ToString());
                }
                this._isChanged |= this._strname != value; this._strname = value;
            }
        }
        public System.String Spell
        {
            get { return this._spell; }
            set
            {
                if ((value?.Length > 128))
                {
                    throw new System.ArgumentOutOfRangeException(
                        "Invalid value for Spell", value, value.ToString());
                }
                this._isChanged |= this._spell != value; this._spell = value;
            }
        }
        public System.String Linkman
        {
            get { return this._linkman; }
            set
            {
                if ((value?.Length > 32))
                {
                    throw new System.ArgumentOutOfRangeException(
                        "Invalid value for Linkman", value, value.ToString());
                }
                this._isChanged |= this._linkman != value; this._linkman = value;
            }
        }
        public System.String Mobile
        {
            get { return this._mobile; }
            set
            {
                if ((value?.Length > 32))
                {
                    throw new System.ArgumentOutOfRangeException(
                        "Invalid value for Mobile", value, value.ToString());
                }
                this._isChanged |= this._mobile != value; this._mobile = value;
            }
        }
        public System.String Tel
        {
            get { return this._tel; }
            set
            {
                if ((value?.Length > 32))
                {
                    throw new System.ArgumentOutOfRangeException(
                        "Invalid value for Tel", value, value.ToString());
                }
                this._isChanged |= this._tel != value; this._tel = value;
            }
        }
        /// <summary>
        /// Fax is not assigned in the constructor, but it still starts null and follows the same
        /// 32-character rule as Tel.
        /// </summary>
        public System.String Fax
        {
            get { return this._fax; }
            set
            {
                if ((value?.Length > 32))
                {
                    throw new System.ArgumentOutOfRangeException(
                        "Invalid value for Fax", value, value.ToString());
                }
                this._isChanged |= this._fax != value; this._fax = value;
            }
        }
        /// <summary>
        /// Email allows up to 64 characters: 64 passes and 65 throws.
        /// </summary>
        public System.String Email
        {
            get { return this._email; }
            set
            {
                if ((value?.Length > 64))
                {
                    throw new System.ArgumentOutOfRangeException(
                        "Invalid value for Email", value, value.ToString());
                }
                this._isChanged |= this._email != value; this._email = value;
            }
        }
        /// <summary>
        /// Addr allows up to 256 characters, the second-largest limit in the class after Remark.
        /// </summary>
        public System.String Addr
        {
            get { return this._addr; }
            set
            {
                if ((value?.Length > 256))
                {
                    throw new System.ArgumentOutOfRangeException(
                        "Invalid value for Addr", value, value.ToString());
                }
                this._isChanged |= this._addr != value; this._addr = value;
            }
        }
        public System.Nullable<System.Decimal> AttachAmount
        {
            get { return this._attach_amount; }
            set { this._isChanged |= !Object.Equals(this._attach_amount, value); this._attach_amount = value; }
        }
        /// <summary>
        /// AttachName has no length check, so any string is stored as long as it differs from the
        /// current one.
        /// </summary>
        public System.String AttachName
        {
            get { return this._attach_name; }
            set { this._isChanged |= this._attach_name != value; this._attach_name = value; }
        }
        public System.Nullable<System.Decimal> Balance
        {
            get { return this._balance; }
            set { this._isChanged |= !Object.Equals(this._balance, value); this._balance = value; }
        }
        public System.String ContractNo
        {
            get { return this._contract_no; }
            set
            {
                if ((value?.Length > 32))
                {
                    throw new System.ArgumentOutOfRangeException(
                        "Invalid value for ContractNo", value, value.ToString());
                }
                this._isChanged |= this._contract_no != value; this._contract_no = value;
            }
        }
        /// <summary>
        /// ContractBegin and ContractEnd are set independently, and nothing here compares one with
        /// the other.
        /// </summary>
        public System.Nullable<System.DateTime> ContractBegin
        {
            get { return this._contract_begin; }
            set { this._isChanged |= !Object.Equals(this._contract_begin, value); this._contract_begin = value; }
        }
        public System.Nullable<System.DateTime> ContractEnd
        {
            get { return this._contract_end; }
            set { this._isChanged |= !Object.Equals(this._contract_end, value); this._contract_end = value; }
        }
        public System.String BankAccount
        {
            get { return this._bank_account; }
            set
            {
                if ((value?.Length > 32))
                {
                    throw new System.ArgumentOutOfRangeException(
                        "Invalid value for BankAccount", value, value.ToString());
                }
                this._isChanged |= this._bank_account != value; this._bank_account = value;
            }
        }
        /// <summary>
        /// The effective date is held as text, not as a DateTime. Only its length, at most 64
        /// characters, is checked, so any format is accepted and changes are detected by ordinal
        /// string comparison.
        /// </summary>
        public System.String EffectiveDate
        {
            get { return this._effectiveDate; }
            set
            {
                if ((value?.Length > 64))
                {
                    throw new System.ArgumentOutOfRangeException(
                        "Invalid value for EffectiveDate", value, value.ToString());
                }
                this._isChanged |= this._effectiveDate != value; this._effectiveDate = value;
            }
        }
        public System.String Creater
        {
            get { return this._creater; }
            set
            {
                if ((value?.Length > 32))
                {
                    throw new System.ArgumentOutOfRangeException(
                        "Invalid value for Creater", value, value.ToString());
                }
                this._isChanged |= this._creater != value; this._creater = value;
            }
        }
        public System.Nullable<System.DateTime> CreateTime
        {
            get { return this._create_time; }
            set { this._isChanged |= !Object.Equals(this._create_time, value); this._create_time = value; }
        }
        /// <summary>
        /// At 512 characters, Remark has the largest length limit in the class.
        /// </summary>
        public System.String Remark
        {
            get { return this._remark; }
            set
            {
                if ((value?.Length > 512))
                {
                    throw new System.ArgumentOutOfRangeException(
                        "Invalid value for Remark", value, value.ToString());
                }
                this._isChanged |= this._remark != value; this._remark = value;
            }
        }
        /// <summary>
        /// ClassifyCode and ClassifyName take any length and start null even though the constructor
        /// does not list them.
        /// </summary>
        public System.String ClassifyCode
        {
            get { return this._classify_code; }
            set { this._isChanged |= this._classify_code != value; this._classify_code = value; }
        }
        public System.String ClassifyName
        {
            get { return this._classify_name; }
            set { this._isChanged |= this._classify_name != value; this._classify_name = value; }
        }
        public System.Nullable<short> IsDisable
        {
            get { return this._is_disable; }
            set { this._isChanged |= !Object.Equals(this._is_disable, value); this._is_disable = value; }
        }
        /// <summary>
        /// The only Int32 property. The other small integer values are shorts, and Id is Int64.
        /// </summary>
        public System.Nullable<System.Int32> Breakfast
        {
            get { return this._breakfast; }
            set { this._isChanged |= !Object.Equals(this._breakfast, value); this._breakfast = value; }
        }
        public System.String Standard
        {
            get { return this._standard; }
            set { this._isChanged |= this._standard != value; this._standard = value; }
        }

        /// <summary>
        /// Read-only from outside. It is raised only when a tracked setter stores a different value
        /// or MarkAsDeleted runs.
        /// </summary>
        public bool IsChanged
        {
            get { return this._isChanged; }
        }

        public bool IsDeleted
        {
            get { return this._isDeleted; }
        }

        /// <summary>
        /// An auto-property outside change tracking: setting it never affects IsChanged. Because
        /// the constructor leaves it alone, it starts false.
        /// </summary>
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Also raises IsChanged, so code that checks only IsChanged still picks up a deleted
        /// record. A second call has no further effect because both flags are already true.
        /// </summary>
        public void MarkAsDeleted()
        {
            this._isDeleted = true;
            this._isChanged = true;
        }

        /// <summary>
        /// Backing fields for the properties above. The constructor writes them directly, and each
        /// getter returns them as stored.
        /// </summary>
        private System.Nullable<System.Int64> _id;
        private System.String _hotel_code;
        private System.String _archives_no;
        private System.String _name;
        private System.String _strname;
        private System.String _spell;
        private System.String _linkman;
        private System.String _mobile;
        private System.String _tel;
        private System.String _fax;
        private System.String _email;
        private System.String _addr;
        private System.Nullable<System.Decimal> _attach_amount;
        private System.String _attach_name;
        private System.Nullable<System.Decimal> _balance;
        private System.String _contract_no;
        private System.Nullable<System.DateTime> _contract_begin;
        private System.Nullable<System.DateTime> _contract_end;
        private System.String _bank_account;
        private System.String _creater;
        private System.Nullable<System.DateTime> _create_time;
        private System.String _remark;
        private System.Nullable<short> _is_disable;
        /// <summary>
        /// _source is written only by the constructor and its setter, and neither path updates
        /// _isChanged.
        /// </summary>
        private System.String _source;
        private System.String _hotel_name;
        private System.String _site_code;
        private System.Nullable<short> _business_source;
        private System.String _user_id;
        private System.String _user_name;
        private System.Nullable<short> _customer_level;
        private System.Nullable<short> _is_auditing;

        /// <summary>
        /// Both fields start null in the constructor and are tracked through Object.Equals, the
        /// same way as Balance.
        /// </summary>
        private System.Nullable<decimal> _un_sk;
        private System.Nullable<decimal> _pre_pay;
        private System.String _effectiveDate;
        private System.String _customerState;
        private System.String _classify_code;
        private System.String _classify_name;
        /// <summary>
        /// _breakfast is the only Int32 field. The short fields _is_disable, _business_source,
        /// _customer_level, _is_auditing and _secrecy are all nullable.
        /// </summary>
        private System.Nullable<int> _breakfast;
        private System.String _standard;
        private System.Nullable<short> _secrecy;
    }
}

/*
 * Holds one hotel account-book record as a bindable view model. Each property setter stores its
 * value and then passes the property name to the inherited RaisePropertyChanged. Most setters also
 * OR a "did the value differ" test into a private change flag. That flag turns true on the first
 * real change and stays true, because reassigning an equal value never clears it. String setters
 * with a length cap throw before touching any state. MarkAsDeleted sets both private flags, and
 * this class exposes neither of them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Hotel
{
    public sealed class THAccountBook : BaseViewModel
    {
        #region Primitive Properties
        /// <summary>
        /// Sticky change marker. Setters only ever OR into it, and only MarkAsDeleted assigns it
        /// directly, so nothing in this class resets it to false once it is set.
        /// </summary>
        private bool _isChanged = false;
        /// <summary>
        /// Assigned only by MarkAsDeleted; no member of this class reads it.
        /// </summary>
        private bool _isDeleted = false;
        private Nullable<long> _id;
        private string _hotel_code;
        private string _archives_no; 
        private Nullable<int> _custome_type; 
        private string _account_book_code; 
        private string _account_book_name; 
        /// <summary>
        /// Like the other money field, this nullable decimal has no range check, so zero, negative
        /// and null amounts are all stored as given.
        /// </summary>
        private Nullable<decimal> _gua_moeny; 
        private Nullable<decimal> _check_money; 
        private string _state; 
        private string _creater; 
        private Nullable<System.DateTime> _create_time; 
        private string _settle_men; 
        private Nullable<System.DateTime> _settle_time; 
        private string _class_no; 
        private string _remark; 
        /// <summary>
        /// UnitName, SettleName and CreaterName use a setter that skips the change test when the
        /// new value is null. The site, business-source and classify fields each follow the rule
        /// noted at their own setter.
        /// </summary>
        private string _unit_name;  //增加属性  20160914
        private string _settle_name; //增加属性  20160914
        private string _creater_name; //增加属性  20160914
        private string _site_code;  //增加属性  20160914
        private string _site_name; //增加属性  20160914
        private Nullable<short> _business_source; //增加属性  20160914
        private string _classify_code; //增加属性  20160916
        private string _classify_name; //增加属性  20160916

        /// <summary>
        /// Sets every data field to null, which matches the default for reference and Nullable
        /// fields. It leaves both flags false, so a new instance starts unchanged.
        /// </summary>
        public THAccountBook()
        {
            this._id = null;
            this._hotel_code = null;
            this._archives_no = null;
            this._custome_type = null;
            this._account_book_code = null;
            this._account_book_name = null;
            this._gua_moeny = null;
            this._check_money = null;
            this._state = null;
            this._creater = null;
            this._create_time = null;
            this._settle_men = null;
            this._settle_time = null;
            this._class_no = null;
            this._remark = null;
            this._unit_name = null;
            this._creater_name = null;
            this._settle_name = null;
            this._site_code = null;
            this._site_name = null;
            this._business_source = null;
            this._classify_code = null;
            this._classify_name = null;
        }

        /// <summary>
        /// 账类编码
        /// </summary>
        public string ClassifyCode
        {
            get
            {
                return _classify_code;
            }
            set
            {
                // ClassifyCode and ClassifyName store and notify without touching the change flag,
                // so editing only these two properties leaves the record looking unchanged.
                _classify_code = value;
                RaisePropertyChanged("ClassifyCode");
            }
        }

        /// <summary>
        /// 账类名称
        /// </summary>
        public string ClassifyName
        {
            get
            {
                return _classify_name;
            }
            set
            {
                // Same as ClassifyCode: no length cap and no change tracking.
                _classify_name = value;
                RaisePropertyChanged("ClassifyName");
            }
        }
        public Nullable<long> Id
        {
            get
            {
                return _id;
            }
            set
            {
                // Nullable comparison: null to 5 counts as a change, while 5 to 5 and null to null
                // do not. The result is OR-ed in, so an earlier change is never forgotten.
                _isChanged |= _id != value;
                _id = value;
                RaisePropertyChanged("Id");
            }
        }
        public string HotelCode
        {
            get
            {
                return _hotel_code;
            }
            set
            {
                // The cap is 256 characters inclusive: a 256-character value is kept and a
                // 257-character one throws. Null skips the check. The throw happens before the
                // flag or the field is touched, so a rejected value leaves the record as it was.
                if (value != null && value.Length > 256)
                {
                    // The rejected string is passed as the exception's actual value.
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }
                // String != compares contents, so assigning an equal string built elsewhere does
                // not mark the record changed.
                _isChanged |= _hotel_code != value;
                _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }
        public Nullable<System.DateTime> CreateTime
        {
            get
            {
                return _create_time;
            }
            set
            {
                _isChanged |= _create_time != value;
                _create_time = value;
                RaisePropertyChanged("CreateTime");
            }
        }
        public Nullable<System.DateTime> SettleTime
        {
            get
            {
                return _settle_time;
            }
            set
            {
                // DateTime equality compares ticks only, so the same instant with a different
                // DateTimeKind counts as equal and does not set the flag.
                _isChanged |= _settle_time != value;
                _settle_time = value;
                RaisePropertyChanged("SettleTime");
            }
        }
        public Nullable<int> CustomeType
        {
            get
            {
                return _custome_type;
            }
            set
            {
                _isChanged |= _custome_type != value;
                _custome_type = value;
                RaisePropertyChanged("CustomeType");
            }
        }
        public string ArchivesNo
        {
            get
            {
                return _archives_no;
            }
            set
            {
                if (value != null && value.Length > 256)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for ArchivesNo", value, value.ToString());
                }
                _isChanged |= _archives_no != value;
                _archives_no = value;
                RaisePropertyChanged("ArchivesNo");
            }
        }
        public string UnitName
        {
            get
            {
                return _unit_name;
            }
            set
            {
                // For this name property only a non-null value can raise the change flag. Clearing
                // UnitName from "A" to null stores null and notifies, yet leaves the flag as it
                // was.
                if (value != null)
                {
                    _isChanged |= _unit_name != value;
                }               
                _unit_name = value;
                RaisePropertyChanged("UnitName");
            }
        }
        public string CreaterName
        {
            get
            {
                return _creater_name;
            }
            set
            {
                // Same null rule as UnitName: setting null stores and notifies without affecting
                // the change flag.
                if (value != null)
                {
                    _isChanged |= _creater_name != value;
                }
                _creater_name = value;
                RaisePropertyChanged("CreaterName");
            }
        }
        public string SettleName
        {
            get
            {
                return _settle_name;
            }
            set
            {
                // Same null rule as UnitName and CreaterName.
                if (value != null)
                {
                    _isChanged |= _settle_name != value;
                }
                _settle_name = value;
                RaisePropertyChanged("SettleName");
            }
        }
        public string AccountBookCode
        {
            get
            {
                return _account_book_code;
            }
            set
            {
                if (value != null && value.Length > 256)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for AccountBookCode", value, value.ToString());
                }
                _isChanged |= _account_book_code != value;
                _account_book_code = value;
                RaisePropertyChanged("AccountBookCode");
            }
        }
        public string AccountBookName
        {
            get
            {
                return _account_book_name;
            }
            set
            {
                if (value != null && value.Length > 256)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for AccountBookName", value, value.ToString());
                }
                _isChanged |= _account_book_name != value;
                _account_book_name = value;
                RaisePropertyChanged("AccountBookName");
            }
        }
        public string State
        {
            get
            {
                return _state;
            }
            set
            {
                // State has a tighter cap of 32 characters, unlike the 256 used by most other
                // capped strings here.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for State", value, value.ToString());
                }
                _isChanged |= _state != value;
                _state = value;
                RaisePropertyChanged("State");
            }
        }
        public Nullable<decimal> GuaMoeny
        {
            get
            {
                return _gua_moeny;
            }
            set
            {
                // Decimal equality compares numeric value, so changing 10.0m to 10.00m is not
                // counted as a change.
                _isChanged |= _gua_moeny != value;
                _gua_moeny = value;
                RaisePropertyChanged("GuaMoeny");
            }
        }
        public Nullable<decimal> CheckMoney
        {
            get
            {
                return _check_money;
            }
            set
            {
                _isChanged |= _check_money != value;
                _check_money = value;
                RaisePropertyChanged("CheckMoney");
            }
        }
        public string Creater
        {
            get
            {
                return _creater;
            }
            set
            {
                if (value != null && value.Length > 256)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString());
                }
                _isChanged |= _creater != value;
                _creater = value;
                RaisePropertyChanged("Creater");
            }
        }
        public string SettleMen
        {
            get
            {
                return _settle_men;
            }
            set
            {
                if (value != null && value.Length > 256)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for SettleMen", value, value.ToString());
                }
                _isChanged |= _settle_men != value;
                _settle_men = value;
                RaisePropertyChanged("SettleMen");
            }
        }
        public string ClassNo
        {
            get
            {
                return _class_no;
            }
            set
            {
                if (value != null && value.Length > 256)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for ClassNo", value, value.ToString());
                }
                _isChanged |= _class_no != value;
                _class_no = value;
                RaisePropertyChanged("ClassNo");
            }
        }
        public string Remark
        {
            get
            {
                return _remark;
            }
            set
            {
                if (value != null && value.Length > 256)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                }
                _isChanged |= _remark != value;
                _remark = value;
                RaisePropertyChanged("Remark");
            }
        }
        public string SiteCode
        {
            get
            {
                return _site_code;
            }
            set
            {
                // SiteCode shares State's 32-character cap. SiteName below has no length check at
                // all.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for SiteCode", value, value.ToString());
                }
                _isChanged |= _site_code != value;
                _site_code = value;
                RaisePropertyChanged("SiteCode");
            }
        }
        public string SiteName
        {
            get
            {
                return _site_name;
            }
            set
            {                
                // With no cap and no null exemption, any value here, null included, is compared
                // and can set the flag.
                _isChanged |= _site_name != value;              
                _site_name = value;
                RaisePropertyChanged("SiteName");
            }
        }
        public Nullable<short> BusinessSource
        {
            get
            {
                return _business_source;
            }
            set
            {
                // Nullable short comparison works like Id's: only a real difference, including to
                // or from null, sets the flag.
                _isChanged |= _business_source != value;
                _business_source = value;
                RaisePropertyChanged("BusinessSource");
            }
        }

        #endregion

        /// <summary>
        /// Marks the record as deleted without clearing any property values. Because it forces the
        /// change flag, the flag is true afterwards whatever edits came before.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }
    }
}

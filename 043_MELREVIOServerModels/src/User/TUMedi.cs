/*
 * Holds a wide record under a nullable Id as a data-contract model. It covers codes, names,
 * contact numbers, contract and agreement dates, decimal amounts, short numeric codes and
 * classification strings. Most setters reject a string over its limit with
 * ArgumentOutOfRangeException, OR _isChanged with whether the value differs, store the value, then
 * pass the property name to RaisePropertyChanged. UnitName and Ratio track changes without a
 * length limit. Source, MediIdentification, IsOTAMedi, WhereMediIdentification, ClassifyCode and
 * ClassifyName neither check length nor touch _isChanged. MarkAsDeleted raises the deleted and
 * changed flags together.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.User
{
    [DataContract]   
    
    [Serializable]
    public class TUMedi : BaseViewModel
    {
        /// <summary>
        /// Assigns null to every data field, including the three properties outside the data
        /// contract. The two flags keep their default of false.
        /// </summary>
        public TUMedi()
        {
            _id = null;
            _medi_code = null;
            _medi_name = null;
            _fax = null;
            _link_man = null;
            _mobile = null;
            _tel = null;
            _attach_amount = null;
            _balance = null;
            _contract_no = null;
            _contract_begin = null;
            _contract_end = null;
            _email = null;
            _standard_type = null;
            _standard = null;
            _bank_account = null;
            _user_id = null;
            _secrecy = null;
            _creater = null;
            _create_time = null;
            _where_begin_time = null;
            _where_end_time = null;
            _remark = null;
            _hotel_code = null;
            _breakfast_num = null;
            _type_code = null;
            _arch_mode = null;
            _ratio = null;
            _is_disable = null;
            _custom_type = null;
            _unit_name = null;
            _is_settle = null;
            _source = null;
            _medi_identification = null;
            _is_otamedi = null;
            _saleman = null;
            _where_medi_identification = null;
            _classify_code = null;
            _classify_name = null;
        }
        /// <summary>
        /// Set by the change-tracking setters and by MarkAsDeleted. Several later properties skip
        /// the OR, so a record whose only edits are to Source or the classification fields still
        /// reports false.
        /// </summary>
        private bool _isChanged;
        [DataMember]
        public bool IsChanged 
        { 
            get { return _isChanged; } 
            private set { _isChanged = value; }
        }
        
        private bool _isDeleted;

        [DataMember]
        public bool IsDeleted
        {
            get { return _isDeleted; }
            private set { _isDeleted = value; }
        }

        /// <summary>
        /// Raises both flags together while field values stay as they are. Nothing in the class
        /// lowers either flag again.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }
        
        private Int64? _id;
        /// <summary>
        /// 主键
        /// </summary>
        [DataMember]
        public Int64? Id
        {
            get { return _id; }
            set
            {
                // Two null Ids compare equal, so assigning null on a fresh instance leaves
                // IsChanged false. Changing null to 12 sets it true for good.
                _isChanged |= _id != value;
                _id = value;
                RaisePropertyChanged("Id");
            }
        }


        private String _medi_code;
        /// <summary>
        /// 客户编码
        /// </summary>
		[DataMember]
        public String MediCode
        {
            get { return _medi_code; }
            set
            {
                 // A 32-character code is stored, while 33 characters throws before the flag or
                 // field changes. Null skips the check.
                 if (value != null && value.Length > 32)
                {
                     throw new ArgumentOutOfRangeException("Invalid value for MediCode", value, value.ToString());
                }
                _isChanged |= _medi_code != value;
                _medi_code = value;
                RaisePropertyChanged("MediCode");
            }
        }


        private String _medi_name;
        /// <summary>
        /// 客户名称
        /// </summary>
		[DataMember]
        public String MediName
        {
            get { return _medi_name; }
            set
            {
                 // MediName allows up to 128 characters, the longest limit here after Remark's
                 // 512.
                 if (value != null && value.Length > 128)
                {
                     throw new ArgumentOutOfRangeException("Invalid value for MediName", value, value.ToString());
                }
                _isChanged |= _medi_name != value;
                _medi_name = value;
                RaisePropertyChanged("MediName");
            }
        }


        private String _fax;
        /// <summary>
        /// 传真
        /// </summary>
		[DataMember]
        public String Fax
        {
            get { return _fax; }
            set
            {
                 // Fax, Mobile, Tel and IsSettle share the tightest limit of 16 characters. A
                 // 17-character number throws and the old value stays.
                 if (value != null && value.Length > 16)
                {
                     throw new ArgumentOutOfRangeException("Invalid value for Fax", value, value.ToString());
                }
                _isChanged |= _fax != value;
                _fax = value;
                RaisePropertyChanged("Fax");
            }
        }


        private String _link_man;
        /// <summary>
        /// 联系人
        /// </summary>
		[DataMember]
        public String LinkMan
        {
            get { return _link_man; }
            set
            {
                 if (value != null && value.Length > 32)
                {
                     throw new ArgumentOutOfRangeException("Invalid value for LinkMan", value, value.ToString());
                }
                _isChanged |= _link_man != value;
                _link_man = value;
                RaisePropertyChanged("LinkMan");
            }
        }


        private String _mobile;
        /// <summary>
        /// 手机
        /// </summary>
		[DataMember]
        public String Mobile
        {
            get { return _mobile; }
            set
            {
                 if (value != null && value.Length > 16)
                {
                     throw new ArgumentOutOfRangeException("Invalid value for Mobile", value, value.ToString());
                }
                // The length check runs before the comparison, so a rejected value never sets
                // IsChanged even when it differs from the stored one.
                _isChanged |= _mobile != value;
                _mobile = value;
                RaisePropertyChanged("Mobile");
            }
        }


        private String _tel;
        /// <summary>
        /// 电话
        /// </summary>
		[DataMember]
        public String Tel
        {
            get { return _tel; }
            set
            {
                 if (value != null && value.Length > 16)
                {
                     throw new ArgumentOutOfRangeException("Invalid value for Tel", value, value.ToString());
                }
                _isChanged |= _tel != value;
                _tel = value;
                RaisePropertyChanged("Tel");
            }
        }

        private String _is_settle;
        /// <summary>
        /// 是否代收
        /// </summary>
        [DataMember]
        public String IsSettle
        {
            get { return _is_settle; }
            set
            {
                // IsSettle holds any string up to 16 characters, and no set of allowed values is
                // checked.
                if (value != null && value.Length > 16)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Tel", value, value.ToString());
                }
                _isChanged |= _is_settle != value;
                _is_settle = value;
                RaisePropertyChanged("IsSettle");
            }
        }
        private Decimal? _attach_amount;
        /// <summary>
        /// 包干回扣
        /// </summary>
        [DataMember]
        public Decimal? AttachAmount
        {
            get { return _attach_amount; }
            set
            {
                // Decimal comparison is numeric, so replacing 5.0 with 5.00 is not a change, while
                // any difference in sign or amount is.
                _isChanged |= _attach_amount != value;
                _attach_amount = value;
                RaisePropertyChanged("AttachAmount");
            }
        }


        private Decimal? _balance;
        /// <summary>
        /// 当前余额
        /// </summary>
        [DataMember]
        public Decimal? Balance
        {
            get { return _balance; }
            set
            {
                // There is no range check: negative balances and null are stored as given.
                _isChanged |= _balance != value;
                _balance = value;
                RaisePropertyChanged("Balance");
            }
        }


        private String _contract_no;
        /// <summary>
        /// 合同编号
        /// </summary>
		[DataMember]
        public String ContractNo
        {
            get { return _contract_no; }
            set
            {
                 if (value != null && value.Length > 32)
                {
                     throw new ArgumentOutOfRangeException("Invalid value for ContractNo", value, value.ToString());
                }
                _isChanged |= _contract_no != value;
                _contract_no = value;
                RaisePropertyChanged("ContractNo");
            }
        }


        private DateTime? _contract_begin;
        /// <summary>
        /// 合同开始日期
        /// </summary>
        [DataMember]
        public DateTime? ContractBegin
        {
            get { return _contract_begin; }
            set
            {
                // ContractBegin and ContractEnd are set independently. Nothing checks that the
                // begin date precedes the end or that both are present.
                _isChanged |= _contract_begin != value;
                _contract_begin = value;
                RaisePropertyChanged("ContractBegin");
            }
        }


        private DateTime? _contract_end;
        /// <summary>
        /// 合同结束日期
        /// </summary>
        [DataMember]
        public DateTime? ContractEnd
        {
            get { return _contract_end; }
            set
            {
                _isChanged |= _contract_end != value;
                _contract_end = value;
                RaisePropertyChanged("ContractEnd");
            }
        }


        private String _email;
        /// <summary>
        /// 邮箱
        /// </summary>
		[DataMember]
        public String Email
        {
            get { return _email; }
            set
            {
                 // Only length is checked here, so an address of up to 32 characters is stored
                 // without any format test.
                 if (value != null && value.Length > 32)
                {
                     throw new ArgumentOutOfRangeException("Invalid value for Email", value, value.ToString());
                }
                _isChanged |= _email != value;
                _email = value;
                RaisePropertyChanged("Email");
            }
        }


        private String _standard_type;
        /// <summary>
        /// 标准类型
        /// </summary>
		[DataMember]
        public String StandardType
        {
            get { return _standard_type; }
            set
            {
                 if (value != null && value.Length > 32)
                {
                     throw new ArgumentOutOfRangeException("Invalid value for StandardType", value, value.ToString());
                }
                _isChanged |= _standard_type != value;
                _standard_type = value;
                RaisePropertyChanged("StandardType");
            }
        }


        private String _standard;
        /// <summary>
        /// 标准价
        /// </summary>
		[DataMember]
        public String Standard
        {
            get { return _standard; }
            set
            {
                 // Standard is stored as text of up to 32 characters and is not parsed as a
                 // number.
                 if (value != null && value.Length > 32)
                {
                     throw new ArgumentOutOfRangeException("Invalid value for Standard", value, value.ToString());
                }
                _isChanged |= _standard != value;
                _standard = value;
                RaisePropertyChanged("Standard");
            }
        }


        private String _bank_account;
        /// <summary>
        /// 开户账号
        /// </summary>
		[DataMember]
        public String BankAccount
        {
            get { return _bank_account; }
            set
            {
                 // BankAccount shares the 32-character limit. Longer input throws before the
                 // stored value or IsChanged changes.
                 if (value != null && value.Length > 32)
                {
                     throw new ArgumentOutOfRangeException("Invalid value for BankAccount", value, value.ToString());
                }
                _isChanged |= _bank_account != value;
                _bank_account = value;
                RaisePropertyChanged("BankAccount");
            }
        }


        private String _user_id;
        /// <summary>
        /// 管理员
        /// </summary>
		[DataMember]
        public String UserId
        {
            get { return _user_id; }
            set
            {
                 // UserId is a string code of up to 32 characters, not a number. The comparison is
                 // ordinal and case-sensitive, so changing 'abc' to 'ABC' counts as a change.
                 if (value != null && value.Length > 32)
                {
                     throw new ArgumentOutOfRangeException("Invalid value for UserId", value, value.ToString());
                }
                _isChanged |= _user_id != value;
                _user_id = value;
                RaisePropertyChanged("UserId");
            }
        }
        private String _saleman ;

        [DataMember]
        public String SaleMan
        {
            get { return _saleman; }
            set
            {
                // SaleMan follows the same 32-character check and sticky change flag as the other
                // code fields.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for SaleMan", value, value.ToString());
                }
                _isChanged |= _saleman != value;
                _saleman = value;
                RaisePropertyChanged("SaleMan");
            }
        }


        private Int16? _secrecy;
        /// <summary>
        /// 涉密性
        /// </summary>
        [DataMember]
        public Int16? Secrecy
        {
            get { return _secrecy; }
            set
            {
                // Any Int16 value, negative included, is accepted, and no set of allowed levels is
                // enforced.
                _isChanged |= _secrecy != value;
                _secrecy = value;
                RaisePropertyChanged("Secrecy");
            }
        }


        private String _creater;
        /// <summary>
        /// 制单人
        /// </summary>
		[DataMember]
        public String Creater
        {
            get { return _creater; }
            set
            {
                 if (value != null && value.Length > 32)
                {
                     throw new ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString());
                }
                _isChanged |= _creater != value;
                _creater = value;
                RaisePropertyChanged("Creater");
            }
        }


        private DateTime? _create_time;
        /// <summary>
        /// 制单时间
        /// </summary>
        [DataMember]
        public DateTime? CreateTime
        {
            get { return _create_time; }
            set
            {
                // DateTime equality compares ticks and ignores Kind, so the same tick count
                // labelled Utc instead of Local is not counted as a change.
                _isChanged |= _create_time != value;
                _create_time = value;
                RaisePropertyChanged("CreateTime");
            }
        }


        private DateTime? _where_begin_time;
        /// <summary>
        /// 协议生效起始时间
        /// </summary>
        [DataMember]
        public DateTime? WhereBeginTime
        {
            get { return _where_begin_time; }
            set
            {
                // Like the contract dates, WhereBeginTime and WhereEndTime carry no ordering check
                // between them.
                _isChanged |= _where_begin_time != value;
                _where_begin_time = value;
                RaisePropertyChanged("WhereBeginTime");
            }
        }


        private DateTime? _where_end_time;
        /// <summary>
        /// 协议生效结束时间
        /// </summary>
        [DataMember]
        public DateTime? WhereEndTime
        {
            get { return _where_end_time; }
            set
            {
                _isChanged |= _where_end_time != value;
                _where_end_time = value;
                RaisePropertyChanged("WhereEndTime");
            }
        }


        private String _remark;
        /// <summary>
        /// 备注
        /// </summary>
		[DataMember]
        public String Remark
        {
            get { return _remark; }
            set
            {
                 // Remark is the only field here allowed 512 characters, and 513 characters
                 // throws.
                 if (value != null && value.Length > 512)
                {
                     throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                }
                _isChanged |= _remark != value;
                _remark = value;
                RaisePropertyChanged("Remark");
            }
        }


        private String _hotel_code;
        /// <summary>
        /// 酒店代码
        /// </summary>
		[DataMember]
        public String HotelCode
        {
            get { return _hotel_code; }
            set
            {
                 if (value != null && value.Length > 32)
                {
                     throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }
                // HotelCode shares the 32-character limit. Null is allowed and clears the stored
                // code.
                _isChanged |= _hotel_code != value;
                _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }


        private Int32? _breakfast_num;
        /// <summary>
        /// 每房早餐限制
        /// </summary>
        [DataMember]
        public Int32? BreakfastNum
        {
            get { return _breakfast_num; }
            set
            {
                // Any Int32, including zero or a negative number, is stored without a range check.
                _isChanged |= _breakfast_num != value;
                _breakfast_num = value;
                RaisePropertyChanged("BreakfastNum");
            }
        }


        private String _type_code;
        /// <summary>
        /// 客户类型代码
        /// </summary>
		[DataMember]
        public String TypeCode
        {
            get { return _type_code; }
            set
            {
                 if (value != null && value.Length > 32)
                {
                     throw new ArgumentOutOfRangeException("Invalid value for TypeCode", value, value.ToString());
                }
                // TypeCode is a string code kept apart from the numeric CustomType below, and each
                // is set and tracked on its own.
                _isChanged |= _type_code != value;
                _type_code = value;
                RaisePropertyChanged("TypeCode");
            }
        }

        private Int16? _custom_type;
        /// <summary>
        /// 客户类型(1.房型2.订房类型3.餐餐原产类型4.结算类型5.账单方式)
        /// </summary>
        [DataMember]
        public Int16? CustomType
        {
            get { return _custom_type; }
            set
            {
                // The summary lists codes 1 to 5, but the setter accepts any Int16, such as 9 or
                // -1, without checking.
                _isChanged |= _custom_type != value;
                _custom_type = value;
                RaisePropertyChanged("CustomType");
            }
        }

        private String _unit_name;
        [DataMember]
        public String UnitName
        {
            get { return _unit_name; }
            set
            {
                // UnitName tracks changes like the fields above but has no length limit, so
                // strings of any length are stored.
                _isChanged |= _unit_name != value;
                _unit_name = value;
                RaisePropertyChanged("UnitName");
            }
        }


        private Int16? _arch_mode;
        /// <summary>
        /// 储成模式
        /// </summary>
        [DataMember]
        public Int16? ArchMode
        {
            get { return _arch_mode; }
            set
            {
                // Any Int16 is stored. Setting the value it already holds still calls
                // RaisePropertyChanged but leaves the flag as it was.
                _isChanged |= _arch_mode != value;
                _arch_mode = value;
                RaisePropertyChanged("ArchMode");
            }
        }


        private String _ratio;
        /// <summary>
        /// 折扣率
        /// </summary>
		[DataMember]
        public String Ratio
        {
            get { return _ratio; }
            set
            {
                // Ratio is plain text with no length limit and no parsing. '0.9' and '0.90' are
                // different strings, so replacing one with the other sets IsChanged.
                _isChanged |= _ratio != value;
                _ratio = value;
                RaisePropertyChanged("Ratio");
            }
        }


        private Int16? _is_disable;
        /// <summary>
        /// 是否有效
        /// </summary>
        [DataMember]
        public Int16? IsDisable
        {
            get { return _is_disable; }
            set
            {
                // Any Int16 is accepted, and nothing here maps values to enabled or disabled.
                _isChanged |= _is_disable != value;
                _is_disable = value;
                RaisePropertyChanged("IsDisable");
            }
        }
        private String _source ;
        [DataMember]
        public String  Source {
            get { return _source ; }
            set
            {
                // Unlike the fields above, assigning Source never touches _isChanged, so an edit
                // here alone leaves IsChanged false. It is still a data member and is still passed
                // to RaisePropertyChanged.
                _source  = value;
                RaisePropertyChanged("Source");
            }
        }
        private String _medi_identification;
        /// <summary>
        /// This property has no [DataMember], and the class is a [DataContract], so the
        /// data-contract serializer leaves it out. Field serialization under [Serializable] still
        /// includes its backing field. It also skips the length check and change tracking.
        /// </summary>
        public String MediIdentification
        {
            get { return _medi_identification; }
            set
            {
                _medi_identification = value;
                RaisePropertyChanged("MediIdentification");
            }
        }
        private String _is_otamedi;
        /// <summary>
        /// IsOTAMedi has the same shape: a plain string outside the data contract, with no length
        /// check and no effect on IsChanged.
        /// </summary>
        public String IsOTAMedi
        {
            get { return _is_otamedi; }
            set
            {
                _is_otamedi = value;
                RaisePropertyChanged("IsOTAMedi");
            }
        }
        private String _where_medi_identification;
        public String WhereMediIdentification
        {
            get { return _where_medi_identification; }
            set
            {
                // This property is also outside the data contract and untracked, so assigning it
                // does not mark the record changed.
                _where_medi_identification = value;
                RaisePropertyChanged("WhereMediIdentification");
            }
        }
        private String _classify_code;
        [DataMember]
        public String ClassifyCode
        {
            get { return _classify_code; }
            set
            {
                // ClassifyCode and ClassifyName are in the data contract but store strings of any
                // length and never set IsChanged. A record whose only edit is a new classification
                // therefore reports no change.
                _classify_code = value;
                RaisePropertyChanged("ClassifyCode");
            }
        }
        private String _classify_name;
        [DataMember]
        public String ClassifyName
        {
            get { return _classify_name; }
            set
            {
                _classify_name = value;
                RaisePropertyChanged("ClassifyName");
            }
        }


    }
}

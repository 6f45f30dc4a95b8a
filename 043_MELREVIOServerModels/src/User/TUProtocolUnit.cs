/*
 * Holds one unit's archive record as a bindable model, with contact, contract, credit and site
 * fields, each behind a property that may validate, track changes and notify. Most string setters
 * first reject values longer than a fixed cap by throwing ArgumentOutOfRangeException. They then
 * OR a dirty bit into the shared _isChanged flag and call RaisePropertyChanged from BaseViewModel.
 * Some properties only notify, some only track, and a few auto-properties do neither, so IsChanged
 * reflects only the tracked subset. Within this class the dirty and deleted flags only ever turn
 * on, and MarkAsDeleted sets both at once.
 */
using System;
using System.ServiceModel.Channels;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.User
{
    /// <summary>
    /// Runtime serialization copies every field, including the private change and delete flags and
    /// SignaturePhotoBytes, so a deserialized copy keeps its dirty and deleted state; it also
    /// requires BaseViewModel to be serializable.
    /// </summary>
    [System.Serializable()]
    public class TUProtocolUnit : BaseViewModel
    {
        /// <summary>
        /// Writes the fields directly rather than through the properties, so construction raises no
        /// change notifications and leaves IsChanged false. _signature_photo is not in this list,
        /// so a new instance reports SignaturePhoto as an empty string while the other reference
        /// and nullable fields start as null.
        /// </summary>
        public TUProtocolUnit()
        {
            this._id = null;
            this._hotel_code = null;
            this._archives_no = null;
            this._name = null;
            this._spell = null;
            this._parent_archives_no = null;
            this._check_out_time = null;
            this._link_man = null;
            this._mobile = null;
            this._tel = null;
            this._fax = null;
            this._email = null;
            this._standard_type = null;
            this._standard = null;
            this._addr = null;
            this._attach_amount = null;
            this._balance = null;
            this._contract_no = null;
            this._contract_begin = null;
            this._contract_end = null;
            this._bank_account = null;
            this._user_id = null;
            this._secrecy = null;
            this._creater = null;
            this._create_time = null;
            this._remark = null;
            this._breakfast_num = null;
            this._type_code = null;
            this._is_disable = null;
            this._source = null;
            this._spells = null;
            this._hotel_name = null;
            this._current_code = null;
            this._site_code = null;
            this._business_source = null;
            this._saleman = null;
            this._site_name = null;
            this._customer_level = null;
            this._is_auditing = null;
            this._unit_name = null;
            this._classify_code = null;
            this._classify_name = null;
            this._un_sk = null;
            this._pre_pay = null;
        }



        /// <summary>
        /// Sticky dirty flag shared by the tracked setters through |=. Once any of them sees a
        /// different value it stays true, and nothing in this class clears it.
        /// </summary>
        private bool _isChanged;
        /// <summary>
        /// Set only by MarkAsDeleted and read through IsDeleted.
        /// </summary>
        private bool _isDeleted;
        private long? _id = null;
        /// <summary>
        /// Marks the object changed but, unlike most properties, raises no PropertyChanged, so a
        /// bound view is not told when UnSk or PrePay is reassigned.
        /// </summary>
        public decimal? UnSk
        {
            get { return _un_sk; }
            set
            {
                _isChanged |= _un_sk != value;
                _un_sk = value;
            }
        }
        /// <summary>
        /// Lifted decimal? comparison: going from null to 0 counts as a change, while going from 0
        /// to null also counts, and null to null does not.
        /// </summary>
        public decimal? PrePay
        {
            get { return _pre_pay; }
            set
            {
                _isChanged |= _pre_pay != value;
                _pre_pay = value;
            }
        }
        /// <summary>
        /// Backing fields for the properties below; after construction each is written only through
        /// its own property setter.
        /// </summary>
        private string _hotel_code;
        private string _archives_no;
        private string _name;
        private string _spell;
        private string _parent_archives_no;
        private string _check_out_time;
        private string _link_man;
        private string _mobile;
        private string _tel;
        private string _fax;
        private string _email;
        private string _standard_type;
        private string _standard;
        private string _addr;
        private decimal? _attach_amount;
        private decimal? _balance;
        private string _contract_no;
        private DateTime? _contract_begin;
        private DateTime? _contract_end;
        private string _bank_account;
        private string _user_id;
        private short? _secrecy;
        private string _creater;
        private DateTime? _create_time;
        private string _remark;
        private int? _breakfast_num;
        private string _type_code;
        private short? _is_disable;
        private string _source;
        private string _spells;
        private string _hotel_name;
        private string _current_code;
        private string _site_code;
        private string _site_name;
        private short? _business_source;
        private string _saleman;
        private short? _customer_level;
        private short? _is_auditing;
        private string _unit_name;
        private string _classify_code;
        private string _classify_name;
        private decimal? _un_sk;
        private decimal? _pre_pay;
        /// <summary>
        /// The only backing field with a non-null initializer, and the constructor does not reset
        /// it.
        /// </summary>
        private string _signature_photo = string.Empty;

        /// <summary>
        /// ClassifyCode, ClassifyName, UnitName, IsAuditing, CustomerLevel and Source notify bound
        /// views but never touch _isChanged and have no length cap, so editing only these leaves
        /// IsChanged false.
        /// </summary>
        public string ClassifyCode
        {
            get { return _classify_code; }
            set
            {
                _classify_code = value;
                RaisePropertyChanged("ClassifyCode");
            }
        }
        public string ClassifyName
        {
            get { return _classify_name; }
            set
            {
                _classify_name = value;
                RaisePropertyChanged("ClassifyName");
            }
        }


        public string UnitName
        {
            get { return _unit_name; }
            set
            {
                _unit_name = value;
                RaisePropertyChanged("UnitName");
            }
        }

        /// <summary>
        /// Plain auto-property with no notification, no change tracking and no size limit; nothing
        /// in this class ties it to the SignaturePhoto string.
        /// </summary>
        public byte[] SignaturePhotoBytes { get; set; }

        public short? IsAuditing
        {
            get { return _is_auditing; }
            set
            {
                _is_auditing = value;
                RaisePropertyChanged("IsAuditing");
            }
        }

        public short? CustomerLevel
        {
            get { return _customer_level; }
            set
            {
                _customer_level = value;
                RaisePropertyChanged("CustomerLevel");
            }
        }

        public string Source
        {
            get { return _source; }
            set
            {
                _source = value;
                RaisePropertyChanged("Source");
            }
        }

        /// <summary>
        /// Tracks and notifies with no range check. long? comparison treats null and 0 as
        /// different, so setting Id from null to 0 marks the object changed.
        /// </summary>
        public long? Id
        {
            get { return _id; }
            set
            {
                _isChanged |= _id != value;
                _id = value;
                RaisePropertyChanged("Id");
            }
        }

        /// <summary>
        /// 正常属性;酒店代码
        /// </summary>
        public string HotelCode
        {
            get { return _hotel_code; }
            set
            {
                // The cap counts UTF-16 code units (String.Length). A 32-character code is stored,
                // but a 33-character one throws before the field or _isChanged is touched. Null
                // and empty strings always pass.
                if (value != null && value.Length > 32)
                {
                    // This ArgumentOutOfRangeException overload takes (paramName, actualValue,
                    // message), so the "Invalid value for …" text lands in ParamName and the
                    // rejected string itself becomes Message; every capped setter below builds it
                    // the same way.
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }
                // The comparison must run before the assignment so it sees the old value. String
                // != compares by content, so re-assigning an equal string leaves the flag alone,
                // yet RaisePropertyChanged fires on every set, whether the value changed or not.
                _isChanged |= (_hotel_code != value); _hotel_code = value; RaisePropertyChanged("HotelCode");

            }
        }
        /// <summary>
        /// 正常属性;所属酒店代码
        /// </summary>
        public string CurrentCode
        {
            get { return _current_code; }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }
                _isChanged |= (_current_code != value); _current_code = value; RaisePropertyChanged("CurrentCode");
            }
        }
        /// <summary>
        /// 必需;主键，档案编号
        /// </summary>
        public string ArchivesNo
        {
            get { return _archives_no; }
            set
            {
                // The existing comment marks this as the primary key, but the setter enforces only
                // the 32-character cap. Null is accepted, and nothing here checks uniqueness or
                // blocks a later change.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for ArchivesNo", value, value.ToString());
                }
                _isChanged |= (_archives_no != value); _archives_no = value; RaisePropertyChanged("ArchivesNo");

            }
        }
        /// <summary>
        /// 正常属性;单位名称
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                // The display name gets a wider 128-character cap: 128 characters pass and 129
                // throw.
                if (value != null && value.Length > 128)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Name", value, value.ToString());
                }
                _isChanged |= (_name != value); _name = value; RaisePropertyChanged("Name");

            }
        }
        /// <summary>
        /// 拼音代码
        /// </summary>
        public string Spell
        {
            get { return _spell; }
            set
            {
                if (value != null && value.Length > 128)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Spell", value, value.ToString());
                }
                _isChanged |= (_spell != value); _spell = value; RaisePropertyChanged("Spell");

            }
        }

        public string Spells
        {
            get { return _spells; }
            set
            {
                // Shares Spell's 128-character cap and its exception text, but stores into a
                // separate field and raises its own Spells notification.
                if (value != null && value.Length > 128)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Spell", value, value.ToString());
                }
                _isChanged |= (_spells != value); _spells = value; RaisePropertyChanged("Spells");

            }
        }

        /// <summary>
        /// 正常属性;父档案编号
        /// </summary>
        public string ParentArchivesNo
        {
            get { return _parent_archives_no; }
            set
            {
                // Same 32-character cap as ArchivesNo. The setter does not check that the parent
                // exists or that it differs from this record's own number.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for ParentArchivesNo", value, value.ToString());
                }
                _isChanged |= (_parent_archives_no != value); _parent_archives_no = value; RaisePropertyChanged("ParentArchivesNo");

            }
        }
        /// <summary>
        /// 正常属性;预离时间
        /// </summary>
        public string CheckOutTime
        {
            get { return _check_out_time; }
            set
            {
                // Kept as text with a 16-character cap rather than as a DateTime, so no time
                // format is parsed or checked here; any string of up to 16 characters is accepted.
                if (value != null && value.Length > 16)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for CheckOutTime", value, value.ToString());
                }
                _isChanged |= (_check_out_time != value); _check_out_time = value; RaisePropertyChanged("CheckOutTime");

            }
        }
        /// <summary>
        /// 正常属性;联系人
        /// </summary>
        public string Linkman
        {
            get { return _link_man; }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Linkman", value, value.ToString());
                }
                _isChanged |= (_link_man != value); _link_man = value; RaisePropertyChanged("Linkman");

            }
        }
        /// <summary>
        /// 正常属性;手机号
        /// </summary>
        public string Mobile
        {
            get { return _mobile; }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Mobile", value, value.ToString());
                }
                _isChanged |= (_mobile != value); _mobile = value; RaisePropertyChanged("Mobile");

            }
        }
        /// <summary>
        /// 正常属性;电话
        /// </summary>
        public string Tel
        {
            get { return _tel; }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Tel", value, value.ToString());
                }
                _isChanged |= (_tel != value); _tel = value; RaisePropertyChanged("Tel");

            }
        }
        /// <summary>
        /// 正常属性;传真
        /// </summary>
        public string Fax
        {
            get { return _fax; }
            set
            {
                // Fax allows only 16 characters, half the 32 allowed for Mobile and Tel.
                if (value != null && value.Length > 16)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Fax", value, value.ToString());
                }
                _isChanged |= (_fax != value); _fax = value; RaisePropertyChanged("Fax");

            }
        }
        /// <summary>
        /// 正常属性;E-mail
        /// </summary>
        public string Email
        {
            get { return _email; }
            set
            {
                // Only the 64-character cap is enforced; no address format is checked.
                if (value != null && value.Length > 64)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Email", value, value.ToString());
                }
                _isChanged |= (_email != value); _email = value; RaisePropertyChanged("Email");

            }
        }
        /// <summary>
        /// 正常属性;房价类型
        /// </summary>
        public string StandardType
        {
            get { return _standard_type; }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for StandardType", value, value.ToString());
                }
                _isChanged |= (_standard_type != value); _standard_type = value; RaisePropertyChanged("StandardType");

            }
        }
        /// <summary>
        /// 正常属性;房价水平
        /// </summary>
        public string Standard
        {
            get { return _standard; }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Standard", value, value.ToString());
                }
                _isChanged |= (_standard != value); _standard = value; RaisePropertyChanged("Standard");

            }
        }
        /// <summary>
        /// 正常属性;地址
        /// </summary>
        public string Addr
        {
            get { return _addr; }
            set
            {
                // Addresses may be up to 256 characters, wider than every cap above.
                if (value != null && value.Length > 256)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Addr", value, value.ToString());
                }
                _isChanged |= (_addr != value); _addr = value; RaisePropertyChanged("Addr");

            }
        }
        /// <summary>
        /// 正常属性;挂帐限额
        /// </summary>
        public decimal? AttachAmount
        {
            get { return _attach_amount; }
            set
            {
                // Amounts are neither capped nor sign-checked, so any value, negative included, is
                // stored.
                _isChanged |= _attach_amount != value;
                _attach_amount = value;
                RaisePropertyChanged("AttachAmount");

            }
        }
        /// <summary>
        /// 正常属性;结余
        /// </summary>
        public decimal? Balance
        {
            get { return _balance; }
            set
            {
                // decimal equality compares numeric value, not scale. Setting Balance from 5.0m to
                // 5.00m leaves _isChanged untouched but still raises the notification.
                _isChanged |= _balance != value;
                _balance = value;
                RaisePropertyChanged("Balance");

            }
        }
        /// <summary>
        /// 正常属性;合同编号
        /// </summary>
        public string ContractNo
        {
            get { return _contract_no; }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for ContractNo", value, value.ToString());
                }
                _isChanged |= (_contract_no != value); _contract_no = value; RaisePropertyChanged("ContractNo");

            }
        }
        /// <summary>
        /// 正常属性;合同开始
        /// </summary>
        public DateTime? ContractBegin
        {
            get { return _contract_begin; }
            set
            {
                // Begin and end are set independently, and nothing here checks that ContractBegin
                // is on or before ContractEnd. DateTime equality compares ticks and ignores Kind,
                // so re-assigning the same ticks with a different Kind is not tracked as a change.
                _isChanged |= _contract_begin != value;
                _contract_begin = value;
                RaisePropertyChanged("ContractBegin");

            }
        }
        /// <summary>
        /// 正常属性;合同结束
        /// </summary>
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
        /// <summary>
        /// 正常属性;银行账号
        /// </summary>
        public string BankAccount
        {
            get { return _bank_account; }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for BankAccount", value, value.ToString());
                }
                _isChanged |= (_bank_account != value); _bank_account = value; RaisePropertyChanged("BankAccount");

            }
        }
        /// <summary>
        /// 正常属性;负责人
        /// </summary>
        public string UserId
        {
            get { return _user_id; }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for UserId", value, value.ToString());
                }
                _isChanged |= (_user_id != value); _user_id = value; RaisePropertyChanged("UserId");

            }
        }

        public string SaleMan
        {
            get { return _saleman; }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for SaleMan", value, value.ToString());
                }
                _isChanged |= (_saleman != value); _saleman = value; RaisePropertyChanged("SaleMan");

            }
        }
        /// <summary>
        /// 正常属性;客户代理级别
        /// </summary>
        public short? Secrecy
        {
            get { return _secrecy; }
            set
            {
                // Stored exactly as given; no allowed range is enforced on the short value.
                _isChanged |= _secrecy != value;
                _secrecy = value;
                RaisePropertyChanged("Secrecy");

            }
        }
        /// <summary>
        /// 正常属性;创建人
        /// </summary>
        public string Creater
        {
            get { return _creater; }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString());
                }
                _isChanged |= (_creater != value); _creater = value; RaisePropertyChanged("Creater");

            }
        }
        /// <summary>
        /// 正常属性;创建时间
        /// </summary>
        public DateTime? CreateTime
        {
            get { return _create_time; }
            set
            {
                // This class never fills the creation time itself; it holds whatever the caller
                // assigns.
                _isChanged |= _create_time != value;
                _create_time = value;
                RaisePropertyChanged("CreateTime");

            }
        }

        public string Remark
        {
            get { return _remark; }
            set
            {
                // Remarks may be up to 512 characters, the second widest cap after SignaturePhoto.
                if (value != null && value.Length > 512)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                }
                _isChanged |= (_remark != value); _remark = value; RaisePropertyChanged("Remark");

            }
        }
        /// <summary>
        /// 早餐份数
        /// </summary>
        public int? BreakfastNum
        {
            get { return _breakfast_num; }
            set
            {
                // There is no lower bound, so a negative breakfast count is accepted and tracked.
                _isChanged |= _breakfast_num != value;
                _breakfast_num = value;
                RaisePropertyChanged("BreakfastNum");

            }
        }
        /// <summary>
        /// 类型代码
        /// </summary>
        public string TypeCode
        {
            get { return _type_code; }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for TypeCode", value, value.ToString());
                }
                _isChanged |= (_type_code != value); _type_code = value; RaisePropertyChanged("TypeCode");

            }
        }

        public string HotelName
        {
            get { return _hotel_name; }
            set
            {
                // HotelName shares the 32-character cap of the code fields, so a 33-character name
                // throws.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for HotelName", value, value.ToString());
                }
                _isChanged |= (_hotel_name != value); _hotel_name = value; RaisePropertyChanged("HotelName");

            }
        }

        /// <summary>
        /// 0:未禁用; 1:自动禁用; 2:手动禁用
        /// </summary>
        public short? IsDisable
        {
            get { return _is_disable; }
            set
            {
                // The setter does not restrict the value to the codes documented above; any short,
                // or null, is stored and tracked.
                _isChanged |= _is_disable != value;
                _is_disable = value;
                RaisePropertyChanged("IsDisable");
            }
        }

        /// <summary>
        /// 签字路径
        /// </summary>
        public string SignaturePhoto
        {
            get { return _signature_photo; }
            set
            {
                // 1024 characters is the largest cap in the class. Null is allowed and replaces
                // the initial empty string, and that null-versus-empty difference counts as a
                // change.
                if (value != null && value.Length > 1024)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for SignaturePhoto", value, value.ToString());
                }
                _isChanged |= (_signature_photo != value);
                _signature_photo = value;
                RaisePropertyChanged("SignaturePhoto");
            }
        }

        /// <summary>
        /// 客户档案页面下拉框所属餐厅
        /// </summary>
        public string SiteCode
        {
            get
            {
                return _site_code;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for SiteCode", value, value.ToString());
                }
                _isChanged |= (_site_code != value); _site_code = value; RaisePropertyChanged("SiteCode");
            }
        }

        /// <summary>
        /// 当前餐厅的名称
        /// </summary>
        public string SiteName
        {
            get { return _site_name; }
            set
            {
                // Unlike SiteCode, there is no length cap, so any string is stored, tracked and
                // notified.
                _isChanged |= (_site_name != value); _site_name = value; RaisePropertyChanged("SiteName");
            }
        }
        /// <summary>
        /// 客户档案页面下拉框所属类别
        /// </summary>
        public short? BusinessSource
        {
            get { return _business_source; }
            // Any short value, or null, is accepted; no range is checked here.
            set
            {
                _isChanged |= _business_source != value;
                _business_source = value;
                RaisePropertyChanged("BusinessSource");
            }
        }

        /// <summary>
        /// Read-only views of the flags. These getters raise no notification when the underlying
        /// flags flip, so bound views are not told of the change.
        /// </summary>
        public bool IsChanged { get { return _isChanged; } }
        public bool IsDeleted { get { return _isDeleted; } }


        /// <summary>
        /// 只用用来传递外部查询条件
        /// </summary>
        public string CustomizedQuery { get; set; }


        /// <summary>
        /// 只用用来传递外部查询条件
        /// </summary>
        public string UseCustomizedQuery { get; set; }


        /// <summary>
        /// Sets the delete flag and also forces _isChanged, so a deleted record reports as changed
        /// even if no property was edited. No PropertyChanged is raised, nothing in this class
        /// undoes the mark, and property setters keep working on a deleted instance.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }
    }


}

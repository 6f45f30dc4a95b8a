// 补写：首次提交缺少此类（MELREVIO.Server.Models.User.MemberHealth，会员健康档案：会员及其健康记录），
// 按调用方（022 IUMemberService、041 UserConnect、049 MemberHealthManage 与 EditMemberHealth）用到的成员写出。
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.User
{
    /// <summary>
    /// 会员健康档案. Each illness has a state (1 = has it) and a remark; HealthState/HealthRemark are the
    /// readable summaries UserConnect builds from them. CreateTime*/Birth* and SearchText are search
    /// conditions. Setters record changes in _isChanged.
    /// </summary>
    [Serializable]
    public class MemberHealth : BaseViewModel
    {
        /// <summary>
        /// Dirty flag for the whole record. The constructor does not assign it, so it starts at
        /// bool's default of false; any setter that receives a value different from the stored one
        /// sets it to true. No member of this class clears it, so once true it stays true for the
        /// object's life.
        /// </summary>
        private bool _isChanged;
        /// <summary>
        /// All fields are reference or nullable types, so null means "not set" for every column,
        /// and a null illness state stays distinct from 0.
        /// </summary>
        private string _hotel_code;
        private string _card_no;
        private string _member_name;
        private string _cert_no;
        private short? _sex;
        private string _member_type;
        private string _member_type_code;
        private string _password;
        private DateTime? _invalid_time;
        private string _saler_id;
        private string _saler_name;
        private string _creter;
        private string _hobby;
        private string _order_state;
        /// <summary>
        /// Illness fields come in pairs, an int? state and a string remark, one pair per illness
        /// plus Other; each half is compared on its own, so changing only the remark still marks
        /// the record changed.
        /// </summary>
        private int? _large_operation_state;
        private string _large_operation_remark;
        private int? _guomin_state;
        private string _guomin_remark;
        private int? _hyper_xueya_state;
        private string _hyper_xueya_remark;
        private int? _hyper_xuetang_state;
        private string _hyper_xuetang_remark;
        private int? _hyper_xuezhi_state;
        private string _hyper_xuezhi_remark;
        private int? _guanxin_state;
        private string _guanxin_remark;
        private int? _heart_disease_state;
        private string _heart_disease_remark;
        private int? _chronic_bronchitis_state;
        private string _chronic_bronchitis_remark;
        private int? _dementia_state;
        private string _dementia_remark;
        private int? _diabetes_state;
        private string _diabetes_remark;
        private int? _naogeng_state;
        private string _naogeng_remark;
        private int? _other_state;
        private string _other_remark;
        /// <summary>
        /// The fields from here through _birth_compare hold query conditions, yet their setters
        /// update _isChanged exactly like the record fields, so filling in a search form also marks
        /// the object changed.
        /// </summary>
        private DateTime? _create_time_start;
        private DateTime? _create_time_end;
        private DateTime? _birthday_start;
        private DateTime? _birithday_end;
        private string _search_text;
        private int? _birth_query1;
        private int? _birth_query2;
        private int? _birth_compare;
        /// <summary>
        /// Nothing in this class recomputes these two fields from the illness pairs, so setting
        /// GuominState, for example, leaves HealthState as it was.
        /// </summary>
        private string _health_state;
        private string _health_remark;

        /// <summary>
        /// Resets every field to null, which matches the default values; the fields are assigned
        /// directly rather than through the setters, so construction neither raises notifications
        /// nor sets _isChanged.
        /// </summary>
        public MemberHealth()
        {
            _hotel_code = null;
            _card_no = null;
            _member_name = null;
            _cert_no = null;
            _sex = null;
            _member_type = null;
            _member_type_code = null;
            _password = null;
            _invalid_time = null;
            _saler_id = null;
            _saler_name = null;
            _creter = null;
            _hobby = null;
            _order_state = null;
            _large_operation_state = null;
            _large_operation_remark = null;
            _guomin_state = null;
            _guomin_remark = null;
            _hyper_xueya_state = null;
            _hyper_xueya_remark = null;
            _hyper_xuetang_state = null;
            _hyper_xuetang_remark = null;
            _hyper_xuezhi_state = null;
            _hyper_xuezhi_remark = null;
            _guanxin_state = null;
            _guanxin_remark = null;
            _heart_disease_state = null;
            _heart_disease_remark = null;
            _chronic_bronchitis_state = null;
            _chronic_bronchitis_remark = null;
            _dementia_state = null;
            _dementia_remark = null;
            _diabetes_state = null;
            _diabetes_remark = null;
            _naogeng_state = null;
            _naogeng_remark = null;
            _other_state = null;
            _other_remark = null;
            _create_time_start = null;
            _create_time_end = null;
            _birthday_start = null;
            _birithday_end = null;
            _search_text = null;
            _birth_query1 = null;
            _birth_query2 = null;
            _birth_compare = null;
            _health_state = null;
            _health_remark = null;
        }

        /// <summary>
        /// HotelCode is stored without trimming or validation; an empty string and null are
        /// different values, so changing null to "" sets the flag.
        /// </summary>
        public string HotelCode
        {
            get { return _hotel_code; }
            set
            {
                // The comparison runs before the store. String != compares content, so replacing
                // "A" with "A" leaves the flag as it was, while null to "A" or "A" to null sets
                // it. The |= keeps an earlier true, and the notification below is raised even when
                // nothing changed.
                _isChanged |= _hotel_code != value;
                // The store must come after the comparison; swapping these two lines would compare
                // the new value with itself and never set the flag.
                _hotel_code = value;
                // The notification name is a string literal; it must equal the property name or
                // bound views miss the update.
                RaisePropertyChanged("HotelCode");
            }
        }

        public string CardNo
        {
            get { return _card_no; }
            set
            {
                _isChanged |= _card_no != value;
                _card_no = value;
                RaisePropertyChanged("CardNo");
            }
        }

        public string MemberName
        {
            get { return _member_name; }
            set
            {
                _isChanged |= _member_name != value;
                _member_name = value;
                RaisePropertyChanged("MemberName");
            }
        }

        public string CertNo
        {
            get { return _cert_no; }
            set
            {
                _isChanged |= _cert_no != value;
                _cert_no = value;
                RaisePropertyChanged("CertNo");
            }
        }

        /// <summary>
        /// Sex is short?, and this class defines no mapping between its numbers and their meanings.
        /// </summary>
        public short? Sex
        {
            get { return _sex; }
            set
            {
                // For short? the lifted != treats two nulls as equal and null against any number
                // as unequal: null to 1 sets the flag, 1 to 1 does not.
                _isChanged |= _sex != value;
                _sex = value;
                RaisePropertyChanged("Sex");
            }
        }

        /// <summary>
        /// MemberType and MemberTypeCode have separate fields and setters; setting one does not
        /// update the other, so a caller that changes the type sets both.
        /// </summary>
        public string MemberType
        {
            get { return _member_type; }
            set
            {
                _isChanged |= _member_type != value;
                _member_type = value;
                RaisePropertyChanged("MemberType");
            }
        }

        public string MemberTypeCode
        {
            get { return _member_type_code; }
            set
            {
                _isChanged |= _member_type_code != value;
                _member_type_code = value;
                RaisePropertyChanged("MemberTypeCode");
            }
        }

        public string Password
        {
            get { return _password; }
            set
            {
                // The old and new passwords are compared only for difference; the setter neither
                // validates nor alters the value before storing it.
                _isChanged |= _password != value;
                _password = value;
                RaisePropertyChanged("Password");
            }
        }

        public DateTime? InvalidTime
        {
            get { return _invalid_time; }
            set
            {
                // DateTime? comparison uses the full value including time of day, so setting
                // InvalidTime to the same date with a different time sets the flag.
                _isChanged |= _invalid_time != value;
                _invalid_time = value;
                RaisePropertyChanged("InvalidTime");
            }
        }

        /// <summary>
        /// SalerId and SalerName are likewise set independently, and nothing here ties the name to
        /// the id.
        /// </summary>
        public string SalerId
        {
            get { return _saler_id; }
            set
            {
                _isChanged |= _saler_id != value;
                _saler_id = value;
                RaisePropertyChanged("SalerId");
            }
        }

        public string SalerName
        {
            get { return _saler_name; }
            set
            {
                _isChanged |= _saler_name != value;
                _saler_name = value;
                RaisePropertyChanged("SalerName");
            }
        }

        public string Creter
        {
            get { return _creter; }
            set
            {
                _isChanged |= _creter != value;
                _creter = value;
                RaisePropertyChanged("Creter");
            }
        }

        public string Hobby
        {
            get { return _hobby; }
            set
            {
                _isChanged |= _hobby != value;
                _hobby = value;
                RaisePropertyChanged("Hobby");
            }
        }

        /// <summary>
        /// OrderState is held as text rather than a number, so its changes are detected by string
        /// content.
        /// </summary>
        public string OrderState
        {
            get { return _order_state; }
            set
            {
                _isChanged |= _order_state != value;
                _order_state = value;
                RaisePropertyChanged("OrderState");
            }
        }

        public int? LargeOperationState
        {
            get { return _large_operation_state; }
            set
            {
                // The state is an int? with no range check here; a value other than 1, 0 or null
                // is stored and compared the same way.
                _isChanged |= _large_operation_state != value;
                _large_operation_state = value;
                RaisePropertyChanged("LargeOperationState");
            }
        }

        public string LargeOperationRemark
        {
            get { return _large_operation_remark; }
            set
            {
                // The remark setters follow the same compare, store, notify order as the state
                // setters, so editing both halves of a pair raises two separate notifications.
                _isChanged |= _large_operation_remark != value;
                _large_operation_remark = value;
                RaisePropertyChanged("LargeOperationRemark");
            }
        }

        public int? GuominState
        {
            get { return _guomin_state; }
            set
            {
                _isChanged |= _guomin_state != value;
                _guomin_state = value;
                RaisePropertyChanged("GuominState");
            }
        }

        public string GuominRemark
        {
            get { return _guomin_remark; }
            set
            {
                _isChanged |= _guomin_remark != value;
                _guomin_remark = value;
                RaisePropertyChanged("GuominRemark");
            }
        }

        public int? HyperXueyaState
        {
            get { return _hyper_xueya_state; }
            set
            {
                _isChanged |= _hyper_xueya_state != value;
                _hyper_xueya_state = value;
                RaisePropertyChanged("HyperXueyaState");
            }
        }

        public string HyperXueyaRemark
        {
            get { return _hyper_xueya_remark; }
            set
            {
                _isChanged |= _hyper_xueya_remark != value;
                _hyper_xueya_remark = value;
                RaisePropertyChanged("HyperXueyaRemark");
            }
        }

        public int? HyperXuetangState
        {
            get { return _hyper_xuetang_state; }
            set
            {
                _isChanged |= _hyper_xuetang_state != value;
                _hyper_xuetang_state = value;
                RaisePropertyChanged("HyperXuetangState");
            }
        }

        public string HyperXuetangRemark
        {
            get { return _hyper_xuetang_remark; }
            set
            {
                _isChanged |= _hyper_xuetang_remark != value;
                _hyper_xuetang_remark = value;
                RaisePropertyChanged("HyperXuetangRemark");
            }
        }

        public int? HyperXuezhiState
        {
            get { return _hyper_xuezhi_state; }
            set
            {
                _isChanged |= _hyper_xuezhi_state != value;
                _hyper_xuezhi_state = value;
                RaisePropertyChanged("HyperXuezhiState");
            }
        }

        public string HyperXuezhiRemark
        {
            get { return _hyper_xuezhi_remark; }
            set
            {
                _isChanged |= _hyper_xuezhi_remark != value;
                _hyper_xuezhi_remark = value;
                RaisePropertyChanged("HyperXuezhiRemark");
            }
        }

        public int? GuanxinState
        {
            get { return _guanxin_state; }
            set
            {
                _isChanged |= _guanxin_state != value;
                _guanxin_state = value;
                RaisePropertyChanged("GuanxinState");
            }
        }

        public string GuanxinRemark
        {
            get { return _guanxin_remark; }
            set
            {
                _isChanged |= _guanxin_remark != value;
                _guanxin_remark = value;
                RaisePropertyChanged("GuanxinRemark");
            }
        }

        public int? HeartDiseaseState
        {
            get { return _heart_disease_state; }
            set
            {
                _isChanged |= _heart_disease_state != value;
                _heart_disease_state = value;
                RaisePropertyChanged("HeartDiseaseState");
            }
        }

        public string HeartDiseaseRemark
        {
            get { return _heart_disease_remark; }
            set
            {
                _isChanged |= _heart_disease_remark != value;
                _heart_disease_remark = value;
                RaisePropertyChanged("HeartDiseaseRemark");
            }
        }

        public int? ChronicBronchitisState
        {
            get { return _chronic_bronchitis_state; }
            set
            {
                _isChanged |= _chronic_bronchitis_state != value;
                _chronic_bronchitis_state = value;
                RaisePropertyChanged("ChronicBronchitisState");
            }
        }

        public string ChronicBronchitisRemark
        {
            get { return _chronic_bronchitis_remark; }
            set
            {
                _isChanged |= _chronic_bronchitis_remark != value;
                _chronic_bronchitis_remark = value;
                RaisePropertyChanged("ChronicBronchitisRemark");
            }
        }

        public int? DementiaState
        {
            get { return _dementia_state; }
            set
            {
                _isChanged |= _dementia_state != value;
                _dementia_state = value;
                RaisePropertyChanged("DementiaState");
            }
        }

        public string DementiaRemark
        {
            get { return _dementia_remark; }
            set
            {
                _isChanged |= _dementia_remark != value;
                _dementia_remark = value;
                RaisePropertyChanged("DementiaRemark");
            }
        }

        public int? DiabetesState
        {
            get { return _diabetes_state; }
            set
            {
                _isChanged |= _diabetes_state != value;
                _diabetes_state = value;
                RaisePropertyChanged("DiabetesState");
            }
        }

        public string DiabetesRemark
        {
            get { return _diabetes_remark; }
            set
            {
                _isChanged |= _diabetes_remark != value;
                _diabetes_remark = value;
                RaisePropertyChanged("DiabetesRemark");
            }
        }

        public int? NaogengState
        {
            get { return _naogeng_state; }
            set
            {
                _isChanged |= _naogeng_state != value;
                _naogeng_state = value;
                RaisePropertyChanged("NaogengState");
            }
        }

        public string NaogengRemark
        {
            get { return _naogeng_remark; }
            set
            {
                _isChanged |= _naogeng_remark != value;
                _naogeng_remark = value;
                RaisePropertyChanged("NaogengRemark");
            }
        }

        /// <summary>
        /// The Other pair uses the same int? state and string remark as the named illnesses and
        /// counts toward IsChanged in the same way.
        /// </summary>
        public int? OtherState
        {
            get { return _other_state; }
            set
            {
                _isChanged |= _other_state != value;
                _other_state = value;
                RaisePropertyChanged("OtherState");
            }
        }

        public string OtherRemark
        {
            get { return _other_remark; }
            set
            {
                _isChanged |= _other_remark != value;
                _other_remark = value;
                RaisePropertyChanged("OtherRemark");
            }
        }

        /// <summary>
        /// CreateTimeStart and CreateTimeEnd are DateTime?, so each end can be null on its own.
        /// </summary>
        public DateTime? CreateTimeStart
        {
            get { return _create_time_start; }
            set
            {
                _isChanged |= _create_time_start != value;
                _create_time_start = value;
                RaisePropertyChanged("CreateTimeStart");
            }
        }

        public DateTime? CreateTimeEnd
        {
            get { return _create_time_end; }
            set
            {
                _isChanged |= _create_time_end != value;
                _create_time_end = value;
                RaisePropertyChanged("CreateTimeEnd");
            }
        }

        /// <summary>
        /// Range bounds are stored independently; this class does not compare BirthdayStart with
        /// BirithdayEnd, or CreateTimeStart with CreateTimeEnd.
        /// </summary>
        public DateTime? BirthdayStart
        {
            get { return _birthday_start; }
            set
            {
                _isChanged |= _birthday_start != value;
                _birthday_start = value;
                RaisePropertyChanged("BirthdayStart");
            }
        }

        /// <summary>
        /// The property name and its notification literal must stay identical; renaming one alone
        /// breaks bound updates for this end-of-range condition.
        /// </summary>
        public DateTime? BirithdayEnd
        {
            get { return _birithday_end; }
            set
            {
                _isChanged |= _birithday_end != value;
                _birithday_end = value;
                RaisePropertyChanged("BirithdayEnd");
            }
        }

        public string SearchText
        {
            get { return _search_text; }
            set
            {
                // String != is ordinal and case-sensitive, so a difference only in letter case or
                // whitespace counts as a change: "ab" to "AB" sets the flag.
                _isChanged |= _search_text != value;
                _search_text = value;
                RaisePropertyChanged("SearchText");
            }
        }

        /// <summary>
        /// BirthQuery1 and BirthQuery2 accept any int? and are stored independently, with no order
        /// or combination enforced between them.
        /// </summary>
        public int? BirthQuery1
        {
            get { return _birth_query1; }
            set
            {
                _isChanged |= _birth_query1 != value;
                _birth_query1 = value;
                RaisePropertyChanged("BirthQuery1");
            }
        }

        public int? BirthQuery2
        {
            get { return _birth_query2; }
            set
            {
                _isChanged |= _birth_query2 != value;
                _birth_query2 = value;
                RaisePropertyChanged("BirthQuery2");
            }
        }

        public int? BirthCompare
        {
            get { return _birth_compare; }
            set
            {
                // BirthCompare is stored as any int?; this class defines no set of allowed values
                // for it.
                _isChanged |= _birth_compare != value;
                _birth_compare = value;
                RaisePropertyChanged("BirthCompare");
            }
        }

        public string HealthState
        {
            get { return _health_state; }
            set
            {
                // HealthState is compared like any other string field, so writing a rebuilt
                // summary back marks the record changed whenever the text differs.
                _isChanged |= _health_state != value;
                _health_state = value;
                RaisePropertyChanged("HealthState");
            }
        }

        public string HealthRemark
        {
            get { return _health_remark; }
            set
            {
                // The last setter follows the same pattern; any property added to this class needs
                // its own |= line before the store, or edits to it will not show in IsChanged.
                _isChanged |= _health_remark != value;
                _health_remark = value;
                RaisePropertyChanged("HealthRemark");
            }
        }

        /// <summary>
        /// A read-only view of _isChanged with no setter; because no member resets the flag, a
        /// check made after a save still reports true if anything changed before it.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
        }
    }
}

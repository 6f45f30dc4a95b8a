// 补写：首次提交缺少此类（MELREVIO.Server.Models.Hotel.THSettlement，结算方式/营业项目，表 settlement），按调用方（022 IHSettlementService、
// 041/021 HotelConnect.SearchHSettlement、001 付款方式维护、003、007、051、052、053）用到的成员写出；
// 类型照映射同一张表的 ALMERO.SvcModel.User.SettlementModel（035）。
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Hotel
{
    /// <summary>
    /// 结算方式/营业项目. Code/Name identify the item, ParentCode the group it is filed under (callers
    /// query with quoted, comma-separated parent codes). Setters record changes in _isChanged.
    /// </summary>
    [Serializable]
    public class THSettlement : BaseViewModel
    {
        /// <summary>
        /// Each of the twelve property setters ORs its own comparison into this flag, and no member
        /// of this class clears it. Setting Code from "01" to "02" and back to "01" therefore still
        /// leaves IsChanged true.
        /// </summary>
        private bool _isChanged;
        private long? _id;
        private string _hotel_code;
        private string _code;
        private string _name;
        private string _type;
        private string _parent_code;
        /// <summary>
        /// These three flags are int?, while _isqt below is short?. A null here means the value was
        /// never set, which lifted comparisons keep apart from 0: when Isrefund is null, both
        /// Isrefund == 0 and Isrefund != 0 evaluate to false and true respectively only through the
        /// null rule, so a test for zero does not match an unset flag.
        /// </summary>
        private int? _isrefund;
        private int? _ischarge;
        private int? _isjf;
        private short? _isqt;
        private string _system_default;
        private string _payment_method;

        /// <summary>
        /// Writing the fields instead of the properties keeps IsChanged false and sends no
        /// notifications for a fresh instance.
        /// </summary>
        public THSettlement()
        {
            _id = null;
            _hotel_code = null;
            _code = null;
            _name = null;
            _type = null;
            _parent_code = null;
            _isrefund = null;
            _ischarge = null;
            _isjf = null;
            _isqt = null;
            _system_default = null;
            _payment_method = null;
        }

        public long? Id
        {
            get { return _id; }
            set
            {
                // For long?, the lifted != is false when both sides are null and true when only
                // one side is. Setting Id from null to 5 marks the record changed, and setting it
                // from null to null does not.
                _isChanged |= _id != value;
                _id = value;
                RaisePropertyChanged("Id");
            }
        }

        public string HotelCode
        {
            get { return _hotel_code; }
            set
            {
                _isChanged |= _hotel_code != value;
                _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }

        /// <summary>编码</summary>
        public string Code
        {
            get { return _code; }
            set
            {
                _isChanged |= _code != value;
                _code = value;
                RaisePropertyChanged("Code");
            }
        }

        /// <summary>名称</summary>
        public string Name
        {
            get { return _name; }
            set
            {
                _isChanged |= _name != value;
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        /// <summary>付款类型:挂账,非挂账</summary>
        public string Type
        {
            get { return _type; }
            set
            {
                _isChanged |= _type != value;
                _type = value;
                RaisePropertyChanged("Type");
            }
        }

        /// <summary>父编码</summary>
        public string ParentCode
        {
            get { return _parent_code; }
            set
            {
                _isChanged |= _parent_code != value;
                _parent_code = value;
                RaisePropertyChanged("ParentCode");
            }
        }

        /// <summary>是否可退</summary>
        public int? Isrefund
        {
            get { return _isrefund; }
            set
            {
                // On a new record, setting Isrefund to 0 counts as a change, because null != 0 is
                // true for nullable ints.
                _isChanged |= _isrefund != value;
                _isrefund = value;
                RaisePropertyChanged("Isrefund");
            }
        }

        /// <summary>是否挂账</summary>
        public int? Ischarge
        {
            get { return _ischarge; }
            set
            {
                _isChanged |= _ischarge != value;
                _ischarge = value;
                RaisePropertyChanged("Ischarge");
            }
        }

        /// <summary>是否积分</summary>
        public int? Isjf
        {
            get { return _isjf; }
            set
            {
                _isChanged |= _isjf != value;
                _isjf = value;
                RaisePropertyChanged("Isjf");
            }
        }

        /// <summary>前台可用 (SelectBusinessVm queries Isqt = 1)</summary>
        public short? Isqt
        {
            get { return _isqt; }
            set
            {
                // A constant such as 1 converts to short implicitly, but an int variable needs an
                // explicit cast before it can be assigned here.
                _isChanged |= _isqt != value;
                _isqt = value;
                RaisePropertyChanged("Isqt");
            }
        }

        /// <summary>默认结算方式</summary>
        public string System_default
        {
            get { return _system_default; }
            set
            {
                // The notification name keeps the underscore of the property name. If the property
                // is renamed, this string has to change with it, or listeners are told about a
                // name that no longer exists.
                _isChanged |= _system_default != value;
                _system_default = value;
                RaisePropertyChanged("System_default");
            }
        }

        /// <summary>付款方式编码</summary>
        public string PaymentMethod
        {
            get { return _payment_method; }
            set
            {
                _isChanged |= _payment_method != value;
                _payment_method = value;
                RaisePropertyChanged("PaymentMethod");
            }
        }

        /// <summary>
        /// True once any setter has stored a value different from the previous one. It covers every
        /// property, so it cannot tell which property changed.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
        }
    }
}

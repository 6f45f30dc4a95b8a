/*
 * Gathers what a point-exchange screen edits: a hotel name, an activity, an exchange rule, an
 * upgrade rule, the available member types with the chosen one, and a voucher's point cost and
 * cash value. Object-valued properties build empty instances on first read, so bound views never
 * see null. Plain values start as null. Every setter announces the change by name through
 * RaisePropertyChanged.
 */
using MELREVIO.Server.Models.Member;
using MELREVIO.Server.Models.Market;
using MELREVIO.Server.Models.User;
using Model;
using System.Collections.ObjectModel;

namespace Model.Member
{
    public class MemberPointExchangeModel : ModelsBase
    {
        /// <summary>
        /// Unlike the object properties below, HotelName has no lazy default and stays null until
        /// it is assigned.
        /// </summary>
        private string _HotelName;

        public string HotelName
        {
            get { return _HotelName; }
            set
            {
                _HotelName = value;
                RaisePropertyChanged("HotelName");
            }
        }
        private TMActivities _mTmActivities;
        public TMActivities TMActivities
        {
            get
            {
                // Lazy creation: the first read of an unassigned TMActivities returns a new, empty
                // instance. Later reads return that same object.
                if (_mTmActivities == null)
                {
                    _mTmActivities = new TMActivities();
                }
                return _mTmActivities;
            }
            set
            {
                _mTmActivities = value;
                RaisePropertyChanged("TMActivities");
            }
        }

        private TMPointExchangeRule _mTmPointExchangeRule;
        public TMPointExchangeRule TMPointExchangeRule
        {
            get
            {
                // An exchange rule read before assignment is an empty default object, not null.
                // Code that needs to tell "never loaded" from "loaded" cannot rely on a null check
                // here.
                if (_mTmPointExchangeRule == null)
                {
                    _mTmPointExchangeRule = new TMPointExchangeRule();
                }
                return _mTmPointExchangeRule;
            }
            set
            {
                _mTmPointExchangeRule = value;
                RaisePropertyChanged("TMPointExchangeRule");
            }
        }

        private TMAccrule _mTmAccrule;
        public TMAccrule TMAccrule
        {
            get
            {
                // Same lazy default as the other rule objects. Assigning null resets it, and the
                // next read creates a new empty TMAccrule.
                if (_mTmAccrule == null)
                {
                    _mTmAccrule = new TMAccrule();
                }
                return _mTmAccrule;
            }
            set
            {
                _mTmAccrule = value;
                RaisePropertyChanged("TMAccrule");
            }
        }

        /// <summary>
        /// 会员类型
        /// </summary>
        private ObservableCollection<TUMemberType> _tuMemberTypesList;
        public ObservableCollection<TUMemberType> TuMemberTypesList
        {
            get
            {
                // Replacing the list through the setter raises a property notification. Adding or
                // removing items only raises the collection's own change events.
                if (_tuMemberTypesList == null)
                {
                    _tuMemberTypesList = new ObservableCollection<TUMemberType>();
                }
                return _tuMemberTypesList;
            }
            set
            {
                _tuMemberTypesList = value;
                RaisePropertyChanged("TuMemberTypesList");
            }
        }
        /// <summary>
        /// 选择的会员类型
        /// </summary>
        private TUMemberType _selectTuMemberType;
        public TUMemberType SelectTuMemberType
        {
            get
            {
                // When nothing is selected, the lazy default is a new TUMemberType that is not an
                // item of TuMemberTypesList. Code comparing the selection against the list should
                // expect no match in that case.
                if (_selectTuMemberType == null)
                {
                    _selectTuMemberType = new TUMemberType();
                }
                return _selectTuMemberType;
            }
            set
            {
                _selectTuMemberType = value;
                RaisePropertyChanged("SelectTuMemberType");
            }
        }


        /// <summary>
        /// 代金券需要积分
        /// </summary>
        private int? _voucherNeedPoint;
        /// <summary>
        /// 代金券对应金额
        /// </summary>
        private decimal? _voucherMoney;

        /// <summary>
        /// Null means no point cost has been entered. No range check is made, so zero or negative
        /// values are stored as given.
        /// </summary>
        public int? VoucherNeedPoint
        {
            get
            {
                return _voucherNeedPoint;
            }
            set
            {
                _voucherNeedPoint = value;
                RaisePropertyChanged("VoucherNeedPoint");
            }
        }

        /// <summary>
        /// Nullable like VoucherNeedPoint. The two values are set independently, and nothing here
        /// keeps them consistent.
        /// </summary>
        public decimal? VoucherMoney
        {
            get
            {
                return _voucherMoney;
            }
            set
            {
                _voucherMoney = value;
                RaisePropertyChanged("VoucherMoney");
            }
        }

    }
}

/*
 * Holds the bindable state of the member and walk-in guest screen: the current member and guest,
 * member types, sex options, operators, unit accounts for charging, several log and detail
 * collections, and a row of flags that enable actions such as point operations, recharge,
 * report-loss, password change and cancellation. Every setter except SiteName's notifies by the
 * property's name. Getters differ in null handling: some create their value on first read, three
 * collections are created with the object, and the log collections and SexModel stay null until
 * assigned. All enable flags start false.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Member;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel.User;


namespace Model.UserModels
{
    /// <summary>
    /// 会员客户管理model
    /// </summary>
    public class MemberAndGuest : ModelsBase
    {

        /// <summary>
        /// 当前会员
        /// </summary>
        public MELREVIO.Server.Models.User.TUMember TuMember
        {
            // The fully qualified name selects the TUMember from MELREVIO.Server.Models.User
            // whatever the other imported namespaces hold; a missing member is created blank on
            // first read.
            get { return _tuMember ?? (_tuMember = new MELREVIO.Server.Models.User.TUMember()); }
            set
            {
                _tuMember = value;
                RaisePropertyChanged("TuMember");
            }
        }

        /// <summary>
        /// 当前散客
        /// </summary>
        public MELREVIO.Server.Models.User.TUGuest TuGuest
        {
            get { return _tuGuest ?? (_tuGuest = new MELREVIO.Server.Models.User.TUGuest()); }
            set
            {
                _tuGuest = value;
                RaisePropertyChanged("TuGuest");
            }
        }


        /// <summary>
        /// Backing fields for TuMember and TuGuest sit after the properties; both start null and
        /// are filled on first read.
        /// </summary>
        private MELREVIO.Server.Models.User.TUMember _tuMember;
        private MELREVIO.Server.Models.User.TUGuest _tuGuest;




        /// <summary>
        /// This flag and the other enable flags below start false, so each action stays off until
        /// code turns it on, unlike MediaryModel, where EditEnable starts true.
        /// </summary>
        private bool _AddOrMinusPointEnable;

        /// <summary>
        /// 积分操作(正常卡
        /// </summary>
        public bool AddOrMinusPointEnable
        {
            get { return _AddOrMinusPointEnable; }
            set
            {
                _AddOrMinusPointEnable = value;
                RaisePropertyChanged("AddOrMinusPointEnable");
            }
        }

        private bool _PointExchRoom;

        /// <summary>
        /// 积分兑房(正常卡
        /// </summary>
        public bool PointExchRoom
        {
            get { return _PointExchRoom; }
            set
            {
                _PointExchRoom = value;
                RaisePropertyChanged("PointExchRoom");
            }
        }

        private bool _ExchangeEnable;

        /// <summary>
        /// 积分兑换(正常卡
        /// </summary>
        public bool ExchangeEnable
        {
            get { return _ExchangeEnable; }
            set
            {
                _ExchangeEnable = value;
                RaisePropertyChanged("ExchangeEnable");
            }
        }

        private bool _MemberPromotionEnable;

        /// <summary>
        /// 会员升级(正常卡
        /// </summary>
        public bool MemberPromotionEnable
        {
            get { return _MemberPromotionEnable; }
            set
            {
                _MemberPromotionEnable = value;
                RaisePropertyChanged("MemberPromotionEnable");
            }
        }


        private bool _CardEnable;

        /// <summary>
        /// 修改会员卡(正常卡
        /// </summary>
        public bool CardEnable
        {
            get { return _CardEnable; }
            set
            {
                _CardEnable = value;
                RaisePropertyChanged("CardEnable");
            }
        }

        private bool _editEnable;

        /// <summary>
        /// 编辑
        /// </summary>
        public bool EditEnable
        {
            get { return _editEnable; }
            set
            {
                _editEnable = value;
                RaisePropertyChanged("EditEnable");
            }
        }

        private bool _rechargeEnable;

        /// <summary>
        /// 充值
        /// </summary>
        public bool RechargeEnable
        {
            get { return _rechargeEnable; }
            set
            {
                _rechargeEnable = value;
                RaisePropertyChanged("RechargeEnable");
            }
        }

        private bool _loseButtonenble;

        /// <summary>
        /// 挂失
        /// </summary>
        public bool LoseButtonEnBle
        {
            get { return _loseButtonenble; }
            set
            {
                _loseButtonenble = value;
                RaisePropertyChanged("LoseButtonEnBle");
            }
        }

        private bool _changPwdEnable;

        /// <summary>
        /// 修改密码
        /// </summary>
        public bool ChangPwdEnable
        {
            get { return _changPwdEnable; }
            set
            {
                _changPwdEnable = value;
                RaisePropertyChanged("ChangPwdEnable");
            }
        }

        private bool _removeEnable;

        /// <summary>
        /// 注销
        /// </summary>
        public bool RemoveEnable
        {
            get { return _removeEnable; }
            set
            {
                _removeEnable = value;
                RaisePropertyChanged("RemoveEnable");
            }
        }


        private ObservableCollection<TUMemberType> _memberTypeObc;

        /// <summary>
        /// 会员类型
        /// </summary>
        public ObservableCollection<TUMemberType> MemberTypeObc
        {
            // Lazily created empty, so a combo box bound to it gets an empty list rather than
            // null.
            get { return _memberTypeObc ?? (_memberTypeObc = new ObservableCollection<TUMemberType>()); }
            set
            {
                _memberTypeObc = value;
                RaisePropertyChanged("MemberTypeObc");
            }
        }


        private TUMemberType _tuMemberType;

        /// <summary>
        /// 当前选择会员类型
        /// </summary>
        public TUMemberType TuMemberType
        {
            // Reading creates a blank TUMemberType when none is selected, so a binding sees an
            // empty type rather than null.
            get { return _tuMemberType ?? (_tuMemberType = new TUMemberType()); }
            set
            {
                _tuMemberType = value;
                RaisePropertyChanged("TuMemberType");
            }
        }

        private List<SexModel> _sexList;

        /// <summary>
        /// 性别list
        /// </summary>
        public List<SexModel> SexList
        {
            // Lazily created as an empty list; as a List it raises no notification when items are
            // added, only when the whole list is replaced.
            get { return _sexList ?? (_sexList = new List<SexModel>()); }
            set
            {
                _sexList = value;
                RaisePropertyChanged("SexList");
            }
        }

        private SexModel _sexModel;

        /// <summary>
        /// 性别model (用于客户端获取会员 性别
        /// </summary>
        public SexModel SexModel
        {
            // Not created on read; null until assigned.
            get { return _sexModel; }
            set
            {
                _sexModel = value;
                RaisePropertyChanged("SexModel");
            }
        }

        private string _saleMan;

        /// <summary>
        /// 业务员
        /// </summary>
        public string SaleMan
        {
            get { return _saleMan; }
            set
            {
                _saleMan = value;
                RaisePropertyChanged("SaleMan");
            }
        }

        private ObservableCollection<THUser> _thUserObc;

        /// <summary>
        /// 所有操作员(下拉列表)
        /// </summary>
        public ObservableCollection<THUser> ThUserObc
        {
            get
            {
                // Created empty on first read; replacing the collection notifies, filling it
                // raises only CollectionChanged.
                if (_thUserObc == null)
                {
                    _thUserObc = new ObservableCollection<THUser>();
                }
                return _thUserObc;
            }
            set
            {
                _thUserObc = value;
                RaisePropertyChanged("ThUserObc");
            }
        }


        private ObservableCollection<THUnitAccount> _thUnitAccountObc;

        /// <summary>
        /// 会员挂账账号list - 协议单位
        /// </summary>
        public ObservableCollection<THUnitAccount> ThUnitAccountObc
        {
            // Same ?? pattern: an empty collection is made and stored on the first read.
            get { return _thUnitAccountObc ?? (_thUnitAccountObc = new ObservableCollection<THUnitAccount>()); }
            set
            {
                _thUnitAccountObc = value;
                RaisePropertyChanged("ThUnitAccountObc");
            }
        }

        private ObservableCollection<TMPointLog> _tmPointLogObc;

        /// <summary>
        /// 会员积分日志
        /// </summary>
        public ObservableCollection<TMPointLog> TmPointLogObc
        {
            // This and the three log collections below have no lazy creation and return null until
            // assigned, so readers need a null check.
            get { return _tmPointLogObc; }
            set
            {
                _tmPointLogObc = value;
                RaisePropertyChanged("TmPointLogObc");
            }
        }

        private ObservableCollection<TMChangeCardLog> _tmChangeCardLogObc;

        /// <summary>
        /// 会员卡改变日志
        /// </summary>
        public ObservableCollection<TMChangeCardLog> TmChangeCardLogObc
        {
            get { return _tmChangeCardLogObc; }
            set
            {
                _tmChangeCardLogObc = value;
                RaisePropertyChanged("TmChangeCardLogObc");
            }
        }

        private ObservableCollection<TMPromotionLog> _tmPromotionLogObc;

        /// <summary>
        /// 会员升级
        /// </summary>
        public ObservableCollection<TMPromotionLog> TmPromotionLogObc
        {
            get { return _tmPromotionLogObc; }
            set
            {
                _tmPromotionLogObc = value;
                RaisePropertyChanged("TmPromotionLogObc");
            }
        }

        private ObservableCollection<TMPointExchangeLog> _tmPointExchangeLogObc;

        /// <summary>
        /// 会员积分兑换log
        /// </summary>
        public ObservableCollection<TMPointExchangeLog> TmPointExchangeLogObc
        {
            get { return _tmPointExchangeLogObc; }
            set
            {
                _tmPointExchangeLogObc = value;
                RaisePropertyChanged("TmPointExchangeLogObc");
            }
        }


        /// <summary>
        /// Created with the object; assigning null leaves it null, since the getter has no
        /// fallback.
        /// </summary>
        private ObservableCollection<TUMemberDetail> _CardConsumeDetailObc = new ObservableCollection<TUMemberDetail>();

        /// <summary>
        /// 会员卡消费明细
        /// </summary>
        public ObservableCollection<TUMemberDetail> CardConsumeDetailObc
        {
            get { return _CardConsumeDetailObc; }
            set { _CardConsumeDetailObc = value; RaisePropertyChanged("CardConsumeDetailObc"); }
        }

        /// <summary>
        /// Created with the object, like CardConsumeDetailObc, with the same null behaviour.
        /// </summary>
        private ObservableCollection<THEventPointExchRoomLog> _PointExchRoomDetailObc = new ObservableCollection<THEventPointExchRoomLog>();


        /// <summary>
        /// 会员积分兑房
        /// </summary>
        public ObservableCollection<THEventPointExchRoomLog> PointExchRoomDetailObc
        {
            get { return _PointExchRoomDetailObc; }
            set { _PointExchRoomDetailObc = value; RaisePropertyChanged("PointExchRoomDetailObc"); }
        }

        private string _hotelName;

        /// <summary>
        /// 酒店名称
        /// </summary>
        public string HotelName
        {
            get { return _hotelName; }
            set { _hotelName = value; RaisePropertyChanged("HotelName"); }
        }


        private THUser _thUser;

        /// <summary>
        /// 当前操作员
        /// </summary>
        public THUser ThUser
        {
            // Same lazy pattern written with an if block: a blank THUser is made on first read.
            get { if (_thUser == null) { _thUser = new THUser(); } return _thUser; }
            set { _thUser = value; RaisePropertyChanged("ThUser"); }
        }


        /// <summary>
        /// Auto-property without notification; a bound view won't see later changes unless it reads
        /// again.
        /// </summary>
        public string SiteName { get; set; }


        /// <summary>
        /// Shares its element type with CardConsumeDetailObc but is a separate collection; rows
        /// added to one do not appear in the other.
        /// </summary>
        private ObservableCollection<TUMemberDetail> _TuMemberDetailObc = new ObservableCollection<TUMemberDetail>();

        /// <summary>
        /// 会员充值明细
        /// </summary>
        public ObservableCollection<TUMemberDetail> TuMemberDetailObc
        {
            get { return _TuMemberDetailObc; }
            set
            {
                _TuMemberDetailObc = value;
                RaisePropertyChanged("TuMemberDetailObc");
            }
        }

    }


}

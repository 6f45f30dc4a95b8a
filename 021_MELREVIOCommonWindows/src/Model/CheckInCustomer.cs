/*
 * A bindable customer record for the front-desk check-in screen. Each public property reads its
 * private backing field, and its setter stores the new value and then calls the inherited
 * RaisePropertyChanged with that property's name. No other code runs on assignment. A plain string
 * value is shown as-is, and AttachAmount can be null. Fields with no public property are held here
 * but are not exposed or bound.
 */
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.CommonWindows.Model
{
    /// <summary>
    /// 前台入住界面用到的客户信息
    /// </summary>
    public class CheckInCustomer : BaseViewModel
    {
        /// <summary>
        /// Backing fields keep their own spellings, which differ from some property names; for
        /// example, CustomerType reads _custormerType. Match a property to its field by the getter,
        /// not by the name.
        /// </summary>
        string _custormerType;
        string _customerCode;
        string _custormerName;
        string _link_man;
        string _mobile;
        private string _mediType;
        private string _cardType;
        private string _custormerOther;
        //默认客户类型
        private string _memberType;
        //价格码
        private string _standardCode;
        //挂账额度
        private decimal? _attach_amount;
        //档案号
        private string _archives_no;
        //客户等级
        private string _level;
        //备注
        private string _remark;
        //所属单位
        private string _hotel_name;
        //定房早餐份数
        private int _breakfast_num;
        /// <summary>
        /// Backing field for ContractNo, which is the only property here without a summary comment.
        /// </summary>
        private string _contractNo;

        /// <summary>
        /// 档案号
        /// </summary>
        public string ArchivesNo
        {
            get { return _archives_no; }
            // The setter raises the notification on every assignment, even when the same value is
            // assigned again, because this code does no equality check first.
            set { _archives_no = value; RaisePropertyChanged("ArchivesNo"); }
        }

        /// <summary>
        /// 客户类型
        /// </summary>
        public string CustomerType
        {
            get { return _custormerType; }
            // The string passed to RaisePropertyChanged must match the property name exactly, or
            // bound views will not refresh. Renaming a property means editing this literal as
            // well.
            set { _custormerType = value; RaisePropertyChanged("CustomerType"); }
        }

        /// <summary>
        /// 会员类型
        /// </summary>
        public string MemberType
        {
            get { return _memberType; }
            set { _memberType = value; RaisePropertyChanged("MemberType"); }
        }

        /// <summary>
        /// 客户编号
        /// </summary>
        public string CustomerCode
        {
            get { return _customerCode; }
            set { _customerCode = value; RaisePropertyChanged("CustomerCode"); }
        }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustormerName
        {
            get { return _custormerName; }
            // The notification name keeps the property's own spelling, "CustormerName". Correcting
            // the spelling in only one of the two places would break binding.
            set { _custormerName = value; RaisePropertyChanged("CustormerName"); }
        }

        /// <summary>
        /// 客户联系人
        /// </summary>
        public string CustormerOther
        {
            get { return _custormerOther; }
            // CustormerOther and LinkMan are separate fields with separate notifications. Setting
            // one does not change or notify the other.
            set { _custormerOther = value; RaisePropertyChanged("CustormerOther"); }
        }


        /// <summary>
        /// 联系人
        /// </summary>
        public string LinkMan
        {
            get { return _link_man; }
            set { _link_man = value; RaisePropertyChanged("LinkMan"); }
        }

        /// <summary>
        /// 电话号码
        /// </summary>
        public string Mobile
        {
            get { return _mobile; }
            set { _mobile = value; RaisePropertyChanged("Mobile"); }
        }

        /// <summary>
        /// 证件类型
        /// </summary>
        public string CardType
        {
            get { return _cardType; }
            // CardType is backed by _cardType and raises "CardType". The summary comment describes
            // it as the certificate type.
            set { _cardType = value; RaisePropertyChanged("CardType"); }
        }

        /// <summary>
        /// 客户等级
        /// </summary>
        public string Level
        {
           get { return _level; }
            set { _level = value; RaisePropertyChanged("Level"); }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; RaisePropertyChanged("Remark"); }
        }

        /// <summary>
        /// 所属单位
        /// </summary>
        public string HotelName
        {
            get { return _hotel_name; }
            set { _hotel_name = value; RaisePropertyChanged("HotelName"); }
        }

        /// <summary>
        /// Contract number for the customer. It follows the same store-then-notify pattern as the
        /// other properties.
        /// </summary>
        public string ContractNo
        {
            get { return _contractNo; }
            set { _contractNo = value; RaisePropertyChanged("ContractNo"); }
        }

        /// <summary>
        /// 挂账额度
        /// </summary>
        public decimal? AttachAmount
        {
            // A nullable decimal, so null (no amount given) stays distinct from an explicit 0.
            // Consumers must handle both cases.
            get { return _attach_amount; }
            set { _attach_amount = value; RaisePropertyChanged("AttachAmount"); }
        }

       
    }
}

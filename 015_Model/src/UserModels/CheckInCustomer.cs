/*
 * Carries a customer's details on top of the ModelsBase base: codes and names, contact data, an
 * attach amount and sales staff. Most properties follow one pattern: the setter stores into a
 * private field and then calls the inherited RaisePropertyChanged with a hard-coded name.
 * Photo2Unit, ContractNo, UnitRemark, DiscountRates, CertType and CertNo are auto-properties
 * instead and raise no notification when changed. Setters never compare old and new values, so
 * each assignment notifies even when nothing changes. A new instance holds defaults only: null for
 * the strings, the byte array and the nullable amount, and 0 for BreakfastNum.
 */
using MELREVIO.Server.Models;
using System;


namespace Model.UserModels
{
    /// <summary>
    /// 辅助类
    /// </summary>
    public class CheckInCustomer : ModelsBase
    {
        /// <summary>
        /// 早餐数量
        /// </summary>
        private int _breakfast_num;
        /// <summary>
        /// A non-nullable int, so a new instance reads 0 breakfasts rather than unset. The setter
        /// accepts any int, negatives included.
        /// </summary>
        public int BreakfastNum
        {
            get
            {
                return _breakfast_num;
            }
            set
            {
                _breakfast_num = value;
                // The field is assigned before the notification call, so anything that reads
                // BreakfastNum during that call sees the new value.
                RaisePropertyChanged("BreakfastNum");
            }
        }
        
        /// <summary>
        /// 档案号
        /// </summary>
        private string _archives_no;
        public string ArchivesNo
        {
            get
            {
                return _archives_no;
            }
            set
            {
                _archives_no = value;
                RaisePropertyChanged("ArchivesNo");
            }
        }
        /// <summary>
        /// 客户general_unit类型
        /// </summary>
        private string _custormerType;
        /// <summary>
        /// The backing field is spelled _custormerType, but the notification string is
        /// "CustomerType", matching the property. Follow the property name when renaming.
        /// </summary>
        public string CustomerType
        {
            get
            {
                return _custormerType;
            }
            set
            {
                _custormerType = value;
                RaisePropertyChanged("CustomerType");
            }

        }
        /// <summary>
        /// 会员类型
        /// </summary>
        private string _memberType;
        /// <summary>
        /// Held as text separately from CustomerType, and no code here derives one from the other.
        /// </summary>
        public string MemberType
        {
            get
            {
                return _memberType;
            }
            set
            {
                _memberType = value;
                RaisePropertyChanged("MemberType");
            }

        }
        /// <summary>
        /// 客户code
        /// </summary>
        private string _customerCode;
        /// <summary>
        /// Has no link to CustormerOther, and each is set on its own.
        /// </summary>
        public string CustomerCode
        {
            get
            {
                return _customerCode;
            }
            set
            {
                _customerCode = value;
                RaisePropertyChanged("CustomerCode");
            }
        }
        /// <summary>
        /// 客户名字
        /// </summary>
        private string _custormerName;

        /// <summary>
        /// The property and its notification string are both spelled CustormerName, unlike
        /// CustomerType and CustomerCode above. Bindings must use this spelling.
        /// </summary>
        public string CustormerName
        {
            get
            {
                return _custormerName;
            }
            set
            {
                _custormerName = value;
                RaisePropertyChanged("CustormerName");
            }
        }

        /// <summary>
        /// 客户编号
        /// </summary>
        private string _custormerOther;
        /// <summary>
        /// The property and its notification string share the same CustormerOther spelling.
        /// </summary>
        public string CustormerOther
        {
            get
            {
                return _custormerOther ;
            }
            set
            {
                _custormerOther = value;
                RaisePropertyChanged("CustormerOther");
            }
        }
        /// <summary>
        /// 协议单位标准
        /// </summary>
        private string _standardCode;

        /// <summary>
        /// Holds a code only, and no code in this class looks up a name for it.
        /// </summary>
        public string StandardCode
        {
            get
            {
                return _standardCode;
            }
            set
            {
                _standardCode = value;
                RaisePropertyChanged("StandardCode");
            }
        }
        /// <summary>
        /// 挂账额度
        /// </summary>
        private decimal? _attach_amount;
        /// <summary>
        /// Nullable, so an unset amount stays null and is distinct from an assigned 0.
        /// </summary>
        public decimal? AttachAmount
        {
            get { return _attach_amount; }
            set
            {
                _attach_amount = value;
                RaisePropertyChanged("AttachAmount");
            }
        }
        /// <summary>
        /// 单位联系人
        /// </summary>
        private string _link_man;
        public string LinkMan
        {
            get
            {
                return _link_man;
            }
            set
            {
                _link_man = value;
                RaisePropertyChanged("LinkMan");
            }
        }
        /// <summary>
        /// 联系电话
        /// </summary>
        private string _mobile;
        /// <summary>
        /// Stored as entered, and the setter checks no format.
        /// </summary>
        public string Mobile
        {
            get
            {
                return _mobile;
            }
            set
            {
                _mobile = value;
                RaisePropertyChanged("Mobile");
            }
        }
        /// <summary>
        /// 媒体类型
        /// </summary>
        private string _mediType;
        public string MediType
        {
            get
            {
                return _mediType;
            }
            set
            {
                _mediType = value;
                RaisePropertyChanged("MediType");
            }
        }
        /// <summary>
        /// 证件类型
        /// </summary>
        private string _cardType;
        /// <summary>
        /// Separate from the CertType auto-property further down. Setting one does not change the
        /// other, and only this one raises a notification.
        /// </summary>
        public string CardType
        {
            get
            {
                return _cardType;
            }
            set
            {
                _cardType = value;
                RaisePropertyChanged("CardType");
            }
        }
        /// <summary>
        /// 客人级别
        /// </summary>
        private string _level;
        public string Level
        {
            get
            {
                return _level;
            }
            set
            {
                _level = value;
                RaisePropertyChanged("Level");
            }
        }
        /// <summary>
        /// 单位备注
        /// </summary>
        private string _remark;
        public string Remark
        {
            get
            {
                return _remark;
            }
            set
            {
                _remark = value;
                RaisePropertyChanged("Remark");
            }
        }
        /// <summary>
        /// 酒店名称
        /// </summary>
        private string _hotel_name;
        public string HotelName
        {
            get
            {
                return _hotel_name;
            }
            set
            {
                _hotel_name = value;
                RaisePropertyChanged("HotelName");
            }
        }
        /// <summary>
        /// 销售经理Id
        /// </summary>
        private string _SaleManId;
        
        /// <summary>
        /// Kept as a string, not a number, so any text passes through the setter unchanged.
        /// </summary>
        public string SaleManId
        {
            get
            {
                return _SaleManId;
            }
            set
            {
                _SaleManId = value;
                RaisePropertyChanged("SaleManId");
            }
        }

        /// <summary>
        /// 单位的图片信息(省公司使用)
        /// </summary>
        public byte[] Photo2Unit { get; set; }
        /// <summary>
        /// 合同编号(省公司使用)
        /// </summary>
        public string ContractNo { get; set; }
        /// <summary>
        /// 单位成员备注
        /// </summary>
        public string UnitRemark { get; set; }
        // 补写：首次提交缺少以下三项，按调用方（003 CheckInNewVM 会员卡读卡时以会员档案建客户）写出。
        /// <summary>
        /// 折扣率
        /// </summary>
        public decimal? DiscountRates { get; set; }
        /// <summary>
        /// 证件类型
        /// </summary>
        public string CertType { get; set; }
        /// <summary>
        /// 证件号
        /// </summary>
        public string CertNo { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        private string _type_code;
        /// <summary>
        /// Unlike the auto-properties just above it, TypeCode raises a notification on every set,
        /// even when the value does not change.
        /// </summary>
        public string TypeCode
        {
            get { return _type_code; }
            set
            {
                _type_code = value;
                RaisePropertyChanged("TypeCode");
            }
        }
    }
}

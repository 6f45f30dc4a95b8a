// 补写：首次提交缺少此类（MELREVIO.Server.Models.User.TuCustomerInfor，TuOrderByMultBatches 中的客户），
// 按调用方（022 IUOrderService 与 ICheckInService、041 UserConnect、003 CheckInNewVM、008 DestineBussinessViewModel、019 SelectLivingRoomOrTeam）用到的成员写出。
// 成员与类型即 SetKY 复制到 CheckInCustomer 的那些。
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.User
{
    /// <summary>
    /// The customer of a joined order: CustomerType 1 is a member, 2 and 3 an agreement unit or agent.
    /// </summary>
    [Serializable]
    public class TuCustomerInfor : BaseViewModel
    {
        /// <summary>
        /// The type code is held as text, so callers compare it against strings such as "1", not
        /// integers.
        /// </summary>
        private string _customer_type;
        private string _customer_code;
        private string _custormer_name;
        private string _custormer_other;
        private string _member_type;
        private string _archives_no;
        private string _link_man;
        private string _mobile;
        private string _standard_code;
        /// <summary>
        /// Null means no amount was given, which is kept apart from 0.
        /// </summary>
        private decimal? _attach_amount;
        private string _salesman_id;

        /// <summary>
        /// Sets every field to null, the same as their defaults, so a fresh instance has all
        /// members unset.
        /// </summary>
        public TuCustomerInfor()
        {
            _customer_type = null;
            _customer_code = null;
            _custormer_name = null;
            _custormer_other = null;
            _member_type = null;
            _archives_no = null;
            _link_man = null;
            _mobile = null;
            _standard_code = null;
            _attach_amount = null;
            _salesman_id = null;
        }

        public string CustomerType
        {
            get { return _customer_type; }
            set
            {
                // There is no change flag and no equality check, so every assignment, even of the
                // same value, stores it and raises a notification.
                _customer_type = value;
                RaisePropertyChanged("CustomerType");
            }
        }

        public string CustomerCode
        {
            get { return _customer_code; }
            set
            {
                _customer_code = value;
                RaisePropertyChanged("CustomerCode");
            }
        }

        public string CustormerName
        {
            get { return _custormer_name; }
            set
            {
                // The notification name is the property name exactly as declared, so bindings must
                // use that same name to be updated.
                _custormer_name = value;
                RaisePropertyChanged("CustormerName");
            }
        }

        public string CustormerOther
        {
            get { return _custormer_other; }
            set
            {
                _custormer_other = value;
                RaisePropertyChanged("CustormerOther");
            }
        }

        public string MemberType
        {
            get { return _member_type; }
            set
            {
                _member_type = value;
                RaisePropertyChanged("MemberType");
            }
        }

        public string ArchivesNo
        {
            get { return _archives_no; }
            set
            {
                _archives_no = value;
                RaisePropertyChanged("ArchivesNo");
            }
        }

        public string LinkMan
        {
            get { return _link_man; }
            set
            {
                _link_man = value;
                RaisePropertyChanged("LinkMan");
            }
        }

        public string Mobile
        {
            get { return _mobile; }
            set
            {
                _mobile = value;
                RaisePropertyChanged("Mobile");
            }
        }

        public string StandardCode
        {
            get { return _standard_code; }
            set
            {
                _standard_code = value;
                RaisePropertyChanged("StandardCode");
            }
        }

        public decimal? AttachAmount
        {
            get { return _attach_amount; }
            set
            {
                // No range check is made: negative amounts are stored as given, and assigning null
                // clears the amount.
                _attach_amount = value;
                RaisePropertyChanged("AttachAmount");
            }
        }

        public string SalesmanId
        {
            get { return _salesman_id; }
            set
            {
                _salesman_id = value;
                RaisePropertyChanged("SalesmanId");
            }
        }
    }
}

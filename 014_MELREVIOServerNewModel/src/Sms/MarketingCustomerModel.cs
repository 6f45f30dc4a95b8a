// 补写：首次提交缺少此类（MELREVIO.Server.NewModel.Sms.MarketingCustomerModel），按调用方（022 IUUserService.SendMassSmsServer、012 SmsConnect 与 MassSmsVm）用到的成员写出。
// 054 为自己的界面另有一个同名同成员的视图端类（SmsManagement.ViewModel.MarketingCustomerModel，基于 015 的 ModelsBase）。
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.NewModel.Sms
{
    /// <summary>
    /// 群发对象: a member, member type or unit (CustomerType) that a mass SMS goes to. ColorFlag marks
    /// the row in the list.
    /// </summary>
    [Serializable]
    public class MarketingCustomerModel : BaseViewModel
    {
        /// <summary>
        /// Every backing field here is nullable or a reference, and the setters store whatever they
        /// are given without checking or trimming it.
        /// </summary>
        private long? _id;
        private string _customer_type;
        private string _customer_code;
        private string _custormer_name;
        private string _custormer_other;
        private string _custormer_tel;
        private int? _color_flag;

        /// <summary>
        /// The constructor writes the fields directly, so it raises no change notice; a bound view
        /// sees the nulls only when it first reads them.
        /// </summary>
        public MarketingCustomerModel()
        {
            _id = null;
            _customer_type = null;
            _customer_code = null;
            _custormer_name = null;
            _custormer_other = null;
            _custormer_tel = null;
            _color_flag = null;
        }

        public long? Id
        {
            get { return _id; }
            set
            {
                // The value is stored before the notice is raised, so a handler that reads Id gets
                // the new value. The notice fires even when the value is unchanged.
                _id = value;
                RaisePropertyChanged("Id");
            }
        }

        public string CustomerType
        {
            get { return _customer_type; }
            set
            {
                // CustomerType is stored as plain text with no check against a list of allowed
                // kinds, so any string is accepted.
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

        /// <summary>
        /// The name passed to RaisePropertyChanged keeps the property's own spelling,
        /// CustormerName. A listener that filters on names must use that exact spelling.
        /// </summary>
        public string CustormerName
        {
            get { return _custormer_name; }
            set
            {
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

        public string CustormerTel
        {
            get { return _custormer_tel; }
            set
            {
                // The phone number is stored exactly as given; nothing here validates its format
                // or length.
                _custormer_tel = value;
                RaisePropertyChanged("CustormerTel");
            }
        }

        /// <summary>
        /// ColorFlag is nullable, so a row with no mark keeps null rather than 0.
        /// </summary>
        public int? ColorFlag
        {
            get { return _color_flag; }
            set
            {
                _color_flag = value;
                RaisePropertyChanged("ColorFlag");
            }
        }
    }
}

/*
 * Bindable display row for one member, holding an id, a type, a code, a name and a colour flag.
 * Each setter stores its value and raises a change notification through ModelsBase under the
 * property's own name, so renaming a property means updating its string as well.
 */
using System;
using Model;

namespace SmsManagement.ViewModel
{
    /// <summary>
    /// 会员显示model
    /// </summary>
    public class MarketingCustomerModel : ModelsBase
    {
        private long? _id;
        private string _custormerType;
        private string _customerCode;
        private string _custormerName;
        /// <summary>
        /// Nullable, so an unset flag stays null rather than 0.
        /// </summary>
        private int? _colorFlag;


        public long? Id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChanged("Id");
            }
        }

        public int? ColorFlag
        {
            get
            {
                return _colorFlag;
            }
            set
            {
                _colorFlag = value;
                RaisePropertyChanged("ColorFlag");
            }
        }

        public string CustomerType
        {
            get { return _custormerType; }
            set
            {
                _custormerType = value;
                RaisePropertyChanged("CustomerType");
            }
        }

        public String CustomerCode
        {
            get { return _customerCode; }
            set
            {
                _customerCode = value;
                RaisePropertyChanged("CustomerCode");
            }
        }

        public String CustormerName
        {
            get { return _custormerName; }
            set
            {
                _custormerName = value;
                // The raised name must stay spelled exactly as the property, "CustormerName", or
                // bound views stop refreshing.
                RaisePropertyChanged("CustormerName");
            }
        }


    }



}

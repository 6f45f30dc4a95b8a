/*
 * Pairs a standard code with its display name for binding; both are plain strings, set
 * independently, and each setter calls RaisePropertyChanged with its own property name.
 */
namespace Model.UserModels
{
    public class OrderInquiryStandardType : ModelsBase
    {
        private  string _standardCode;

        public  string StandardCode
        {
            get { return _standardCode; }
            set { _standardCode = value;
            RaisePropertyChanged("StandardCode");
            }
        }
        private  string _standardName;

        public  string StandardName
        {
            get { return _standardName; }
            set { _standardName = value;
            RaisePropertyChanged("StandardName");
            }
        }
    }
}

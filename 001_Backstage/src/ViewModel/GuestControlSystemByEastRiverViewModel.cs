/*
 * Stores an address and a PMS identifier for one guest-control integration. Both are bindable
 * strings, and both are set through their notifying properties in the constructor.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    /// <summary>
    /// 客控系统-东立
    /// </summary>
    public class GuestControlSystemByEastRiverViewModel : BaseViewModel
    {
        private string _url;
        private string _pmsid;
        /// <summary>
        /// The address argument is stored in url and pmsid in PmsId. Neither is checked for null or
        /// empty.
        /// </summary>
        public GuestControlSystemByEastRiverViewModel(string address, string pmsid)
        {
            url = address;
            PmsId = pmsid;
        }

        /// <summary>
        /// ip
        /// </summary>
        public string url
        {
            get { return _url; }
            set
            {
                _url = value;
                RaisePropertyChanged("url");
            }
        }

        /// <summary>
        /// PMSID
        /// </summary>
        public string PmsId
        {
            get { return _pmsid; }
            set
            {
                _pmsid = value;
                RaisePropertyChanged("PmsId");
            }
        }
    }
}

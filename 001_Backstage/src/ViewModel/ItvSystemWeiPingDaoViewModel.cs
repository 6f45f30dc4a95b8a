/*
 * Holds an address and group identifier for one ITV integration as bindable strings, set through
 * notifying properties in the constructor.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    /// <summary>
    ///ITV系统-微鹏岛参数
    /// </summary>
    public class ItvSystemWeiPingDaoViewModel : BaseViewModel
    {
        private string _url;
        private string _groupid;

        /// <summary>
        /// The hotelid argument is stored in Groupid, and address in url. Neither is checked for
        /// null or empty.
        /// </summary>
        public ItvSystemWeiPingDaoViewModel(string address, string hotelid)
        {
            url = address;
            Groupid = hotelid;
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
        /// groupid
        /// </summary>
        public string Groupid
        {
            get { return _groupid; }
            set
            {
                _groupid = value;
                RaisePropertyChanged("Groupid");
            }
        }
    }
}

/*
 * Holds an address, port, chain ID and group ID for one ITV integration as bindable strings. The
 * constructor routes every argument through its setter, which stores the value and raises a change
 * notification under the property's name.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    /// <summary>
    /// ITV系统-平杰参数
    /// </summary>
    public class ItvSystemByPingJieViewModel : BaseViewModel
    {
        private string _url;
        private string _port;
        /// <summary>
        /// Backing fields for ChainID and GroupID. Like the others, they are written only through
        /// the notifying properties.
        /// </summary>
        private string _chainid;
        private string _groupid;

        /// <summary>
        /// Each argument, the port included, is assigned to its property.
        /// </summary>
        public ItvSystemByPingJieViewModel(string address, string port, string chainid, string groupid)
        {
            // The address parameter is stored in url. All four parameters are strings, so a
            // misordered call still compiles.
            url = address;
            Port = port;
            ChainID = chainid;
            GroupID = groupid;
        }

        /// <summary>
        /// URL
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
        /// 端口
        /// </summary>
        public string Port
        {
            get { return _port; }
            set
            {
                _port = value;
                RaisePropertyChanged("Port");
            }
        }

        /// <summary>
        /// ChainID
        /// </summary>
        public string ChainID
        {
            get { return _chainid; }
            set
            {
                _chainid = value;
                // The raised name must stay ChainID, with an upper-case ID, to match the property
                // for bindings.
                RaisePropertyChanged("ChainID");
            }
        }

        /// <summary>
        /// GroupID
        /// </summary>
        public string GroupID
        {
            get { return _groupid; }
            set
            {
                _groupid = value;
                RaisePropertyChanged("GroupID");
            }
        }
    }
}

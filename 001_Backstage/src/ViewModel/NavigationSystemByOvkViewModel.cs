/*
 * Holds an address and a port, both as strings, in properties that store the value and then pass
 * their name to RaisePropertyChanged.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    public class NavigationSystemByOvkViewModel : BaseViewModel
    {
        private string _url;
        private string _port;

        /// <summary>
        /// The port is kept as text, so no numeric range is checked here. An empty or non-numeric
        /// value is stored as given.
        /// </summary>
        public NavigationSystemByOvkViewModel(string address, string port) {
            url = address;
            this.Port = port;
        }

        public string url
        {
            get
            {
                return _url;
            }

            set
            {
                _url = value;
                RaisePropertyChanged("url");
            }
        }
        public string Port
        {
            get
            {
                return _port;
            }

            set
            {
                _port = value;
                RaisePropertyChanged("Port");
            }
        }


    }
}

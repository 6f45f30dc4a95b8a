/*
 * Holds just an address and a ReadCardId. Each setter stores its value and then calls
 * RaisePropertyChanged with the property name.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    public class LockMobileByYinTaiWireViewModel : BaseViewModel
    {
        private string _url;
        private string _readCardId;

        /// <summary>
        /// Both arguments go through the setters, so constructing one makes two change calls. Null
        /// values are accepted.
        /// </summary>
        public LockMobileByYinTaiWireViewModel(string address, string readcardid)
        {
            this.url = address;
            this.ReadCardId = readcardid;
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

        public string ReadCardId
        {
            get
            {
                return _readCardId;
            }

            set
            {
                _readCardId = value;
                RaisePropertyChanged("ReadCardId");
            }
        }
    }
}

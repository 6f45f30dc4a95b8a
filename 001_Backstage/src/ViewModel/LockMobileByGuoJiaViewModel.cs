/*
 * Keeps five connection values as properties: an address, a version string, an account id, an
 * account password and a key. Each setter saves the value and then calls RaisePropertyChanged with
 * the exact property name.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    public class LockMobileByGuoJiaViewModel : BaseViewModel
    {
        private string _url;
        private string _version;
        private string _accountsId;
        private string _accountspwd;
        private string _key;

        /// <summary>
        /// Arguments map one to one onto url, VerSion, AccountsId, Accountspwd and Key. All are
        /// plain strings, so the version is not parsed or compared, and empty values are accepted.
        /// </summary>
        public LockMobileByGuoJiaViewModel(string address, string version, string accountid, string accountpwd, string key)
        {
            this.url = address;
            this.VerSion = version;
            this.AccountsId = accountid;
            this.Accountspwd = accountpwd;
            this.Key = key;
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

        public string VerSion
        {
            get
            {
                return _version;
            }

            set
            {
                _version = value;
                // The name string keeps the mixed-case VerSion spelling of the property. Changing
                // the casing in only one place would make the reported name miss the property.
                RaisePropertyChanged("VerSion");
            }
        }

        public string AccountsId
        {
            get
            {
                return _accountsId;
            }

            set
            {
                _accountsId = value;
                RaisePropertyChanged("AccountsId");
            }
        }

        public string Accountspwd
        {
            get
            {
                return _accountspwd;
            }

            set
            {
                _accountspwd = value;
                RaisePropertyChanged("Accountspwd");
            }
        }

        public string Key
        {
            get
            {
                return _key;
            }

            set
            {
                _key = value;
                RaisePropertyChanged("Key");
            }
        }
    }
}

/*
 * Stores an address as Url and a token key as TokenKey. The setters save the value and then call
 * RaisePropertyChanged with that name.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    public class LockMobileByYunYouViewModel : BaseViewModel
    {
        private string _url;

        private string _tokenkey;

        public LockMobileByYunYouViewModel(string url, string tokenkey)
        {
            this.Url = url;
            this.TokenKey = tokenkey;
        }

        public string Url
        {
            get
            {
                return _url;
            }

            set
            {
                _url = value;
                // Url here is capitalised, unlike the lowercase url of many sibling view models,
                // and the reported name follows this property.
                RaisePropertyChanged("Url");
            }
        }

        public string TokenKey
        {
            get
            {
                return _tokenkey;
            }

            set
            {
                _tokenkey = value;
                RaisePropertyChanged("TokenKey");
            }
        }
    }
}

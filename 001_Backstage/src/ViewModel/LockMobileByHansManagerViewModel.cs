/*
 * Holds an address plus BizAccountId, TokenKey and PartnerId as string properties. Every setter
 * writes its field and then passes the property name to RaisePropertyChanged, even when the value
 * is the same.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    /// 汉斯曼
    public class LockMobileByHansManagerViewModel : BaseViewModel
    {
        private string _url;

        private string _bizAccountId;

        private string _tokenKey;

        private string _partnerId;

        /// <summary>
        /// Each value is set through its setter, so four change calls are made before the object is
        /// returned. No argument is checked for null or empty.
        /// </summary>
        public LockMobileByHansManagerViewModel(string address, string bizAccountId, string tokenKey, string partnerId)
        {
            this.url = address;
            this.BizAccountId = bizAccountId;
            this.TokenKey = tokenKey;
            this.PartnerId = partnerId;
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
                // The name is the lowercase url, matching the property as declared.
                RaisePropertyChanged("url");
            }
        }

        public string BizAccountId
        {
            get
            {
                return _bizAccountId;
            }

            set
            {
                _bizAccountId = value;
                RaisePropertyChanged("BizAccountId");
            }
        }

        public string TokenKey
        {
            get
            {
                return _tokenKey;
            }

            set
            {
                _tokenKey = value;
                RaisePropertyChanged("TokenKey");
            }
        }

        public string PartnerId
        {
            get
            {
                return _partnerId;
            }

            set
            {
                _partnerId = value;
                RaisePropertyChanged("PartnerId");
            }
        }
    }
}

/*
 * Holds only an app id and an app secret, with no address. Each property stores its value and then
 * passes its own name to RaisePropertyChanged.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    public class LockMobileByDianTangViewModel : BaseViewModel
    {
        private string _appid;
        private string _app_secret;

        /// <summary>
        /// The appkey argument is stored as App_secret. Both setters run, so construction also
        /// makes two change calls.
        /// </summary>
        public LockMobileByDianTangViewModel(string appid, string appkey)
        {
            this.Appid = appid;
            this.App_secret = appkey;
        }

        public string Appid
        {
            get
            {
                return _appid;
            }

            set
            {
                _appid = value;
                RaisePropertyChanged("Appid");
            }
        }

        public string App_secret
        {
            get
            {
                return _app_secret;
            }

            set
            {
                _app_secret = value;
                RaisePropertyChanged("App_secret");
            }
        }
    }
}

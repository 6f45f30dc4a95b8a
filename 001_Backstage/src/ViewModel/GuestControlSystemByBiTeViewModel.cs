/*
 * Keeps the URL, application key and application number for one guest-control integration as
 * bindable strings. The constructor assigns them through the properties, so each raises its change
 * notification.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    /// <summary>
    /// 客控系统-碧特
    /// </summary>
    public class GuestControlSystemByBiTeViewModel: BaseViewModel
    {
        private string _url;
        private string _appkey;
        private string _appno;
        /// <summary>
        /// Parameter order is Url, appkey, appno. All three are stored as given, with no check for
        /// null or empty.
        /// </summary>
        public GuestControlSystemByBiTeViewModel(string Url, string appkey,string appno)
        {
            url = Url;
            AppKey = appkey;
            AppNo = appno;
        }

        /// <summary>
        /// URL
        /// </summary>
        public string url
        {
            get { return _url; }
            set { _url = value; RaisePropertyChanged("url"); }
        }

        /// <summary>
        /// AppKey
        /// </summary>
        public string AppKey
        {
            get { return _appkey; }
            set { _appkey = value; RaisePropertyChanged("AppKey"); }
        }

        /// <summary>
        /// AppNo
        /// </summary>
        public string AppNo
        {
            get { return _appno; }
            set { _appno = value; RaisePropertyChanged("AppNo"); }
        }

    }
}

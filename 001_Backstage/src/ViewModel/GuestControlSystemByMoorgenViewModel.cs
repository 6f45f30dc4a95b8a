/*
 * Holds a single bindable URL for one guest-control integration. The constructor sets it through
 * the notifying property.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    /// <summary>
    /// 客控系统-莫根数据库连接参数
    /// </summary>
    public class GuestControlSystemByMoorgenViewModel:BaseViewModel
    {
        private string _url;
        public GuestControlSystemByMoorgenViewModel(string Url)
        {
            url = Url;

        }
        /// <summary>
        /// URL
        /// </summary>
        public string url
        {
            get { return _url; }
            // Stores any string, including null or empty, then notifies under the lower-case name
            // url.
            set { _url = value; RaisePropertyChanged("url"); }
        }
    }
}

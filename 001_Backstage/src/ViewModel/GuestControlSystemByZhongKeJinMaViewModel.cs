/*
 * Holds a single bindable URL for one guest-control integration, set in the constructor through
 * its notifying property.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    /// <summary>
    /// 客控系统-中科金马数据库连接
    /// </summary>
    public class GuestControlSystemByZhongKeJinMaViewModel : BaseViewModel
    {
        private string _url;
        public GuestControlSystemByZhongKeJinMaViewModel(string url)
        {
            URL = url;
        }
        /// <summary>
        /// URL
        /// </summary>
        public string URL
        {
            get { return _url; }
            set
            {
                _url = value;
                // This property is upper-case URL, unlike the lower-case url of the sibling
                // classes. Bindings must use URL here.
                RaisePropertyChanged("URL");
            }
        }
    }
}

/*
 * Holds a single bindable address for one ITV integration, set in the constructor through its
 * notifying property.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    /// <summary>
    ///  ITV系统-得莱参数
    /// </summary>
    public class ItvSystemDeLaiViewModel : BaseViewModel
    {
        /// <summary>
        /// 得莱构造函数
        /// </summary>
        /// <param name="address"></param>
        public ItvSystemDeLaiViewModel(string address)
        {
            url = address;
        }

        /// <summary>
        /// Stores whatever address is given, including null or empty, then notifies under the name
        /// url.
        /// </summary>
        private string _url;
        /// <summary>
        /// ip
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
    }
}

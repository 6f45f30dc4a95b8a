/*
 * Stores the address and port of one guest-control database as bindable strings. Both are assigned
 * through their notifying properties in the constructor.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    /// <summary>
    /// 客控系统-盛源数据库连接参数
    /// </summary>
    public class GuestControlSystemByShengYuanViewModel : BaseViewModel
    {
        private string _url;
        private string _port;
        /// <summary>
        /// 盛源数据库构造函数
        /// </summary>
        /// <param name="addres"></param>
        /// <param name="port"></param>
        public GuestControlSystemByShengYuanViewModel(string addres, string port)
        {
            // The addres argument becomes url. Neither value is checked, so null or empty strings
            // are stored unchanged.
            url = addres;
            Port = port;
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
        /// 端口号
        /// </summary>
        public string Port
        {
            get { return _port; }
            set { _port = value; RaisePropertyChanged("Port"); }
        }
    }
}

/*
 * Keeps a remote address, port and local address for one guest-control database as bindable
 * strings. The constructor assigns all three through properties that raise change notifications.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    /// <summary>
    /// 客控系统-中意星数据库连接参数
    /// </summary>
    public class GuestControlSystemByZhongYiXingViewModel : BaseViewModel
    {

        private string _url;
        private string _port;
        private string _localAddress;
        /// <summary>
        /// 中意星数据配置构造函数
        /// </summary>
        /// <param name="address"></param>
        /// <param name="port"></param>
        /// <param name="localaddres"></param>
        public GuestControlSystemByZhongYiXingViewModel(string address, string port, string localaddres)
        {
            // Parameter order is address, port, localaddres. The address argument is stored in
            // url.
            url = address;
            Port = port;
            LocalAddress = localaddres;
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
        /// <summary>
        /// 本机IP
        /// </summary>
        public string LocalAddress
        {
            get { return _localAddress; }
            // Stored as given, with no address format check. The raised name must match
            // LocalAddress exactly.
            set { _localAddress = value; RaisePropertyChanged("LocalAddress"); }
        }
    }
}

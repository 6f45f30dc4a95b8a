/*
 * Stores the address and port of one guest-control database as bindable strings. The constructor
 * sets both through their notifying properties.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    /// <summary>
    /// 客控系统-天翔源数据库连接参数
    /// </summary>
    public class GuestControlSystemByTianXiangYuanViewModel : BaseViewModel
    {
        private string _url;
        private string _port;
        /// <summary>
        /// 天翔源数据库构造函数
        /// </summary>
        /// <param name="address"></param>
        /// <param name="port"></param>
        public GuestControlSystemByTianXiangYuanViewModel(string address, string port)
        {
            // The address argument is stored as url. The port stays text, with no numeric or range
            // check.
            url = address;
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

/*
 * Holds a guest-control database address, login, password and port as bindable strings. There is
 * no database name among them. Every constructor argument passes through its property setter,
 * which stores it and raises a change notification.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    /// <summary>
    /// 客控系统-春阳数据库连接参数
    /// </summary>
    public class GuestControlSystemByChunYangViewModel : BaseViewModel
    {
        /// <summary>
        /// Backing fields, changed only via the properties so that each change is announced.
        /// </summary>
        private string _url;
        private string _userid;
        private string _password;
        private string _port;

        /// <summary>
        /// 春阳数据库构造函数
        /// </summary>
        /// <param name="Url"></param>
        /// <param name="userid"></param>
        /// <param name="password"></param>
        /// <param name="port"></param>
        public GuestControlSystemByChunYangViewModel(string Url, string userid, string password, string port)
        {
            // Arguments arrive as Url, userid, password, port. Since all are strings, a misordered
            // call still compiles.
            url = Url;
            Userid = userid;
            Password = password;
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
        /// 用户名
        /// </summary>
        public string Userid
        {
            get { return _userid; }
            set { _userid = value; RaisePropertyChanged("Userid"); }
        }
        /// <summary>
        /// 密码
        /// </summary>
        public string Password
        {
            get { return _password; }
            set { _password = value; RaisePropertyChanged("Password"); }
        }
        /// <summary>
        /// 端口号
        /// </summary>
        public string Port
        {
            get { return _port; }
            // The port is kept as text. Nothing here checks that it is numeric or within a port
            // range, and null or empty values are stored unchanged.
            set { _port = value; RaisePropertyChanged("Port"); }
        }
    }
}

/*
 * Holds one guest-control database connection as bindable strings: host, port, database, login and
 * password. The constructor routes every argument through its property, so initial values raise
 * the same change notifications as later edits.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    /// <summary>
    /// 客控系统-雷度 数据库连接参数
    /// </summary>
    public class GuestControlSystemByLiduViewMode : BaseViewModel
    {
        /// <summary>
        /// These are only written via the properties, each of which notifies after storing. Null
        /// and empty input is kept as given.
        /// </summary>
        private string _url;
        private string _port;
        private string _database;
        private string _userid;
        private string _password;

        /// <summary>
        /// The ip argument lands in url. The parameter sequence ip, database, userid, password,
        /// port differs from field order, and since all are strings, mistakes here are not caught
        /// at compile time.
        /// </summary>
        public GuestControlSystemByLiduViewMode(string ip, string database, string userid, string password, string port)
        {
            url = ip;
            DataBase = database;
            Userid = userid;
            Password = password;
            Port = port;
        }

        /// <summary>
        /// ip
        /// </summary>
        public string url
        {
            get { return _url; }
            set
            {
                _url = value;
                // The raised name url must equal the property name character for character, or
                // bound controls will not refresh.
                RaisePropertyChanged("url");
            }
        }

        /// <summary>
        /// 端口
        /// </summary>
        public string Port
        {
            get { return _port; }
            set
            {
                _port = value;
                RaisePropertyChanged("Port");
            }
        }

        /// <summary>
        /// 数据库
        /// </summary>
        public string DataBase
        {
            get { return _database; }
            set
            {
                _database = value;
                RaisePropertyChanged("DataBase");
            }
        }

        /// <summary>
        /// 登录名
        /// </summary>
        public string Userid
        {
            get { return _userid; }
            set
            {
                _userid = value;
                RaisePropertyChanged("Userid");
            }
        }

        /// <summary>
        /// 密码
        /// </summary>
        public string Password
        {
            get { return _password; }
            set
            {
                _password = value;
                RaisePropertyChanged("Password");
            }
        }
    }
}

/*
 * Holds the five connection settings that financial settlement uses to reach its database: host,
 * port, database name, login and password. Each is a bindable string. The constructor sends every
 * argument through its property setter, so initial values take the same path as later edits. Each
 * setter stores the value and then raises a change notification named after the property.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    /// <summary>
    /// 财务结算参数设置-连接数据库参数
    /// </summary>
    public class FinancialSetingByYUViewModel : BaseViewModel
    {
        /// <summary>
        /// These backing fields are written only through the properties below. Each of those
        /// setters stores the value first and then notifies. Null, empty and non-numeric text are
        /// all accepted unchanged.
        /// </summary>
        private string _url;
        private string _port;
        private string _database;
        private string _userid;
        private string _password;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="database"></param>
        /// <param name="userid"></param>
        /// <param name="password"></param>
        /// <param name="port"></param>
        public FinancialSetingByYUViewModel(string ip, string database, string userid, string password, string port)
        {
            // The ip argument is stored in url. Arguments arrive as ip, database, userid,
            // password, port, which is not the field order. Because all five are strings, a
            // swapped pair still compiles silently.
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
                // The notification string must match the property name exactly, including the
                // lower-case url. Otherwise bindings to it will not refresh.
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
                // The password is kept as an ordinary string and read back through a public
                // getter, like the other settings.
                _password = value;
                RaisePropertyChanged("Password");
            }
        }
    }
}

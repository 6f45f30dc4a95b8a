/*
 * Carries the database-style connection settings for the ZunBao guest-control link: host in url,
 * port, database name, user name and password. All are strings whose setters call
 * RaisePropertyChanged with the property's own name.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    public class GuestControlSystemByZunBaoViewModel : BaseViewModel
    {
         #region 字段
        private string _url;
        /// <summary>
        /// The port is a string, so this class does no numeric parsing or range check.
        /// </summary>
        private string _port;
        private string _database;
        private string _userid ;
        private string _password;
         #endregion

        #region 构造函数
        public GuestControlSystemByZunBaoViewModel(string ip,string database,string userid,string password,string port)
        {
            // The parameter order is ip, database, userid, password, port, which differs from the
            // field order. A caller must pass the database name second and the port last. The
            // first argument becomes url.
            url = ip;
            DataBase = database;
            Userid = userid;
            Password = password;
            Port = port;
        }
        #endregion

        #region 属性
        /// <summary>
        /// IP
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
        /// <summary>
        /// port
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
        /// 用户名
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
        #endregion
    }
}

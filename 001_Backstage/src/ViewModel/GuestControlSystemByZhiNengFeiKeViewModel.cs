/*
 * Holds an address, port, database name and login for one guest-control database as bindable
 * strings. There is no password field. The constructor routes each argument through its property,
 * raising a change notification per value.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    /// <summary>
    /// 客控系统-智能飞克  数据库连接参数
    /// </summary>
    public class GuestControlSystemByZhiNengFeiKeViewModel : BaseViewModel
    {
        private string _url;
        private string _port;
        private string _database;
        /// <summary>
        /// The login backing field. Like the others, it is changed only through its notifying
        /// property.
        /// </summary>
        private string _userid;

        /// <summary>
        /// 智能飞克构造函数
        /// </summary>
        /// <param name="address"></param>
        /// <param name="port"></param>
        /// <param name="database"></param>
        /// <param name="userid"></param>
        public GuestControlSystemByZhiNengFeiKeViewModel(string address, string port, string database, string userid)
        {
            // Arguments come as address, port, database, userid. Port precedes database here,
            // unlike the five-argument classes.
            url = address;
            Port = port;
            DataBase = database;
            Userid = userid;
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
                // The notification name must stay Userid to match the property, or bound controls
                // will not refresh.
                _userid = value;
                RaisePropertyChanged("Userid");
            }
        }
    }
}

/*
 * Holds an address, a port and a value exposed as DataBase for one guest-control integration, all
 * as bindable strings. Every constructor argument goes through its property, which stores the
 * value and raises a change notification.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    /// <summary>
    /// 客控系统-苏茂数据库连接参数
    /// </summary>
    public class GuestControlSystemBySuMaoViewModel : BaseViewModel
    {
        private string _url;
        private string _port;
        private string _database;

        /// <summary>
        /// 苏茂构造函数
        /// </summary>
        /// <param name="address"></param>
        /// <param name="port"></param>
        /// <param name="database"></param>
        public GuestControlSystemBySuMaoViewModel(string address, string port, string database)
        {
            // Takes address, port, database in that order. This differs from the five-argument
            // classes, where the database comes before the port.
            url = address;
            Port = port;
            DataBase = database;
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
        /// 站点名称
        /// </summary>
        public string DataBase
        {
            get { return _database; }
            set
            {
                _database = value;
                // The doc comment calls this value a site name, yet bindings must still refer to
                // it as DataBase, the name raised here.
                RaisePropertyChanged("DataBase");
            }
        }
    }
}

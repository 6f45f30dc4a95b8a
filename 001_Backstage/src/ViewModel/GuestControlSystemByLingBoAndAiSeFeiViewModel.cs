/*
 * Keeps an address, a port and a third value exposed as DataBase for one guest-control
 * integration, all as bindable strings. The constructor assigns each argument through its
 * property, raising a change notification for each.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    /// <summary>
    /// 客控系统-灵博 数据库连接参数
    /// </summary>
    public class GuestControlSystemByLingBoAndAiSeFeiViewModel : BaseViewModel
    {
        private string _url;
        private string _port;
        /// <summary>
        /// The property exposing this field is named DataBase, but its doc comment describes it as
        /// a site name. Bindings must use the name DataBase.
        /// </summary>
        private string _database;
        /// <summary>
        /// 灵博构造函数
        /// </summary>
        /// <param name="address"></param>
        /// <param name="port"></param>
        /// <param name="database"></param>
        public GuestControlSystemByLingBoAndAiSeFeiViewModel(string address, string port, string database)
        {
            // Order is address, port, database. This differs from the five-argument classes, which
            // take the database before the port.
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
                // Changing the notification text without renaming the property, or the reverse,
                // would stop bindings on DataBase from updating.
                RaisePropertyChanged("DataBase");
            }
        }
    }
}

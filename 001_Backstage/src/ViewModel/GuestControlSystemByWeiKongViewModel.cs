/*
 * Carries the four connection settings for the WeiKong guest-control link: address, user name,
 * password and port. Each is a string property whose setter calls RaisePropertyChanged with its
 * own name.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    public class GuestControlSystemByWeiKongViewModel: BaseViewModel
    {
         #region 字段
        private string _url;
        private string _userid ;
        private string _password;
        /// <summary>
        /// The port is kept as text; nothing here parses it or checks its range, so the caller's
        /// string is stored as given.
        /// </summary>
        private string _port;
         #endregion

        #region 构造函数
        public GuestControlSystemByWeiKongViewModel(string Url,string userid,string password,string port)
        {
            // The arguments map in order to url, Userid, Password and Port through the setters, so
            // each raises a notification. None is checked for null or empty.
            url = Url;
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
        #endregion
    }
}

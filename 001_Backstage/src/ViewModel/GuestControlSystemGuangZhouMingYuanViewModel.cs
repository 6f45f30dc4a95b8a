/*
 * Holds a URL, application key, application number and password for one guest-control integration
 * as bindable strings. Every constructor argument passes through its setter, which stores it and
 * raises a change notification.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    /// <summary>
    /// 客控系统-广州明远 数据库连接参数
    /// </summary>
    public class GuestControlSystemGuangZhouMingYuanViewModel : BaseViewModel
    {
        private string _url;
        private string _appkey;
        private string _appno;
        private string _password;
        /// <summary>
        /// Order is Url, appkey, appno, password. All are strings, so swapped values still compile.
        /// </summary>
        public GuestControlSystemGuangZhouMingYuanViewModel(string Url, string appkey, string appno, string password)
        {
            url = Url;
            AppKey = appkey;
            AppNo = appno;
            Password = password;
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
        /// AppKey
        /// </summary>
        public string AppKey
        {
            get { return _appkey; }
            set { _appkey = value; RaisePropertyChanged("AppKey"); }
        }

        /// <summary>
        /// AppNo
        /// </summary>
        public string AppNo
        {
            get { return _appno; }
            set { _appno = value; RaisePropertyChanged("AppNo"); }
        }

        /// <summary>
        /// 密码
        /// </summary>
        public string Password
        {
            get { return _password; }
            // The password stays an ordinary string, readable through the public getter like the
            // other values.
            set { _password = value; RaisePropertyChanged("Password"); }
        }
    }
}

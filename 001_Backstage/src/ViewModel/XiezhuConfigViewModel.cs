/*
 * Holds a URL, user name and password as bindable properties, each raising a change notification
 * named after itself.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    public class XiezhuConfigViewModel : BaseViewModel
    {
        private string _url;
        public string Url
        {
            get { return _url; }
            set { _url = value; this.RaisePropertyChanged("Url"); }
        }

        private string _username;
        public string Username
        {
            get { return _username; }
            set { _username = value; this.RaisePropertyChanged("Username"); }
        }

        private string _password;
        public string Password
        {
            get { return _password; }
            set { _password = value; this.RaisePropertyChanged("Password"); }
        }

        /// <summary>
        /// The constructor assigns through the setters, so all three notifications fire during
        /// construction, before any binding is attached.
        /// </summary>
        public XiezhuConfigViewModel(string url, string username, string password)
        {
            Url = url;
            Username = username;
            Password = password;
        }
    }
}

/*
 * Holds editable settings: a list of type names, the selected name, a URL, a user name, a password
 * and a reboot flag. It implements INotifyPropertyChanged itself and raises PropertyChanged on
 * every assignment, with no base class involved.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Model.XiezhuSystem
{
    public class XiezhuSetting : INotifyPropertyChanged
    {
        private bool _isReboot;
        private string _selectXiezhuType;
        private string _url;
        private string _username;
        private string _password;

        /// <summary>
        /// The announced name is the lower-case "isReboot", matching the property exactly.
        /// </summary>
        public bool isReboot { get => _isReboot; set { _isReboot = value; NotifyPropertyChanged("isReboot"); } }
        /// <summary>
        /// Starts as an empty list; a null assignment through the setter makes later reads return
        /// null.
        /// </summary>
        private ObservableCollection<string> _XiezhuTypeList = new ObservableCollection<string>();
        public ObservableCollection<string> XiezhuTypeList
        {
            get
            {
                return _XiezhuTypeList;
            }
            set
            {
                _XiezhuTypeList = value;
                NotifyPropertyChanged("XiezhuTypeList");
            }
        }

        public string SelectXiezhuType
        {
            get
            {
                return _selectXiezhuType;
            }
            set
            {
                // Not checked against XiezhuTypeList, so it may hold a name the list lacks.
                _selectXiezhuType = value;
                NotifyPropertyChanged("SelectXiezhuType");
            }
        }
        public string Url { get => _url; set { _url = value; NotifyPropertyChanged("Url"); } }
        public string Username { get => _username; set { _username = value; NotifyPropertyChanged("Username"); } }
        public string Password { get => _password; set { _password = value; NotifyPropertyChanged("Password"); } }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Public, so any caller can raise a change for any name. The null check skips raising when
        /// no handler is attached.
        /// </summary>
        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

    }
}

// 补写：首次提交缺少此类（Model.GuestControlSystem.GuestControlSeting），
// 按调用方（001 ThirdConfigViewModel/ThirdCofig、040 ItvSystemSetingViewModel/ItvSystemSetting 及其 XAML 绑定）写出，
// 样式同 ItvSystemSeting、IpadSystemSeting。
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Model.GuestControlSystem
{
    /// <summary>
    /// 客控对接设置：对接类型下拉、所选类型、是否开启，以及各类型共用的地址、端口、数据库、用户、密码
    /// </summary>
    public class GuestControlSeting : INotifyPropertyChanged
    {
        #region Property

        /// <summary>
        /// The backing fields for the text settings all start null until a caller sets them;
        /// isReboot starts false.
        /// </summary>
        private bool _isReboot;
        private string _address;
        private string _selectGuestType;
        private string _port;
        private string _dataBase;
        private string _userid;
        private string _password;

        /// <summary>
        /// The property keeps a lower-case name, and that exact string is what
        /// NotifyPropertyChanged sends.
        /// </summary>
        public bool isReboot
        {
            get { return _isReboot; }

            set
            {
                _isReboot = value;
                NotifyPropertyChanged("isReboot");
            }
        }

        public ObservableCollection<string> GuestTypeList
        {
            // The getter returns the collection created when the object is built, so it is never
            // null unless a caller assigns null.
            get { return _GuestTypeList; }

            set
            {
                // Replacing the whole collection raises this notice, while adding or removing
                // items raises only the collection's own events.
                _GuestTypeList = value;
                NotifyPropertyChanged("GuestTypeList");
            }
        }

        public string SelectGuestType
        {
            get { return _selectGuestType; }
            set
            {
                // The selected type is a plain string; nothing here checks that it appears in
                // GuestTypeList.
                _selectGuestType = value;
                NotifyPropertyChanged("SelectGuestType");
            }
        }

        public string Address
        {
            get { return _address; }
            set
            {
                _address = value;
                NotifyPropertyChanged("Address");
            }
        }

        /// <summary>
        /// The port is kept as text, and nothing here parses it or checks its range.
        /// </summary>
        public string Port
        {
            get { return _port; }
            set
            {
                _port = value;
                NotifyPropertyChanged("Port");
            }
        }

        public string DataBase
        {
            get { return _dataBase; }
            set
            {
                _dataBase = value;
                NotifyPropertyChanged("DataBase");
            }
        }

        public string Userid
        {
            get { return _userid; }
            set
            {
                _userid = value;
                NotifyPropertyChanged("Userid");
            }
        }

        /// <summary>
        /// The password is stored as a plain string and raises a change notice like every other
        /// setting.
        /// </summary>
        public string Password
        {
            get { return _password; }
            set
            {
                _password = value;
                NotifyPropertyChanged("Password");
            }
        }

        #endregion

        #region ComboBox

        /// <summary>
        /// This field is declared after its property but is initialised during construction, before
        /// any property can be read.
        /// </summary>
        private ObservableCollection<string> _GuestTypeList = new ObservableCollection<string>();

        #endregion

        #region Propertys
        public event PropertyChangedEventHandler PropertyChanged;
        public void NotifyPropertyChanged(string propertyName)
        {
            // Testing for null first avoids invoking an event that has no subscribers; with none
            // attached, the call does nothing.
            if (PropertyChanged != null)
            {
                // The event's sender is this object, and the args carry the given name verbatim,
                // so a misspelt name matches no binding.
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}

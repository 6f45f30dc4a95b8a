/*
 * View-model for the security-reporting settings. It holds whether reporting is enabled, the
 * selectable interface types and the chosen one, and the share or server address. It also holds
 * credentials, port, hotel number and a database password. Every setter stores the value and then
 * raises PropertyChanged with the property's name, even when the new value equals the old one.
 */
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace Common
{
    /// <summary>
    /// 安全信息设置：上报第三方查询；公安系统
    /// </summary>
    public class Security : INotifyPropertyChanged
    {
        private bool _isCheck;
        /// <summary>
        /// 是否启用
        /// </summary>
        public bool IsCheck
        {
            get { return _isCheck; }
            // The string passed must match the property name exactly or bound controls will not
            // refresh; the same holds for every setter below.
            set
            {
                _isCheck = value;
                NotifyPropertyChanged("IsCheck");
            }
        }

        /// <summary>
        /// Starts as an empty collection, so bindings never see null unless a caller assigns it.
        /// Replacing the collection raises PropertyChanged, while adding items raises only the
        /// collection's own change events.
        /// </summary>
        private ObservableCollection<string> _securityTypeList = new ObservableCollection<string>();
        /// <summary>
        /// 使用对象
        /// </summary>
        public ObservableCollection<string> SecurityTypeList
        {
            get { return _securityTypeList; }
            set
            {
                _securityTypeList = value;
                NotifyPropertyChanged("SecurityTypeList");
            }
        }

        private string _selectSecurityType;
        /// <summary>
        /// 已选对象
        /// </summary>
        public string SelectSecurityType
        {
            get { return _selectSecurityType; }
            set
            {
                _selectSecurityType = value;
                NotifyPropertyChanged("SelectSecurityType");
            }
        }

        private string _ip;
        /// <summary>
        /// 共享IP
        /// </summary>
        public string Ip
        {
            get { return _ip; }
            set
            {
                _ip = value;
                NotifyPropertyChanged("Ip");
            }
        }
        private string _filePath;
        /// <summary>
        /// 共享文件路径
        /// </summary>
        public string FilePath
        {
            get { return _filePath; }
            set
            {
                _filePath = value;
                NotifyPropertyChanged("FilePath");
            }
        }

        private string _name;
        /// <summary>
        /// 登陆名
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                NotifyPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Holds the share account password, stored in the settings file under the PassWord key.
        /// </summary>
        private string _password;
        /// <summary>
        /// 密码
        /// </summary>
        public string PassWord
        {
            get { return _password; }
            set
            {
                _password = value;
                NotifyPropertyChanged("PassWord");
            }
        }

        /// <summary>
        /// Port and HotelNo are sent to the server by Save for one interface type; neither is
        /// written to the settings file.
        /// </summary>
        private string _port;
        /// <summary>
        /// 端口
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

        private string _hotelNo;
        /// <summary>
        /// 酒店编号
        /// </summary>
        public string HotelNo
        {
            get { return _hotelNo; }
            set
            {
                _hotelNo = value;
                NotifyPropertyChanged("HotelNo");
            }
        }


        /// <summary>
        /// This value is used as the Jet database password in the Access connection string and is
        /// read from the file only for the database-backed type.
        /// </summary>
        private string _access_password;
        /// <summary>
        /// ACCESS密码
        /// </summary>
        public string AccessPassWord
        {
            get { return _access_password; }
            set
            {
                _access_password = value;
                NotifyPropertyChanged("AccessPassWord");
            }
        }


        #region 实现INotifyPropertyChanged接口
        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyPropertyChanged(string propertyName)
        {

            // The null check skips raising the event when nothing has subscribed.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

    }
}

/*
 * Holds a set of settings values for two-way data binding. Each property setter stores the new
 * value and then calls NotifyPropertyChanged with the property's name, so a bound view re-reads
 * that property. Setters never compare the old and new values, so assigning an unchanged value
 * still raises the event.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
namespace Model.ParkSystem
{
    public class ParkSeting : INotifyPropertyChanged
    {
        private bool _isReboot;
        public bool isReboot
        {
            get
            {
                return _isReboot;
            }
            set
            {
                _isReboot = value;
                this.NotifyPropertyChanged("isReboot");
            }
        }

        /// <summary>
        /// Starts as an empty collection, not null, so a binding can read it at once. Adding or
        /// removing items raises the collection's own CollectionChanged event; only replacing the
        /// whole collection raises PropertyChanged here.
        /// </summary>
        private ObservableCollection<string> _parkTypeList = new ObservableCollection<string>();
        /// <summary>
        /// 车场系统类型列表
        /// </summary>
        public ObservableCollection<string> ParkTypeList
        {
            get { return _parkTypeList; }
            set
            {
                _parkTypeList = value;
                this.NotifyPropertyChanged("ParkTypeList");
            }
        }

        private string _address;
        /// <summary>
        /// 车场系统地址
        /// </summary>
        public string Address
        {
            get { return _address; }
            set
            {
                _address = value;
                this.NotifyPropertyChanged("Address");
            }
        }
        private string _selectParkType;
        /// <summary>
        /// 选择的车场系统类型
        /// </summary>
        public string SelectParkType
        {
            get { return _selectParkType; }
            set
            {
                // Any string is accepted; nothing checks that it appears in ParkTypeList.
                _selectParkType = value;
                this.NotifyPropertyChanged("SelectParkType");
            }
        }

        private string _port;
        /// <summary>
        /// 端口
        /// </summary>
        public string Port
        {
            get { return _port; }
            set
            {
                // Kept as text, with no parsing or range check in this class.
                _port = value;
                this.NotifyPropertyChanged("Port");
            }
        }

        private string _dataBase;
        /// <summary>
        /// 数据库
        /// </summary>
        public string DataBase
        {
            get { return _dataBase; }
            set
            {
                _dataBase = value;
                this.NotifyPropertyChanged("DataBase");
            }
        }


        private string _Userid;
        /// <summary>
        /// 用户名
        /// </summary>
        public string Userid
        {
            get { return _Userid; }
            set
            {
                _Userid = value;
                this.NotifyPropertyChanged("Userid");
            }
        }

        private string _password;
        /// <summary>
        /// 密码
        /// </summary>
        public string Password
        {
            get { return _password; }
            set
            {
                _password = value;
                this.NotifyPropertyChanged("Password");
            }
        }

        /// <summary>
        /// 属性变化通知
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// When nothing has subscribed, PropertyChanged is null and the call does nothing. Setters
        /// pass their names as string literals, so renaming a property also means changing that
        /// string, or bindings will stop updating.
        /// </summary>
        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));//激发PropertyChanged事件，同时通知页面属性Value的值发生了改变
            }
        }
    }
}

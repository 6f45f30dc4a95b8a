/*
 * Keeps telephone-system settings as plain fields behind bindable properties, so a UI can show and
 * edit them. Each setter stores the new value and then calls NotifyPropertyChanged with its own
 * property name. That call raises PropertyChanged so that listeners re-read the property. The
 * event fires on every assignment, even when the value is unchanged, and no setter validates its
 * input.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Model.TelSystem
{
    public class TelSetting : INotifyPropertyChanged
    {
        #region === 私有变量 ===
        /// <summary>
        /// Bool fields start false and string fields start null, so bound text shows empty until a
        /// value is assigned.
        /// </summary>
        private bool _isReboot = false;
        /// <summary>
        /// The list starts empty rather than null, so callers can add items at once. Adding or
        /// removing items raises the collection's own CollectionChanged, not PropertyChanged.
        /// </summary>
        private ObservableCollection<string> _TelTypeList = new ObservableCollection<string>();
        private string _selectTelType;
        private string _filePath;
	    private string _wakeUpSerialNumber;
	    private bool   _isWakeUpOpen;
        private string _serialNumber;
        /// <summary>
        /// Ip and Port are stored as strings, so nothing here checks their format or range.
        /// </summary>
        private string _ip;
        private string _port;
        #endregion
        #region === 属性 ===
        /// <summary>
        /// 重启系统
        /// </summary>
        public bool isReboot
        {
            get { return _isReboot; }
            set
            {
                _isReboot = value;
                // The string literal must match the property name exactly, or listeners will not
                // refresh; the same holds for every setter below.
                NotifyPropertyChanged("isReboot");
            }
        }
        /// <summary>
        /// 电话类型列表
        /// </summary>
        public ObservableCollection<string> TelTypeList
        {
            get { return _TelTypeList; }
            set
            {
                // Replacing the whole collection raises TelTypeList so that bindings move to the
                // new instance. A null value is stored as given.
                _TelTypeList = value;
                NotifyPropertyChanged("TelTypeList");
            }
        }
        /// <summary>
        /// 选择的类型
        /// </summary>
        public string SelectTelType
        {
            get { return _selectTelType; }
            set
            {
                _selectTelType = value;
                NotifyPropertyChanged("SelectTelType");
            }
        }
        /// <summary>
        /// 语音文件路径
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
	    /// <summary>
	    /// 摘机设备编号
	    /// </summary>
	    public string WakeUpSerialNumber
	    {
		    get{ return _wakeUpSerialNumber;}
		    set
		    {
			    _wakeUpSerialNumber = value;
			    NotifyPropertyChanged("WakeUpSerialNumber");
		    }
	    }
	    /// <summary>
	    /// 是否开启摘机
	    /// </summary>
	    public bool  IsWakeUpOpen
	    {
		    get{ return _isWakeUpOpen;}
		    set
		    {
			    _isWakeUpOpen = value;
			    NotifyPropertyChanged("IsWakeUpOpen");
		    }
	    }
        /// <summary>
        /// 通道组号
        /// </summary>
        public string SerialNumber
        {
            get { return _serialNumber; }
            set
            {
                _serialNumber = value;
                NotifyPropertyChanged("SerialNumber");
            }
        }
        /// <summary>
        /// Ip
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
        #endregion
        /// <summary>
        /// Subscribers receive this instance as the sender along with the changed property's name.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// 更新UI
        /// </summary>
        /// <param name="propertyName"></param>
        public void NotifyPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null, so this check skips raising it rather than
            // throwing a NullReferenceException.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

/*
 * Holds navigation-system settings for a settings view: an on/off flag, an address and port, the
 * list of selectable system types and the chosen one. It implements INotifyPropertyChanged
 * directly, and each setter calls NotifyPropertyChanged with its property name.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Model.NavigationSystem
{
    /// <summary>
    /// 导航
    /// </summary>
    public class NavigationSeting : INotifyPropertyChanged
    {
        /// <summary>
        /// 是否开启
        /// </summary>
        private bool _isReboot;
        /// <summary>
        /// 地址
        /// </summary>
        private string _address;
        /// <summary>
        /// 导航类型
        /// </summary>
        private string _SelectNavigationType;

        /// <summary>
        /// The port is kept as text. Nothing here parses it or checks its range.
        /// </summary>
        private string _port;

        public bool isReboot
        {
            get { return _isReboot; }
            set { _isReboot = value; NotifyPropertyChanged("isReboot"); }
        }

        /// <summary>
        /// 导航系统选项
        /// </summary>
        public ObservableCollection<string> NavigationTypeList
        {
            // The getter starts out returning the list created by the field initializer below.
            // Assigning null through the setter makes later reads return null.
            get { return _NavigationTypeList; }
            set { _NavigationTypeList = value; NotifyPropertyChanged("NavigationTypeList"); }
        }

        /// <summary>
        /// Created eagerly so that bindings and item adds work before any list is assigned.
        /// </summary>
        private ObservableCollection<string> _NavigationTypeList = new ObservableCollection<string>();

        public string Address
        {
            get
            {
                return _address;
            }
            set
            {
                _address = value;
                NotifyPropertyChanged("Address");
            }
        }

        public string SelectNavigationType
        {
            get
            {
                return _SelectNavigationType;
            }
            set
            {
                _SelectNavigationType = value;
                NotifyPropertyChanged("SelectNavigationType");
            }
        }

        public string Port
        {
            get
            {
                return _port;
            }
            set
            {
                _port = value;
                NotifyPropertyChanged("Port");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when there are no subscribers. The name passed must match the property name
        /// exactly, or bound views will not refresh that property.
        /// </summary>
        public void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

/*
 * Holds police-system settings for a settings view: an on/off flag, address, port, the selectable
 * system types and the chosen one, a hotel id, and seven further string values. It follows the
 * same INotifyPropertyChanged pattern as NavigationSeting, where each setter stores the value and
 * then calls NotifyPropertyChanged with its property name.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Model.PoliceSystem
{
    /// <summary>
    /// 公安
    /// </summary>
    public class PoliceSetting : INotifyPropertyChanged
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
        /// 公安类型
        /// </summary>
        private string _SelectPoliceType;

        /// <summary>
        /// Stored as a string, so an empty or non-numeric port is accepted as is.
        /// </summary>
        private string _port;

        /// <summary>
        /// HOTELID  公安工号
        /// </summary>
        private string _hotelid;
        /// <summary>
        /// Pamram1 through Pamram7 are seven plain string slots. This class gives them no meaning
        /// and does not validate them. Whatever reads them decides what each holds.
        /// </summary>
        private string _pamram1;
        private string _pamram2;
        private string _pamram3;
        private string _pamram4;
        private string _pamram5;
        private string _pamram6;
        private string _pamram7;

        /// <summary>
        /// The property name starts with a lowercase letter, and the notification string matches it
        /// exactly. Any binding must use "isReboot" as written.
        /// </summary>
        public bool isReboot
        {
            get { return _isReboot; }
            set { _isReboot = value; NotifyPropertyChanged("isReboot"); }
        }

        /// <summary>
        /// 公安系统选项
        /// </summary>
        public ObservableCollection<string> PoliceTypeList
        {
            get { return _PoliceTypeList; }
            set { _PoliceTypeList = value; NotifyPropertyChanged("PoliceTypeList"); }
        }

        /// <summary>
        /// Initialized eagerly, so PoliceTypeList is never null unless null is assigned through its
        /// setter.
        /// </summary>
        private ObservableCollection<string> _PoliceTypeList = new ObservableCollection<string>();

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

        public string SelectPoliceType
        {
            get
            {
                return _SelectPoliceType;
            }
            set
            {
                _SelectPoliceType = value;
                NotifyPropertyChanged("SelectPoliceType");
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

        /// <summary>
        /// Raises "Hotelid" with this exact casing. A binding written as "HotelId" would not
        /// refresh.
        /// </summary>
        public string Hotelid
        {
            get
            {
                return _hotelid;
            }
            set
            {
                _hotelid = value;
                NotifyPropertyChanged("Hotelid");
            }

        }

        /// <summary>
        /// Each Pamram property raises a notification with its own name. A copied setter left with
        /// the wrong name would silently stop that field from updating in the view.
        /// </summary>
        public string Pamram1
        {
            get
            {
                return _pamram1;
            }
            set
            {
                _pamram1 = value;
                NotifyPropertyChanged("Pamram1");
            }
        }

        public string Pamram2
        {
            get
            {
                return _pamram2;
            }
            set
            {
                _pamram2 = value;
                NotifyPropertyChanged("Pamram2");
            }
        }

        public string Pamram3
        {
            get
            {
                return _pamram3;
            }
            set
            {
                _pamram3 = value;
                NotifyPropertyChanged("Pamram3");
            }
        }

        public string Pamram4
        {
            get
            {
                return _pamram4;
            }
            set
            {
                _pamram4 = value;
                NotifyPropertyChanged("Pamram4");
            }

        }

        public string Pamram5
        {
            get
            {
                return _pamram5;
            }
            set
            {
                _pamram5 = value;
                NotifyPropertyChanged("Pamram5");
            }
        }

        public string Pamram6
        {
            get
            {
                return _pamram6;
            }
            set
            {
                _pamram6 = value;
                NotifyPropertyChanged("Pamram6");
            }
        }

        public string Pamram7
        {
            get
            {
                return _pamram7;
            }
            set
            {
                _pamram7 = value;
                NotifyPropertyChanged("Pamram7");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Skipped when nothing has subscribed, so setting properties before binding raises no
        /// error.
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

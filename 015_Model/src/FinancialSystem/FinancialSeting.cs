/*
 * Holds financial-system settings as a bindable model: a list of type names, the chosen type,
 * connection fields (address, port, database, user id, password) and a reboot flag. Every setter
 * stores its value and then raises PropertyChanged with the matching property name, even when the
 * new value equals the old one. No field is validated or checked here.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Model.FinancialSystem
{
    public class FinancialSeting : INotifyPropertyChanged
    {
        /// <summary>
        /// Begins empty rather than null. Replacing the whole list through FinancialTypeList raises
        /// PropertyChanged, while adding or removing items raises only the collection's
        /// CollectionChanged.
        /// </summary>
        private ObservableCollection<string> _financialTypeList = new ObservableCollection<string>();
        private bool _isReboot;
        private string _address;
        private string _selectFinancialType;//目前選擇財務類別
        private string _port;
        private string _dataBase;
        private string _Userid;
        private string _password;

        public bool isReboot
        {
            set
            {
                _isReboot = value;
                NotifyPropertyChanged("isReboot");
            }
            get
            {
                return _isReboot;
            }
        }

        public ObservableCollection<string> FinancialTypeList
        {
            set
            {
                _financialTypeList = value;
                NotifyPropertyChanged("FinancialTypeList");
            }
            get
            {
                return _financialTypeList;
            }
        }

        public String Address
        {
            set
            {
                _address = value;
                NotifyPropertyChanged("Address");
            }
            get
            {
                return _address;
            }
        }

        public String SelectFinancialType
        {
            set
            {
                _selectFinancialType = value;
                NotifyPropertyChanged("SelectFinancialType");
            }
            get
            {
                return _selectFinancialType;
            }
        }


        /// <summary>
        /// Kept as text, so a value such as "abc" is stored and reported unchanged, and no numeric
        /// range is applied.
        /// </summary>
        public String Port
        {
            set
            {
                _port = value;
                NotifyPropertyChanged("Port");
            }
            get
            {
                return _port;
            }
        }

        public String DataBase
        {
            set
            {
                _dataBase = value;
                NotifyPropertyChanged("DataBase");
            }
            get
            {
                return _dataBase;
            }
        }

        /// <summary>
        /// The name passed to NotifyPropertyChanged must match the property name exactly, here
        /// "Userid", or bindings to this property will not refresh.
        /// </summary>
        public String Userid
        {
            set
            {
                _Userid = value;
                NotifyPropertyChanged("Userid");
            }
            get
            {
                return _Userid;
            }
        }

        public String Password
        {
            set
            {
                _password = value;
                NotifyPropertyChanged("Password");
            }
            get
            {
                return _password;
            }
        }



        /// <summary>
        /// Listeners receive this object as sender and the changed property's name in the event
        /// arguments.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged only if a handler is subscribed. With no subscriber the call has
        /// no effect, so setters are still safe to use before any view binds.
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

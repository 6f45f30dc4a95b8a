/*
 * Holds e-sign settings as a bindable model: a list of type names, the chosen type and a reboot
 * flag. Each setter stores the value and then raises PropertyChanged with the property's name,
 * without comparing it to the old value.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Model.ESignSystem
{
    public class ESignSetting : INotifyPropertyChanged
    {
        /// <summary>
        /// Starts as an empty collection rather than null. Adding items raises the collection's own
        /// CollectionChanged event, not PropertyChanged.
        /// </summary>
        private ObservableCollection<string> _ESignTypeList = new ObservableCollection<string>();
        private bool _isReboot;
        private string _selectESignType;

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

        public ObservableCollection<string> ESignTypeList
        {
            set
            {
                _ESignTypeList = value;
                NotifyPropertyChanged("ESignTypeList");
            }
            get
            {
                return _ESignTypeList;
            }
        }

        public String SelectESignType
        {
            set
            {
                _selectESignType = value;
                NotifyPropertyChanged("SelectESignType");
            }
            get
            {
                return _selectESignType;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged only when a handler is attached. With no subscriber, the call
        /// does nothing.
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

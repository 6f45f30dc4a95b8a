/*
 * Holds configuration values: a reboot flag, an address and port, and a list of types with the
 * currently selected entry. The class implements INotifyPropertyChanged itself. Each setter stores
 * its value and then calls NotifyPropertyChanged, which raises PropertyChanged only when a handler
 * is attached. SelectIpadType is a plain string, independent of IpadTypeList, so setting it never
 * checks that the value appears in the list.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Model.IpadSystem
{
    public class IpadSystemSeting : INotifyPropertyChanged
    {
        #region Property

        private bool _isReboot;
        private string _address;
        /// <summary>
        /// Port is held as a string, so no numeric range or format is enforced here.
        /// </summary>
        private string _port;

        public bool isReboot
        {
            get { return _isReboot; }

            set
            {
                _isReboot = value;
                NotifyPropertyChanged("isReboot");
            }
        }

        public ObservableCollection<string> IpadTypeList
        {
            // This getter can read _IpadTypeList even though the field is declared further down,
            // because field order within a class does not matter. The initializer gives it an
            // empty collection, so it is non-null unless a caller assigns null.
            get { return _IpadTypeList; }

            set
            {
                _IpadTypeList = value;
                NotifyPropertyChanged("IpadTypeList");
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

         private ObservableCollection<string> _IpadTypeList = new ObservableCollection<string>();
         #region ComboBox

        private string _selectIpadType;

        public string SelectIpadType
        {
            get { return _selectIpadType; }
            set
            {
                _selectIpadType = value;
                NotifyPropertyChanged("SelectIpadType");
            }

        }

       
      


        #endregion


        #region Propertys
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Every setter calls this with the name it should report, and the name is passed through
        /// unchanged. With no subscribers, PropertyChanged is null and nothing happens.
        /// </summary>
        public void NotifyPropertyChanged(string propertyName)
        {

            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }



        #endregion

    }
}

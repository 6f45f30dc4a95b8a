/*
 * Holds configuration values: a reboot flag, address, port, chain and group identifiers, a key,
 * and a list of types with a selected entry. The class implements INotifyPropertyChanged directly.
 * Each setter assigns its field and then calls NotifyPropertyChanged with the property name, which
 * raises PropertyChanged only when someone is subscribed. SelectTvType is a free string that is
 * never checked against TvTypeList.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Model.ItvSystem
{
    public class ItvSystemSeting : INotifyPropertyChanged
    {
        #region Property

        private bool _isReboot;
        private string _address;
        private string _selectTvType;
        private string _port;
        private string _chainid;
        private string _groupid;
        private string _key;


        public bool isReboot
        {
            get { return _isReboot; }

            set
            {
                _isReboot = value;
                NotifyPropertyChanged("isReboot");
            }
        }

        /// <summary>
        /// On a new instance this returns the empty collection created by the _TvTypeList
        /// initializer, so it is not null. Replacing the whole collection reports a TvTypeList
        /// change. Adding or removing items goes through the collection's own CollectionChanged
        /// notifications instead.
        /// </summary>
        public ObservableCollection<string> TvTypeList
        {
            get { return _TvTypeList; }

            set
            {
                _TvTypeList = value;
                NotifyPropertyChanged("TvTypeList");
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

        public string SelectTvType
        {
            get { return _selectTvType; }
            set
            {
                _selectTvType = value;
                NotifyPropertyChanged("SelectTvType");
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
        /// <summary>
        /// ChainID, GroupID and Key are free-form strings with no format or emptiness check. The
        /// reported names use the property spelling (ChainID, GroupID), not the lowercase field
        /// names.
        /// </summary>
        public string ChainID
        {
            get { return _chainid; }
            set
            {
                _chainid = value;
                NotifyPropertyChanged("ChainID");
            }
        }
        public string GroupID
        {
            get { return _groupid; }
            set
            {
                _groupid = value;
                NotifyPropertyChanged("GroupID");
            }
        }
        public string Key
        {
            get { return _key; }
            set
            {
                _key = value;
                NotifyPropertyChanged("Key");
            }
        }

        #endregion

        #region ComboBox

        private ObservableCollection<string> _TvTypeList = new ObservableCollection<string>();


        #endregion


        #region Propertys
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// When no handler is attached, PropertyChanged is null and the call does nothing.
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

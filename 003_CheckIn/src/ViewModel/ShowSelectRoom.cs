/*
 * Holds one room type's entry for a room selection view: a type label, a count and a list of
 * RoomClient items. Replacing Num or RoomList raises change notifications through ModelsBase.
 */
using System.Collections.ObjectModel;
using Model;

namespace CheckIn.ViewModel
{
    public class ShowSelectRoom : ModelsBase
    {
        public string RoomType { get; set; }

        private int _num;
        public int Num
        {
            get
            {
                return _num;
            }
            set
            {
                _num = value;
                RaisePropertyChanged("Num");
            }
        }

        private ObservableCollection<RoomClient> _roomlist;
        /// <summary>
        /// The list is created on first read, so bindings never see null. That creation raises no
        /// notification; only assigning a new list does.
        /// </summary>
        public ObservableCollection<RoomClient> RoomList
        {
            get
            {
                if (_roomlist == null)
                {
                    _roomlist = new ObservableCollection<RoomClient>();
                }
                return _roomlist;
            }
            set
            {
                _roomlist = value;
                RaisePropertyChanged("RoomList");
            }
        }
    }
}

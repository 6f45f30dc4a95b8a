/*
 * Holds a bindable list of FWRoomModel entries, each with a content text and an order number. Both
 * classes carry [Serializable], so the container and its items are marked alike.
 */
using System;
using System.Collections.ObjectModel;

namespace Model.UserModels
{
    [Serializable]
    public class ForWardRoomsModel : ModelsBase 
    {
        private ObservableCollection<FWRoomModel> _fwrroom;
        /// <summary>
        /// Reading while the field is null creates and keeps an empty ObservableCollection, so Add
        /// works at once; replacing the whole collection calls RaisePropertyChanged.
        /// </summary>
        public ObservableCollection<FWRoomModel> _FwrRooms
        {
            get
            {
                if (_fwrroom == null)
                {
                    _fwrroom = new ObservableCollection<FWRoomModel>();
                }
                return _fwrroom;
            }
            set
            {
                _fwrroom = value;
                this.RaisePropertyChanged("_FwrRooms");
            }
        }


    }
    [Serializable]
    public class FWRoomModel : ModelsBase
    {
        private string content;

        public string _Content
        {
            get { return content; }
            set { content = value;
            this.RaisePropertyChanged("_Content"); }
        }

        private string orderNo;
        public string OrderNo
        {
            get { return orderNo; }
            set
            {
                orderNo = value;
                this.RaisePropertyChanged("OrderNo");
            }
        }
    }
}

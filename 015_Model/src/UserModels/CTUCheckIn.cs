/*
 * Extends TUCheckIn with the bindable state its view uses: room type name, price plan label, a
 * selection flag, a chosen event price and the list of event prices. It also adds several
 * editability flags, the IsHandsReader visibility and a per-date room list. The constructor fills
 * the inherited room, guest, order and Tutogethers members with new empty objects, so bindings can
 * reach them at once. Every setter except IsAuto's raises PropertyChanged with the property's own
 * name.
 */
using System.Collections.Generic;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Room;

namespace Model.UserModels
{
    public class CTUCheckIn : TUCheckIn
    {
        /// <summary>
        /// isauto defaults to true. Field initializers run before this body, so _isHandsReader is
        /// already Collapsed here, and passing false switches it to Visible. The argument never
        /// touches IsAuto, which keeps its initial value of true.
        /// </summary>
        public CTUCheckIn(bool isauto=true)
        {
            this.TrRoom = new TRRoom();
            this.TuGest = new TUGuest();
            this.TuOrder = new TUOrder();
            // Tutogethers starts as an empty list, not null, so callers can add guests to it
            // without a null check.
            this.Tutogethers = new List<TUGuest>();
            if (!isauto)
            {
                this.IsHandsReader = System.Windows.Visibility.Visible;
            }
        }
        private string _RoomTypeName;
        public string RoomTypeName
        {
            get { return _RoomTypeName; }
            set { _RoomTypeName = value; this.RaisePropertyChanged("RoomTypeName"); }
        }

        private string _RoomPricePlan;
        public string RoomPricePlan
        {
            get { return _RoomPricePlan; }
            set { _RoomPricePlan = value; this.RaisePropertyChanged("RoomPricePlan"); }
        }

        private bool _IsSelected;
        public bool IsSelected
        {
            get { return _IsSelected; }
            set { _IsSelected = value; this.RaisePropertyChanged("IsSelected"); }
        }

        /// <summary>
        /// Null until assigned. Setting it does not consult or change EventRoomPriceTypeList.
        /// </summary>
        private EventRoomPriceType selectactivitytype;

        public EventRoomPriceType SelectActivitytype
        {
            get 
            {
                return selectactivitytype;
            }
            set
            {
                selectactivitytype = value; this.RaisePropertyChanged("SelectActivitytype");
            }
        }

        private System.Collections.ObjectModel.ObservableCollection<EventRoomPriceType> _EventRoomPriceTypeList;

        public System.Collections.ObjectModel.ObservableCollection<EventRoomPriceType> EventRoomPriceTypeList
        {
            get
            {
               // The getter creates an empty collection on first read without raising
               // PropertyChanged, so it never returns null. The setter accepts null, and the next
               // read then replaces it with a fresh empty collection.
               return  _EventRoomPriceTypeList??(_EventRoomPriceTypeList=new System.Collections.ObjectModel.ObservableCollection<EventRoomPriceType>());
            }
            set
            {
                _EventRoomPriceTypeList = value;
                this.RaisePropertyChanged("EventRoomPriceTypeList");
            }
        }
        /// <summary>
        /// IsAlter, IsModify and IsYDEditable all start true and are independent; no code here sets
        /// one from another.
        /// </summary>
        private bool _IsAlter = true;
        public bool IsAlter
        {
            get { return _IsAlter; }
            set { _IsAlter = value; this.RaisePropertyChanged("IsAlter"); }
        }
        private bool _IsAuto = true;
        public bool IsAuto
        {
            get { return _IsAuto; }
            // This setter raises no PropertyChanged, so a binding to IsAuto only sees the value it
            // reads first.
            set { _IsAuto = value; }
        }
       
        private System.Windows.Visibility _isHandsReader = System.Windows.Visibility.Collapsed;
        public System.Windows.Visibility IsHandsReader
        {
            get
            {
                return _isHandsReader;
            }
            set
            {
                _isHandsReader = value;
                this.RaisePropertyChanged("IsHandsReader");
            }
        }

        private bool _IsModify = true;
        public bool IsModify
        {
            get { return _IsModify; }
            set { _IsModify = value; this.RaisePropertyChanged("IsModify"); }
        }
        private bool _IsYDEditable = true;
        public bool IsYDEditable
        {
            get { return _IsYDEditable; }
            set { _IsYDEditable = value; this.RaisePropertyChanged("IsYDEditable"); }
        }

        /// <summary>
        /// Unlike EventRoomPriceTypeList, this collection is created eagerly. Its setter still
        /// accepts null, and reads then return null.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<MELREVIO.Server.NewModel.Hotel.DateModel> _DateRoomList = new System.Collections.ObjectModel.ObservableCollection<MELREVIO.Server.NewModel.Hotel.DateModel>();

        public System.Collections.ObjectModel.ObservableCollection<MELREVIO.Server.NewModel.Hotel.DateModel> DateRoomList
        {
            get { return _DateRoomList; }
            set { _DateRoomList = value; this.RaisePropertyChanged("DateRoomList"); }
        }
    }
}

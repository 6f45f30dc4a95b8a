/*
 * Holds per-room-type data for binding: a TRRoomType entity, a list of event_pattern choices with
 * the chosen one, a decimal ValuePrice, an attached THEventRoomPrice and an IsCheck flag. Every
 * setter stores the value and raises PropertyChanged with the property's name, so bound views
 * refresh on assignment; nothing here computes or checks values. event_pattern is a small
 * id-and-name pair with the same change notices and serves as the item type of EventPatternList.
 */
using System.Collections.Generic;
using Common.ViewModelBase;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Client.Services;

namespace MarketingManagement.ViewModel
{
    public class RoomType : BaseViewModel
    {
        private TRRoomType trroomtype;
        public TRRoomType Trroomtype
        {
            get { return trroomtype; }
            set { trroomtype = value; this.RaisePropertyChanged("Trroomtype"); }
        }
        
        /// <summary>
        /// Only replacing the list raises a notice. Adding or removing items in the existing List
        /// raises none, because List reports no item changes.
        /// </summary>
        public List<event_pattern> EventPatternList
        {
            get { return _EventPatternList; }
            set
            {
                _EventPatternList = value;
                this.RaisePropertyChanged("EventPatternList");
            }
        }
        private List<event_pattern> _EventPatternList = new List<event_pattern>();

        private decimal _ValuePrice;
        public decimal ValuePrice
        {
            get { return _ValuePrice; }
            set
            {
                _ValuePrice = value;
                this.RaisePropertyChanged("ValuePrice");
            }
        }

        /// <summary>
        /// Setting this does not check that the value is in EventPatternList, and it changes no
        /// other property.
        /// </summary>
        private event_pattern _SelectEventPattern; 
        public event_pattern SelectEventPattern
        {
            get { return _SelectEventPattern; }
            set
            {
                _SelectEventPattern = value;
                this.RaisePropertyChanged("SelectEventPattern");
                
            }
        }

        private THEventRoomPrice _THEventRoomPrice;
        public THEventRoomPrice THEventRoomPrice
        {
            get { return _THEventRoomPrice; }
            set
            {
                _THEventRoomPrice = value;
                this.RaisePropertyChanged("THEventRoomPrice");
            }
        }

        /// <summary>
        /// Only the flag is stored; nothing in this class reacts to it.
        /// </summary>
        private bool _IsCheck;
        public bool IsCheck
        {
            get { return _IsCheck; }
            set
            {
                _IsCheck = value;
                this.RaisePropertyChanged("IsCheck");
            }
        }
      
    }

    public class event_pattern : BaseViewModel
    {
        private int event_pattern_id;
        public int Event_pattern_id
        {
            get { return event_pattern_id; }
            set { event_pattern_id = value; RaisePropertyChanged("Event_pattern_id"); }
        }

        private string event_pattern_name;
        public string Event_pattern_name
        {
            get { return event_pattern_name; }
            set { event_pattern_name = value; RaisePropertyChanged("Event_pattern_name"); }
        }
    }
}

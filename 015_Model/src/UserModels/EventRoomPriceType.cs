/*
 * Describes one event price for a room type: event code and name, a pricing pattern id with its
 * display label, and a price value, all bindable. The second constructor builds it from a
 * THEventMain. It takes that event's first price entry for the given room type and turns the
 * pattern id into a label through ReturnEventPattern.
 */
using System;
using System.Linq;
using MELREVIO.Server.NewModel.Hotel;

namespace Model.UserModels
{
   public class EventRoomPriceType:ModelsBase
    {
        /// <summary>
        /// Leaves every field at its default: null strings, pattern id 0 and price 0.
        /// </summary>
        public EventRoomPriceType()
        {

        }

        /// <summary>
        /// Needs the event to have a price entry for RoomTypeCode with EventPattern and Value set;
        /// otherwise a dereference or .Value access throws. For example, a matching entry with
        /// EventPattern 2 gives Event_pattern_id 2 and Event_pattern_name 折扣率. Each assignment also
        /// raises PropertyChanged.
        /// </summary>
        public EventRoomPriceType(THEventMain _eventMain, string RoomTypeCode)
        {
            var nThEventRoomPrice = _eventMain.THEventRoomPrice.Where(X => X.RoomTypeCode == RoomTypeCode).FirstOrDefault();
            this.Event_code= nThEventRoomPrice.EventCode;
            this.Event_name= _eventMain.EventName;
            this.Event_pattern_id=nThEventRoomPrice.EventPattern.Value;
            this.Event_pattern_name = ReturnEventPattern(this.Event_pattern_id);
            this.RoomPriceValue = Convert.ToDecimal (nThEventRoomPrice.Value.Value);
        }

        /// <summary>
        /// Maps 1 to fixed price, 2 to discount rate, 3 to a fixed markup and 4 to a fixed
        /// markdown. Any other id, 0 included, yields an empty string.
        /// </summary>
        private static string ReturnEventPattern(int n)
        {
            string Str = "";
            switch (n)
            {
                case 1: Str = "一口价"; break;
                case 2: Str = "折扣率"; break;
                case 3: Str = "上浮固定值"; break;
                case 4: Str = "下浮固定值"; break;
                default: Str = ""; break;
            }
            return Str;
        }

        private string event_code;

        public string Event_code
        {
            get
            {
                return event_code;
            }
            set
            {
                event_code = value;
                RaisePropertyChanged("Event_code");
            }
        }

        private string event_name;

        public string Event_name
        {
            get { return event_name; }
            set { event_name = value; RaisePropertyChanged("Event_name"); }
        }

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
        private decimal _RoomPriceValue;
        public decimal RoomPriceValue
        {
            get { return _RoomPriceValue; }
            set { _RoomPriceValue = value;RaisePropertyChanged("RoomPriceValue"); }
        }


    }
}

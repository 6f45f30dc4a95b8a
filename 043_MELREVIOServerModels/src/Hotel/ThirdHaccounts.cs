/*
 * Holds one account entry with a consume time, check-in and due check-out times, a name, room
 * number, business detail, amount, source and state. Properties use lowercase names, and each
 * setter stores the value and raises a notification under that same lowercase name, with no
 * validation or change tracking.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Hotel
{
    public class ThirdHaccounts : BaseViewModel
    {
        private DateTime? _consume_time;
        private DateTime? _checkIntime;
        private DateTime? _duecheckouttime;
        private string _name;
        private string _business_detail;
        private decimal? _money;
        private string _source;
        private string _roomno;
        private string _state;
        /// <summary>
        /// Nulls every field explicitly; these are also the default values, so a new instance
        /// starts with all properties null.
        /// </summary>
        public ThirdHaccounts()
        {
            _consume_time = null;
            _checkIntime = null;
            _duecheckouttime = null;
            _name = null;
            _roomno = null;
            _business_detail = null;
            _money = null;
            _source = null;
            _state = null;
        }
        /// <summary>
        /// Notification names are literal strings matching the lowercase property names, so a
        /// binding that expects a capitalised name such as "State" would not receive these events.
        /// </summary>
        public string state
        {
            get
            {
                return _state;
            }
            set
            {
                this._state = value;
                this.RaisePropertyChanged("state");
            }
        }
        /// <summary>
        /// Times are DateTime? with no ordering check between the check-in, due check-out and
        /// consume times.
        /// </summary>
        public DateTime? consume_time
        {
            get
            {
                return _consume_time;
            }
            set
            {
                this._consume_time = value;
                this.RaisePropertyChanged("consume_time");
            }
        }

        public DateTime? checkIntime
        {
            get
            {
                return _checkIntime;
            }
            set
            {
                this._checkIntime = value;
                this.RaisePropertyChanged("checkIntime");
            }
        }

        public string roomno
        {
            get
            {
                return _roomno;
            }
            set
            {
                this._roomno = value;
                this.RaisePropertyChanged("roomno");
            }
        }

        public DateTime? duecheckouttime
        {
            get
            {
                return _duecheckouttime;
            }
            set
            {
                this._duecheckouttime = value;
                this.RaisePropertyChanged("duecheckouttime");
            }
        }

        /// <summary>
        /// The amount is decimal? with no sign or range check, so negative amounts and null are
        /// both accepted.
        /// </summary>
        public decimal? money
        {
            get
            {
                return _money;
            }
            set
            {
                this._money = value;
                this.RaisePropertyChanged("money");
            }
        }

        public string name
        {
            get
            {
                return _name;
            }
            set
            {
                this._name = value;
                this.RaisePropertyChanged("name");
            }
        }

        /// <summary>
        /// Source and state are free-form strings of any length, and unlike HotelCode in the
        /// tracked models, no 32-character limit applies.
        /// </summary>
        public string source
        {
            get
            {
                return _source;
            }
            set
            {
                this._source = value;
                this.RaisePropertyChanged("source");
            }
        }

        public string business_detail
        {
            get
            {
                return _business_detail;
            }
            set
            {
                this._business_detail = value;
                this.RaisePropertyChanged("business_detail");
            }
        }

    }
}

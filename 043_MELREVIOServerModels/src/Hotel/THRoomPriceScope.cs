/*
 * Holds one scope entry for a room price code, pairing the code with a scope type, a type code and
 * a name. Each setter stores the value and raises a change notification unconditionally, with no
 * validation or change tracking.
 */
using System;
using MELREVIO.Shared.BaseModel;
namespace MELREVIO.Server.Models.Hotel
{
    /// <summary>
    /// THRoomPriceScope
    /// </summary>
    [Serializable()]
    public class THRoomPriceScope : BaseViewModel
    {
        private long? _id;
        private string _room_price_code;
        /// <summary>
        /// ScopeType is a short? with no range check, so any value or null is accepted, and
        /// TypeCode is free text of any length.
        /// </summary>
        private short? _scope_type;
        private string _type_code;
        private string _name;

        public long? Id
        {
            get
            {
                return _id;
            }
            set
            {
                // Reassigning an equal Id still notifies listeners.
                this._id = value;
                this.RaisePropertyChanged("Id");
            }
        }

        public string RoomPriceCode
        {
            get
            {
                return _room_price_code;
            }
            set
            {
                this._room_price_code = value;
                this.RaisePropertyChanged("RoomPriceCode");
            }
        }

        public short? ScopeType
        {
            get
            {
                return _scope_type;
            }
            set
            {
                this._scope_type = value;
                this.RaisePropertyChanged("ScopeType");
            }
        }

        public string TypeCode
        {
            get
            {
                return _type_code;
            }
            set
            {
                this._type_code = value;
                this.RaisePropertyChanged("TypeCode");
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                this._name = value;
                this.RaisePropertyChanged("Name");
            }
        }

    }
}

/*
 * Holds one serial record for a hotel, made of code, name, prefix and factor strings plus an Id.
 * Edits are tracked the same way as in the other models here: string setters apply length checks,
 * a sticky _isChanged flag is set, RaisePropertyChanged is called, and a deletion mark is
 * available. Equality and hashing rest on Id. Unlike those models, it starts with Id set to 0
 * instead of null.
 */
namespace MELREVIO.Server.Models.Hotel
{
    using System;
    using MELREVIO.Shared.BaseModel;
    [Serializable]
    public sealed class THSerial : BaseViewModel
    {
        /// <summary>
        /// Only ever raised, by a setter that sees a different value or by MarkAsDeleted.
        /// </summary>
        private bool _isChanged;
        private bool _isDeleted;
        private long? _id;
        private string _serial_code;
        private string _serial_name;
        private string _serial_prefix;
        private string _serial_factor;
        private string _hotel_code;
        public THSerial()
        {
            // Id starts at 0, a present value. Assigning null later counts as a change, assigning
            // 0 does not, and two fresh instances compare equal.
            this._id = 0;
            this._serial_code = null;
            this._serial_name = null;
            this._serial_prefix = null;
            this._serial_factor = null;
            this._hotel_code = null;
        }

        public long? Id
        {
            get
            {
                return this._id;
            }
            set
            {
                // Example from a fresh instance: 0 to 7 differs by value, 0 to null differs by
                // HasValue, and 0 to 0 leaves the flag alone.
                this._isChanged |= !this._id.GetValueOrDefault().Equals(value.GetValueOrDefault()) || !this._id.HasValue.Equals(value.HasValue);
                this._id = value;
                this.RaisePropertyChanged("Id");
            }
        }
        public string HotelCode
        {
            get
            {
                return this._hotel_code;
            }
            set
            {
                // The limit here is 50 characters, unlike the 32 used by THRole.HotelCode. Null
                // passes.
                if (value != null && value.Length > 50)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
            }

                this._isChanged |= this._hotel_code != value;
                this._hotel_code = value;
                this.RaisePropertyChanged("HotelCode");
            }
        }
        public string SerialCode
        {
            get
            {
                return this._serial_code;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for SerialCode", value, value.ToString());
                }

                this._isChanged |= this._serial_code != value;
                this._serial_code = value;
                this.RaisePropertyChanged("SerialCode");
    }
        }
        public string SerialName
        {
            get
            {
                return this._serial_name;
            }
            set
            {
                // SerialName allows 64 characters. SerialCode and SerialPrefix allow 32.
                if (value != null && value.Length > 64)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for SerialName", value, value.ToString());
                }

                this._isChanged |= this._serial_name != value;
                this._serial_name = value;
                this.RaisePropertyChanged("SerialName");
            }
        }
        public string SerialPrefix
        {
            get
            {
                return this._serial_prefix;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for SerialPrefix", value, value.ToString());
                }

                this._isChanged |= this._serial_prefix != value;
                this._serial_prefix = value;
                this.RaisePropertyChanged("SerialPrefix");
            }
        }
        public string SerialFactor
        {
            get
            {
                return this._serial_factor;
            }
            set
            {
                // No length check, so any string, including null, is stored.
                this._isChanged |= this._serial_factor != value;
                this._serial_factor = value;
                this.RaisePropertyChanged("SerialFactor");
            }
        }


        public bool IsChanged
        {
            get
            {
                return this._isChanged;
            }
        }
        public bool IsDeleted
        {
            get
            {
                return this._isDeleted;
            }
        }
        public void MarkAsDeleted()
        {
            this._isDeleted = true;
            this._isChanged = true;
        }
        /// <summary>
        /// Reference check first: obj is typed as object, so == here compares references.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }

            if (obj == null || GetType() != obj.GetType())
            {
                return false;
}

            THSerial thSerial = (THSerial)obj;
            // Lifted == on long?, so two unsaved instances that both still hold Id 0 are equal.
            return thSerial != null && _id == thSerial.Id;
        }

        public override int GetHashCode()
        {
            int result = 57;
            // A fresh instance with Id 0 hashes to 27 * 57 * 0 = 0, the same as a null Id. Id 2
            // gives 3078.
            result = 27 * result * _id.GetHashCode();
            return result;
        }
    }
}

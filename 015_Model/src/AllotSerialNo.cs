/*
 * Holds the header of an allot record (date, code, outgoing and incoming warehouse, operator and
 * remark) as plain properties on ModelsBase. Each setter stores the value and raises
 * PropertyChanged with the property's name. There is no validation, since ModelsBase's
 * IDataErrorInfo members return null.
 */
using System;

namespace Model
{
    public class AllotSerialNo : ModelsBase
    {
        private DateTime? _allotDateTime;

        private string _allotCode;

        private string _outWareHouse;

        private string _inWareHouse;

        private string _operator;

        private string _remark;

        /// <summary>
        /// Nullable, so an unset date stays null rather than taking a default DateTime value.
        /// </summary>
        public DateTime? AllotDateTime
        {
            get
            {
                return this._allotDateTime;
            }
            set
            {
                this._allotDateTime = value;
                RaisePropertyChanged("AllotDateTime");
            }
        }

        public string AllotCode
        {
            get
            {
                return this._allotCode;
            }
            set
            {
                this._allotCode = value;
                RaisePropertyChanged("AllotCode");
            }
        }

        public string OutWareHouse
        {
            get
            {
                return this._outWareHouse;
            }
            set
            {
                this._outWareHouse = value;
                RaisePropertyChanged("OutWareHouse");
            }
        }

        /// <summary>
        /// The notification name matches the property's spelling, InWareHousey, not the field's; a
        /// binding path must use that spelling to receive updates.
        /// </summary>
        public string InWareHousey
        {
            get
            {
                return this._inWareHouse;
            }
            set
            {
                this._inWareHouse = value;
                RaisePropertyChanged("InWareHousey");
            }
        }

        public string Operator
        {
            get
            {
                return this._operator;
            }
            set
            {
                this._operator = value;
                RaisePropertyChanged("Operator");
            }
        }

        public string Remark
        {
            get
            {
                return this._remark;
            }
            set
            {
                this._remark = value;
                RaisePropertyChanged("Remark");
            }
        }
    }
}

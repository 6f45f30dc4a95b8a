/*
 * Holds the header of a loss/overflow record (date, code, warehouse, operator, remark and type) on
 * ModelsBase. Each setter stores the value and raises PropertyChanged by property name; there is
 * no validation.
 */
using System;

namespace Model
{
    public class LossOverSerialNo : ModelsBase
    {
        /// <summary>
        /// Nullable, so a record without a date holds null rather than a default DateTime.
        /// </summary>
        private DateTime? _lossOvertDateTime;

        /// <summary>
        /// Stored as given; this class does not enforce uniqueness.
        /// </summary>
        private string _lossOverCode;

        private string _wareHouse;

        private string _operator;

        private string _remark;

        private string _lossOverType;

        /// <summary>
        /// Spelled LossOVerDateTime, and the notification uses the same spelling; binding paths
        /// must match it exactly.
        /// </summary>
        public DateTime? LossOVerDateTime
        {
            get
            {
                return this._lossOvertDateTime;
            }
            set
            {
                this._lossOvertDateTime = value;
                RaisePropertyChanged("LossOVerDateTime");
            }
        }

        public string LossOverCode
        {
            get
            {
                return this._lossOverCode;
            }
            set
            {
                this._lossOverCode = value;
                RaisePropertyChanged("LossOverCode");
            }
        }

        public string WareHouse
        {
            get
            {
                return this._wareHouse;
            }
            set
            {
                this._wareHouse = value;
                RaisePropertyChanged("WareHouse");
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

        /// <summary>
        /// May be null or empty; nothing here requires it.
        /// </summary>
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

        /// <summary>
        /// Free text; no fixed set of type values is checked here.
        /// </summary>
        public string LossOverType
        {
            get
            {
                return this._lossOverType;
            }
            set
            {
                this._lossOverType = value;
                RaisePropertyChanged("LossOverType");
            }
        }
    }
}

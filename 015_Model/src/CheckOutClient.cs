/*
 * Extends TWGoodsOut with display fields for an outbound record: code, date, amount, type, store
 * name, operator and remark. Each setter stores its value and raises a change notification named
 * after the property, so bound views refresh. No field is validated or derived from another.
 */
using MELREVIO.Server.Models.Depot;
using Model;

namespace Model
{
    public class CheckOutClient : TWGoodsOut
    {
        private string _outCode;

        /// <summary>
        /// The date is kept as a string, so its format is whatever the caller assigns; nothing here
        /// parses or checks it.
        /// </summary>
        private string _outDateTime;

        /// <summary>
        /// Non-nullable, so an unset amount reads as zero rather than null.
        /// </summary>
        private decimal _outMoney;

        /// <summary>
        /// Type is free text; no set of allowed values is enforced here.
        /// </summary>
        private string _outType;

        private string _storeName;

        private string _operator;

        private string _remark;

        public string OutCode
        {
            get
            {
                return this._outCode;
            }
            set
            {
                this._outCode = value;
                this.RaisePropertyChanged("OutCode");
            }
        }

        public string OutDateTime
        {
            get
            {
                return this._outDateTime;
            }
            set
            {
                this._outDateTime = value;
                this.RaisePropertyChanged("OutDateTime");
            }
        }

        /// <summary>
        /// Setting the same value again still raises the notification, since the setter does not
        /// compare the old and new values.
        /// </summary>
        public decimal OutMoney
        {
            get
            {
                return this._outMoney;
            }
            set
            {
                this._outMoney = value;
                this.RaisePropertyChanged("OutMoney");
            }
        }

        public string OutType
        {
            get
            {
                return this._outType;
            }
            set
            {
                this._outType = value;
                this.RaisePropertyChanged("OutType");
            }
        }

        public string StoreName
        {
            get
            {
                return this._storeName;
            }
            set
            {
                this._storeName = value;
                this.RaisePropertyChanged("StoreName");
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
                this.RaisePropertyChanged("Operator");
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
                this.RaisePropertyChanged("Remark");
            }
        }
    }
}

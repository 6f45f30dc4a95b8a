/*
 * Holds one trade record as a serializable view model derived from BaseViewModel: trade type,
 * name, code and message, operator id, create time, amount, remark, PMS and third-party trade
 * numbers, two spare parameters, hotel and site codes, and a business source. Each string setter
 * rejects a value over a fixed length before storing anything. Each setter ORs a sticky IsChanged
 * flag with whether the value differs, and every setter except BusinessSource then passes the
 * property name to RaisePropertyChanged. MarkAsDeleted sets both IsDeleted and IsChanged, and
 * nothing in the class clears either flag.
 */
using System;
using MELREVIO.Shared.BaseModel;
using System.Xml.Serialization;

namespace MELREVIO.Server.NewModel.Hotel
{
    /// <summary>
    /// Strong-typed anchor class for Table [TH_THIRDPAY]
    /// </summary>
    [Serializable]
    public sealed class THThirdpay: BaseViewModel
    {
        #region Variable Declaration

        /// <summary>
        /// _isChanged only becomes true through the setters' |=, and setting a value back to its
        /// original does not reset it. Example: changing TradeType from null to 1 and then back to
        /// null leaves IsChanged true.
        /// </summary>
        private bool _isChanged = false;
        private bool _isDeleted = false;

        /// <summary>
        /// Id and the other value-type fields are Nullable, so null means not set, and in the
        /// setters' != checks null compares equal only to null.
        /// </summary>
        private Nullable<Int64> _id;

        private Nullable<Int16> _tradetype;

        private string _tradename;

        private string _tradecode;

        private string _trademsg;

        private string _oprid;

        private Nullable<DateTime> _createtime;

        private Nullable<decimal> _tradeamount;

        private string _remark;

        private string _pmsno;

        private string _pmstradeno;

        private string _thirdtradeno;

        private string _param1;

        private string _param2;
        private string _hotel_code;

        private string _site_code;
        private Nullable<Int16> _business_source;

        #endregion


        #region Constructors

        /// <summary>
        /// All fields start null and both flags start false, so a fresh instance reports IsChanged
        /// false. Assigning null to any property keeps it false, because null != null is false.
        /// </summary>
        public THThirdpay()
        {
            _id = null;
            _tradetype = null;
            _tradename = null;
            _tradecode = null;
            _trademsg = null;
            _oprid = null;
            _createtime = null;
            _tradeamount = null;
            _remark = null;
            _pmsno = null;
            _pmstradeno = null;
            _thirdtradeno = null;
            _param1 = null;
            _param2 = null;
            _hotel_code = null;
            _site_code = null;
            _business_source = null;
        }

        #endregion //Constructors

        #region Persistent Properties

        public Nullable<Int64> Id
        {
            get
            {
                return _id;
            }
            set
            {
                // The comparison must run before the assignment. If the two were swapped, it would
                // compare the new value with itself and never mark a change.
                _isChanged |= (_id != value);
                _id = value;

                // RaisePropertyChanged is called on every set, even when the value is unchanged.
                RaisePropertyChanged("Id");
            }
        }

        public Nullable<Int16> TradeType
        {
            get
            {
                return _tradetype;
            }
            set
            {
                _isChanged |= (_tradetype != value);
                _tradetype = value;

                RaisePropertyChanged("TradeType");
            }
        }

        public String TradeName
        {
            get
            {
                return _tradename;
            }
            set
            {
                // The length check runs before the flag and the field are touched, so a rejected
                // value leaves both unchanged. A value of 32 characters passes and one of 33
                // throws ArgumentOutOfRangeException carrying the rejected value; null and empty
                // strings pass.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for TradeName", (object)value, value.ToString());
                }


                // String != compares content, so assigning an equal string that is a different
                // instance does not mark a change.
                _isChanged |= (_tradename != value);
                _tradename = value;

                RaisePropertyChanged("TradeName");
            }
        }

        public String TradeCode
        {
            get
            {
                return _tradecode;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for TradeCode", (object)value, value.ToString());
                }


                _isChanged |= (_tradecode != value);
                _tradecode = value;

                RaisePropertyChanged("TradeCode");
            }
        }

        public String TradeMsg
        {
            get
            {
                return _trademsg;
            }
            set
            {
                // TradeMsg allows up to 128 characters, four times the 32 allowed for the code
                // fields.
                if (value != null && value.Length > 128)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for TradeMsg", (object)value, value.ToString());
                }


                _isChanged |= (_trademsg != value);
                _trademsg = value;

                RaisePropertyChanged("TradeMsg");
            }
        }

        public String OprId
        {
            get
            {
                return _oprid;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for OprId", (object)value, value.ToString());
                }


                _isChanged |= (_oprid != value);
                _oprid = value;

                RaisePropertyChanged("OprId");
            }
        }

        /// <summary>
        /// CreateTime is not filled in automatically; it stays null until a caller sets it.
        /// </summary>
        public Nullable<DateTime> CreateTime
        {
            get
            {
                return _createtime;
            }
            set
            {
                _isChanged |= (_createtime != value);
                _createtime = value;

                RaisePropertyChanged("CreateTime");
            }
        }

        public Nullable<decimal> TradeAmount
        {
            get
            {
                return _tradeamount;
            }
            set
            {
                // Decimal comparison is by value, so 10.0 and 10.00 count as equal and do not mark
                // a change.
                _isChanged |= (_tradeamount != value);
                _tradeamount = value;

                RaisePropertyChanged("TradeAmount");
            }
        }

        public String Remark
        {
            get
            {
                return _remark;
            }
            set
            {
                // Remark shares the 128-character limit with TradeMsg.
                if (value != null && value.Length > 128)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Remark", (object)value, value.ToString());
                }


                _isChanged |= (_remark != value);
                _remark = value;

                RaisePropertyChanged("Remark");
            }
        }

        public String PmsNo
        {
            get
            {
                return _pmsno;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for PmsNo", (object)value, value.ToString());
                }


                _isChanged |= (_pmsno != value);
                _pmsno = value;

                RaisePropertyChanged("PmsNo");
            }
        }

        public String PmsTradeNo
        {
            get
            {
                return _pmstradeno;
            }
            set
            {
                // The two trade-number fields allow 64 characters, so a 64-character reference is
                // accepted and a 65-character one throws.
                if (value != null && value.Length > 64)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for PmsTradeNo", (object)value, value.ToString());
                }


                _isChanged |= (_pmstradeno != value);
                _pmstradeno = value;

                RaisePropertyChanged("PmsTradeNo");
            }
        }

        public String ThirdTradeNo
        {
            get
            {
                return _thirdtradeno;
            }
            set
            {
                if (value != null && value.Length > 64)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for ThirdTradeNo", (object)value, value.ToString());
                }
                _isChanged |= (_thirdtradeno != value);
                _thirdtradeno = value;

                RaisePropertyChanged("ThirdTradeNo");
            }
        }

        public String Param1
        {
            get
            {
                return _param1;
            }
            set
            {
                // Param1 and Param2 share the 64-character limit, and the class gives them no
                // other meaning.
                if (value != null && value.Length > 64)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Param1", (object)value, value.ToString());
                }


                _isChanged |= (_param1 != value);
                _param1 = value;

                RaisePropertyChanged("Param1");
            }
        }

        public String Param2
        {
            get
            {
                return _param2;
            }
            set
            {
                if (value != null && value.Length > 64)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Param2", (object)value, value.ToString());
                }


                _isChanged |= (_param2 != value);
                _param2 = value;

                RaisePropertyChanged("Param2");
            }
        }


        /// <summary>
        /// IsChanged is read-only: only the setters and MarkAsDeleted raise it, and nothing lowers
        /// it.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
        }

        public String HotelCode
        {
            get
            {
                return _hotel_code;
            }
            set
            {
                // HotelCode and SiteCode are limited to 32 characters, like the other code fields.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", (object)value, value.ToString());
                }


                _isChanged |= (_hotel_code != value);
                _hotel_code = value;

                RaisePropertyChanged("HotelCode");
            }
        }

        public String SiteCode
        {
            get
            {
                return _site_code;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for SiteCode", (object)value, value.ToString());
                }


                _isChanged |= (_site_code != value);
                _site_code = value;

                RaisePropertyChanged("SiteCode");
            }
        }

        public Nullable<Int16> BusinessSource
        {
            get
            {
                return _business_source;
            }
            set
            {
                // BusinessSource updates IsChanged but, unlike every other setter here, does not
                // call RaisePropertyChanged, so listeners are not told of this change.
                _isChanged |= (_business_source != value);
                _business_source = value;
            }
        }
        #endregion

        /// <summary>
        /// IsDeleted can only become true through MarkAsDeleted.
        /// </summary>
        public bool IsDeleted
        {
            get { return _isDeleted; }
        }
        /// <summary>
        /// Marks the record as both deleted and changed, so a caller that checks only IsChanged
        /// still sees it. It leaves all field values as they are, and calling it again gives the
        /// same result.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }
    }
}

/*
 * Holds one automatic scheme row as a serializable view model of timings, counts, prices and short
 * codes. Each setter stores its value, calls RaisePropertyChanged and may turn on a private
 * _isChanged flag that nothing clears. Date setters act only on a real change. Integer, float and
 * string setters always store and notify, but flag only a differing value. Every string property
 * is capped at 32 characters and throws ArgumentOutOfRangeException before storing anything
 * longer. MarkAsDeleted is the only way to set IsDeleted, and it also flags the object changed.
 */
using System;
using System.ServiceModel;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Room
{
    /// <summary>
    /// 自动轮询方案表 数据模型对象类
    /// </summary>
    [Serializable()]
    public sealed class TRAutoScheme : BaseViewModel
    {
       
        /// <summary>
        /// Each nullable field is set to null explicitly, while the flags keep their default false.
        /// IsChanged therefore reads false until a setter alters a value.
        /// </summary>
        public TRAutoScheme()
            :base()
        {
            _planCode = null;
            _planname = null;
			_halfPriceTime = null;
			_halfDateTime = null;
			_fullPriceTime = null;
			_fullDateTime = null;
			_outRoomModel = null;
			_outTime = null;
			_oreThanTime = null;
			_oreThanDateTime = null;
			_chargeWay = null;
			_chargePrice = null;
			_capsPrice = null;
			_fullModel = null;
			_fullTime = null;
			_fullLength = null;
			_fullLengthDateTime = null;
			_oreThanIn = null;
			_oreThanInDateTime = null;
			_newCode = null;
        }

        #region 普通属性
        public System.Nullable<System.DateTime> HalfDateTime {
            get { return this._halfDateTime;}
            // The equality check comes first, so writing the same date, or null over null, does
            // nothing at all, not even a notification. Each pair such as HalfPriceTime and
            // HalfDateTime is stored separately, and the class keeps no link between the two
            // values.
            set { if (this._halfDateTime != value) { this._halfDateTime = value; RaisePropertyChanged("HalfDateTime"); _isChanged = true; } }
        }
        public System.Nullable<System.DateTime> FullDateTime {
            get { return this._fullDateTime;}
            set { if (this._fullDateTime != value) { this._fullDateTime = value; RaisePropertyChanged("FullDateTime"); _isChanged = true; } }
        }
        public System.Nullable<System.DateTime> OreThanDateTime {
            get { return this._oreThanDateTime;}
            set { if (this._oreThanDateTime != value) { this._oreThanDateTime = value; RaisePropertyChanged("OreThanDateTime"); _isChanged = true; } }
        }
        public System.Nullable<System.DateTime> FullLengthDateTime {
            get { return this._fullLengthDateTime;}
            set { if (this._fullLengthDateTime != value) { this._fullLengthDateTime = value; RaisePropertyChanged("FullLengthDateTime"); _isChanged = true; } }
        }
        public System.Nullable<System.DateTime> OreThanInDateTime {
            get { return this._oreThanInDateTime;}
            set { if (this._oreThanInDateTime != value) { this._oreThanInDateTime = value; RaisePropertyChanged("OreThanInDateTime"); _isChanged = true; } }
        }
        public System.Nullable<System.DateTime> FullTime {
            get { return this._fullTime;}
            set { if (this._fullTime != value) { this._fullTime = value; RaisePropertyChanged("FullTime"); _isChanged = true; } }
        }
        public System.Nullable<System.Int32> FullLength {
            get { return this._fullLength;}
            // Unlike the date setters, this one calls RaisePropertyChanged on every write. The
            // flag turns on only when the new value differs, so writing 3 over 3 notifies but
            // leaves IsChanged as it was.
            set { _isChanged |= this._fullLength != value; this._fullLength = value; RaisePropertyChanged("FullLength"); }
        }
        public System.String FullModel {
            get { return this._fullModel;}
            set {
				 // The 32-character limit is inclusive: a 32-character value is accepted and a
				 // 33-character one throws with the rejected value. Null bypasses the check.
				 if (value != null &&
 				    value.Length > 32)
				 {
					  throw new ArgumentOutOfRangeException("Invalid value for FullModel", value, value.ToString());
				  }
				_isChanged |= this._fullModel != value;
				this._fullModel = value; RaisePropertyChanged("FullModel");
			}
        }
        public System.Nullable<System.Single> ChargePrice {
            get { return this._chargePrice;}
            // Float comparison follows IEEE rules. Writing NaN always counts as a change because
            // NaN != NaN is true, while writing -0f over 0f counts as no change because the two
            // compare equal.
            set { _isChanged |= this._chargePrice != value; this._chargePrice = value; RaisePropertyChanged("ChargePrice"); }
        }
        public System.Nullable<System.Single> CapsPrice {
            get { return this._capsPrice;}
            // CapsPrice is not checked against ChargePrice, so any pair of values is stored as
            // given, including a cap below the charge.
            set { _isChanged |= this._capsPrice != value; this._capsPrice = value; RaisePropertyChanged("CapsPrice"); }
        }
        public System.String Planname {
            get { return this._planname;}
            set {
				 if (value != null &&
 				    value.Length > 32)
				 {
					  throw new ArgumentOutOfRangeException("Invalid value for Planname", value, value.ToString());
				  }
				_isChanged |= this._planname != value;
				this._planname = value; RaisePropertyChanged("Planname");
			}
        }
        public System.Nullable<System.Int32> OreThanTime {
            get { return this._oreThanTime;}
            set { _isChanged |= this._oreThanTime != value; this._oreThanTime = value; RaisePropertyChanged("OreThanTime"); }
        }
        public System.Nullable<System.Int32> HalfPriceTime {
            get { return this._halfPriceTime;}
            set { _isChanged |= this._halfPriceTime != value; this._halfPriceTime = value; RaisePropertyChanged("HalfPriceTime"); }
        }
        public System.Nullable<System.Int32> FullPriceTime {
            get { return this._fullPriceTime;}
            set { _isChanged |= this._fullPriceTime != value; this._fullPriceTime = value; RaisePropertyChanged("FullPriceTime"); }
        }
        public System.String OutRoomModel {
            get { return this._outRoomModel;}
            set {
				 if (value != null &&
 				    value.Length > 32)
				 {
					  throw new ArgumentOutOfRangeException("Invalid value for OutRoomModel", value, value.ToString());
				  }
				_isChanged |= this._outRoomModel != value;
				this._outRoomModel = value; RaisePropertyChanged("OutRoomModel");
			}
        }
        public System.Nullable<System.DateTime> OutTime {
            get { return this._outTime;}
            set { if (this._outTime != value) { this._outTime = value; RaisePropertyChanged("OutTime"); _isChanged = true; } }
        }
        public System.Nullable<System.Int32> OreThanIn {
            get { return this._oreThanIn;}
            set { _isChanged |= this._oreThanIn != value; this._oreThanIn = value; RaisePropertyChanged("OreThanIn"); }
        }
        public System.String PlanCode {
            get { return this._planCode;}
            set {
				 if (value != null &&
 				    value.Length > 32)
				 {
					  throw new ArgumentOutOfRangeException("Invalid value for PlanCode", value, value.ToString());
				  }
				_isChanged |= this._planCode != value;
				this._planCode = value; RaisePropertyChanged("PlanCode");
			}
        }
        public System.String ChargeWay {
            get { return this._chargeWay;}
            set {
				 if (value != null &&
 				    value.Length > 32)
				 {
					  throw new ArgumentOutOfRangeException("Invalid value for ChargeWay", value, value.ToString());
				  }
				_isChanged |= this._chargeWay != value;
				this._chargeWay = value; RaisePropertyChanged("ChargeWay");
			}
        }
        public System.String NewCode {
            get { return this._newCode;}
            set {
				 if (value != null &&
 				    value.Length > 32)
				 {
					  throw new ArgumentOutOfRangeException("Invalid value for NewCode", value, value.ToString());
				  }
				_isChanged |= this._newCode != value;
				this._newCode = value; RaisePropertyChanged("NewCode");
			}
        }
        /// <summary>
        /// This property is read-only, and MarkAsDeleted is the only member that sets it.
        /// </summary>
        public System.Boolean IsDeleted {
			get { return this._isDeleted; }
		}
        
        public System.Boolean IsChanged { 
			get{return _isChanged;}
		}
        #endregion

        #region 数据成员
        
        private bool _isChanged;
        private bool _isDeleted;
        private System.String _planCode;
        private System.String _planname;
        private System.Nullable<System.Int32> _halfPriceTime;
        private System.Nullable<System.DateTime> _halfDateTime;
        private System.Nullable<System.Int32> _fullPriceTime;
        private System.Nullable<System.DateTime> _fullDateTime;
        private System.String _outRoomModel;
        private System.Nullable<System.DateTime> _outTime;
        private System.Nullable<System.Int32> _oreThanTime;
        private System.Nullable<System.DateTime> _oreThanDateTime;
        private System.String _chargeWay;
        private System.Nullable<System.Single> _chargePrice;
        private System.Nullable<System.Single> _capsPrice;
        private System.String _fullModel;
        private System.Nullable<System.DateTime> _fullTime;
        private System.Nullable<System.Int32> _fullLength;
        private System.Nullable<System.DateTime> _fullLengthDateTime;
        private System.Nullable<System.Int32> _oreThanIn;
        private System.Nullable<System.DateTime> _oreThanInDateTime;
		private System.String _newCode;
        #endregion

        #region 方法

        /// <summary>
        /// Sets IsDeleted and IsChanged together without notifying listeners. The object keeps all
        /// its values, and no member undoes either flag.
        /// </summary>
        public void MarkAsDeleted()
        {
            this._isDeleted = true;
			_isChanged = true;
        }

        #endregion
    }
}

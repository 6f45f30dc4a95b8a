/*
 * Holds one room-status anomaly row as a serializable view model with change tracking. The
 * constructor starts every value field at null and both flags at false. Each setter stores its
 * value, calls RaisePropertyChanged from BaseViewModel and may turn on a private _isChanged flag
 * that records whether any write altered a value. Most string setters throw
 * ArgumentOutOfRangeException past a fixed length before touching the field, so a rejected write
 * changes no value, flag or notification. Deletion is only a flag: MarkAsDeleted sets IsDeleted
 * and IsChanged, and nothing in the class clears either.
 */
using System;
using System.ServiceModel;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Room
{
    /// <summary>
    /// 房态特殊标记 数据模型对象类
    /// </summary>
    [Serializable()]
    public sealed class TRAnomaly : BaseViewModel
    {
       
        /// <summary>
        /// The explicit nulls match the defaults the runtime already gives these fields. The two
        /// bool flags keep their default false, so a fresh instance reports IsChanged false.
        /// </summary>
        public TRAnomaly()
            :base()
        {
            _id = null;
            _hotel_code = null;
            _anomalytypecode = null;
			_roomcode = null;
			_oldroom = null;
			_newroom = null;
			_oldpriceplan = null;
			_newpriceplan = null;
			_oldprice = null;
			_newprice = null;
			_remark = null;
			_createtime = null;
			_employee = null;
			_condition_begin_time = null;
			_condition_end_time = null;
			_room_no = null;
        }

        #region 普通属性
        public System.Nullable<System.Int64> Id {
            get { return this._id;}
            // The flag is sticky because |= can only turn it on. Setting Id from null to 5 and
            // then back to null leaves IsChanged true. RaisePropertyChanged runs on every write,
            // including one that repeats the current value.
            set { _isChanged |= this._id != value; this._id = value; RaisePropertyChanged("Id"); }
        }
        public System.String AnomalyTypeCode {
            get { return this._anomalytypecode;}
            set {
				 // The limit is inclusive: a 30-character code is stored and a 31-character one
				 // throws, with the rejected value passed to the exception. Null skips the check
				 // because it is tested first.
				 if (value != null &&
 				    value.Length > 30)
				 {
					  throw new ArgumentOutOfRangeException("Invalid value for AnomalyTypeCode", value, value.ToString());
				  }
				// String != compares contents, so assigning an equal but separate string instance
				// does not mark the object changed.
				_isChanged |= this._anomalytypecode != value;
				this._anomalytypecode = value; RaisePropertyChanged("AnomalyTypeCode");
			}
        }
        public System.String RoomCode {
            get { return this._roomcode;}
            set {
				 if (value != null &&
 				    value.Length > 30)
				 {
					  throw new ArgumentOutOfRangeException("Invalid value for RoomCode", value, value.ToString());
				  }
				_isChanged |= this._roomcode != value;
				this._roomcode = value; RaisePropertyChanged("RoomCode");
			}
        }
        public System.String OldRoom {
            get { return this._oldroom;}
            set {
				 if (value != null &&
 				    value.Length > 30)
				 {
					  throw new ArgumentOutOfRangeException("Invalid value for OldRoom", value, value.ToString());
				  }
				_isChanged |= this._oldroom != value;
				this._oldroom = value; RaisePropertyChanged("OldRoom");
			}
        }
        public System.String NewRoom {
            get { return this._newroom;}
            set {
				 if (value != null &&
 				    value.Length > 30)
				 {
					  throw new ArgumentOutOfRangeException("Invalid value for NewRoom", value, value.ToString());
				  }
				_isChanged |= this._newroom != value;
				this._newroom = value; RaisePropertyChanged("NewRoom");
			}
        }
        public System.String OldPricePlan {
            get { return this._oldpriceplan;}
            set {
				 if (value != null &&
 				    value.Length > 30)
				 {
					  throw new ArgumentOutOfRangeException("Invalid value for OldPricePlan", value, value.ToString());
				  }
				_isChanged |= this._oldpriceplan != value;
				this._oldpriceplan = value; RaisePropertyChanged("OldPricePlan");
			}
        }
        public System.String NewPricePlan {
            get { return this._newpriceplan;}
            set {
				 if (value != null &&
 				    value.Length > 30)
				 {
					  throw new ArgumentOutOfRangeException("Invalid value for NewPricePlan", value, value.ToString());
				  }
				_isChanged |= this._newpriceplan != value;
				this._newpriceplan = value; RaisePropertyChanged("NewPricePlan");
			}
        }
        public System.String OldPrice {
            get { return this._oldprice;}
            set {
				 if (value != null &&
 				    value.Length > 30)
				 {
					  throw new ArgumentOutOfRangeException("Invalid value for OldPrice", value, value.ToString());
				  }
				_isChanged |= this._oldprice != value;
				this._oldprice = value; RaisePropertyChanged("OldPrice");
			}
        }
        public System.String NewPrice {
            get { return this._newprice;}
            set {
				 if (value != null &&
 				    value.Length > 30)
				 {
					  throw new ArgumentOutOfRangeException("Invalid value for NewPrice", value, value.ToString());
				  }
				_isChanged |= this._newprice != value;
				this._newprice = value; RaisePropertyChanged("NewPrice");
			}
        }
        public System.String Employee {
            get { return this._employee;}
            set {
				 if (value != null &&
 				    value.Length > 30)
				 {
					  throw new ArgumentOutOfRangeException("Invalid value for Employee", value, value.ToString());
				  }
				_isChanged |= this._employee != value;
				this._employee = value; RaisePropertyChanged("Employee");
			}
        }
        public System.Nullable<System.DateTime> CreateTime {
            get { return this._createtime;}
            // The date setters differ from the string and number ones. They compare first, and an
            // equal value, including null over null, neither notifies nor flags. Only a real
            // change stores the value, notifies and then sets the flag.
            set { if (this._createtime != value) { this._createtime = value; RaisePropertyChanged("CreateTime"); _isChanged = true; } }
        }
        public System.Nullable<System.DateTime> ConditionBeginTime {
            get { return this._condition_begin_time;}
            set { if (this._condition_begin_time != value) { this._condition_begin_time = value; RaisePropertyChanged("ConditionBeginTime"); _isChanged = true; } }
        }
        public System.Nullable<System.DateTime> ConditionEndTime {
            get { return this._condition_end_time;}
            set { if (this._condition_end_time != value) { this._condition_end_time = value; RaisePropertyChanged("ConditionEndTime"); _isChanged = true; } }
        }
        public System.String Remark {
            get { return this._remark;}
            set {
				 // Remark allows up to 512 characters, far more than the 30 used by the code and
				 // price fields.
				 if (value != null &&
 				    value.Length > 512)
				 {
					  throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
				  }
				_isChanged |= this._remark != value;
				this._remark = value; RaisePropertyChanged("Remark");
			}
        }
        public System.String HotelCode {
            get { return this._hotel_code;}
            set {
				 // HotelCode takes up to 32 characters, two more than the other code fields in
				 // this class.
				 if (value != null &&
 				    value.Length > 32)
				 {
					  throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
				  }
				_isChanged |= this._hotel_code != value;
				this._hotel_code = value; RaisePropertyChanged("HotelCode");
			}
        }
        public System.String RoomNo {
            get { return this._room_no;}
            // RoomNo has no length check, so a string of any length is stored.
            set { _isChanged |= this._room_no != value; this._room_no = value; RaisePropertyChanged("RoomNo"); }
        }
        /// <summary>
        /// This property is read-only. Only the setters and MarkAsDeleted change the flag, and no
        /// member resets it to false.
        /// </summary>
        public System.Boolean IsChanged { 
			get{return _isChanged;}
		}
        public System.Boolean IsDeleted {
			get { return this._isDeleted; }
		}
        
        #endregion

        #region 数据成员
        
        private bool _isChanged;
        private bool _isDeleted;
        private System.Nullable<System.Int64> _id;
        private System.String _anomalytypecode;
        private System.String _roomcode;
        private System.String _oldroom;
        private System.String _newroom;
        private System.String _oldpriceplan;
        private System.String _newpriceplan;
        private System.String _oldprice;
        private System.String _newprice;
        private System.String _employee;
        private System.Nullable<System.DateTime> _createtime;
        private System.Nullable<System.DateTime> _condition_begin_time;
        private System.Nullable<System.DateTime> _condition_end_time;
        private System.String _remark;
        private System.String _hotel_code;
		private System.String _room_no;
        #endregion

        #region 方法

        /// <summary>
        /// Marks the row for deletion without clearing any data, and both flags go true and stay
        /// true. RaisePropertyChanged is not called here, so listeners get no notice that IsDeleted
        /// or IsChanged moved.
        /// </summary>
        public void MarkAsDeleted()
        {
            this._isDeleted = true;
			_isChanged = true;
        }

        #endregion
    }
}

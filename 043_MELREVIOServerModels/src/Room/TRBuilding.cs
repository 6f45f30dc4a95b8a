/*
 * Holds one building row as a serializable view model with per-field length limits and change
 * tracking. Each setter checks its cap, stores the value, calls RaisePropertyChanged and turns on
 * _isChanged when the value differs. Unlike the sealed models, this class can be subclassed. It
 * also exposes public setters for IsChanged and IsDeleted, so callers may clear both flags as well
 * as set them.
 */
using System;
using System.ServiceModel;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Room
{
    /// <summary>
    /// 物理行政楼栋 数据模型对象类
    /// </summary>
    [Serializable()]
    public class TRBuilding : BaseViewModel
    {
       
        public TRBuilding()
            :base()
        {
            _id = null;
            _code = null;
			_title = null;
			_parent_code = null;
			_remark = null;
			_warehouse_code = null;
			_hotel_code = null;
			_room_code = null;
        }

        #region 普通属性
        public System.String RoomCode {
            get { return this._room_code;}
            // Codes here are capped at 32 characters inclusive. A 33-character RoomCode throws
            // before the field, the flag or any notification changes.
            set {
				 if (value != null &&
 				    value.Length > 32)
				 {
					  throw new ArgumentOutOfRangeException("Invalid value for RoomCode", value, value.ToString());
				  }
				_isChanged |= this._room_code != value;
				this._room_code = value; RaisePropertyChanged("RoomCode");
			}
        }
        
        public System.String HotelCode {
            get { return this._hotel_code;}
            set {
				 if (value != null &&
 				    value.Length > 32)
				 {
					  throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
				  }
				_isChanged |= this._hotel_code != value;
				this._hotel_code = value; RaisePropertyChanged("HotelCode");
			}
        }
        public System.Nullable<System.Int64> Id {
            get { return this._id;}
            // Id has no bounds check. The flag turns on only when the new Id differs, while the
            // notification happens on every write.
            set { _isChanged |= this._id != value; this._id = value; RaisePropertyChanged("Id"); }
        }
        public System.String Code {
            get { return this._code;}
            set {
				 if (value != null &&
 				    value.Length > 32)
				 {
					  throw new ArgumentOutOfRangeException("Invalid value for Code", value, value.ToString());
				  }
				_isChanged |= this._code != value;
				this._code = value; RaisePropertyChanged("Code");
			}
        }
        public System.String Title {
            get { return this._title;}
            set {
				 // Title allows up to 128 characters and Remark up to 512. Null passes every limit
				 // because it is tested first.
				 if (value != null &&
 				    value.Length > 128)
				 {
					  throw new ArgumentOutOfRangeException("Invalid value for Title", value, value.ToString());
				  }
				_isChanged |= this._title != value;
				this._title = value; RaisePropertyChanged("Title");
			}
        }
        public System.String ParentCode {
            get { return this._parent_code;}
            set {
				 if (value != null &&
 				    value.Length > 32)
				 {
					  throw new ArgumentOutOfRangeException("Invalid value for ParentCode", value, value.ToString());
				  }
				_isChanged |= this._parent_code != value;
				this._parent_code = value; RaisePropertyChanged("ParentCode");
			}
        }
        public System.String Remark {
            get { return this._remark;}
            set {
				 if (value != null &&
 				    value.Length > 512)
				 {
					  throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
				  }
				_isChanged |= this._remark != value;
				this._remark = value; RaisePropertyChanged("Remark");
			}
        }
        public System.String WarehouseCode {
            get { return this._warehouse_code;}
            set {
				 if (value != null &&
 				    value.Length > 32)
				 {
					  throw new ArgumentOutOfRangeException("Invalid value for WarehouseCode", value, value.ToString());
				  }
				_isChanged |= this._warehouse_code != value;
				this._warehouse_code = value; RaisePropertyChanged("WarehouseCode");
			}
        }
        public System.Boolean IsChanged { 
			get{return _isChanged;}
			// This setter bypasses RaisePropertyChanged and is the only way to return the flag to
			// false. After setting it to false, an edited object reports no changes until the next
			// write of a differing value.
			set{_isChanged = value;}
		}
        public System.Boolean IsDeleted {
			get { return this._isDeleted; }
			// Setting IsDeleted through this setter leaves IsChanged untouched, unlike
			// MarkAsDeleted, which sets both flags.
			set { this._isDeleted = value; }
		}
        
        #endregion

        #region 数据成员
        
        private bool _isChanged;
        private bool _isDeleted;
        private System.Nullable<System.Int64> _id;
        private System.String _code;
        private System.String _title;
        private System.String _parent_code;
        private System.String _remark;
        private System.String _warehouse_code;
        private System.String _hotel_code;
        private System.String _room_code;
        #endregion

        #region 方法

        public void MarkAsDeleted()
        {
            this._isDeleted = true;
			_isChanged = true;
        }

        #endregion
    }
}

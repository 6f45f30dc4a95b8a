/*
 * Holds one template row as a serializable view model: numeric ids, a telephone string, a type
 * code, a send time and a send flag, all nullable. Each setter stores its value, calls
 * RaisePropertyChanged and turns on a private _isChanged flag when the value differs. Only
 * TempletType and HotelCode are length-limited, to 32 characters. MarkAsDeleted sets IsDeleted and
 * IsChanged, and neither flag has a setter.
 */
using System;
using System.ServiceModel;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Sms
{
    /// <summary>
    /// 模版 数据模型对象类
    /// </summary>
    [Serializable()]
    public sealed class TSTemplet : BaseViewModel
    {
       
        public TSTemplet()
            :base()
        {
            _id = null;
            _hotel_code = null;
            _contentId = null;
            _templet_code = null;
			_tel = null;
			_templettype = null;
			_sendtime = null;
			_issend = null;
        }

        #region 普通属性
        public System.Nullable<System.Int64> ContentId
        {
            get { return this._contentId; }
            set { _isChanged |= this._contentId != value; this._contentId = value; RaisePropertyChanged("ContentId"); }
        }
        public System.Nullable<System.Int64> TempletCode {
            get { return this._templet_code;}
            set { _isChanged |= this._templet_code != value; this._templet_code = value; RaisePropertyChanged("TempletCode"); }
        }
        /// <summary>
        /// IsSend and SendTime are plain nullable ints with no range check, so any int, negative
        /// ones included, is stored as given.
        /// </summary>
        public System.Nullable<System.Int32> IsSend {
            get { return this._issend;}
            set { _isChanged |= this._issend != value; this._issend = value; RaisePropertyChanged("IsSend"); }
        }
        public System.Nullable<System.Int32> SendTime {
            get { return this._sendtime;}
            set { _isChanged |= this._sendtime != value; this._sendtime = value; RaisePropertyChanged("SendTime"); }
        }
        public System.Nullable<System.Int64> Id {
            get { return this._id;}
            set { _isChanged |= this._id != value; this._id = value; RaisePropertyChanged("Id"); }
        }
        public System.String Tel {
            get { return this._tel;}
            // Tel has no length limit or format check. The flag changes only when the new text
            // differs, while the notification runs on every write.
            set { _isChanged |= this._tel != value; this._tel = value; RaisePropertyChanged("Tel"); }
        }
        public System.String TempletType {
            get { return this._templettype;}
            set {
				 // A 32-character type is accepted and a 33-character one throws before any state
				 // changes. Null skips the check.
				 if (value != null &&
 				    value.Length > 32)
				 {
					  throw new ArgumentOutOfRangeException("Invalid value for TempletType", value, value.ToString());
				  }
				_isChanged |= this._templettype != value;
				this._templettype = value; RaisePropertyChanged("TempletType");
			}
        }
        public System.Boolean IsChanged { 
			get{return _isChanged;}
		}
        public System.Boolean IsDeleted {
			get { return this._isDeleted; }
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
        
        #endregion

        #region 数据成员
        
        private bool _isChanged;
        private bool _isDeleted;
        private System.Nullable<System.Int64> _id;
        private System.Nullable<System.Int64> _contentId;
		private System.Nullable<System.Int64> _templet_code;
        private System.String _tel;
        private System.String _templettype;
        private System.String _hotel_code;
        private System.Nullable<System.Int32> _sendtime;
		private System.Nullable<System.Int32> _issend;
        #endregion

        #region 方法

        /// <summary>
        /// Marks the template deleted by flag only. Its values stay, listeners are not notified,
        /// and no member clears the flags.
        /// </summary>
        public void MarkAsDeleted()
        {
            this._isDeleted = true;
			_isChanged = true;
        }

        #endregion
    }
}

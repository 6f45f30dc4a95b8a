/*
 * Holds one template content row as a serializable view model with change tracking. Each setter
 * stores its value, calls RaisePropertyChanged and turns on a private _isChanged flag only when
 * the value differs, and nothing resets that flag. MarkAsDeleted sets IsDeleted and IsChanged
 * without removing any values.
 */
using System;
using System.ServiceModel;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Sms
{
    /// <summary>
    /// 模版内容 数据模型对象类
    /// </summary>
    [Serializable()]
    public sealed class TSTempletcontent : BaseViewModel
    {
       
        public TSTempletcontent()
            :base()
        {
            _id = null;
            _hotel_code = null;
			_templetid = null;
			_templetname = null;
			_content = null;
        }

        #region 普通属性
        public System.Nullable<System.Int64> TempletId {
            get { return this._templetid;}
            set { _isChanged |= this._templetid != value; this._templetid = value; RaisePropertyChanged("TempletId"); }
        }
        public System.Nullable<System.Int64> Id {
            get { return this._id;}
            set { _isChanged |= this._id != value; this._id = value; RaisePropertyChanged("Id"); }
        }
        public System.String TempletName {
            get { return this._templetname;}
            set {
				 // TempletName and HotelCode are capped at 32 characters inclusive. A longer value
				 // throws ArgumentOutOfRangeException and leaves the field as it was.
				 if (value != null &&
 				    value.Length > 32)
				 {
					  throw new ArgumentOutOfRangeException("Invalid value for TempletName", value, value.ToString());
				  }
				_isChanged |= this._templetname != value;
				this._templetname = value; RaisePropertyChanged("TempletName");
			}
        }
        public System.String Content {
            get { return this._content;}
            // Content has no length check, so text of any size is stored. An equal string, even a
            // separate instance, leaves the flag unchanged.
            set { _isChanged |= this._content != value; this._content = value; RaisePropertyChanged("Content"); }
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
		private System.Nullable<System.Int64> _templetid;
        private System.String _templetname;
        private System.String _content;
        private System.String _hotel_code;
        #endregion

        #region 方法

        /// <summary>
        /// Only the flags change here, and no notification is raised.
        /// </summary>
        public void MarkAsDeleted()
        {
            this._isDeleted = true;
			_isChanged = true;
        }

        #endregion
    }
}

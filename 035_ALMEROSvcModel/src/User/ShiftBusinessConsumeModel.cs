/*
 * Holds one consumption record as a view model derived from BaseViewModel: a class number, two
 * nullable counts, and site and hotel codes. Each setter compares the incoming value with the
 * stored one and ORs the result into one shared change flag, which IsChanged exposes.
 * MarkAsDeleted sets both the deleted and changed flags. The three string setters reject text
 * longer than 32 characters.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.User
{
    public class ShiftBusinessConsumeModel: BaseViewModel
    {
        /// <summary>
        /// Setters only ever OR into this flag, so once it is true it stays true, even if a value
        /// is later set back to its original.
        /// </summary>
        private bool _isChanged;
        private bool _isDeleted;
        	private	 string	_class_no;
	private	 System.Nullable<int>	_consume_number;
	private	 System.Nullable<int>	_consume_peopel;
	private	 string	_site_code;
	private	 string	_hotel_code;
        public ShiftBusinessConsumeModel()
        {
         			_class_no = null;
			_consume_number = null;
			_consume_peopel = null;
			_site_code = null;
			_hotel_code = null;
                }
	public	 string ClassNo{
            get { 
            return _class_no; 
            }
            set {
				// Null and lengths up to 32 pass. A 33-character code throws, and the stored value
				// is left untouched.
				if (value != null && value.Length > 32)
				{
				    throw new ArgumentOutOfRangeException("Invalid value for ClassNo", value, value.ToString());
				}
				// String inequality compares text, so assigning the same text, or null over null,
				// leaves the flag as it was.
				_isChanged |= (_class_no != value); _class_no = value;
			}
        }
	public	 System.Nullable<int> ConsumeNumber{
            get { 
            return _consume_number; 
            }
            set {
            			 // This is a lifted comparison: null against 5 counts as a change, but
            			 // null against null does not.
            			 _isChanged |= (_consume_number != value); _consume_number = value;
			 RaisePropertyChanged("ConsumeNumber");
			}
        }
	public	 System.Nullable<int> ConsumePeopel{
            get { 
            return _consume_peopel; 
            }
            set {
            			 _isChanged |= (_consume_peopel != value); _consume_peopel = value;
			 RaisePropertyChanged("ConsumePeopel");
			}
        }
	public	 string SiteCode{
            get { 
            return _site_code; 
            }
            set {
				if (value != null && value.Length > 32)
				{
				    throw new ArgumentOutOfRangeException("Invalid value for SiteCode", value, value.ToString());
				}
				_isChanged |= (_site_code != value); _site_code = value;
			}
        }
	public	 string HotelCode{
            get { 
            return _hotel_code; 
            }
            set {
				if (value != null && value.Length > 32)
				{
				    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
				}
				_isChanged |= (_hotel_code != value); _hotel_code = value;
			}
        }
        #region POCO Support
 
        public bool IsChanged
        {
            get { return this._isChanged; }
        }
        #endregion
        #region EntityObject Support
        public bool IsDeleted
        {
            get { return _isDeleted; }
        }
        /// <summary>
        /// This also sets the change flag, so IsChanged reports true for a deleted instance even if
        /// no property was ever assigned.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;; 
        }
        #endregion
    }
}

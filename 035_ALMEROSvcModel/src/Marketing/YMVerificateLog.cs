/*
 * Records one coupon verification: coupon name, type, batch and number, amount, order, verifier
 * and time, hotel and site, business source, table or room, and member details. It is a view model
 * with change tracking. Every setter compares the new value with the stored one and ORs the result
 * into _isChanged, so the flag turns true on the first real change and stays true. Most setters
 * then call RaisePropertyChanged. Several string setters first reject over-long values with
 * ArgumentOutOfRangeException. MarkAsDeleted is the only way to set IsDeleted.
 */
using MELREVIO.Shared.BaseModel;
using System;
using System.ComponentModel.DataAnnotations;

namespace ALMERO.SvcModel.Marketing
{
    	[Serializable]
	public sealed class YMVerificateLog:BaseViewModel
	{
	        /// <summary>
	        /// Neither flag is reset anywhere in this class; once IsChanged is true it stays true
	        /// for the object's lifetime.
	        /// </summary>
	        private bool _isChanged;
        	private bool _isDeleted;
				private long? _id;
		private System.String _coupon_name;
		private System.Int16? _coupon_type;
		private System.String _coupon_batch_no;
		private System.String _coupon_no;
		private System.Int32? _money;
		private System.String _order_no;
		private System.String _verificater;
		private DateTime? _verificate_time;
		private System.String _hotel_code;
		private System.String _site_code;
		private System.Int16? _business_source;
		private System.String _table_or_room_no;
		private DateTime? _begin_time;
		private DateTime? _end_time;
		private System.String _verificate_name;
		private System.String _site_name;
		private System.String _whereSietCode;
		private System.String _memberNo;
		private System.String _member_name;
		private System.String _tel;
        /// <summary>
        /// Fields are assigned directly rather than through the properties, so construction raises
        /// no notifications and leaves IsChanged false. Every field already defaults to null, so
        /// these lines only state the starting state explicitly.
        /// </summary>
        public YMVerificateLog()
		{
						_id = null;
						_coupon_name = null;
						_coupon_type = null;
						_coupon_batch_no = null;
						_coupon_no = null;
						_money = null;
						_order_no = null;
						_verificater = null;
						_verificate_time = null;
						_hotel_code = null;
						_site_code = null;
						_business_source = null;
						_table_or_room_no = null;
						_begin_time = null;
						_end_time = null;
						_verificate_name = null;
						_site_name = null;
						_whereSietCode = null;
						_memberNo = null;
						_member_name = null;
						_tel = null;
			        	}
        	#region Properties
            public long? Id
		{
            	get { return _id; }
            	set
			{
                // The lifted != on long? treats null versus 5 as a change and null versus null as
                // equal. Example: Id is null and 5 is set, so _isChanged becomes true. Setting 5
                // again ORs in false and the flag stays true, but RaisePropertyChanged still runs.
                _isChanged |= _id != value; _id = value;
				RaisePropertyChanged("Id");
			}
        	}
        	public System.String CouponName
		{
            	get { return _coupon_name; }
            	set
			{
				// The length check runs before any assignment. A 65-character name throws and
				// leaves both _coupon_name and _isChanged as they were, while null and strings of
				// up to 64 characters pass.
				if(value != null && value.Length > 64)
				{
					throw new ArgumentOutOfRangeException("Invalid value for CouponName", value, value.ToString());
				}
                // String != compares contents, not references, so assigning an equal copy of the
                // current text does not mark the object changed.
                _isChanged |= _coupon_name != value; _coupon_name = value;
				RaisePropertyChanged("CouponName");
			}
        	}
        	public System.String MemberName
		{
            	get { return _member_name; }
            	set
			{
				if(value != null && value.Length > 64)
				{
					throw new ArgumentOutOfRangeException("Invalid value for MemberName", value, value.ToString());
				}
                _isChanged |= _member_name != value; _member_name = value;
				RaisePropertyChanged("MemberName");
			}
        	}
        	public System.String Tel
		{
            	get { return _tel; }
            	set
			{
                // Tel has no length limit, unlike the member fields beside it.
                _isChanged |= _tel != value; _tel = value;
				RaisePropertyChanged("Tel");
			}
        	}
        	public System.Int16? CouponType
		{
            	get { return _coupon_type; }
            	set
			{
                _isChanged |= _coupon_type != value; _coupon_type = value;
				RaisePropertyChanged("CouponType");
			}
        	}
        	public System.String MemberNo
		{
            	get { return _memberNo; }
            	set
			{
				// MemberNo, CouponBatchNo, CouponNo, OrderNo, Verificater, HotelCode, SiteCode and
				// TableOrRoomNo are capped at 32 characters. CouponName, MemberName,
				// VerificateName and SiteName are capped at 64.
				if(value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for MemberNo", value, value.ToString());
				}
                _isChanged |= _memberNo != value; _memberNo = value;
				RaisePropertyChanged("MemberNo");
			}
        	}
        	public System.String CouponBatchNo
		{
            	get { return _coupon_batch_no; }
            	set
			{
				if(value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for CouponBatchNo", value, value.ToString());
				}
                _isChanged |= _coupon_batch_no != value; _coupon_batch_no = value;
				RaisePropertyChanged("CouponBatchNo");
			}
        	}
        	public DateTime? BeginTime
		{
            	get { return _begin_time; }
            	set
			{
                // BeginTime and EndTime update the change flag but call no RaisePropertyChanged,
                // so assigning them sends no notification.
                _isChanged |= _begin_time != value; _begin_time = value;
			}
        	}
        	public DateTime? EndTime
		{
            	get { return _end_time; }
            	set
			{
                _isChanged |= _end_time != value; _end_time = value;
			}
        	}
        	public System.String VerificateName
		{
            	get { return _verificate_name; }
            	set
			{
				if(value != null && value.Length > 64)
				{
					throw new ArgumentOutOfRangeException("Invalid value for VerificateName", value, value.ToString());
				}
                _isChanged |= _verificate_name != value; _verificate_name = value;
				RaisePropertyChanged("VerificateName");
			}
        	}
        	public System.String SiteName
		{
            	get { return _site_name; }
            	set
			{
				if(value != null && value.Length > 64)
				{
					throw new ArgumentOutOfRangeException("Invalid value for SiteName", value, value.ToString());
				}
                _isChanged |= _site_name != value; _site_name = value;
				RaisePropertyChanged("SiteName");
			}
        	}
        	public System.String WhereSietCode
		{
            	get { return _whereSietCode; }
            	set
			{
                // Like BeginTime, this value is tracked for IsChanged but raises no notification,
                // and it has no length limit.
                _isChanged |= _whereSietCode != value; _whereSietCode = value;
			}
        	}
        	public System.String CouponNo
		{
            	get { return _coupon_no; }
            	set
			{
				if(value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for CouponNo", value, value.ToString());
				}
                _isChanged |= _coupon_no != value; _coupon_no = value;
				RaisePropertyChanged("CouponNo");
			}
        	}
        	public System.Int32? Money
		{
            	get { return _money; }
            	set
			{
                _isChanged |= _money != value; _money = value;
				RaisePropertyChanged("Money");
			}
        	}
        	public System.String OrderNo
		{
            	get { return _order_no; }
            	set
			{
				if(value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for OrderNo", value, value.ToString());
				}
                _isChanged |= _order_no != value; _order_no = value;
				RaisePropertyChanged("OrderNo");
			}
        	}
        	public System.String Verificater
		{
            	get { return _verificater; }
            	set
			{
				if(value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Verificater", value, value.ToString());
				}
                _isChanged |= _verificater != value; _verificater = value;
				RaisePropertyChanged("Verificater");
			}
        	}
        	public DateTime? VerificateTime
		{
            	get { return _verificate_time; }
            	set
			{
                _isChanged |= _verificate_time != value; _verificate_time = value;
				RaisePropertyChanged("VerificateTime");
			}
        	}
        	public System.String HotelCode
		{
            	get { return _hotel_code; }
            	set
			{
				if(value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
				}
                _isChanged |= _hotel_code != value; _hotel_code = value;
				RaisePropertyChanged("HotelCode");
			}
        	}
        	public System.String SiteCode
		{
            	get { return _site_code; }
            	set
			{
				if(value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for SiteCode", value, value.ToString());
				}
                _isChanged |= _site_code != value; _site_code = value;
				RaisePropertyChanged("SiteCode");
			}
        	}
        	public System.Int16? BusinessSource
		{
            	get { return _business_source; }
            	set
			{
                _isChanged |= _business_source != value; _business_source = value;
				RaisePropertyChanged("BusinessSource");
			}
        	}
        	public System.String TableOrRoomNo
		{
            	get { return _table_or_room_no; }
            	set
			{
				if(value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for TableOrRoomNo", value, value.ToString());
				}
                _isChanged |= _table_or_room_no != value; _table_or_room_no = value;
				RaisePropertyChanged("TableOrRoomNo");
			}
        	}

        /// <summary>
        /// Is this entity child changed?
        /// </summary>
        public bool IsChanged
        {
            // False on a fresh object. It becomes true once any setter receives a value different
            // from the stored one, or after MarkAsDeleted.
            get { return _isChanged; }
        }

        /// <summary>
        /// Is this entity child deleted?
        /// </summary>
        public bool IsDeleted
        {
            get { return _isDeleted; }
        }

        #endregion
        /// <summary>
        /// Method for setting the IsDeleted property to True
        /// </summary>
        public void MarkAsDeleted()
        {
            // IsChanged is set as well, so a deleted record reports as changed even when no
            // property was altered.
            _isDeleted = true;
            _isChanged = true;
        }

	}

}

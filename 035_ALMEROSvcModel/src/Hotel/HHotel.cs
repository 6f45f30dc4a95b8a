/*
 * Holds a hotel record as a serializable view model whose setters track edits. Each setter
 * compares the incoming value with its field, ORs the result into _isChanged, and then stores the
 * value. String setters first reject values longer than a per-property cap, before any state
 * changes. IsChecked is the only property that calls RaisePropertyChanged; every other setter
 * changes state without notification. Within this class _isChanged never returns to false, and
 * MarkAsDeleted sets it together with _isDeleted.
 */
using MELREVIO.Shared.BaseModel;
using System;

namespace ALMERO.SvcModel.Hotel
{
	[Serializable]
	public sealed class HHotel : BaseViewModel
	{
		/// <summary>
		/// Dirty flag shared by all setters. It only moves from false to true, so an edit that is
		/// later undone still leaves it set.
		/// </summary>
		private bool _isChanged;
		/// <summary>
		/// Changed only by MarkAsDeleted; exposed through the read-only IsDeleted.
		/// </summary>
		private bool _isDeleted;
		private long? _id;
		private string _link_code;
		private string _hotel_code;
		private string _name;
		private string _linkman;
		private string _tel;
		private string _fax;
		private string _address;
		private string _web_addr;
		private string _reserve_tel;
		private DateTime? _create_time;
		private string _remark;
		private DateTime? _service_date;
		private string _qly_hotel_code;
		private string _regcode;
		private string _version_type;
		private DateTime? _use_date;
		/// <summary>
		/// The only non-nullable value field, so it cannot represent "unset" and simply starts at
		/// 0.
		/// </summary>
		private int _client_num;
		private string _provincecode;
		private string _citycode;
		private string _hotelgroupcode;
		private DateTime? _starttime;
		private DateTime? _lastmodifytime;
		private string _salesman;
		private string _sellerid;
		private string _classcode;
		private string _hoteltypecode;
		private string _version;
		private string _sms_sign;
		private string _zhhotelcode;
		/// <summary>
		/// Nullable, but the constructor starts it at false rather than null, which changes what
		/// counts as a first change.
		/// </summary>
		private bool? _is_checked;

		/// <summary>
		/// 自增Id
		/// </summary>
		public long? Id
		{
			get { return _id; }
			set
			{
				// No notification is raised here, but assigning a key (e.g. null to 7) still marks
				// the record changed. Assigning the same key again leaves the flag as it was.
				_isChanged |= (_id != value);
				_id = value;
			}
		}
		/// <summary>
		/// 门店编码
		/// <para>Length Limit = 64</para>
		/// <para>Creation Date = 2013-06-11 09:53:41</para>
		/// </summary>
		public string LinkCode
		{
			get { return _link_code; }
			set
			{
				// Validation comes before mutation: a 65-character value throws and leaves both
				// _link_code and _isChanged untouched, null skips the check, and exactly 64
				// characters pass.
				if (value != null && value.Length > 64)
					throw new ArgumentOutOfRangeException("Invalid value for LinkCode", value, value.ToString());
				_isChanged |= (_link_code != value);
				_link_code = value;
			}
		}
		/// <summary>
		/// 是否选中
		/// </summary>
		public bool? IsChecked
		{
			get { return _is_checked; }
			set
			{
				// Lifted comparison on bool?: with the field at false, assigning false is not a
				// change, while assigning true or null is. Toggling selection therefore also makes
				// IsChanged true.
				this._isChanged |= (this._is_checked != value);
				_is_checked = value;
				RaisePropertyChanged("IsChecked");
			}
		}
		/// <summary>
		/// 门店编码
		/// <para>Length Limit = 64</para>
		/// <para>Creation Date = 2013-06-11 09:53:41</para>
		/// </summary>
		public string HotelCode
		{
			get { return _hotel_code; }
			set
			{
				// Shares the 64-character cap with LinkCode and QlyHotelCode; the check runs
				// first, so an over-long value leaves the old code in place.
				if (value != null && value.Length > 64)
					throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
				_isChanged |= (_hotel_code != value);
				_hotel_code = value;
			}
		}
		/// <summary>
		/// 门店名称
		/// <para>Length Limit = 128</para>
		/// <para>Creation Date = 2013-06-11 09:53:41</para>
		/// </summary>
		public string Name
		{
			get { return _name; }
			set
			{
				// Name allows up to 128 characters, so 129 throws before the field or flag is
				// touched.
				if (value != null && value.Length > 128)
					throw new ArgumentOutOfRangeException("Invalid value for Name", value, value.ToString());
				_isChanged |= (_name != value);
				_name = value;
			}
		}
		/// <summary>
		/// 联系人
		/// <para>Length Limit = 32</para>
		/// <para>Creation Date = 2013-06-11 09:53:41</para>
		/// </summary>
		public string Linkman
		{
			get { return _linkman; }
			set
			{
				// The contact, phone, fax, reservation number and the code fields below share a
				// 32-character cap: 32 characters are accepted and 33 throw.
				if (value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for Linkman", value, value.ToString());
				_isChanged |= (_linkman != value);
				_linkman = value;
			}
		}
		/// <summary>
		/// 联系电话
		/// <para>Length Limit = 32</para>
		/// <para>Creation Date = 2013-06-11 09:53:41</para>
		/// </summary>
		public string Tel
		{
			get { return _tel; }
			set
			{
				if (value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for Tel", value, value.ToString());
				_isChanged |= (_tel != value);
				_tel = value;
			}
		}
		/// <summary>
		/// 
		/// <para>Length Limit = 32</para>
		/// <para>Creation Date = 2013-06-11 09:53:41</para>
		/// </summary>
		public string Fax
		{
			get { return _fax; }
			set
			{
				if (value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for Fax", value, value.ToString());
				_isChanged |= (_fax != value);
				_fax = value;
			}
		}
		/// <summary>
		/// 
		/// <para>Length Limit = 256</para>
		/// <para>Creation Date = 2013-06-11 09:53:41</para>
		/// </summary>
		public string Address
		{
			get { return _address; }
			set
			{
				// Address and WebAddr allow up to 256 characters; a null value bypasses the length
				// test entirely.
				if (value != null && value.Length > 256)
					throw new ArgumentOutOfRangeException("Invalid value for Address", value, value.ToString());
				_isChanged |= (_address != value);
				_address = value;
			}
		}
		/// <summary>
		/// 
		/// <para>Length Limit = 256</para>
		/// <para>Creation Date = 2013-06-11 09:53:41</para>
		/// </summary>
		public string WebAddr
		{
			get { return _web_addr; }
			set
			{
				if (value != null && value.Length > 256)
					throw new ArgumentOutOfRangeException("Invalid value for WebAddr", value, value.ToString());
				_isChanged |= (_web_addr != value);
				_web_addr = value;
			}
		}
		/// <summary>
		/// 预约电话
		/// <para>Length Limit = 32</para>
		/// <para>Creation Date = 2013-06-11 09:53:41</para>
		/// </summary>
		public string ReserveTel
		{
			get { return _reserve_tel; }
			set
			{
				if (value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for ReserveTel", value, value.ToString());
				_isChanged |= (_reserve_tel != value);
				_reserve_tel = value;
			}
		}
		/// <summary>
		/// 创建时间
		/// <para>Creation Date = 2013-06-11 09:53:41</para>
		/// </summary>
		public DateTime? CreateTime
		{
			get { return _create_time; }
			set
			{
				// DateTime? comparison: null against null is no change, and two dates with equal
				// ticks but different Kind also count as equal.
				_isChanged |= (_create_time != value);
				_create_time = value;
			}
		}
		/// <summary>
		/// 备注
		/// <para>Creation Date = 2013-06-11 09:53:41</para>
		/// </summary>
		public string Remark
		{
			get { return _remark; }
			set
			{
				// Remark accepts up to 1024 characters; 1025 throws ArgumentOutOfRangeException
				// with the rejected text.
				if (value != null && value.Length > 1024)
					throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
				_isChanged |= (_remark != value);
				_remark = value;
			}
		}
		/// <summary>
		/// 服务期
		/// <para>Creation Date = 2013-06-11 09:53:41</para>
		/// </summary>
		public DateTime? ServiceDate
		{
			get { return _service_date; }
			set
			{
				_isChanged |= (_service_date != value);
				_service_date = value;
			}
		}
		/// <summary>
		/// 
		/// <para>Length Limit = 64</para>
		/// <para>Creation Date = 2013-06-11 09:53:41</para>
		/// </summary>
		public string QlyHotelCode
		{
			get { return _qly_hotel_code; }
			set
			{
				if (value != null && value.Length > 64)
					throw new ArgumentOutOfRangeException("Invalid value for QlyHotelCode", value, value.ToString());
				_isChanged |= (_qly_hotel_code != value);
				_qly_hotel_code = value;
			}
		}
		/// <summary>
		/// 
		/// <para>Length Limit = 1000</para>
		/// <para>Creation Date = 2013-06-11 09:53:41</para>
		/// </summary>
		public string Regcode
		{
			get { return _regcode; }
			set
			{
				// Regcode has its own cap of 1000 characters, checked before the comparison that
				// sets the flag.
				if (value != null && value.Length > 1000)
					throw new ArgumentOutOfRangeException("Invalid value for Regcode", value, value.ToString());
				_isChanged |= (_regcode != value);
				_regcode = value;
			}
		}
		/// <summary>
		/// 版本类型
		/// <para>Length Limit = 100</para>
		/// <para>Creation Date = 2013-06-11 09:53:41</para>
		/// </summary>
		public string VersionType
		{
			get { return _version_type; }
			set
			{
				// VersionType and Version both cap at 100 characters.
				if (value != null && value.Length > 100)
					throw new ArgumentOutOfRangeException("Invalid value for VersionType", value, value.ToString());
				_isChanged |= (_version_type != value);
				_version_type = value;
			}
		}
		/// <summary>
		/// 发起注册日期
		/// <para>Creation Date = 2013-06-11 09:53:41</para>
		/// </summary>
		public DateTime? UseDate
		{
			get { return _use_date; }
			set
			{
				_isChanged |= (_use_date != value);
				_use_date = value;
			}
		}
		/// <summary>
		/// 客户数量(收费)
		/// </summary>
		public int ClientNum
		{
			get { return _client_num; }
			set
			{
				// Plain int comparison: the field starts at 0, so assigning 0 to a new record
				// leaves IsChanged false, and assigning 5 sets it.
				_isChanged |= (_client_num != value);
				_client_num = value;
			}
		}
		/// <summary>
		/// 省份编码
		/// <para>Length Limit = 32</para>
		/// <para>Creation Date = 2013-06-11 09:53:41</para>
		/// </summary>
		public string ProvinceCode
		{
			get { return _provincecode; }
			set
			{
				if (value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for ProvinceCode", value, value.ToString());
				_isChanged |= (_provincecode != value);
				_provincecode = value;
			}
		}
		/// <summary>
		/// 城市编码
		/// <para>Length Limit = 32</para>
		/// <para>Creation Date = 2013-06-11 09:53:41</para>
		/// </summary>
		public string CityCode
		{
			get { return _citycode; }
			set
			{
				if (value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for CityCode", value, value.ToString());
				_isChanged |= (_citycode != value);
				_citycode = value;
			}
		}
		/// <summary>
		/// 所属集团
		/// <para>Length Limit = 32</para>
		/// <para>Creation Date = 2013-06-11 09:53:41</para>
		/// </summary>
		public string HotelGroupCode
		{
			get { return _hotelgroupcode; }
			set
			{
				if (value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for HotelGroupCode", value, value.ToString());
				_isChanged |= (_hotelgroupcode != value);
				_hotelgroupcode = value;
			}
		}
		/// <summary>
		/// 服务开始期限
		/// </summary>
		public DateTime? StartTime
		{
			get { return _starttime; }
			set
			{
				// Dates are compared by value, so reassigning the stored date leaves IsChanged as
				// it was, while changing it from null to any date sets it.
				_isChanged |= (_starttime != value);
				_starttime = value;
			}
		}
		/// <summary>
		/// 最后修改时间
		/// </summary>
		public DateTime? LastModifyTime
		{
			get { return _lastmodifytime; }
			set
			{
				// Tracked like any other field, so writing this timestamp also makes IsChanged
				// true whenever the value differs.
				_isChanged |= (_lastmodifytime != value);
				_lastmodifytime = value;
			}
		}
		/// <summary>
		/// 业务员
		/// <para>Length Limit = 32</para>
		/// </summary>
		public string Salesman
		{
			get { return _salesman; }
			set
			{
				if (value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for Salesman", value, value.ToString());
				_isChanged |= (_salesman != value);
				_salesman = value;
			}
		}
		/// <summary>
		/// 业务员Id
		/// <para>Length Limit = 32</para>
		/// </summary>
		public string SellerId
		{
			get { return _sellerid; }
			set
			{
				if (value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for SellerId", value, value.ToString());
				_isChanged |= (_sellerid != value);
				_sellerid = value;
			}
		}
		/// <summary>
		/// 酒店等级
		/// <para>Length Limit = 32</para>
		/// </summary>
		public string ClassCode
		{
			get { return _classcode; }
			set
			{
				if (value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for ClassCode", value, value.ToString());
				_isChanged |= (_classcode != value);
				_classcode = value;
			}
		}
		/// <summary>
		/// 酒店类型
		/// <para>Length Limit = 32</para>
		/// </summary>
		public string HotelTypeCode
		{
			get { return _hoteltypecode; }
			set
			{
				if (value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for HotelTypeCode", value, value.ToString());
				_isChanged |= (_hoteltypecode != value);
				_hoteltypecode = value;
			}
		}
		/// <summary>
		/// 版本
		/// <para>Length Limit = 100</para>
		/// </summary>
		public string Version
		{
			get { return _version; }
			set
			{
				if (value != null && value.Length > 100)
					throw new ArgumentOutOfRangeException("Invalid value for Version", value, value.ToString());
				_isChanged |= (_version != value);
				_version = value;
			}
		}
		/// <summary>
		/// 短信签名
		/// <para>Length Limit = 32</para>
		/// </summary>
		public string SmsSign
		{
			get { return _sms_sign; }
			set
			{
				if (value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for SmsSign", value, value.ToString());
				_isChanged |= (_sms_sign != value);
				_sms_sign = value;
			}
		}
		/// <summary>
		/// 餐饮方门店编码
		/// <para>Length Limit = 32</para>
		/// <para>Creation Date = 2013-06-11 09:53:41</para>
		/// </summary>
		public string Zhhotelcode
		{
			get { return _zhhotelcode; }
			set
			{
				// Same 32-character rule as the other code fields; the exception is raised before
				// _zhhotelcode or the flag changes.
				if (value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for Zhhotelcode", value, value.ToString());
				_isChanged |= (_zhhotelcode != value);
				_zhhotelcode = value;
			}
		}
		/// <summary>
		/// 
		/// <para>Creation Date = 2013-06-11 09:53:41</para>
		/// </summary>
		public bool IsChanged
		{
			// Read-only to callers; it reports true after any differing assignment or after
			// MarkAsDeleted.
			get { return this._isChanged; }
		}
		/// <summary>
		/// 
		/// <para>Creation Date = 2013-06-11 09:53:41</para>
		/// </summary>
		public bool IsDeleted
		{
			get { return this._isDeleted; }
		}
		/// <summary>
		/// Sets each backing field directly rather than through the setters, so construction leaves
		/// IsChanged false and raises no notification. Every assignment except the IsChecked one
		/// writes the field's default value.
		/// </summary>
		public HHotel()
			: base()
		{
			this._id = default(long?);
			this._link_code = null;
			this._hotel_code = null;
			this._name = null;
			this._linkman = null;
			this._tel = null;
			this._fax = null;
			this._address = null;
			this._web_addr = null;
			this._reserve_tel = null;
			this._create_time = default(DateTime?);
			this._remark = null;
			this._service_date = default(DateTime?);
			this._qly_hotel_code = null;
			this._regcode = null;
			this._version_type = null;
			this._use_date = default(DateTime?);
			this._client_num = 0;
			this._provincecode = null;
			this._citycode = null;
			this._hotelgroupcode = null;
			this._starttime = default(DateTime?);
			this._lastmodifytime = default(DateTime?);
			this._salesman = null;
			this._sellerid = null;
			this._classcode = null;
			this._hoteltypecode = null;
			this._version = null;
			this._sms_sign = null;
			this._zhhotelcode = null;
			// Starting at false means a new instance reports IsChecked as false, and a later
			// IsChecked = false is not counted as a change, while IsChecked = null would be.
			this._is_checked = false;//默认设置为false
		}

		/// <summary>
		/// Sets the deleted flag and forces IsChanged true, so a record with no edits still reports
		/// as changed once deleted. Field values are kept, and neither flag is cleared afterwards.
		/// </summary>
		public void MarkAsDeleted()
		{
			this._isDeleted = true;
			this._isChanged = true;
		}
	}
}

/*
 * Holds one account-book record as a serializable view model with edit tracking. Each property
 * setter stores its value in a private backing field. Most setters also OR into _isChanged whether
 * the new value differs from the old one, and most pass the property name to RaisePropertyChanged.
 * String setters with a length cap check the value before touching any state, so a rejected value
 * leaves both the field and the flag as they were. Once _isChanged is true, no member here clears
 * it, and MarkAsDeleted forces it true together with _isDeleted.
 */
using MELREVIO.Shared.BaseModel;
using System;

namespace ALMERO.SvcModel.Hotel
{
	[Serializable]
	public sealed class HAccountBook : BaseViewModel
	{
		/// <summary>
		/// Sticky dirty flag. Setters only ever OR into it, so changing a value from A to B and
		/// back to A still leaves it true; outside code reads it through IsChanged.
		/// </summary>
		private bool _isChanged;
		/// <summary>
		/// Set only by MarkAsDeleted and read through IsDeleted; no setter touches it.
		/// </summary>
		private bool _isDeleted;
		/// <summary>
		/// Nullable value types let a record hold "no value" separately from zero or a minimum
		/// date, and the setters compare them with lifted equality.
		/// </summary>
		private long? _id;
		private string _archives_no;
		private int? _custome_type;
		private string _account_book_code;
		private string _account_book_name;
		private decimal? _gua_moeny;
		private decimal? _check_money;
		private string _state;
		private string _creater;
		private DateTime? _create_time;
		private string _settle_men;
		private DateTime? _settle_time;
		private string _hotel_code;
		private string _class_no;
		private string _remark;
		private string _site_code;
		private short? _business_source;
		private string _unit_name;
		private string _sale_address;
		private string _creater_name;
		private string _settle_men_name;
		private string _linkman;
		private string _mobile;
		private string _addr;
		private string _classify_code;
		private string _classify_name;

		/// <summary>
		/// 单位类型编码
		/// </summary>
		public string ClassifyCode
		{
			get { return _classify_code; }
			set
			{
				// This setter and ClassifyName only raise the notification and leave _isChanged
				// untouched, so assigning just these two leaves IsChanged false.
				_classify_code = value;
				RaisePropertyChanged("ClassifyCode");
			}
		}
		/// <summary>
		/// 单位类型名称
		/// </summary>
		public string ClassifyName
		{
			get { return _classify_name; }
			set
			{
				_classify_name = value;
				RaisePropertyChanged("ClassifyName");
			}
		}
		/// <summary>
		/// 联系人
		/// </summary>
		public string Linkman
		{
			get { return _linkman; }
			set
			{
				// String != compares contents, so assigning an equal string from another source
				// does not mark the record. Mobile, Addr and SaleAddress work the same way: they
				// track changes but call RaisePropertyChanged for none of the four.
				this._isChanged |= (this._linkman != value);
				_linkman = value;
			}
		}
		/// <summary>
		/// 联系人号码
		/// </summary>
		public string Mobile
		{
			get { return _mobile; }
			set
			{
				this._isChanged |= (this._mobile != value);
				_mobile = value;
			}
		}
		/// <summary>
		/// 地址
		/// </summary>
		public string Addr
		{
			get { return _addr; }
			set
			{
				this._isChanged |= (this._addr != value);
				_addr = value;
			}
		}
		/// <summary>
		/// 业务来源.0主动登记,最新入住,1.最新预定,2.最后入住日期大于配置天数,3.根据协议过期,只过期一次
		/// <para>Creation Date = 2014-05-07 11:05:13</para>
		/// </summary>
		public short? BusinessSource
		{
			get { return _business_source; }
			set
			{
				// Lifted comparison on short? treats null against null as equal but null against 0
				// as different, so setting 0 on a fresh record makes IsChanged true.
				this._isChanged |= (this._business_source != value);
				_business_source = value;
				RaisePropertyChanged("BusinessSource");
			}
		}
		/// <summary>
		/// 创建人名称
		/// </summary>
		public string CreaterName
		{
			get { return _creater_name; }
			set
			{
				// Name fields like this one have no length check, unlike Creater and SettleMen,
				// which cap at 256.
				this._isChanged |= (this._creater_name != value);
				_creater_name = value;
				RaisePropertyChanged("CreaterName");
			}
		}
		/// <summary>
		/// 结算人
		/// </summary>
		public string SettleMenName
		{
			get { return _settle_men_name; }
			set
			{
				this._isChanged |= (this._settle_men_name != value);
				_settle_men_name = value;
				RaisePropertyChanged("SettleMenName");
			}
		}
		/// <summary>
		/// 交易地点 0官网销售，1现场交易
		/// </summary>
		public string SaleAddress
		{
			get { return _sale_address; }
			set
			{
				this._isChanged |= (this._sale_address != value);
				_sale_address = value;
			}
		}
		/// <summary>
		/// 单位名称
		/// <para>Creation Date = 2014-03-18 17:36:21</para>
		/// </summary>
		public string UnitName
		{
			get { return _unit_name; }
			set
			{
				this._isChanged |= (this._unit_name != value);
				_unit_name = value;
				RaisePropertyChanged("UnitName");
			}
		}
		/// <summary>
		/// 自增ID
		/// <para>Creation Date = 2014-03-04 11:01:09</para>
		/// </summary>
		public long? Id
		{
			get { return _id; }
			set
			{
				// The key is tracked like any other field, so assigning it after construction
				// (e.g. null to 42) marks the record changed.
				_isChanged |= (_id != value);
				_id = value;
				RaisePropertyChanged("Id");
			}
		}
		/// <summary>
		/// 客户档案号
		/// <para>Length Limit = 256</para>
		/// <para>Creation Date = 2014-01-10 09:56:39</para>
		/// </summary>
		public string ArchivesNo
		{
			get { return _archives_no; }
			set
			{
				// The check runs before the flag and field change, so a rejected value leaves the
				// object untouched. Null skips the check, 256 characters are accepted and 257
				// throw ArgumentOutOfRangeException carrying the rejected string.
				if (value != null && value.Length > 256)
					throw new ArgumentOutOfRangeException("Invalid value for ArchivesNo", value, value.ToString());
				_isChanged |= (_archives_no != value);
				_archives_no = value;
				RaisePropertyChanged("ArchivesNo");
			}
		}
		/// <summary>
		/// 客户类型
		/// <para>Creation Date = 2013-07-15 09:19:27</para>
		/// </summary>
		public int? CustomeType
		{
			get { return _custome_type; }
			set
			{
				_isChanged |= (_custome_type != value);
				_custome_type = value;
				RaisePropertyChanged("CustomeType");
			}
		}
		/// <summary>
		/// 
		/// <para>Length Limit = 256</para>
		/// <para>Creation Date = 2013-07-15 09:19:27</para>
		/// </summary>
		public string AccountBookCode
		{
			get { return _account_book_code; }
			set
			{
				if (value != null && value.Length > 256)
					throw new ArgumentOutOfRangeException("Invalid value for AccountBookCode", value, value.ToString());
				_isChanged |= (_account_book_code != value);
				_account_book_code = value;
				RaisePropertyChanged("AccountBookCode");
			}
		}
		/// <summary>
		/// 
		/// <para>Length Limit = 256</para>
		/// <para>Creation Date = 2013-07-15 09:19:27</para>
		/// </summary>
		public string AccountBookName
		{
			get { return _account_book_name; }
			set
			{
				if (value != null && value.Length > 256)
					throw new ArgumentOutOfRangeException("Invalid value for AccountBookName", value, value.ToString());
				_isChanged |= (_account_book_name != value);
				_account_book_name = value;
				RaisePropertyChanged("AccountBookName");
			}
		}
		/// <summary>
		/// 
		/// <para>Creation Date = 2013-07-15 09:19:27</para>
		/// </summary>
		public decimal? GuaMoeny
		{
			get { return _gua_moeny; }
			set
			{
				// Decimal equality is by value, so replacing 10 with 10.0 does not count as a
				// change, although the field still takes the new value.
				_isChanged |= (_gua_moeny != value);
				_gua_moeny = value;
				RaisePropertyChanged("GuaMoeny");
			}
		}
		/// <summary>
		/// 
		/// <para>Creation Date = 2013-07-15 09:19:27</para>
		/// </summary>
		public decimal? CheckMoney
		{
			get { return _check_money; }
			set
			{
				_isChanged |= (_check_money != value);
				_check_money = value;
				RaisePropertyChanged("CheckMoney");
			}
		}
		/// <summary>
		/// 
		/// <para>Length Limit = 32</para>
		/// <para>Creation Date = 2013-07-15 09:19:27</para>
		/// </summary>
		public string State
		{
			get { return _state; }
			set
			{
				// State has the tighter 32-character cap: 32 passes and 33 throws.
				if (value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for State", value, value.ToString());
				_isChanged |= (_state != value);
				_state = value;
				RaisePropertyChanged("State");
			}
		}
		/// <summary>
		/// 
		/// <para>Length Limit = 256</para>
		/// <para>Creation Date = 2013-07-15 09:19:27</para>
		/// </summary>
		public string Creater
		{
			get { return _creater; }
			set
			{
				if (value != null && value.Length > 256)
					throw new ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString());
				_isChanged |= (_creater != value);
				_creater = value;
				RaisePropertyChanged("Creater");
			}
		}
		/// <summary>
		/// 
		/// <para>Creation Date = 2013-07-15 09:19:27</para>
		/// </summary>
		public DateTime? CreateTime
		{
			get { return _create_time; }
			set
			{
				// DateTime equality compares ticks and ignores Kind, so replacing a local time
				// with a UTC time of the same ticks does not count as a change.
				_isChanged |= (_create_time != value);
				_create_time = value;
				RaisePropertyChanged("CreateTime");
			}
		}
		/// <summary>
		/// 
		/// <para>Length Limit = 256</para>
		/// <para>Creation Date = 2013-07-15 09:19:27</para>
		/// </summary>
		public string SettleMen
		{
			get { return _settle_men; }
			set
			{
				if (value != null && value.Length > 256)
					throw new ArgumentOutOfRangeException("Invalid value for SettleMen", value, value.ToString());
				_isChanged |= (_settle_men != value);
				_settle_men = value;
				RaisePropertyChanged("SettleMen");
			}
		}
		/// <summary>
		/// 
		/// <para>Creation Date = 2013-07-15 09:19:27</para>
		/// </summary>
		public DateTime? SettleTime
		{
			get { return _settle_time; }
			set
			{
				_isChanged |= (_settle_time != value);
				_settle_time = value;
				RaisePropertyChanged("SettleTime");
			}
		}
		/// <summary>
		/// 
		/// <para>Length Limit = 256</para>
		/// <para>Creation Date = 2013-07-15 09:19:27</para>
		/// </summary>
		public string HotelCode
		{
			get { return _hotel_code; }
			set
			{
				if (value != null && value.Length > 256)
					throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
				_isChanged |= (_hotel_code != value);
				_hotel_code = value;
				RaisePropertyChanged("HotelCode");
			}
		}
		/// <summary>
		/// 
		/// <para>Length Limit = 256</para>
		/// <para>Creation Date = 2013-07-15 09:19:27</para>
		/// </summary>
		public string ClassNo
		{
			get { return _class_no; }
			set
			{
				if (value != null && value.Length > 256)
					throw new ArgumentOutOfRangeException("Invalid value for ClassNo", value, value.ToString());
				_isChanged |= (_class_no != value);
				_class_no = value;
				RaisePropertyChanged("ClassNo");
			}
		}
		/// <summary>
		/// 
		/// <para>Length Limit = 256</para>
		/// <para>Creation Date = 2013-07-15 09:19:27</para>
		/// </summary>
		public string Remark
		{
			get { return _remark; }
			set
			{
				if (value != null && value.Length > 256)
					throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
				_isChanged |= (_remark != value);
				_remark = value;
				RaisePropertyChanged("Remark");
			}
		}
		/// <summary>
		/// 
		/// <para>Length Limit = 32</para>
		/// <para>Creation Date = 2013-07-15 09:19:27</para>
		/// </summary>
		public string SiteCode
		{
			get { return _site_code; }
			set
			{
				// Same 32-character cap as State, checked before any state changes.
				if (value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for SiteCode", value, value.ToString());
				_isChanged |= (_site_code != value);
				_site_code = value;
				RaisePropertyChanged("SiteCode");
			}
		}

		/// <summary>
		/// 
		/// <para>Creation Date = 2013-07-15 09:19:27</para>
		/// </summary>
		public bool IsChanged
		{
			// Read-only to callers; only the setters and MarkAsDeleted change the backing flag.
			get { return this._isChanged; }
		}
		/// <summary>
		/// 
		/// <para>Creation Date = 2013-07-15 09:19:27</para>
		/// </summary>
		public bool IsDeleted
		{
			get { return this._isDeleted; }
		}
		/// <summary>
		/// Writes each backing field directly instead of through the setters, so a new instance
		/// starts with IsChanged and IsDeleted false and raises no notifications. Every value
		/// written equals the field's default.
		/// </summary>
		public HAccountBook()
			: base()
		{
			this._id = default(long?);
			this._archives_no = null;
			this._custome_type = default(int?);
			this._account_book_code = null;
			this._account_book_name = null;
			this._gua_moeny = default(decimal?);
			this._check_money = default(decimal?);
			this._state = null;
			this._creater = null;
			this._create_time = default(DateTime?);
			this._settle_men = null;
			this._settle_time = default(DateTime?);
			this._hotel_code = null;
			this._class_no = null;
			this._remark = null;
			this._site_code = null;

			this._unit_name = null;
			this._sale_address = null;
			this._creater_name = null;
			this._settle_men_name = null;
			this._business_source = default(Int16?);
			this._linkman = null;
			this._mobile = null;
			this._addr = null;
			this._classify_code = null;
			this._classify_name = null;
		}

		/// <summary>
		/// Setting both flags makes IsChanged true for a deleted record even when no property was
		/// edited. The field values are kept, and nothing here clears either flag.
		/// </summary>
		public void MarkAsDeleted()
		{
			this._isDeleted = true;
			this._isChanged = true;
		}
	}
}

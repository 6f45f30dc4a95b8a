/*
 * Records one card-number change for a member: old and new card numbers, reason, operator, time,
 * hotel and site codes and a business source. Every setter shares one change flag that turns true
 * when a value differs and never turns back, and each assignment raises a notification. Length
 * checks throw ArgumentOutOfRangeException before anything is stored, so a rejected value leaves
 * the object as it was. MarkAsDeleted sets the deleted and changed flags together.
 */
using MELREVIO.Server.Models;
using System;

namespace MELREVIO.Server.Models.Member
{
	[Serializable]
	public sealed class TMChangeCardLog : MELREVIO.Shared.BaseModel.BaseViewModel
	{
		#region Private Fields
		private Boolean _isChanged;
		private Boolean _isDeleted;
		private Int64? _memberId;
		private Int64? _id;
		private String _oldCardNo;
		private String _newCardNo;
		private String _remark;
		private String _operator;
		private DateTime? _changeTime;
		private String _hotel_code;
		private string _site_code;
		private short? _business_source;
		#endregion

		#region Constructors
		public TMChangeCardLog()
		{
			_memberId = null;
			_oldCardNo = null;
			_newCardNo = null;
			_id = null;
			_remark = null;
			_hotel_code = null;
			_operator = null;
			_changeTime = null;
			_site_code = null;
			_business_source = null;
		}
		#endregion

		#region Public Properties
		public String Operator
		{
			get
			{
				return _operator;
			}
			set
			{
				// Operator allows up to 50 characters, more than the 32 used for the codes.
				// Fifty-one characters throw, while null and empty pass.
				if (value != null && value.Length > 50)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Operator", value, value.ToString());
				}
				_isChanged |= _operator != value;
				_operator = value;
				RaisePropertyChanged("Operator");
			}
		}
		/// <summary>
		/// 变更时间
		/// </summary>
		public DateTime? ChangeTime
		{
			get
			{
				return _changeTime;
			}
			set
			{
				// Changing null to a time, or one time to another, marks the log changed; null to
				// null does not.
				_isChanged |= _changeTime != value;
				_changeTime = value;
				RaisePropertyChanged("ChangeTime");
			}
		}

		/// <summary>
		/// 会员表主键ID
		/// </summary>
		public Int64? MemberId
		{
			get
			{
				return _memberId;
			}
			set
			{
				_isChanged |= _memberId != value;
				_memberId = value;
				RaisePropertyChanged("MemberId");
			}
		}
		/// <summary>
		/// 变更ID，主键，自增
		/// </summary>
		public Int64? Id
		{
			get
			{
				return _id;
			}
			set
			{
				_isChanged |= _id != value;
				_id = value;
				RaisePropertyChanged("Id");
			}
		}
		/// <summary>
		/// 旧的卡号
		/// </summary>
		public String OldCardNo
		{
			get
			{
				return _oldCardNo;
			}
			set
			{
				// Card numbers have no length check, unlike Remark and the codes, so a string of
				// any length reaches the field.
				_isChanged |= _oldCardNo != value;
				_oldCardNo = value;
				RaisePropertyChanged("OldCardNo");
			}
		}
		/// <summary>
		/// 新的卡号
		/// </summary>
		public String NewCardNo
		{
			get
			{
				return _newCardNo;
			}
			set
			{
				_isChanged |= _newCardNo != value;
				_newCardNo = value;
				RaisePropertyChanged("NewCardNo");
			}
		}
		/// <summary>
		/// 变更更原因
		/// </summary>
		public String Remark
		{
			get
			{
				return _remark;
			}
			set
			{
				// Remark is capped at 256 characters, the widest limit in this class, so a
				// 257-character reason throws.
				if (value != null && value.Length > 256)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
				}
				_isChanged |= _remark != value;
				_remark = value;
				RaisePropertyChanged("Remark");
			}
		}
		#endregion

		#region Utility Properties
		public Boolean IsChanged
		{
			get 
			{
				return _isChanged;
			} 
		}

		public Boolean IsDeleted
		{
			get 
			{
				return _isDeleted;
			}
		}
		#endregion
		/// <summary>
		/// 门店代码
		/// </summary>
		public String HotelCode
		{
			get
			{
				return _hotel_code;
			}
			set
			{
				if (value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
				}
				_isChanged |= _hotel_code != value;
				_hotel_code = value;
				RaisePropertyChanged("HotelCode");
			}
		}
		public string SiteCode
		{
			get
			{
				return _site_code;
			}
			set
			{
				if (value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for SiteCode", value, value.ToString());
				}
				_isChanged |= _site_code != value;
				_site_code = value;
				RaisePropertyChanged("SiteCode");
			}
		}

		public short? BusinessSource
		{
			get
			{
				return _business_source;
			}
			set
			{
				// Nullable short: clearing a stored value counts as a change, so 3 to null sets
				// the flag.
				_isChanged |= _business_source != value;
				_business_source = value;
				RaisePropertyChanged("BusinessSource");
			}
		}

		/// <summary>
		/// All data stays in place and only the two flags change. IsDeleted can never return to
		/// false.
		/// </summary>
		public void MarkAsDeleted()
		{
			_isDeleted = true;
			_isChanged = true;
		}
	}
}

/*
 * Holds one amount-present rule: a nullable begin-to-end amount range, the amount and points it
 * grants, the charge mode it belongs to and a hotel code. Each setter ORs an inequality test into
 * one change flag and then raises a notification, whether or not the value differed. MarkAsDeleted
 * sets the deleted and changed flags together, and no member clears either.
 */
using MELREVIO.Server.Models;
using System;

namespace MELREVIO.Server.Models.Member
{
	[Serializable]
	public sealed class TMAmountPresentRule : MELREVIO.Shared.BaseModel.BaseViewModel
	{
		#region Private Fields
		private Boolean _isChanged;
		private Boolean _isDeleted;
		private Int64? _storevalue_modeid;
		private Int64? _id;
		private decimal? _present_begin;
		private decimal? _present_end;
		private decimal? _present_amount;
		private int? _point;
		private String _hotel_code;
		#endregion

		#region Constructors
		public TMAmountPresentRule()
		{
			_storevalue_modeid = null;
			_id = null;
			_present_begin = null;
			_present_end = null;
			_present_amount = null;
			_point = null;
			_hotel_code = null;
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// 充值模式ID，即 TMMoneyChargeMode 表主嗯键的值
		/// </summary>
		public Int64? StoreValueModeId
		{
			get
			{
				return _storevalue_modeid;
			}
			set
			{
				// Lifted nullable comparison: null to null leaves the flag alone, and null to 100
				// sets it. Writing 100 again keeps the flag true and still raises the
				// notification.
				_isChanged |= _storevalue_modeid != value;
				_storevalue_modeid = value;
				RaisePropertyChanged("StoreValueModeId");
			}
		}
		/// <summary>
		/// 唯一 ID，自增，主健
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
		/// 赠送金额范围开始值
		/// </summary>
		public decimal? PresentBegin
		{
			get
			{
				return _present_begin;
			}
			set
			{
				// No check keeps PresentBegin at or below PresentEnd, so a range of 500 to 100 is
				// stored as given.
				_isChanged |= _present_begin != value;
				_present_begin = value;
				RaisePropertyChanged("PresentBegin");
			}
		}
		/// <summary>
		/// 赠送金额范围结束值
		/// </summary>
		public decimal? PresentEnd
		{
			get
			{
				return _present_end;
			}
			set
			{
				_isChanged |= _present_end != value;
				_present_end = value;
				RaisePropertyChanged("PresentEnd");
			}
		}
		/// <summary>
		/// 赠送金额
		/// </summary>
		public decimal? PresentAmount
		{
			get
			{
				return _present_amount;
			}
			set
			{
				_isChanged |= _present_amount != value;
				_present_amount = value;
				RaisePropertyChanged("PresentAmount");
			}
		}

		/// <summary>
		/// 赠送积分
		/// </summary>
		public int? Point
		{
			get
			{
				return _point;
			}
			set
			{
				_isChanged |= _point != value;
				_point = value;
				RaisePropertyChanged("Point");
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
				// Null and empty codes pass, but a 33-character code throws before the field or
				// flag changes. The exception's message is the rejected value itself, while the
				// 'Invalid value' text becomes ParamName.
				if (value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
				}
				_isChanged |= _hotel_code != value;
				_hotel_code = value;
				RaisePropertyChanged("HotelCode");
			}
		}
		#region Public Methods
		public void MarkAsDeleted()
		{
			_isDeleted = true;
			_isChanged = true;
		}
		#endregion
	}
}

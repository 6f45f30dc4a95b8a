// 补写：首次提交缺少此类（MELREVIO.Server.Models.Hotel.THUser，酒店员工/操作员），按调用方（遍及各部分：019 User、041 UserConnect/WareHouseConnect、
// 001、003、005、008、040、051、052、053 等）用到的成员写出；041 哈希表映射里的列名（user_id、dept_code、
// is_pms、discount_lower_limit 等）给出字段，015 的 Model.HUser 派生自它。
namespace MELREVIO.Server.Models.Hotel
{
	using System;
	using System.Collections.Generic;
	using MELREVIO.Shared.BaseModel;

	/// <summary>
	/// 酒店员工（操作员）: setters record changes in _isChanged and raise a property-change
	/// notification. Ip, LoginTime, SessionInvalidTime, QlyHotelCode and Result come with the login
	/// reply; RolePerms, HHotels and HLinks are the user's permissions, hotels and linked hotels.
	/// </summary>
	[Serializable]
	public class THUser : BaseViewModel
	{
		#region Fileds

		/// <summary>
		/// Starts false because the class declares no constructor. Every setter ORs its own
		/// comparison into this flag, and nothing here sets it back, so one real change keeps
		/// IsChanged true for the life of the object.
		/// </summary>
		private bool _isChanged;
		private System.Nullable<Int64> _id;
		private string _hotel_code;
		private string _link_code;
		private string _user_id;
		private string _name;
		private string _password;
		private System.Nullable<Int16> _sex;
		private System.Nullable<DateTime> _birthday;
		private string _dept_code;
		private string _empl_no;
		private string _position_id;
		private string _fingerprint;
		private string _mobile;
		private string _qq;
		private string _weixin;
		private string _remark;
		private System.Nullable<DateTime> _create_time;
		/// <summary>
		/// Forbidden, Salesman, AllowManualPrice and the Is* role flags are Int16?, but IsLink is
		/// Int32?. An int variable needs a cast before it can be assigned to the Int16 ones, while
		/// constants such as 1 convert implicitly.
		/// </summary>
		private System.Nullable<Int16> _forbidden;
		private System.Nullable<Int32> _is_link;
		private System.Nullable<Int16> _salesman;
		private System.Nullable<Int16> _allow_manual_price;
		/// <summary>
		/// Single? is compared exactly by !=. NaN != NaN is true, so assigning NaN again still
		/// marks the user changed, and two floats that print alike but differ in the last bit also
		/// count as a change.
		/// </summary>
		private System.Nullable<Single> _discount_lower_limit;
		private System.Nullable<Int16> _is_pms;
		private System.Nullable<Int16> _is_cy;
		private System.Nullable<Int16> _is_waiter;
		private System.Nullable<Int16> _is_cook;
		private System.Nullable<Int16> _is_buyer;
		private System.Nullable<Int16> _is_room_cleaner;
		private System.Nullable<Int16> _is_technician;
		private System.Nullable<Int16> _is_receptionist;
		private string _ip;
		/// <summary>
		/// DateTime equality compares ticks only and ignores Kind. A UTC value assigned over a
		/// Local value with the same ticks is therefore not counted as a change, although the
		/// notification is still raised.
		/// </summary>
		private System.Nullable<DateTime> _login_time;
		private System.Nullable<Int32> _session_invalid_time;
		private string _qly_hotel_code;
		private string _result;
		/// <summary>
		/// With no constructor, these three lists start as null. Callers have to check RolePerms,
		/// HHotels and HLinks for null before iterating them.
		/// </summary>
		private List<THRolePerm> _role_perms;
		private List<THHotel> _h_hotels;
		private List<THLink> _h_links;
		#endregion

		#region Properties

		public System.Nullable<Int64> Id
		{
			get { return _id; }
			set
			{
				// The comparison runs before the assignment, because afterwards the two values
				// would always be equal. With the lifted !=, null to null is no change and null to
				// 7 is a change.
				_isChanged |= _id != value;
				_id = value;
				RaisePropertyChanged("Id");
			}
		}

		public string HotelCode
		{
			get { return _hotel_code; }
			set
			{
				_isChanged |= _hotel_code != value;
				_hotel_code = value;
				RaisePropertyChanged("HotelCode");
			}
		}

		public string LinkCode
		{
			get { return _link_code; }
			set
			{
				_isChanged |= _link_code != value;
				_link_code = value;
				RaisePropertyChanged("LinkCode");
			}
		}

		public string UserId
		{
			get { return _user_id; }
			set
			{
				// String != compares contents, so assigning an equal UserId built elsewhere leaves
				// the flag alone. The notification is raised regardless.
				_isChanged |= _user_id != value;
				_user_id = value;
				RaisePropertyChanged("UserId");
			}
		}

		public string Name
		{
			get { return _name; }
			set
			{
				_isChanged |= _name != value;
				_name = value;
				RaisePropertyChanged("Name");
			}
		}

		public string Password
		{
			get { return _password; }
			set
			{
				_isChanged |= _password != value;
				_password = value;
				RaisePropertyChanged("Password");
			}
		}

		public System.Nullable<Int16> Sex
		{
			get { return _sex; }
			set
			{
				_isChanged |= _sex != value;
				_sex = value;
				RaisePropertyChanged("Sex");
			}
		}

		public System.Nullable<DateTime> Birthday
		{
			get { return _birthday; }
			set
			{
				// For DateTime? the lifted comparison applies: null to a date marks the user
				// changed, and null to null does not.
				_isChanged |= _birthday != value;
				_birthday = value;
				RaisePropertyChanged("Birthday");
			}
		}

		public string DeptCode
		{
			get { return _dept_code; }
			set
			{
				_isChanged |= _dept_code != value;
				_dept_code = value;
				RaisePropertyChanged("DeptCode");
			}
		}

		public string EmplNo
		{
			get { return _empl_no; }
			set
			{
				_isChanged |= _empl_no != value;
				_empl_no = value;
				RaisePropertyChanged("EmplNo");
			}
		}

		public string PositionId
		{
			get { return _position_id; }
			set
			{
				_isChanged |= _position_id != value;
				_position_id = value;
				RaisePropertyChanged("PositionId");
			}
		}

		public string Fingerprint
		{
			get { return _fingerprint; }
			set
			{
				_isChanged |= _fingerprint != value;
				_fingerprint = value;
				RaisePropertyChanged("Fingerprint");
			}
		}

		public string Mobile
		{
			get { return _mobile; }
			set
			{
				_isChanged |= _mobile != value;
				_mobile = value;
				RaisePropertyChanged("Mobile");
			}
		}

		public string Qq
		{
			get { return _qq; }
			set
			{
				_isChanged |= _qq != value;
				_qq = value;
				RaisePropertyChanged("Qq");
			}
		}

		public string Weixin
		{
			get { return _weixin; }
			set
			{
				_isChanged |= _weixin != value;
				_weixin = value;
				RaisePropertyChanged("Weixin");
			}
		}

		public string Remark
		{
			get { return _remark; }
			set
			{
				_isChanged |= _remark != value;
				_remark = value;
				RaisePropertyChanged("Remark");
			}
		}

		public System.Nullable<DateTime> CreateTime
		{
			get { return _create_time; }
			set
			{
				_isChanged |= _create_time != value;
				_create_time = value;
				RaisePropertyChanged("CreateTime");
			}
		}

		public System.Nullable<Int16> Forbidden
		{
			get { return _forbidden; }
			set
			{
				_isChanged |= _forbidden != value;
				_forbidden = value;
				RaisePropertyChanged("Forbidden");
			}
		}

		public System.Nullable<Int32> IsLink
		{
			get { return _is_link; }
			set
			{
				_isChanged |= _is_link != value;
				_is_link = value;
				RaisePropertyChanged("IsLink");
			}
		}

		public System.Nullable<Int16> Salesman
		{
			get { return _salesman; }
			set
			{
				_isChanged |= _salesman != value;
				_salesman = value;
				RaisePropertyChanged("Salesman");
			}
		}

		public System.Nullable<Int16> AllowManualPrice
		{
			get { return _allow_manual_price; }
			set
			{
				_isChanged |= _allow_manual_price != value;
				_allow_manual_price = value;
				RaisePropertyChanged("AllowManualPrice");
			}
		}

		public System.Nullable<Single> DiscountLowerLimit
		{
			get { return _discount_lower_limit; }
			set
			{
				_isChanged |= _discount_lower_limit != value;
				_discount_lower_limit = value;
				RaisePropertyChanged("DiscountLowerLimit");
			}
		}

		public System.Nullable<Int16> IsPms
		{
			get { return _is_pms; }
			set
			{
				// A value of 0 and null are different here. Setting IsPms to 0 on a fresh user
				// marks it changed, and IsPms == 1 is false for both.
				_isChanged |= _is_pms != value;
				_is_pms = value;
				RaisePropertyChanged("IsPms");
			}
		}

		public System.Nullable<Int16> IsCy
		{
			get { return _is_cy; }
			set
			{
				_isChanged |= _is_cy != value;
				_is_cy = value;
				RaisePropertyChanged("IsCy");
			}
		}

		public System.Nullable<Int16> IsWaiter
		{
			get { return _is_waiter; }
			set
			{
				_isChanged |= _is_waiter != value;
				_is_waiter = value;
				RaisePropertyChanged("IsWaiter");
			}
		}

		public System.Nullable<Int16> IsCook
		{
			get { return _is_cook; }
			set
			{
				_isChanged |= _is_cook != value;
				_is_cook = value;
				RaisePropertyChanged("IsCook");
			}
		}

		public System.Nullable<Int16> IsBuyer
		{
			get { return _is_buyer; }
			set
			{
				_isChanged |= _is_buyer != value;
				_is_buyer = value;
				RaisePropertyChanged("IsBuyer");
			}
		}

		public System.Nullable<Int16> IsRoomCleaner
		{
			get { return _is_room_cleaner; }
			set
			{
				_isChanged |= _is_room_cleaner != value;
				_is_room_cleaner = value;
				RaisePropertyChanged("IsRoomCleaner");
			}
		}

		public System.Nullable<Int16> IsTechnician
		{
			get { return _is_technician; }
			set
			{
				_isChanged |= _is_technician != value;
				_is_technician = value;
				RaisePropertyChanged("IsTechnician");
			}
		}

		public System.Nullable<Int16> IsReceptionist
		{
			get { return _is_receptionist; }
			set
			{
				_isChanged |= _is_receptionist != value;
				_is_receptionist = value;
				RaisePropertyChanged("IsReceptionist");
			}
		}

		public string Ip
		{
			get { return _ip; }
			set
			{
				_isChanged |= _ip != value;
				_ip = value;
				RaisePropertyChanged("Ip");
			}
		}

		public System.Nullable<DateTime> LoginTime
		{
			get { return _login_time; }
			set
			{
				_isChanged |= _login_time != value;
				_login_time = value;
				RaisePropertyChanged("LoginTime");
			}
		}

		public System.Nullable<Int32> SessionInvalidTime
		{
			get { return _session_invalid_time; }
			set
			{
				_isChanged |= _session_invalid_time != value;
				// SessionInvalidTime is a plain Int32?. Nothing here relates it to LoginTime, so
				// any expiry check has to combine the two itself.
				_session_invalid_time = value;
				RaisePropertyChanged("SessionInvalidTime");
			}
		}

		public string QlyHotelCode
		{
			get { return _qly_hotel_code; }
			set
			{
				_isChanged |= _qly_hotel_code != value;
				_qly_hotel_code = value;
				RaisePropertyChanged("QlyHotelCode");
			}
		}

		public string Result
		{
			get { return _result; }
			set
			{
				_isChanged |= _result != value;
				_result = value;
				RaisePropertyChanged("Result");
			}
		}

		public List<THRolePerm> RolePerms
		{
			get { return _role_perms; }
			set
			{
				// For lists, != compares references. Assigning a new list with the same items
				// marks the user changed, while calling Add or Remove on the existing list neither
				// sets the flag nor raises a notification.
				_isChanged |= _role_perms != value;
				_role_perms = value;
				RaisePropertyChanged("RolePerms");
			}
		}

		public List<THHotel> HHotels
		{
			get { return _h_hotels; }
			set
			{
				_isChanged |= _h_hotels != value;
				_h_hotels = value;
				RaisePropertyChanged("HHotels");
			}
		}

		public List<THLink> HLinks
		{
			get { return _h_links; }
			set
			{
				_isChanged |= _h_links != value;
				_h_links = value;
				RaisePropertyChanged("HLinks");
			}
		}

		/// <summary>
		/// Reports whether any setter has ever stored a different value. Changes made inside the
		/// three lists are not reflected unless a new list was assigned.
		/// </summary>
		public bool IsChanged
		{
			get { return _isChanged; }
		}

		#endregion
	}
}

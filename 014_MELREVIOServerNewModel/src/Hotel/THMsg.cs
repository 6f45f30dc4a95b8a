// 补写：首次提交缺少此类（MELREVIO.Server.NewModel.Hotel.THMsg，消息/床卡信息），按调用方（022 IHMsgService、041 HotelConnect.MessagesAndInvoiceRecords.cs、
// 040 BottomStatusBarQTViewModel、053 RoomCkLogVm 与子类 CkLogMsg）写出，写法照本目录其他带变更跟踪的实体行。
namespace MELREVIO.Server.NewModel.Hotel
{
	using System;
	using MELREVIO.Shared.BaseModel;

	/// <summary>
	/// 消息：setters record changes in _isChanged and raise a property-change notification.
	/// CondStateInequal / CondMainInequal are search conditions only (state not equal to, main
	/// type not equal to) and do not count as changes.
	/// </summary>
	[Serializable]
	public class THMsg : BaseViewModel
	{
		#region Enums

		/// <summary>
		/// 消息状态; same values as SocketBase.Enums.MsgState, into which callers convert MsgState.
		/// </summary>
		public enum HMsgState
		{
			/// <summary>
			/// MsgState holds an int?, not this enum, so values are cast in and out, and changing a
			/// number here changes what gets stored.
			/// </summary>
			Created = 0x01,
			Received = 0x04,
			Handled = 0x08
		}

		/// <summary>
		/// 主消息类型条件: TheReply is the main type 1 that the check-room log (查房日志) writes.
		/// </summary>
		public enum isMainHMsg
		{
			/// <summary>
			/// Plain values 0 and 1; MainMsgType is int?, so storing one of these needs a cast.
			/// </summary>
			TheMain = 0,
			TheReply = 1
		}

		#endregion

		#region Fileds

		/// <summary>
		/// Starts false and can only become true; no member resets it.
		/// </summary>
		private bool _isChanged;
		private string _msg_id;
		/// <summary>
		/// Nullable ints and dates let a message leave a type, state or time unset instead of
		/// storing 0 or DateTime.MinValue.
		/// </summary>
		private System.Nullable<Int32> _main_msg_type;
		private System.Nullable<Int32> _second_msg_type;
		private System.Nullable<Int32> _target_module;
		private string _msg_content;
		private System.Nullable<Int32> _msg_state;
		private string _creater;
		private string _hotel_code;
		private System.Nullable<DateTime> _create_time;
		private System.Nullable<DateTime> _handle_time;
		private string _handler;
		private string _room_no;
		private string _room_code;
		private string _order_no;
		private System.Nullable<Int32> _cond_state_inequal;
		private System.Nullable<Int32> _cond_main_inequal;
		#endregion

		#region Properties

		public string MsgId
		{
			get { return _msg_id; }
			set
			{
				// String != compares content, so setting an equal id again does not flag a change,
				// although it still notifies.
				_isChanged |= _msg_id != value;
				_msg_id = value;
				RaisePropertyChanged("MsgId");
			}
		}

		public System.Nullable<Int32> MainMsgType
		{
			get { return _main_msg_type; }
			set
			{
				_isChanged |= _main_msg_type != value;
				_main_msg_type = value;
				RaisePropertyChanged("MainMsgType");
			}
		}

		public System.Nullable<Int32> SecondMsgType
		{
			get { return _second_msg_type; }
			set
			{
				_isChanged |= _second_msg_type != value;
				_second_msg_type = value;
				RaisePropertyChanged("SecondMsgType");
			}
		}

		public System.Nullable<Int32> TargetModule
		{
			get { return _target_module; }
			set
			{
				_isChanged |= _target_module != value;
				_target_module = value;
				RaisePropertyChanged("TargetModule");
			}
		}

		public string MsgContent
		{
			get { return _msg_content; }
			set
			{
				_isChanged |= _msg_content != value;
				_msg_content = value;
				RaisePropertyChanged("MsgContent");
			}
		}

		public System.Nullable<Int32> MsgState
		{
			get { return _msg_state; }
			set
			{
				// Lifted comparison on int?: going from null to 1 flags a change, while setting 1
				// when it is already 1 does not.
				_isChanged |= _msg_state != value;
				_msg_state = value;
				RaisePropertyChanged("MsgState");
			}
		}

		public string Creater
		{
			get { return _creater; }
			set
			{
				_isChanged |= _creater != value;
				_creater = value;
				RaisePropertyChanged("Creater");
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

		public System.Nullable<DateTime> HandleTime
		{
			get { return _handle_time; }
			set
			{
				// HandleTime and Handler are set independently; nothing here fills in one when the
				// other is set.
				_isChanged |= _handle_time != value;
				_handle_time = value;
				RaisePropertyChanged("HandleTime");
			}
		}

		public string Handler
		{
			get { return _handler; }
			set
			{
				_isChanged |= _handler != value;
				_handler = value;
				RaisePropertyChanged("Handler");
			}
		}

		public string RoomNo
		{
			get { return _room_no; }
			set
			{
				_isChanged |= _room_no != value;
				_room_no = value;
				RaisePropertyChanged("RoomNo");
			}
		}

		public string RoomCode
		{
			get { return _room_code; }
			set
			{
				_isChanged |= _room_code != value;
				_room_code = value;
				RaisePropertyChanged("RoomCode");
			}
		}

		public string OrderNo
		{
			get { return _order_no; }
			set
			{
				_isChanged |= _order_no != value;
				_order_no = value;
				RaisePropertyChanged("OrderNo");
			}
		}

		public System.Nullable<Int32> CondStateInequal
		{
			get { return _cond_state_inequal; }
			// A plain setter with no change flag and no notification, so setting a condition
			// leaves both IsChanged and any bindings untouched.
			set { _cond_state_inequal = value; }
		}

		public System.Nullable<Int32> CondMainInequal
		{
			get { return _cond_main_inequal; }
			set { _cond_main_inequal = value; }
		}

		/// <summary>
		/// Read-only, and the two condition properties never touch it.
		/// </summary>
		public bool IsChanged
		{
			get { return _isChanged; }
		}

		#endregion
	}
}

/*
 * Defines the protobuf-net contracts for messages sent over the socket: handled-state updates,
 * client registration, business and table-refresh messages, notices and full notification records.
 * Every class except the empty MsgModel carries both Serializable and ProtoContract. The
 * ProtoMember numbers, not the property names, identify fields on the wire, so a number must not
 * be changed or reused once data has been exchanged.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace SocketBase
{
	public class MsgModel
	{
	}

	[Serializable] 
	[ProtoContract]
	public class MessageHandle
	{
		[ProtoMember(1)]
		public string MsgId { get; set; }
		[ProtoMember(2)]
		public int SecondType { get; set; }
		/// <summary>
		/// This is a raw byte, not the Enums.MsgState enum that NotificationMsg.State uses.
		/// </summary>
		[ProtoMember(3)]
		public byte MsgState { get; set; }
		[ProtoMember(4)]
		public string Opr { get; set; }
	}

	[Serializable] 
	[ProtoContract]
	public class RegisterModel
	{
		[ProtoMember(1)]
		public string UserId { get; set; }
		[ProtoMember(2)]
		public int UserSource { get; set; }
		[ProtoMember(3)]
		public bool IsRegister { get; set; }
		[ProtoMember(4)]
		public string HotelCode { get; set; }
	}

	[Serializable] 
	[ProtoContract]
	public class BusinessMsg
	{
		[ProtoMember(1)]
		public string MsgId { get; set; }  
		[ProtoMember(2)]
		public Enums.BizMsgType BizType { get; set; }  
		[ProtoMember(3)]
		public string Creater { get; set; }  
		[ProtoMember(4)]
		public string HotelCode { get; set; }  
		[ProtoMember(5)]
		public string Action { get; set; }  
		[ProtoMember(6)]
		public string MsgContent { get; set; } 
	}

	[Serializable] 
	[ProtoContract]
	public class TableRefreshBusinessMsg:BusinessMsg
	{
		[ProtoMember(1)]
		public List<RefreshTableState> RoomState { get; set; }
	}	

	/// <summary>
	/// Pairs an action string with a list of table code and order number entries, and stands alone
	/// without the BusinessMsg fields.
	/// </summary>
	[Serializable] 
	[ProtoContract]
	public class TableRefreshBusinessSendMsg
	{
		[ProtoMember(1)]
		public string Action{ get; set; }

		[ProtoMember(2)]
		public List<RefreshTableState> RoomState { get; set; }
	}	

	[Serializable] 
	[ProtoContract]
	public class BusinessSendMsg
	{
		[ProtoMember(1)]
		public string Action{ get; set; }

		[ProtoMember(2)]
		public string MsgContent{ get; set; }
	}
    
	[Serializable] 
	[ProtoContract]
	public class NoticeSendMsg
	{
		/// <summary>
		/// Action is an int here, while the other messages carry it as a string.
		/// </summary>
		[ProtoMember(1)]
		public int Action { get; set; }   
		[ProtoMember(2)]
		public string RoomCode { get; set; }   
		[ProtoMember(3)]
		public string MsgId { get; set; }   
	}

	[Serializable] 
	[ProtoContract]
	public class NotificationMsg
	{
		[ProtoMember(1)]
		public int Id { get; set; }
		[ProtoMember(2)]
		public string MsgId { get; set; }
		[ProtoMember(3)]
		public string MsgContent { get; set; }
		[ProtoMember(4)]
		public string Creater { get; set; } 
		[ProtoMember(5)]
		public string HotelCode { get; set; }
		/// <summary>
		/// Target modules travel as plain ints, so one notification can name several modules.
		/// </summary>
		[ProtoMember(6)]
		public List<int> Modules { get; set; }    
		[ProtoMember(7)]
		public string Action { get; set; } 
		/// <summary>
		/// Enum fields such as this one are written as their integer values, so the numbers in
		/// Enums are what crosses the wire.
		/// </summary>
		[ProtoMember(8)]
		public Enums.SecondMsgType SecondType { get; set; }
		/// <summary>
		/// Both times are nullable, and a null value is not written.
		/// </summary>
		[ProtoMember(9)]
		public DateTime? CreateTime { get; set; }
		[ProtoMember(10)]
		public DateTime? HandleTime { get; set; }
		[ProtoMember(11)]
		public string Handler { get; set; }
		[ProtoMember(12)] // 'Created','Received','Handled'
		public Enums.MsgState State { get; set; }

		[ProtoMember(13)]
		public string OrderNo { get; set; }
		[ProtoMember(14)]
		public string RoomNo { get; set; }
		[ProtoMember(15)]
		public Enums.MsgSource Source { get; set; }
		[ProtoMember(16)]
		public Enums.MainMsgType MainType { get; set; }
		[ProtoMember(17)]
		public string RoomCode { get; set; }
        
        // 房台号
		[ProtoMember(18)]
		public string SiteCode { get; set; }
		// 台号
        [ProtoMember(19)]
        public string TableNo { get; set; }
    }
}

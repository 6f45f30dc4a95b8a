/*
 * Protobuf contract that pairs a table code with an order number.
 */
using ProtoBuf;
using System;

namespace SocketBase
{
	[Serializable] 
	[ProtoContract]
	public  class RefreshTableState
	{
		[ProtoMember(1)]
		public string TableCode { get; set; }

		[ProtoMember(2)]
		public string OrderNo { get; set; }
	}
}

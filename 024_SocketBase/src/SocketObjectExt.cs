/*
 * Round-trips a T1 through protobuf-net bytes in a MemoryStream, so T1 needs a protobuf contract.
 */
using System.IO;
using ProtoBuf;

namespace SocketBase
{
	public class SocketObjectExt<T1>
	{
		// T1 -> bytes
		public static byte[] ObjectToBytes(T1 obj) 
		{
			using (MemoryStream stream = new MemoryStream())
			{
				ProtoBuf.Serializer.Serialize(stream, obj);
				return stream.ToArray();
			}
		}
		
		// byte[] -> T1
		public static T1 BytesToObject(byte[] Bytes) 
		{
			using (MemoryStream stream = new MemoryStream(Bytes))
			{
				// Reads the whole byte array as one message.
				return ProtoBuf.Serializer.Deserialize<T1>(stream);
			}
		}
	}
}

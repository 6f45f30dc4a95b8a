/*
 * Pairs a socket with its own 1024-byte buffer and a remote endpoint preset to IPAddress.Any, port
 * 0.
 */
using System.Net;
using System.Net.Sockets;

namespace MELREVIO.Server.Common
{
    public class State
    {
        public State(Socket socket)
        {
            Buffer = new byte[1024];
            Socket = socket;
            RemoteEP = new IPEndPoint(IPAddress.Any, 0);
        }

        public Socket Socket { get; private set; }
        public byte[] Buffer { get; private set; }
        /// <summary>
        /// A field rather than a property, so it can be passed by ref, as Socket.ReceiveFrom
        /// requires.
        /// </summary>
        public EndPoint RemoteEP;
    }
}

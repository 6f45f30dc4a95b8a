/*
 * A static TCP client that connects asynchronously to _ip/_port and exchanges STX/ETX-framed
 * messages. After the connection succeeds, a receive loop gathers bytes, splits them into frames
 * and replies to each one. Data frames are decoded as ASCII and passed with _hotelcode to
 * _receiveCallBack, then answered with a bare ACK byte. Eight-byte frames carry the server's ACK
 * or NAK, and a NAK resends the last data message. All state is static and shared, so only one
 * connection exists at a time, and dispose ends it.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using static Common.TelephoneFee.Util.ReceiveMsg;

namespace Common.TelephoneFee.Sockets
{
    public static class ThreeCJSocket
    {
        /// <summary>
        /// These must be set before Start; a non-numeric _port makes Convert.ToInt32 throw, and
        /// Start catches and logs that.
        /// </summary>
        public static string _ip;
        public static string _port;
        public static string _hotelcode;

        /// <summary>
        /// Called on a socket callback thread, not the UI thread.
        /// </summary>
        public static ReceiveMsgCallBack _receiveCallBack;

        /// <summary>
        /// Set to null by dispose; ReceiveCallback checks for that to stop.
        /// </summary>
        public static Socket clientSocket = null;

        private static ILog log = LogManager.GetLogger(typeof (ThreeCJSocket));
        /// <summary>
        /// Size of each read; frames longer than this arrive over several reads and are joined in
        /// _pending.
        /// </summary>
        private static int _bufferSize = 1024;
        /// <summary>
        /// Holds the last data message sent (not a one-byte ACK or NAK) so a NAK from the server can resend it.
        /// </summary>
        private static byte[] _sendBuffer = null;
        private static byte[] _msgBuffer = new byte[_bufferSize];
        /// <summary>
        /// Bytes received that do not yet make up a whole frame.
        /// </summary>
        private static List<byte> _pending = new List<byte>();

        /// <summary>
        /// Failures such as a bad IP or port are only logged; the connection's outcome is known
        /// only in ConnectCallback.
        /// </summary>
        public static void Start()
        {
            try
            {
                IPAddress ip = IPAddress.Parse(_ip);
                clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream,
                    ProtocolType.Tcp);
                Connect(ip, System.Convert.ToInt32(_port));
            }
            catch (Exception e)
            {
                log.Error("异步连接3CJ服务端异常:" + e.Message);
            }
        }

        public static void Connect(IPAddress ip, int port)
        {
            log.Info("开始异步连接3CJ服务端:");
            // Returns at once; the socket itself is passed as the async state.
            clientSocket.BeginConnect(ip, port, ConnectCallback, clientSocket);
        }

        private static void ConnectCallback(IAsyncResult ar)
        {
            try
            {
                Socket handler = (Socket) ar.AsyncState;
                // Throws SocketException if the connection failed; that is logged with no retry,
                // and the receive loop starts only after a success.
                handler.EndConnect(ar);
                log.Info("连接3cj中间件成功");
                ReceiveData();
            }
            catch (SocketException e2)
            {
                log.Info("连接3cj中间件异常:" + e2.Message);
            }
        }

        public static void Send(byte[] byteData)
        {
            try
            {
                log.Info("开始发送消息到3CJ服务端:");
                // One-byte messages are this client's ACK/NAK replies, so they never overwrite the
                // data message a NAK should resend.
                if (byteData.Length > 1)
                {
                    _sendBuffer = byteData;
                }

                // Only SocketException is caught; other exceptions, such as a null clientSocket
                // before Start, reach the caller.
                clientSocket.BeginSend(byteData, 0, byteData.Length, 0, SendCallback, clientSocket);
            }
            catch (SocketException e)
            {
                log.Error("异步发送消息异常:" + e.Message);
            }
        }

        private static void SendCallback(IAsyncResult ar)
        {
            try
            {
                Socket handler = (Socket) ar.AsyncState;

                handler.EndSend(ar);
                log.Info("异步发送消息回调成功:");
            }
            catch (SocketException e)
            {
                log.Error("异步发送消息回调异常:" + e.Message);
            }
        }

        private static void ReceiveData()
        {
            log.Info("开始接受3CJ服务端的消息");
            // A new connection starts with no partial frame left from the last one.
            _pending.Clear();
            // No state object is passed; the callback uses the static clientSocket.
            clientSocket.BeginReceive(_msgBuffer, 0, _msgBuffer.Length, 0, ReceiveCallback, null);
        }

        private static void ReceiveCallback(IAsyncResult ar)
        {
            try
            {
                log.Info("接受3CJ服务端的消息回调");
                // After dispose the socket is null, so the loop ends without re-arming.
                if (clientSocket == null)
                {
                    return;
                }

                // A result of 0 means the server closed the connection; no new read is issued and
                // the loop ends.
                int rend = clientSocket.EndReceive(ar);
                if (rend > 0)
                {
                    byte[] buf = new byte[rend];
                    Array.Copy(_msgBuffer, 0, buf, 0, rend);
                    log.Info("接受消息成功:");

                    string str2 = "";
                    // Logs decimal byte values with no separators; for example, bytes 2, 65, 3 log
                    // as "2653".
                    for (int i = 0; i < rend; i++)
                    {
                        str2 += _msgBuffer[i].ToString();
                    }

                    log.Info(str2);

                    // Reads are gathered in _pending. Each frame, from its STX up to the next ETX,
                    // is taken out and handled on its own, so a frame split over two reads waits for
                    // its end and each of several frames in one read is answered.
                    _pending.AddRange(buf);
                    int frameEnd;
                    // Each pass removes everything up to and including the first ETX. For example,
                    // pending [02 41 42 03 02 43] yields frame [02 41 42 03] and keeps [02 43] for
                    // the next read.
                    while ((frameEnd = _pending.IndexOf(0x03)) >= 0)
                    {
                        byte[] frame = _pending.GetRange(0, frameEnd + 1).ToArray();
                        _pending.RemoveRange(0, frameEnd + 1);
                        List<byte> sendPackageMsg = new List<byte>();

                        // A frame counts only when it starts with STX; one with bytes before its STX
                        // gets a NAK.
                        if (frame[0] == 0x02 && frame[frame.Length - 1] == 0x03)
                        {
                            List<byte> bList=new List<byte>();
                            // Strips STX and ETX, so bList holds frame.Length - 2 bytes.
                            for (int i = 1; i < frame.Length - 1; i++)
                            {
                                bList.Add(frame[i]);
                            }

                            log.Info("REND:"+rend);

                            // An eight-byte frame leaves six bytes in bList, and bList[1] is the
                            // frame's third byte. If that byte is neither ACK (0x06) nor NAK
                            // (0x15), the frame is neither passed on nor answered. Every other
                            // length, even a bare [02 03], goes to the callback.
                            if (frame.Length == 8)
                            {
                                if (bList[1] == 0x06)
                                {
                                    log.Info("成功收到服务端发送的消息ack");
                                }else if (bList[1] == 0x15)
                                {
                                    log.Info("成功收到服务端发送的消息nak,服务端接受消息失败，准备重新发送消息");
                                    // Resends the most recent data message, if one was sent.
                                    if (_sendBuffer != null)
                                    {
                                        Send(_sendBuffer);
                                    }
                                }
                            }
                            else
                            {
                                // Bytes above 0x7F decode as '?'. Callback exceptions are logged
                                // here so the ACK below is still sent.
                                string text = Encoding.ASCII.GetString(bList.ToArray());
                                try
                                {
                                    _receiveCallBack?.Invoke(text, _hotelcode);
                                }
                                catch (Exception ex)
                                {
                                    log.Error("处理消息回调异常:" + ex.Message);
                                }

                                // The ACK goes out as one raw byte without STX/ETX.
                                byte ackByte = 0x06;
                                sendPackageMsg.Add(ackByte);
                                Send(sendPackageMsg.ToArray());
                                log.Info("发送ACK消息:" + Encoding.ASCII.GetString(sendPackageMsg.ToArray()));
                            }
                        }
                        else
                        {
                            // The bytes of the rejected frame are discarded; only the NAK goes
                            // back.
                            byte nakByte = 0x15;
                            sendPackageMsg.Add(nakByte);
                            Send(sendPackageMsg.ToArray());
                            log.Info("发送NAK消息:" + Encoding.ASCII.GetString(sendPackageMsg.ToArray()));
                        }
                    }

                    _msgBuffer = new byte[_bufferSize];

                    // Re-arms the read so the loop continues one read at a time.
                    clientSocket.BeginReceive(_msgBuffer, 0, _msgBuffer.Length, 0, ReceiveCallback, null);
                }
            }
            catch (Exception e)
            {
                // Any exception ends the receive loop, because no new read is issued from here.
                log.Error("接受消息异常:" + e.Message);
            }
        }

        /// <summary>
        /// When Start never ran, the null socket throws here and the error is only logged. _pending
        /// is not cleared here; ReceiveData clears it on the next connection.
        /// </summary>
        public static void dispose()
        {
            try
            {
                clientSocket.Shutdown(SocketShutdown.Both);
                clientSocket.Dispose();
                clientSocket.Close();
                // Nulling the field is what stops a still-pending ReceiveCallback.
                clientSocket = null;
                log.Error("关闭套接字成功");
            }
            catch (Exception e)
            {
                log.Error("关闭套接字异常:" + e.Message);
            }
        }
    }
}

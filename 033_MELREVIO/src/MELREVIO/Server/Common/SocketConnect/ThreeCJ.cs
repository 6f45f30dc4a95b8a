using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Net.Sockets;
using MELREVIO.Server.Common.Delegates;
using log4net;

namespace MELREVIO.Server.Common.SocketConnect
{
    /// <summary>
    /// C#连接3cj中间件类
    /// </summary>
    public static class ThreeCJ
    {
        /// <summary>
        /// 日志
        /// </summary>
        static ILog log = LogManager.GetLogger(typeof(ThreeCJ));

        /// <summary>
        /// 3CJ中间件服务端地址
        /// </summary>
        public static String _ip;

        /// <summary>
        /// 3CJ中间件服务端端口
        /// </summary>
        public static String _port;

        /// <summary>
        /// 酒店代码
        /// </summary>
        public static string _hotelcode;

        /// <summary>
        /// 接收消息委托
        /// </summary>
        public static ReceiveMsg.ReceiveMsgCallBack _receiveCallBack;

        /// <summary>
        /// 定义套接字
        /// </summary>
        public static Socket clientSocket;

        /// <summary>
        /// 缓冲区大小
        /// </summary>
        static int _bufferSize = 1024;

        /// <summary>
        /// 发送的消息buff
        /// </summary>
        static byte[] _sendBuffer = null;
        /// <summary>'
        /// 接受消息的缓冲区
        /// </summary>
        static byte[] _msgBuffer = new byte[_bufferSize];

        /// <summary>
        /// 已收到、还未凑成整帧的字节
        /// </summary>
        static List<byte> _pending = new List<byte>();

        /// <summary>
        /// 连接3cj服务端入口
        /// </summary>
        public static void Start()
        {
            try
            {
                //实例化IPAddress
                IPAddress ip = IPAddress.Parse(_ip);
                //创建Socket对象
                clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                //开始异步调用
                Connect(ip, Convert.ToInt32(_port));
            }
            catch (Exception ex)
            {
                log.Error("异步连接3CJ服务端异常:" + ex.Message);
            }
        }

        /// <summary>
        /// 异步连接
        /// </summary>
        /// <param name="ip">ip</param>
        /// <param name="port">端口</param>
        public static void Connect(IPAddress ip, Int32 port)
        {
            log.Info("开始异步连接3CJ服务端:");
            // The socket is passed as the async state so the callback finishes the connect on the
            // same instance.
            clientSocket.BeginConnect(ip, port, new AsyncCallback(ConnectCallback), clientSocket);
        }

        /// <summary>
        /// 连接的回调函数
        /// </summary>
        /// <param name="ar"></param>
        private static void ConnectCallback(IAsyncResult ar)
        {
            try
            {
                Socket client = (Socket)ar.AsyncState;
                //完成异步调用
                client.EndConnect(ar);
                log.Info("连接3cj中间件成功");
                //开始接受消息
                ReceiveData();
            }
            catch (SocketException ex)
            {
                log.Info("连接3cj中间件异常:" + ex.Message);
            }
        }

        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="byteData">数据</param>
        public static void Send(byte[] byteData)
        {
            try
            {
                log.Info("开始发送消息到3CJ服务端:");
                // A business message is kept so a rejection from the server can send it again; the
                // 3-byte ACK/NAK frames this side sends are not kept.
                if (byteData.Length > 3)
                {
                    _sendBuffer = byteData;
                }
                clientSocket.BeginSend(byteData, 0, byteData.Length, SocketFlags.None, new AsyncCallback(SendCallback), clientSocket);
            }
            catch (SocketException ex)
            {
                log.Error("异步发送消息异常:" + ex.Message);
            }
        }

        /// <summary>
        /// 发送完数据的回调函数
        /// </summary>
        private static void SendCallback(IAsyncResult ar)
        {
            try
            {
                Socket client = (Socket)ar.AsyncState;
                //完成异步调用
                client.EndSend(ar);
                log.Info("异步发送消息回调成功:");
            }
            catch (SocketException ex)
            {
                log.Error("异步发送消息回调异常:" + ex.Message);
            }
        }

        /// <summary>
        /// 接受数据
        /// </summary>
        private static void ReceiveData()
        {
            log.Info("开始接受3CJ服务端的消息");
            // The state argument is null because the callback uses the static socket. A new
            // connection starts with no partial frame left from the last one.
            _pending.Clear();
            clientSocket.BeginReceive(_msgBuffer, 0, _msgBuffer.Length, SocketFlags.None, new AsyncCallback(ReceiveCallback), null);
        }

        /// <summary>
        /// 接受数据回调
        /// </summary>
        private static void ReceiveCallback(IAsyncResult ar)
        {
            try
            {
                log.Info("接受3CJ服务端的消息回调");
                if (clientSocket == null)
                {
                    // dispose sets the socket to null, so a read that completes afterwards stops
                    // here.
                    return;
                }
                // Any exception is caught and logged below, as when dispose releases the socket
                // while this read is pending and EndReceive meets a disposed or null socket.
                int REnd = clientSocket.EndReceive(ar);
                if (REnd > 0)
                {
                    byte[] buffer = new byte[REnd];

                    Array.Copy(_msgBuffer, 0, buffer, 0, REnd);
                    // Reads are gathered in _pending. Each frame, from its 0x02 up to the next 0x03,
                    // is taken out and handled on its own, so a frame split across reads waits for
                    // its end and each of several frames in one read is answered.
                    _pending.AddRange(buffer);
                    int frameEnd;
                    while ((frameEnd = _pending.IndexOf(0x03)) >= 0)
                    {
                        byte[] frame = _pending.GetRange(0, frameEnd + 1).ToArray();
                        _pending.RemoveRange(0, frameEnd + 1);
                        log.Info("接受消息成功:");
                        List<byte> ret = new List<byte>();
                        // A frame is valid only when its first byte is 0x02 and its last is 0x03;
                        // everything between them is the payload. A frame with bytes before its 0x02
                        // is treated as bad and answered with a rejection.
                        if (frame[0] == 0x02 && frame[frame.Length - 1] == 0x03)
                        {
                            List<byte> retmsg = new List<byte>();

                            for (int i = 1; i < frame.Length - 1; i++)
                            {
                                retmsg.Add(frame[i]);
                            }

                            // A frame of 3 bytes is a bare control frame: 0x02, one control byte, 0x03.
                            // Any other control byte at that length is neither logged nor
                            // acknowledged.
                            if (frame.Length == 3)
                            {
                                if (retmsg[0] == 0x06)
                                {
                                    log.Info("成功收到服务端发送的消息ack");
                                }
                                else if (retmsg[0] == 0x15)
                                {
                                    log.Info("成功收到服务端发送的消息nak,服务端接受消息失败，准备重新发送消息");
                                    // The rejection resends the last business message, if one was sent.
                                    if (_sendBuffer != null)
                                    {
                                        Send(_sendBuffer);
                                    }
                                }
                            }
                            else
                            {
                                string retmsg_str = Encoding.Default.GetString(retmsg.ToArray());
                                // Any frame longer than 3 bytes is handed to the callback as text
                                // decoded with the system default code page, together with the hotel
                                // code, before the acknowledgement goes out.
                                _receiveCallBack?.Invoke(retmsg_str, _hotelcode);

                                byte head = 0x02;
                                byte end = 0x03;
                                byte ack = 0x06;
                                ret.Add(head);
                                ret.Add(ack);
                                ret.Add(end);
                                // The acknowledgement frame is 0x02 0x06 0x03.
                                Send(ret.ToArray());
                                log.Info("发送ACK消息:" + Encoding.Default.GetString(ret.ToArray()));
                            }
                        }
                        else
                        {
                            byte head = 0x02;
                            byte end = 0x03;
                            byte nak = 0x15;
                            ret.Add(head);
                            ret.Add(nak);
                            ret.Add(end);
                            // The rejection frame is 0x02 0x15 0x03.
                            Send(ret.ToArray());
                            log.Info("发送NAK消息:" + Encoding.Default.GetString(ret.ToArray()));
                        }
                    }
                    // A fresh buffer is used for each read so the next frame's bytes are not mixed
                    // with the previous one's.
                    _msgBuffer = new byte[_bufferSize];
                    clientSocket.BeginReceive(_msgBuffer, 0, _msgBuffer.Length, SocketFlags.None, new AsyncCallback(ReceiveCallback), null);
                }
                else
                {
                    // A zero-byte read means the peer closed the connection, so the socket is
                    // released and no further read is started.
                    dispose();
                }
            }
            catch (Exception ex)
            {
                log.Error("接受消息异常:" + ex.Message);
            }
        }


        /// <summary>
        /// 释放套接字
        /// </summary>
        public static void dispose()
        {
            try
            {
                clientSocket.Shutdown(SocketShutdown.Both);
                clientSocket.Dispose();
                clientSocket.Close();
                // Setting the field to null is what the receive callback checks to detect a closed
                // connection.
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

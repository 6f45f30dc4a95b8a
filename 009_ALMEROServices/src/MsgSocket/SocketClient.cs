/*
 * Keeps one shared socket connection to the message server, reconnects it when it drops and frames
 * every outgoing packet. ConnectServer remembers the address, wires the receive callback and the
 * connect, close and error handlers, then blocks until the connect attempt finishes. The first
 * successful connect starts a 20-second heartbeat timer. A failed heartbeat closes the client or
 * reconnects it. After a close, ActiveAfterClosed reconnects and re-sends the last registration
 * stored in rm. Incoming packets go to Msg2Client. Outgoing packets are built as header byte, type
 * byte, two length bytes and payload.
 */
using log4net;
using SocketBase;
using static SocketBase.Enums;
using SocketClient;
using SuperSocket.ClientEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Timers;

namespace ALMERO.Services.MsgSocket
{
    public sealed class SocketClient
    {
        static ILog log = LogManager.GetLogger(typeof(SocketClient));
        static global::SocketClient.EasyClient client = new global::SocketClient.EasyClient();
        /// <summary>
        /// Set only by the event handlers: true after Connected, false after Closed or Error.
        /// </summary>
        static bool isConnected = false;
        /// <summary>
        /// Becomes true once any connect, close or error event has fired, so IsConnected knows an
        /// outcome is available.
        /// </summary>
        static bool isTry = false;
        /// <summary>
        /// The address and port are kept so that reconnects can reuse them.
        /// </summary>
        public static string ipStr = string.Empty;
        public static string portStr = string.Empty;
        /// <summary>
        /// Holds the last registration sent, so it can be replayed after a reconnect.
        /// </summary>
        public static RegisterModel rm = new RegisterModel();
        static Timer timer;
        #region 连接服务器相关
        /// <summary>
        /// 初始化网络通讯
        /// </summary>
        /// <param name="ip">ip</param>
        /// <param name="port">端口</param>
        /// <returns></returns>
        public static bool ConnectServer(string ip, string port)
        {
            try
            {
                ipStr = ip;
                portStr = port;
                // IPAddress.Parse and int.Parse throw on malformed input, which the catch below
                // turns into a false result.
                IPEndPoint iPEndPoint = new IPEndPoint(IPAddress.Parse(ipStr), int.Parse(portStr));
                client.Initialize(new SocketRequestFilter(), (request) =>
                {
                    OnMessageReceive(request);

                });
                // These handlers are added on every call, so ActiveAfterClosed removes them first
                // to keep each handler attached only once.
                client.Connected += client_Connected;
                client.Closed += client_Closed;
                client.Error+= client_Error;
                // Waiting on Result blocks the caller until the asynchronous connect finishes.
                return client.ConnectAsync(iPEndPoint).Result;
            }
            catch (Exception e)
            {
                log.Error("连接失败，" + e.Message, e);
                return false;
            }
        }

        static void client_Error(object sender, ErrorEventArgs e)
        {
            isTry = true;
            isConnected = false;
            client.Close();
            log.Error("Socket客户端连接错误," + e.Exception.Message, e.Exception);
            if (rm != null)
            {
                log.Info("client_Error用户账号：" + rm.UserId);
            }
        }

        /// <summary>
        /// client是否连接上
        /// </summary>
        /// <returns></returns>
        public static bool IsConnected()
        {
            // Polls once a second for up to five seconds (5 × 1000 ms). It stops early as soon as
            // an event has set isTry, and then reports the current state.
            for (int i = 0; i < 5; i++)
            {
                if (isTry)
                {
                    break;
                }
                else
                {
                    System.Threading.Thread.Sleep(1000);
                    continue;
                }
            }
            return isConnected;
        }

        static void client_Closed(object sender, EventArgs e)
        {
            isTry = true;
            isConnected = false;
            log.Info("Socket客户端连接关闭");
            if (rm != null)
            {
                log.Info("client_Closed用户账号：" + rm.UserId);
            }
            // Every close triggers a reconnect attempt with the stored address.
            ActiveAfterClosed();
        }

        static void client_Connected(object sender, EventArgs e)
        {
            isTry = true;
            isConnected = true;
            if (rm != null)
            {
                log.Info("client_Connected用户账号：" + rm.UserId);
            }
            // The timer is created once for the whole process. Later reconnects reuse it, and
            // because AutoReset is true it keeps firing every 20 s.
            if (timer == null)
            {
                timer = new Timer();
                timer.Interval = 20 * 1000;//每隔20秒检查一次心跳
                timer.Elapsed += timer_Elapsed;
                timer.AutoReset = true;
                timer.Enabled = true;
                timer.Start();
            }

        }

        /// <summary>
        /// 心跳检查
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                bool hasConnected = HeartBeat();
                if (hasConnected == false)
                {
                    // If the client still reports connected, it is closed. If it is already down,
                    // the reconnect is started directly here.
                    bool wasConnected = client.IsConnected;
                    if (wasConnected)
                        client.Close();
                    if (rm != null)
                    {
                        log.Info("timer_Elapsed用户账号：" + rm.UserId);
                    }
                    if (!wasConnected)
                        ActiveAfterClosed();
                }
            }
            catch (Exception ex)
            {
                log.Error("timer_Elapsed:" + ex.Message, ex);
            }

        }
        /// <summary>
        /// 心跳
        /// </summary>
        /// <returns></returns>
        public static bool HeartBeat()
        {
            bool flag = false;
            try
            {
                if (client.IsConnected)
                {
                    List<byte> bytes = new List<byte>();
                    // The heartbeat payload is the three UTF-8 bytes of "abc", so the frame is AA
                    // 00, then the length 03 00 on a little-endian machine, then those three
                    // bytes.
                    byte[] data = System.Text.Encoding.UTF8.GetBytes("abc");

                    //协议头
                    bytes.Add(0xAA);
                    //心跳类型
                    bytes.Add(0x00);
                    //2位数据长度
                    bytes.AddRange(BitConverter.GetBytes(data.Length).Take(2));
                    //数据
                    bytes.AddRange(data);
                    ArraySegment<byte> sendData = new ArraySegment<byte>(bytes.ToArray());
                    client.Send(sendData);
                    // Returns false when the client is not connected or when Send throws, and the
                    // timer treats both cases as a lost connection.
                    return true;
                }
            }
            catch (Exception e)
            {
                log.Info("HeartBeat:" + e.Message, e);
            }

            return flag;
        }
        /// <summary>
        /// 断开后重连
        /// </summary>
        private static void ActiveAfterClosed()
        {
            // The old handlers are removed before ConnectServer adds them again. Without this
            // step, every reconnect would add one more call of each handler per event.
            client.Connected -= client_Connected;
            client.Closed -= client_Closed;
            client.Error -= client_Error;
            if (ConnectServer(ipStr, portStr))
            {
                // Registration is replayed only if a user id was stored earlier, using the same
                // hotel code and register flag.
                if (!string.IsNullOrEmpty(rm.UserId))
                {
                    RegisterOrNot(rm.UserId, rm.HotelCode, rm.IsRegister);
                }
            }
        }
        #endregion

        /// <summary>
        /// 用户登录后 通知服务器 注册/注销
        /// </summary>
        /// <param name="usrId">用户账号</param>
        /// <param name="hotelCode">用户所属酒店</param>
        /// <param name="isRegister">注册/注销</param>
        public static void RegisterOrNot(string usrId, string hotelCode, bool isRegister)
        {
            // The values are written into the shared rm before sending, so a later reconnect can
            // replay them even if this send fails.
            rm.UserId = usrId;
            rm.HotelCode = hotelCode;
            rm.IsRegister = isRegister;
            rm.UserSource = (byte)CYUserSource.PMSClient;
            byte[] data = SocketObjectExt<RegisterModel>.ObjectToBytes(rm);
            //注册/注销
            Send2Server((byte)PackageType.RigtserunRegister, data);
        }
        #region 报文接收
        private static void OnMessageReceive(PackageInfo package)
        {
            try
            {
                // Only packages flagged 0xA0 are handled. Other flags are dropped, and exceptions
                // from decoding or replying are logged and swallowed here.
                if (package.Flag == 0xA0)
                {
                    //消息推送
                    var mh = Msg2Client.SocketDeal(package);
                    if (mh != null)
                    {
                        byte[] data = SocketObjectExt<MessageHandle>.ObjectToBytes(mh);
                        //有业务返回值响应给服务端
                        Response2Server((byte)PackageType.MsgHandleResult, data);
                    }
                }
            }
            catch (Exception e)
            {
                //剔除无效请求
                log.Error(e.Message, e);
            }
        }
        #endregion

        #region 数据发送
        /// <summary>
        /// 数据响应
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="data">数据内容 包头-类型-长度-内容</param>
        private static void Response2Server(byte type, byte[] data)
        {
            // Unlike Send2Server, this method has no connected check or try block. Failures reach
            // the catch in OnMessageReceive.
            List<byte> bytes = new List<byte>();
            //协议头
            bytes.Add(0xB0);
            //增加类型
            bytes.Add(type);
            //增加2字节数据长度
            bytes.AddRange(BitConverter.GetBytes(data.Length).Take(2));
            //增加数据部分
            bytes.AddRange(data);
            ArraySegment<byte> sendData = new ArraySegment<byte>(bytes.ToArray());
            client.Send(sendData);
        }
        /// <summary>
        /// 向服务器发送数据
        /// </summary>
        /// <param name="data">发送的信息字符串:注消对时</param>
        /// <param name="type">类型</param>
        public static bool Send2Server(byte type, string data)
        {
            bool flag = false;
            try
            {
                if (client.IsConnected)
                {
                    List<byte> bytes = new List<byte>();
                    // The string is sent as its UTF-8 bytes, and the length field counts bytes,
                    // not characters.
                    byte[] buffer = System.Text.Encoding.UTF8.GetBytes(data);
                    //协议头
                    bytes.Add(0xB0);
                    //增加类型
                    bytes.Add(type);
                    //增加2字节数据长度
                    bytes.AddRange(BitConverter.GetBytes(buffer.Length).Take(2));
                    //增加数据部分
                    bytes.AddRange(buffer);
                    ArraySegment<byte> sendData = new ArraySegment<byte>(bytes.ToArray());
                    client.Send(sendData);
                    return true;
                }
            }
            catch (Exception e)
            {
                log.Info(e.Message, e);
            }

            return flag;
        }


        /// <summary>
        /// 向服务器发送数据
        /// </summary>
        /// <param name="data">发送的信息字符串:注消对时</param>
        /// <param name="type">类型</param>
        public static bool Send2Server(byte type, byte[] data)
        {
            bool flag = false;
            try
            {
                if (client.IsConnected)
                {
                    List<byte> bytes = new List<byte>();

                    //协议头
                    bytes.Add(0xB0);
                    //增加类型
                    bytes.Add(type);
                    //增加2字节数据长度
                    bytes.AddRange(BitConverter.GetBytes(data.Length).Take(2));
                    //增加数据部分
                    bytes.AddRange(data);
                    ArraySegment<byte> sendData = new ArraySegment<byte>(bytes.ToArray());
                    client.Send(sendData);
                    // Returns true once the frame is handed to Send. It returns false when the
                    // client is disconnected or Send throws.
                    return true;
                }
            }
            catch (Exception e)
            {
                log.Info(e.Message, e);
            }

            return flag;
        }
        #endregion

    }
}

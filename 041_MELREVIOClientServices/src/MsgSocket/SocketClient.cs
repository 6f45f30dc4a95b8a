/*
 * Keeps one static socket connection to the push server and reconnects it when it drops.
 * ConnectServer stores the address, registers the receive callback and the Connected, Closed and
 * Error handlers, and waits for the connection. On connect, the stored registration is resent and
 * a 20-second heartbeat timer starts once. When the connection closes or a heartbeat cannot be
 * sent, ActiveAfterClosed removes the handlers, waits up to about five seconds, checks that the
 * data service answers, and then reconnects with the stored address; if the data service check
 * throws, it closes the client and tears the timer down. Outgoing frames are a header byte, a type
 * byte, two length bytes and the payload.
 */
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.User;
using log4net;
using SocketBase;
using SocketClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Timers;

namespace MELREVIO.Client.Services.MsgSocket
{
    /// <summary>
    /// 服务端推送消息
    /// </summary>
    public sealed class SocketClient
    {
        #region 私有属性
        static ILog log = LogManager.GetLogger(typeof(SocketClient));
        /// <summary>
        /// 客户端连接
        /// </summary>
        static global::SocketClient.EasyClient client = new global::SocketClient.EasyClient();
        /// <summary>
        /// 连接状态
        /// </summary>
        static bool isConnected = false;
        /// <summary>
        /// 是否尝试连接,否则超时
        /// </summary>
        static bool isTry = false;
        /// <summary>
        /// 服务器IP
        /// </summary>
        public static string ipStr = string.Empty;
        /// <summary>
        /// 服务器端口
        /// </summary>
        public static string portStr = string.Empty;
        /// <summary>
        /// The last registration sent, kept so client_Connected can send it again after a
        /// reconnect.
        /// </summary>
        public static RegisterModel rm = new RegisterModel();
        #endregion

        #region 连接服务器
        /// <summary>
        /// 连接服务器
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        public static bool ConnectServer(string ip, string port)
        {
            try
            {
                SocketClient.ipStr = ip;
                SocketClient.portStr = port;
                // A malformed IP or port throws here and is caught below, so the method returns
                // false.
                IPEndPoint ipEndPoint = new IPEndPoint(IPAddress.Parse(ipStr), int.Parse(portStr));
                // The handlers are added on every call; ActiveAfterClosed removes them before it
                // calls this method again, which keeps each handler attached only once.
                client.Initialize(new SocketRequestFilter(), request => { OnMessageReceive(request); });
                client.Connected += client_Connected;
                client.Closed += client_Closed;
                client.Error += client_Error;
                // Blocks the calling thread until the connect attempt finishes.
                return client.ConnectAsync(ipEndPoint).Result;
            }
            catch (Exception ex)
            {
                log.Info("ConnectServer:" + ex.Message, ex);
                return false;
            }
        }
        #endregion

        #region 连接事件
        private static void client_Error(object sender, SuperSocket.ClientEngine.ErrorEventArgs e)
        {
            // Any connection event sets isTry, which ends the wait loop in IsConnected.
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
        /// 尝试连接
        /// </summary>
        /// <returns></returns>
        public static bool IsConnected()
        {
            // Checks isTry up to five times, one second apart, so it waits about five seconds at
            // most and returns as soon as a connect, close or error event has fired.
            for (int i = 0; i < 5; i++)
            {
                if (isTry)
                {
                    break;
                }
                System.Threading.Thread.Sleep(1000);
            }
            return isConnected;
        }

        private static void client_Closed(object sender, EventArgs e)
        {
            isTry = true;
            isConnected = false;
            log.Info("Socket客户端连接关闭");
            if (rm != null)
            {
                log.Info("client_Closed用户账号：" + rm.UserId);
            }

            // A closed connection starts the reconnect path.
            ActiveAfterClosed();
        }

        private static void client_Connected(object sender, EventArgs e)
        {
            isTry = true;
            isConnected = true;
            if (rm != null)
            {
                log.Info("client_Connected用户账号：" + rm.UserId);
            }
            // Registration is resent only after RegisterOrNot has stored a user id; before that,
            // rm.UserId is still unset.
            if (!string.IsNullOrEmpty(rm.UserId))
            {
                RegisterOrNot(rm.UserId, rm.HotelCode, rm.IsRegister);
            }
            // The timer is created only when none exists, so repeated reconnects share one
            // heartbeat; ActiveAfterClosed sets it back to null when it gives up.
            if (timer == null)
            {
                timer = new System.Timers.Timer();
                timer.Interval = 20000;
                timer.Elapsed += timer_Elapsed;
                timer.AutoReset = true;
                timer.Enabled = true;
                timer.Start();
            }
        }
        #endregion

        #region  客户端发送心跳
        private static System.Timers.Timer timer;
        private static void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // HeartBeat returns false when the client is not connected or the send throws.
                if (!HeartBeat())
                {
                    bool wasConnected = client.IsConnected;
                    // If the client still reports itself connected, it is closed here and the
                    // subscribed client_Closed handler starts the reconnect; ActiveAfterClosed is
                    // called directly only when the client was already disconnected.
                    if (wasConnected)
                    {
                        client.Close();
                    }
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

        private static void ActiveAfterClosed()
        {
            // The handlers are removed first so the ConnectServer call below can add them again
            // without duplicates.
            client.Connected -= client_Connected;
            client.Closed -= client_Closed;
            client.Error -= client_Error;
            // Waits up to about five seconds for a connection event before deciding to reconnect.
            if (!IsConnected())//如果连接未建立
            {
                try
                {
                    //检验数据服务是否连通                
                    UserConnect.SearchUGuest(new TUGuest() { Id = 1 });
                }
                catch (Exception)
                {
                    // When the data service does not answer, reconnecting stops: the client is
                    // closed and the timer is disposed and cleared, so the next successful connect
                    // creates a fresh timer.
                    client.Close();
                    if (timer != null)
                    {
                        timer.Enabled = false;
                        timer.Dispose();
                        timer = null;
                    }
                    return;
                }
                // Reconnects with the address saved by the last ConnectServer call.
                ConnectServer(ipStr, portStr);
            }
        }
        #endregion

        #region 客户端发送请求
        /// <summary>
        /// 客户机向服务器注册
        /// </summary>
        /// <param name="usrId"></param>
        /// <param name="hotelCode"></param>
        /// <param name="isRegister"></param>
        public static void RegisterOrNot(string usrId, string hotelCode, bool isRegister)
        {
            // The registration is stored before sending, so it is resent after a reconnect even if
            // this send is dropped because the client is disconnected.
            rm.UserId = usrId;
            rm.HotelCode = hotelCode;
            rm.IsRegister = isRegister;
            rm.UserSource = (byte)CYUserSource.PMSClient;
            byte[] rb = SocketObjectExt<RegisterModel>.ObjectToBytes(rm);
            Send2Server((byte)PackageType.RigtserunRegister, rb);
        }
        #endregion

        #region 处理服务器发过来的端消息
        private static void OnMessageReceive(PackageInfo package)
        {
            try
            {
                // Packages whose Flag is not 0xA0 are dropped without handling.
                if (package.Flag != 0xA0)
                {
                    return;
                }
                MessageHandle messageHandle = Msg2Client.SocketDeal(package);
                // A reply goes back to the server only when SocketDeal returns a handle.
                if (messageHandle == null)
                {
                    return;
                }
                else
                {
                    byte[] mhb = SocketObjectExt<MessageHandle>.ObjectToBytes(messageHandle);
                    Response2Server((byte)PackageType.MsgHandleResult, mhb);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged here so a bad package does not leave the receive callback.
                log.Error("OnMessageReceive:" + ex.Message, ex);
            }
        }
        #endregion

        #region 响应服务端发送请求
        /// <summary>
        /// Same frame layout as Send2Server, but it does not check the connection and does not
        /// catch exceptions.
        /// </summary>
        private static void Response2Server(byte type, byte[] data)
        {
            List<byte> listSendData = new List<byte>();
            listSendData.Add(0xB0);
            listSendData.Add(type);
            // Only the first two bytes from BitConverter are kept, i.e. the low 16 bits on a
            // little-endian machine; a 300-byte payload gives 0x2C 0x01, and a 70000-byte one is
            // written as 4464.
            listSendData.AddRange(BitConverter.GetBytes(data.Length).Take(2));
            listSendData.AddRange(data);
            ArraySegment<byte> bytes = new ArraySegment<byte>(listSendData.ToArray());
            client.Send(bytes);
        }
        #endregion

        #region 客户端主动发送消息至服务器
        /// <summary>
        /// 发送至服务器
        /// </summary>
        /// <param name="type"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static bool Send2Server(byte type, string data)
        {
            // Returns true only when the client is connected and the send did not throw; otherwise
            // nothing is sent and false is returned.
            bool bRet = false;
            try
            {
                if (client.IsConnected)
                {
                    List<byte> listSendData = new List<byte>();
                    byte[] array = System.Text.Encoding.UTF8.GetBytes(data);
                    listSendData.Add(0xB0);
                    listSendData.Add(type);
                    // The length is the UTF-8 byte count, not the character count; for example "房"
                    // is one character but three bytes.
                    listSendData.AddRange(BitConverter.GetBytes(array.Length).Take(2));
                    listSendData.AddRange(array);
                    ArraySegment<byte> bytes = new ArraySegment<byte>(listSendData.ToArray());
                    client.Send(bytes);
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.Info("Send2Server:" + ex.Message, ex);
            }
            return bRet;
        }

        /// <summary>
        /// 发送至服务器
        /// </summary>
        /// <param name="type"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static bool Send2Server(byte type, byte[] data)
        {
            bool bRet = false;
            try
            {
                if (client.IsConnected)
                {
                    List<byte> listSendData = new List<byte>();
                    listSendData.Add(0xB0);
                    listSendData.Add(type);
                    listSendData.AddRange(BitConverter.GetBytes(data.Length).Take(2));
                    listSendData.AddRange(data);
                    ArraySegment<byte> bytes = new ArraySegment<byte>(listSendData.ToArray());
                    client.Send(bytes);
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.Info("Send2Server:" + ex.Message, ex);
            }
            return bRet;
        }
        #endregion

        #region 发送心跳
        /// <summary>
        /// 发送心跳
        /// </summary>
        /// <returns></returns>
        public static bool HeartBeat()
        {
            bool bRet = false;
            try
            {
                if (client.IsConnected)
                {
                    List<byte> listSendData = new List<byte>();
                    // On a little-endian machine the heartbeat frame is 0xAA 0x00 0x03 0x00
                    // followed by the three payload bytes, seven bytes in all.
                    string content = "abc";
                    byte[] array = System.Text.Encoding.UTF8.GetBytes(content);
                    listSendData.Add(0xAA);
                    listSendData.Add(0x00);
                    listSendData.AddRange(BitConverter.GetBytes(array.Length).Take(2));
                    listSendData.AddRange(array);
                    ArraySegment<byte> bytes = new ArraySegment<byte>(listSendData.ToArray());
                    client.Send(bytes);
                    return true;   
                }
            }
            catch (Exception ex)
            {
                log.Info("HeartBeat:" + ex.Message, ex);
            }
            return bRet;
        }
        #endregion
    }
}

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using GalaSoft.MvvmLight.Messaging;
using SocketBase;
using ALMERO.Services.MsgSocket;
using PushClient = ALMERO.Services.MsgSocket.SocketClient;
using static SocketBase.Enums;
using Xunit;

namespace AlmeroServices.Tests
{
    /// <summary>推送客户端（MsgSocket.SocketClient / Msg2Client / Msg2Server）：连本机 TCP 服务端，收推送并分派到 Messenger，按协议发出报文</summary>
    public class MsgSocketTests
    {
        private static byte[] Frame(byte flag, byte type, byte[] data)
        {
            return new[] { flag, type }.Concat(BitConverter.GetBytes(data.Length).Take(2)).Concat(data).ToArray();
        }

        private static void Write(Stream stream, params byte[][] frames)
        {
            byte[] all = frames.SelectMany(f => f).ToArray();
            stream.Write(all, 0, all.Length);
        }

        private static T Next<T>(BlockingCollection<T> queue)
        {
            T item;
            Assert.True(queue.TryTake(out item, TimeSpan.FromSeconds(10)), "推送未在 10 秒内送达");
            return item;
        }

        /// <summary>读一帧客户端报文：标志、类型、2 字节长度、数据</summary>
        private static Tuple<byte, byte, byte[]> ReadFrame(Stream stream)
        {
            byte[] head = ReadExactly(stream, 4);
            int length = head[2] | (head[3] << 8);
            return Tuple.Create(head[0], head[1], ReadExactly(stream, length));
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            var buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                Assert.True(n > 0, "连接已断开");
                read += n;
            }
            return buffer;
        }

        [Fact]
        public void PushesAreDispatchedAndClientFramesFollowTheProtocol()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var accept = listener.AcceptTcpClientAsync();

            var texts = new BlockingCollection<NotificationMessage<string>>();
            var tables = new BlockingCollection<NotificationMessage<List<RefreshTableState>>>();
            var notices = new BlockingCollection<NotificationMessage<NotificationMsg>>();
            var recipient = new object();
            Messenger.Default.Register<NotificationMessage<string>>(recipient, texts.Add);
            Messenger.Default.Register<NotificationMessage<List<RefreshTableState>>>(recipient, tables.Add);
            Messenger.Default.Register<NotificationMessage<NotificationMsg>>(recipient, notices.Add);
            try
            {
                Assert.True(PushClient.ConnectServer("127.0.0.1", port.ToString()));
                Assert.True(PushClient.IsConnected());
                var stream = accept.Result.GetStream();
                stream.ReadTimeout = 10000;

                // 登录后注册：0xB0、类型 2、RegisterModel（来源为 PMS 客户端）
                Msg2Server.RegisterOrNot("U01", "H01", true);
                var register = ReadFrame(stream);
                Assert.Equal(0xB0, register.Item1);
                Assert.Equal(2, register.Item2);
                var rm = SocketObjectExt<RegisterModel>.BytesToObject(register.Item3);
                Assert.Equal("U01", rm.UserId);
                Assert.Equal("H01", rm.HotelCode);
                Assert.True(rm.IsRegister);
                Assert.Equal(1, rm.UserSource);

                // 非 0xA0 的帧不处理；业务消息“刷新桌台”按桌台状态转发，其余业务消息只转发内容
                byte[] ignored = SocketObjectExt<BusinessSendMsg>.ObjectToBytes(new BusinessSendMsg { Action = "催菜", MsgContent = "IGNORED" });
                byte[] refresh = SocketObjectExt<TableRefreshBusinessSendMsg>.ObjectToBytes(new TableRefreshBusinessSendMsg
                {
                    Action = "刷新桌台",
                    RoomState = new List<RefreshTableState> { new RefreshTableState { TableCode = "A01", OrderNo = "KD001" } }
                });
                byte[] hurry = SocketObjectExt<BusinessSendMsg>.ObjectToBytes(new BusinessSendMsg { Action = "催菜", MsgContent = "A01" });
                Write(stream, Frame(0xB0, 3, ignored), Frame(0xA0, 3, refresh), Frame(0xA0, 3, hurry));
                var table = Next(tables);
                Assert.Equal("刷新桌台", table.Notification);
                Assert.Equal("KD001", table.Content.Single().OrderNo);
                var text = Next(texts);
                Assert.Equal("催菜", text.Notification);
                Assert.Equal("A01", text.Content);

                // 通知消息：登录提示只转发创建人
                byte[] login = SocketObjectExt<NotificationMsg>.ObjectToBytes(new NotificationMsg { Action = "登录提示", Creater = "admin", Modules = new List<int>() });
                Write(stream, Frame(0xA0, 4, login));
                var hint = Next(texts);
                Assert.Equal("登录提示", hint.Notification);
                Assert.Equal("admin", hint.Content);

                // 模块号越界即停止分派（其后的合法模块也不送）；合法的按模块名各发一次
                int first = (int)CYTargetModule.Basic, last = (int)CYTargetModule.PMS;
                byte[] outOfRange = SocketObjectExt<NotificationMsg>.ObjectToBytes(new NotificationMsg { Action = "提醒", MsgId = "M1", Modules = new List<int> { last + 1, first } });
                byte[] inRange = SocketObjectExt<NotificationMsg>.ObjectToBytes(new NotificationMsg { Action = "提醒", MsgId = "M2", Modules = new List<int> { first, last } });
                Write(stream, Frame(0xA0, 4, outOfRange), Frame(0xA0, 4, inRange));
                var firstNotice = Next(notices);
                var lastNotice = Next(notices);
                Assert.Equal("M2", firstNotice.Content.MsgId);
                Assert.Equal(((CYTargetModule)first).ToString(), firstNotice.Notification);
                Assert.Equal(((CYTargetModule)last).ToString(), lastNotice.Notification);
                Assert.Equal(0, notices.Count);

                // 处理结果反馈：0xB0、类型 1、MessageHandle（状态“已处理”，带回消息号与二级类型）
                Msg2Server.HandleMsg(new NotificationMsg { MsgId = "M2", SecondType = SecondMsgType.CheckIn });
                var handled = ReadFrame(stream);
                Assert.Equal(1, handled.Item2);
                var mh = SocketObjectExt<MessageHandle>.BytesToObject(handled.Item3);
                Assert.Equal("M2", mh.MsgId);
                Assert.Equal((byte)MsgState.Handled, mh.MsgState);
                Assert.Equal((int)SecondMsgType.CheckIn, mh.SecondType);
            }
            finally
            {
                Messenger.Default.Unregister(recipient);
                listener.Stop();
            }
        }
    }
}

/*
 * Drives the push client against a real loopback TCP listener. Server-to-client frames are built
 * with Frame and written on the accepted stream. Pushes reach the test through two
 * BlockingCollections registered with the static Messenger, one for string notifications and one
 * for NotificationMsg notifications, and Next waits on them. The final step reads the client's own
 * outgoing frame back from the server socket. Order matters: the listener is started and the
 * accept is begun before ConnectServer, and the Messenger handlers are registered before any frame
 * is written.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using GalaSoft.MvvmLight.Messaging;
using SocketBase;
using PushClient = MELREVIO.Client.Services.MsgSocket.SocketClient;
using Xunit;

namespace ClientServices.Tests
{
    /// <summary>推送客户端（MsgSocket.SocketClient / Msg2Client）：连本机 TCP 服务端，收推送并分派到 Messenger，按协议发出报文</summary>
    public class PushClientTests
    {
        /// <summary>
        /// Builds a frame as flag byte, type byte, then the two low-order bytes of BitConverter's
        /// encoding of the length, then the data. On a little-endian machine a 3-byte payload gets
        /// 3, 0. Only two bytes are kept, so data longer than 65535 bytes cannot be represented.
        /// </summary>
        private static byte[] Frame(byte flag, byte type, byte[] data)
        {
            return new[] { flag, type }.Concat(BitConverter.GetBytes(data.Length).Take(2)).Concat(data).ToArray();
        }

        /// <summary>
        /// Blocks for at most 10 seconds, and fails the test with the message instead of hanging
        /// when the client never dispatches.
        /// </summary>
        private static T Next<T>(BlockingCollection<T> queue)
        {
            T item;
            Assert.True(queue.TryTake(out item, TimeSpan.FromSeconds(10)), "推送未在 10 秒内送达");
            return item;
        }

        [Fact]
        public void PushesAreDispatchedByTypeAndClientFramesFollowTheProtocol()
        {
            // Port 0 lets the OS pick a free port, which is then read back and handed to the
            // client.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // The accept starts before the client connects, and accept.Result then yields the
            // server side of that connection.
            var accept = listener.AcceptTcpClientAsync();

            var texts = new BlockingCollection<NotificationMessage<string>>();
            var notices = new BlockingCollection<NotificationMessage<NotificationMsg>>();
            // A single recipient object owns both registrations, so the one Unregister in finally
            // removes both.
            var recipient = new object();
            Messenger.Default.Register<NotificationMessage<string>>(recipient, texts.Add);
            Messenger.Default.Register<NotificationMessage<NotificationMsg>>(recipient, notices.Add);
            try
            {
                Assert.True(PushClient.ConnectServer("127.0.0.1", port.ToString()));
                var server = accept.Result;
                var stream = server.GetStream();

                // 非 0xA0 的帧不处理；业务消息（类型 3）按 Action 转发内容
                byte[] ignored = SocketObjectExt<BusinessSendMsg>.ObjectToBytes(new BusinessSendMsg { Action = "刷新房态", MsgContent = "IGNORED" });
                byte[] business = SocketObjectExt<BusinessSendMsg>.ObjectToBytes(new BusinessSendMsg { Action = "刷新房态", MsgContent = "R8101" });
                // Both frames go out in one write, so the client has to split a single read into
                // frames. If it did not skip the 0xB0 frame, "IGNORED" would be the first text
                // dequeued.
                byte[] both = Frame(0xB0, 3, ignored).Concat(Frame(0xA0, 3, business)).ToArray();
                stream.Write(both, 0, both.Length);
                var refresh = Next(texts);
                Assert.Equal("刷新房态", refresh.Notification);
                Assert.Equal("R8101", refresh.Content);

                // 通知消息（类型 4）：登录提示只转发创建人
                byte[] login = SocketObjectExt<NotificationMsg>.ObjectToBytes(new NotificationMsg { Action = "登录提示", Creater = "admin", Modules = new System.Collections.Generic.List<int> { 1 } });
                // Frame is called twice with the same arguments. The second call only supplies the
                // same length.
                stream.Write(Frame(0xA0, 4, login), 0, Frame(0xA0, 4, login).Length);
                var hint = Next(texts);
                Assert.Equal("登录提示", hint.Notification);
                Assert.Equal("admin", hint.Content);

                // 模块号越界（>20）即停止分派；其余按模块名（1 = QT 前台）各发一次
                byte[] outOfRange = SocketObjectExt<NotificationMsg>.ObjectToBytes(new NotificationMsg { Action = "提醒", MsgId = "M1", Modules = new System.Collections.Generic.List<int> { 21, 1 } });
                byte[] frontDesk = SocketObjectExt<NotificationMsg>.ObjectToBytes(new NotificationMsg { Action = "提醒", MsgId = "M2", Modules = new System.Collections.Generic.List<int> { 1 } });
                // The first message lists module 21 before 1. The test expects nothing from M1 to
                // be dispatched, so the first notice dequeued has to be M2.
                byte[] pair = Frame(0xA0, 4, outOfRange).Concat(Frame(0xA0, 4, frontDesk)).ToArray();
                stream.Write(pair, 0, pair.Length);
                var notice = Next(notices);
                Assert.Equal("M2", notice.Content.MsgId);
                Assert.Equal("QT", notice.Notification);

                // 客户端发出的帧：0xB0、类型、2 字节长度、数据
                Assert.True(PushClient.Send2Server(4, "abc"));
                // 7 bytes = flag and type (2) + length (2) + "abc" (3).
                var buffer = new byte[7];
                int read = 0;
                stream.ReadTimeout = 10000;
                // NetworkStream.Read may return fewer bytes than asked, so reading loops until the
                // buffer is full. ReadTimeout keeps the loop from blocking forever.
                while (read < buffer.Length)
                {
                    read += stream.Read(buffer, read, buffer.Length - read);
                }
                Assert.Equal(new byte[] { 0xB0, 4, 3, 0, (byte)'a', (byte)'b', (byte)'c' }, buffer);
            }
            finally
            {
                // Messenger.Default is process-wide, so the handlers must be removed or they would
                // keep filling these queues in later tests.
                Messenger.Default.Unregister(recipient);
                listener.Stop();
            }
        }
    }
}

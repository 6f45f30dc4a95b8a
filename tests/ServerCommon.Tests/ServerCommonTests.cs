/*
 * Tests server helpers: the Logtype business codes and their reverse lookup, filling in the
 * default TCP port without losing other config lines, the form body QuhuhuOrder posts, and the
 * framing of the ThreeCJ middleware socket. Each network test plays the far end itself, with an
 * HttpListener or a TcpListener on loopback. QuhuhuOrder and ThreeCJ are set up through static
 * fields, so their settings outlive each test. Both ThreeCJ tests use port 19713 and set the
 * callback, IP and port before Start, then in finally clear the callback, dispose and stop the
 * listener so the next test can bind again.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using MELREVIO.Server.Common;
using MELREVIO.Server.Common.SocketConnect;
using Xunit;

namespace ServerCommon.Tests
{
    /// <summary>033 MELREVIO：日志业务编号、去呼呼订单回传、3CJ 中间件收包</summary>
    public class ServerCommonTests
    {
        [Fact]
        public void GetBusinesstype_JoinsCategoryDigitAndSubType()
        {
            // A code has the form "Y", a category digit, "-" and a sub-type number, so the
            // check-in log with team check-in gives "Y2-1".
            Assert.Equal("Y2-1", Logtype.GetBusinesstype("入住日志", "团队入住"));
            Assert.Equal("Y7-2", Logtype.GetBusinesstype("会员日志", "会员充值"));
            Assert.Equal("Y9-4", Logtype.GetBusinesstype("门锁日志", "临时制卡"));
            // 不认识的日志类为 "0"；预订日志里不认识的业务为 "Y0"
            Assert.Equal("0", Logtype.GetBusinesstype("不存在的日志", "预订"));
            Assert.Equal("Y0", Logtype.GetBusinesstype("预订日志", "不存在的业务"));
        }

        [Fact]
        public void GetBusinesstype_CodeReadsBackAsTheSubType()
        {
            // 编号与日志里存的同形（如 "Y7-2"），日志列表按它显示回原来的业务名，而不是默认的“预订”
            Assert.Equal("会员充值", Logtype.GetBusinesstypeByChinesse(Logtype.GetBusinesstype("会员日志", "会员充值")));
            Assert.Equal("撤销结账", Logtype.GetBusinesstypeByChinesse(Logtype.GetBusinesstype("账务日志", "撤销结账")));
        }

        [Fact]
        public void SetDefualtTcpPort_KeepsEveryLineOfTheConfig()
        {
            // 缺 TcpPort 的配置文件有四行：补默认端口时其余设置都要保留
            string path = AppDomain.CurrentDomain.BaseDirectory + Constants.ConfigName;
            // The file uses \n line endings and sits in the base directory under
            // Constants.ConfigName, which is where the assertions rely on ConfigProperties reading
            // it.
            File.WriteAllText(path, "WebService.IP=127.0.0.1\nWebService.Port=80\nSocket.Port=9000\nUpdate.Url=http://127.0.0.1/update\n");
            try
            {
                ConfigProperties.SetDefualtTcpPort();
                // "4530" is the default that was filled in, and reading Update.Url back proves the
                // last line survived the rewrite.
                Assert.Equal("4530", ConfigProperties.GetWebServiceTcpPort());
                Assert.Equal("http://127.0.0.1/update", ConfigProperties.GetUpdateUrl());
            }
            finally
            {
                // The file is deleted even when an assertion fails, so no later test picks up this
                // config.
                File.Delete(path);
            }
        }

        [Fact]
        public async Task QuhuhuConfirmOrder_PostsTheFieldNamesWithoutSpaces()
        {
            // url and pmsId are private and static, so they are set through reflection and keep
            // these values for any later test in the same process.
            typeof(QuhuhuOrder).GetField("url", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "http://127.0.0.1:19714/");
            typeof(QuhuhuOrder).GetField("pmsId", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "P1");
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:19714/");
                listener.Start();
                // The task returns the posted body so it can be checked after the reply is sent.
                Task<string> serve = Task.Run(() =>
                {
                    HttpListenerContext context = listener.GetContext();
                    string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    byte[] reply = System.Text.Encoding.UTF8.GetBytes("{\"code\":\"0\"}");
                    context.Response.OutputStream.Write(reply, 0, reply.Length);
                    context.Response.Close();
                    return body;
                });
                string result = new QuhuhuOrder().ConfirmOrder("CH", "H1", "C1", "N1", "G1", "操作员");
                // The second to fourth arguments have to appear in order as name=value pairs
                // joined by & with no spaces inside the field names.
                Assert.Contains("&hotelNo=H1&channelOrderNo=C1&confirmNo=N1&", await serve);
                Assert.Equal(Constants.SUCCESS, result);
            }
        }

        [Fact]
        public void ThreeCJ_TwoFramesInOneReadArePassedOnOneByOne()
        {
            // The callback runs on ThreeCJ's own thread, so a BlockingCollection lets the test
            // wait up to five seconds for each message.
            var received = new BlockingCollection<string>();
            var listener = new TcpListener(IPAddress.Loopback, 19713);
            listener.Start();
            try
            {
                ThreeCJ._ip = "127.0.0.1";
                ThreeCJ._port = "19713";
                // The callback ignores the hotel code and queues only the message text.
                ThreeCJ._receiveCallBack = (msg, hotelCode) => received.Add(msg);
                ThreeCJ.Start();
                using (TcpClient server = listener.AcceptTcpClient())
                {
                    // Two frames arrive in one write, each being 0x02, two characters, 0x03, and
                    // each must reach the callback separately as only its payload, "03" and then
                    // "04".
                    server.GetStream().Write(new byte[] { 0x02, (byte)'0', (byte)'3', 0x03, 0x02, (byte)'0', (byte)'4', 0x03 }, 0, 8);
                    string first, second;
                    Assert.True(received.TryTake(out first, 5000));
                    Assert.Equal("03", first);
                    Assert.True(received.TryTake(out second, 5000));
                    Assert.Equal("04", second);
                }
            }
            finally
            {
                ThreeCJ._receiveCallBack = null;
                ThreeCJ.dispose();
                listener.Stop();
            }
        }

        [Fact]
        public void ThreeCJ_NakResendsTheLastMessageNotTheAck()
        {
            var received = new BlockingCollection<string>();
            var listener = new TcpListener(IPAddress.Loopback, 19713);
            listener.Start();
            try
            {
                ThreeCJ._ip = "127.0.0.1";
                ThreeCJ._port = "19713";
                ThreeCJ._receiveCallBack = (msg, hotelCode) => received.Add(msg);
                ThreeCJ.Start();
                using (TcpClient server = listener.AcceptTcpClient())
                {
                    NetworkStream stream = server.GetStream();
                    // The timeout makes ReadBytes throw instead of hanging if ThreeCJ sends
                    // nothing.
                    stream.ReadTimeout = 5000;
                    byte[] message = { 0x02, (byte)'W', (byte)'K', (byte)'1', 0x03 };
                    // 先收一帧业务消息（连接已通），再由本端发消息，之后服务端发一帧业务消息和一个 NAK
                    stream.Write(new byte[] { 0x02, (byte)'0', (byte)'3', 0x03 }, 0, 4);
                    string first;
                    Assert.True(received.TryTake(out first, 5000));
                    // Every business frame received is acknowledged with the three bytes 0x02 0x06
                    // 0x03.
                    Assert.Equal(new byte[] { 0x02, 0x06, 0x03 }, ReadBytes(stream, 3));
                    ThreeCJ.Send(message);
                    // Send writes the given frame to the socket unchanged.
                    Assert.Equal(message, ReadBytes(stream, 5));
                    // A business frame and a NAK frame (0x02 0x15 0x03) arrive in one write.
                    stream.Write(new byte[] { 0x02, (byte)'0', (byte)'4', 0x03, 0x02, 0x15, 0x03 }, 0, 7);
                    Assert.Equal(new byte[] { 0x02, 0x06, 0x03 }, ReadBytes(stream, 3));
                    Assert.Equal(message, ReadBytes(stream, 5));
                }
            }
            finally
            {
                ThreeCJ._receiveCallBack = null;
                ThreeCJ.dispose();
                listener.Stop();
            }
        }

        /// <summary>
        /// Read may return fewer bytes than requested, so the loop adds up what it got until count
        /// bytes are filled.
        /// </summary>
        private static byte[] ReadBytes(NetworkStream stream, int count)
        {
            byte[] bytes = new byte[count];
            for (int got = 0; got < count; )
            {
                got += stream.Read(bytes, got, count - got);
            }
            return bytes;
        }
    }
}

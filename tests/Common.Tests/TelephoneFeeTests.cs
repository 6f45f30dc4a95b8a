/*
 * Exercises the telephone-bill code: parsing call records with two parsers (ASU and GuoWei), fee
 * calculation against rules served by a local stub, duration formatting and framed TCP reception.
 * The constructor logs in a user with hotel H001 before each test, because parsed records take
 * their hotel code from that user. Only the fee test opens the stub host. The socket test sets
 * static fields on ThreeCJSocket before Start and clears them in finally, so later tests do not
 * inherit the callback or connection.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Common;
using Common.TelephoneFee.Sockets;
using Common.TelephoneFee.TelFee.Product;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.User;
using Model;
using Xunit;
using TelUtil = Common.TelephoneFee.Util.Util;

namespace Common.Tests
{
    /// <summary>本机宿主上的 IUCallFeeService，只实现计费规则查询：依次给出区号 0 与 010 的规则</summary>
    [ServiceContract(Name = "IUCallFeeService")]
    public interface ICallFeeServiceHost
    {
        [OperationContract]
        List<TUCallFeeSetting> SearchCallFeeSettingForList(Hashtable callfeesetting);
    }

    public class CallFeeServiceHost : ICallFeeServiceHost
    {
        /// <summary>
        /// Returns the same two rules whatever the filter. Both have a 180-second first block and
        /// 60-second units at 0.5, and they differ only in area code and first-block price.
        /// </summary>
        public List<TUCallFeeSetting> SearchCallFeeSettingForList(Hashtable callfeesetting)
        {
            return new List<TUCallFeeSetting>
            {
                new TUCallFeeSetting { AreaNumber = "0", FirstLength = 180, FirstPrice = 0.01m, UnitLength = 60, UnitPrice = 0.5m },
                new TUCallFeeSetting { AreaNumber = "010", FirstLength = 180, FirstPrice = 0.02m, UnitLength = 60, UnitPrice = 0.5m }
            };
        }
    }

    /// <summary>按 App.config 的客户端地址在 127.0.0.1:19130 开宿主</summary>
    internal sealed class CallFeeHost : TestShared.LocalHostBase
    {
        public CallFeeHost() : base(typeof(CallFeeServiceHost), 19130, (typeof(ICallFeeServiceHost), "IUCallFeeService"))
        {
        }
    }

    /// <summary>话单：华为与国威交换机话单的解析，按计费规则算费，通话时长的显示格式，3CJ 中间件收包</summary>
    public class TelephoneFeeTests
    {
        public TelephoneFeeTests()
        {
            // Runs before every test in this class, because xUnit builds a new instance for each
            // Fact.
            User.SetUser(new HUser { HotelCode = "H001", HHotels = new List<THHotel>() });
        }

        [Fact]
        public void Asu_ParsesTabSeparatedRecord()
        {
            var asu = new ASU("C:\\tel", "COM1", null);

            // The fields are tab-separated in the order start time, end time, duration in seconds,
            // extension and called number.
            var fee = asu.AnalysisReceivedData("2024/01/05 08:03:07\t2024/01/05 08:05:10\t123\t8001\t13912345678");

            Assert.Equal(new DateTime(2024, 1, 5, 8, 3, 7), fee.CallStartTime);
            Assert.Equal(new DateTime(2024, 1, 5, 8, 5, 10), fee.CallEndTime);
            Assert.Equal(123, fee.CallTime);
            Assert.Equal("8001", fee.ExtentionNumber);
            Assert.Equal("13912345678", fee.CalledNumber);
            Assert.Equal(1, fee.State);
            // 酒店编号取自当前登录用户，不在话单里
            Assert.Equal("H001", fee.HotelCode);
        }

        [Fact]
        public void Asu_ReadsOtherSeparatorsByPosition()
        {
            var asu = new ASU("C:\\tel", "COM1", null);

            // 不是 yyyy/MM/dd HH:mm:ss 时按固定位置取年月日时分秒
            var fee = asu.AnalysisReceivedData("2024-01-05 08:03:07\t2024-01-05T08:04:00\t53\t8001\t021");
            Assert.Equal(new DateTime(2024, 1, 5, 8, 3, 7), fee.CallStartTime);
            // The end time has a T between date and time, so this also checks that the positional
            // read ignores the separator characters themselves.
            Assert.Equal(new DateTime(2024, 1, 5, 8, 4, 0), fee.CallEndTime);
        }

        [Fact]
        public void Asu_ShortCallPaysTheFirstBlockOfTheLongestAreaCode()
        {
            // The host must be open while CalculationCost runs, because the rules come from the
            // service. The number starts with both 0 and 010. The expected 3.6 rather than 1.8
            // (180 × 0.01) shows that the longer matching code wins.
            using (new CallFeeHost())
            {
                // type is an out value that this test does not inspect.
                int? type;
                // 30 秒短于首段 180 秒：只收区号 010 的首段 180 × 0.02
                Assert.Equal(3.6m, new ASU("C:\\tel", "COM1", null).CalculationCost("01088886666", 30, out type));
            }
        }

        [Fact]
        public void GuoWei_ExtensionDropsTheLineEnd()
        {
            // The record is tab-separated: extension in the second field, start time in the fourth
            // and duration of 125 seconds in the sixth. It ends with CR LF after the last field.
            var fee = new GuoWei("C:\\tel", "COM1", null).AnalysisReceivedData("1\t8001\t13912345678\t2024/01/05 08:03:07\t0\t125\t8001\r\n");

            // 分机号按房间的分机匹配，不能带着行尾的回车换行
            Assert.Equal("8001", fee.ExtentionNumber);
            // The end time is the start plus the duration: 08:03:07 plus 125 s gives 08:05:12.
            Assert.Equal(new DateTime(2024, 1, 5, 8, 5, 12), fee.CallEndTime);
        }

        [Fact]
        public void GetTimeBySeconds_FormatsHoursMinutesSeconds()
        {
            // 3725 s = 1 h (3600) + 2 min (120) + 5 s.
            Assert.Equal("01:02:05", TelUtil.getTimeBySeconds(3725));
            Assert.Equal("00:00:59", TelUtil.getTimeBySeconds(59));
            // 零与负数都显示为零
            Assert.Equal("00:00:00", TelUtil.getTimeBySeconds(0));
            Assert.Equal("00:00:00", TelUtil.getTimeBySeconds(-5));
            // 小时不按 24 折回，超过两位时全部显示
            Assert.Equal("100:00:01", TelUtil.getTimeBySeconds(360001));
        }

        [Fact]
        public void ThreeCJSocket_AFrameSplitOverTwoReadsIsPassedOnWhole()
        {
            // Collects callback messages raised from the socket's receiving side, so the test can
            // wait with a timeout instead of a fixed sleep.
            var received = new BlockingCollection<string>();
            // The test plays the server, and ThreeCJSocket connects out to this loopback listener
            // on the port set below.
            var listener = new TcpListener(IPAddress.Loopback, 19715);
            listener.Start();
            try
            {
                ThreeCJSocket._ip = "127.0.0.1";
                ThreeCJSocket._port = "19715";
                // The callback also receives a hotel code, which this test ignores.
                ThreeCJSocket._receiveCallBack = (msg, hotelCode) => received.Add(msg);
                ThreeCJSocket.Start();
                using (TcpClient server = listener.AcceptTcpClient())
                {
                    // A frame opens with 0x02 and closes with 0x03. This first write sends only
                    // the opening byte and half of the payload.
                    server.GetStream().Write(new byte[] { 0x02, (byte)'5', (byte)'7' }, 0, 3);
                    // The pause makes the two halves arrive as separate reads, which is the case
                    // under test.
                    System.Threading.Thread.Sleep(300);
                    server.GetStream().Write(new byte[] { (byte)'0', (byte)'1', 0x03 }, 0, 3);
                    string message;
                    Assert.True(received.TryTake(out message, 5000));
                    // The expected message is the four payload characters joined, without the 0x02
                    // and 0x03 markers.
                    Assert.Equal("5701", message);
                }
            }
            finally
            {
                // Static state is cleared and the socket disposed, so the callback and connection
                // do not leak into other tests.
                ThreeCJSocket._receiveCallBack = null;
                ThreeCJSocket.dispose();
                listener.Stop();
            }
        }
    }
}

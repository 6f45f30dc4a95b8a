using System;
using System.Collections.Generic;
using Common;
using Common.TelephoneFee.TelFee.Product;
using MELREVIO.Server.Models.Hotel;
using Model;
using Xunit;
using TelUtil = Common.TelephoneFee.Util.Util;

namespace Common.Tests
{
    /// <summary>话单：华为交换机话单的解析，通话时长的显示格式</summary>
    public class TelephoneFeeTests
    {
        public TelephoneFeeTests()
        {
            User.SetUser(new HUser { HotelCode = "H001", HHotels = new List<THHotel>() });
        }

        [Fact]
        public void Asu_ParsesTabSeparatedRecord()
        {
            var asu = new ASU("C:\\tel", "COM1", null);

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
            Assert.Equal(new DateTime(2024, 1, 5, 8, 4, 0), fee.CallEndTime);
        }

        [Fact]
        public void GetTimeBySeconds_FormatsHoursMinutesSeconds()
        {
            Assert.Equal("01:02:05", TelUtil.getTimeBySeconds(3725));
            Assert.Equal("00:00:59", TelUtil.getTimeBySeconds(59));
            // 零与负数都显示为零
            Assert.Equal("00:00:00", TelUtil.getTimeBySeconds(0));
            Assert.Equal("00:00:00", TelUtil.getTimeBySeconds(-5));
            // 小时不按 24 折回，超过两位时全部显示
            Assert.Equal("100:00:01", TelUtil.getTimeBySeconds(360001));
        }
    }
}

/*
 * Checks static helpers from MELREVIO.Shared. StockUsers maps an edition code to a set of feature
 * flags, query extensions sort by a property named in a string and read digits from a code, and
 * AsyncLoadData runs work in the background and logs failures. The last test configures log4net
 * globally with an in-memory appender so it can see what was logged.
 */
using System;
using System.Linq;
using System.Threading;
using log4net.Appender;
using log4net.Core;
using MELREVIO.Shared.Thread;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using Xunit;

namespace Base.Tests
{
    /// <summary>MELREVIO.Shared：版本权限、动态排序、后台加载</summary>
    public class SharedTests
    {
        [Fact]
        public void VerifyByVersiontype_GatesFeaturesByEdition()
        {
            // "V5" turns on batch booking but not ZwzqInterFace or cost accounting, while "VZU2"
            // turns those on.
            var v5 = StockUsers.VerifyByVersiontype("V5");
            Assert.False(v5.ZwzqInterFace);
            Assert.True(v5.BatchBookingOrCheckIn);
            Assert.False(v5.CostAndProfitAccounting);

            var vzu = StockUsers.VerifyByVersiontype("VZU2");
            Assert.True(vzu.ZwzqInterFace);
            Assert.True(vzu.CostAndProfitAccounting);
            Assert.True(vzu.PriceCodeManagement);

            var sx = StockUsers.VerifyByVersiontype("SX");
            Assert.False(sx.Yxmale);
            Assert.False(sx.BbMenuItems);
            Assert.False(StockUsers.IsBatchBookingOrCheckInByStock("J"));
        }

        [Fact]
        public void VerifyByVersiontype_BlankOrUnmatchedNumberTakesDefaultBranch()
        {
            // Null and "-1" both take the default branch, where the checked flags are off.
            // HandleVersionType returns -1 for "-1" as a plain number.
            var none = StockUsers.VerifyByVersiontype(null);
            Assert.False(none.ZwzqInterFace);
            Assert.False(none.ZjMenuItems);
            Assert.False(StockUsers.VerifyByVersiontype("-1").ZjMenuItems);
            Assert.Equal(-1, StockUsers.HandleVersionType("-1"));
        }

        [Fact]
        public void HandleVersionType_UnknownNameThrowsWithTheText()
        {
            // Matching is case-sensitive, so lower-case "v5" is rejected. The thrown Exception
            // quotes the input and wraps the error that caused it.
            var ex = Assert.Throws<Exception>(() => StockUsers.HandleVersionType("v5"));
            Assert.Contains("v5", ex.Message);
            Assert.NotNull(ex.InnerException);
        }

        class Row { public int No { get; set; } }

        [Fact]
        public void Extensions_SortByPropertyNameAndReadDigits()
        {
            var rows = new[] { new Row { No = 3 }, new Row { No = 1 }, new Row { No = 2 } }.AsQueryable();
            // The sort property is given as a string; true sorts descending and false ascending.
            Assert.Equal(new[] { 3, 2, 1 }, rows.OrderBy("No", true).Select(r => r.No).ToArray());
            Assert.Equal(new[] { 1, 2, 3 }, rows.OrderBy("No", false).Select(r => r.No).ToArray());

            // "A12-3" gives 12, so the digits after the dash are not joined on. A string with no
            // digits throws FormatException.
            Assert.Equal(12, "A12-3".OrderStringNo());
            Assert.Throws<FormatException>(() => "ABC".OrderStringNo());
            // Value on a null source returns the fallback and does not call the selector.
            Assert.Equal(-1, ((Row)null).Value(r => r.No, -1));
        }

        [Fact]
        public void AsyncLoadData_DoingThrows_ErrorIsLoggedAndDoneStillRuns()
        {
            var appender = new MemoryAppender();
            log4net.Config.BasicConfigurator.Configure(appender);
            var done = new ManualResetEventSlim();

            // LoadData does not wait for the work to finish, so the test waits on the event, for
            // at most 20 seconds, for the completion callback. The callback still runs after the
            // first delegate throws.
            new AsyncLoadData().LoadData(() => { throw new InvalidOperationException("读取失败"); }, () => done.Set());

            Assert.True(done.Wait(TimeSpan.FromSeconds(20)));
            // The exception reaches log4net at Error level with its original message.
            Assert.Contains(appender.GetEvents(), ev => ev.Level == Level.Error && ev.ExceptionObject.Message == "读取失败");
        }
    }
}

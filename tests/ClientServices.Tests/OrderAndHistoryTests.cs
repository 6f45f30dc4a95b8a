/*
 * Checks that UserConnect.SearchUHistoryOrderByPhone replaces the Time text the server sends with
 * the check-in and due-checkout dates joined as a range. The thread culture is pinned to the
 * invariant culture for the call and restored in finally, together with closing the host.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.User;
using Xunit;

namespace ClientServices.Tests
{
    /// <summary>按电话查客史订单的住店区间文字</summary>
    public class OrderAndHistoryTests
    {
        [Fact]
        public void HistoryByPhone_WritesTheStayAsDateRange()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            // The expected text uses "/" as the date separator, so formatting must not depend on
            // the machine's culture.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            var host = LocalHost.Open(typeof(UHistoryOrderServiceHost), typeof(IUHistoryOrderServiceHost), "IUHistoryOrderService");
            try
            {
                // Time is "server" on the reply, so the asserted text can only come from the
                // client rebuilding it from CheckIntime 2026-12-01 and Duecheckouttime 2026-12-03.
                // The hours are dropped.
                UHistoryOrderServiceHost.Reply = new List<TUHistoryOrderByPhone>
                {
                    new TUHistoryOrderByPhone { CheckIntime = new DateTime(2026, 12, 1, 14, 0, 0), Duecheckouttime = new DateTime(2026, 12, 3, 12, 0, 0), Time = "server" }
                };
                var orders = UserConnect.SearchUHistoryOrderByPhone(new TUHistoryOrderByPhone());
                Assert.Equal("2026/12/01-2026/12/03", orders.Single().Time);
            }
            finally
            {
                host.Dispose();
                // The culture is restored after the host is disposed, even when an assertion
                // fails.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}

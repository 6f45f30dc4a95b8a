/*
 * Calls HotelConnect against a local WCF host and inspects what reached it: the message search
 * conditions for unhandled and handled messages, and how the customized-config answer becomes a
 * bool. The hosts keep the last request in static fields, so each check reads them right after the
 * call.
 */
using System;
using System.Linq;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.User;
using Xunit;

namespace AlmeroServices.Tests
{
    /// <summary>HotelConnect：消息查询的条件、定制化配置的开关换算（本机宿主）</summary>
    public class HotelConnectTests
    {
        [Fact]
        public void SearchUnHandleUMsg_AsksForTodaysMessagesNotYetHandled()
        {
            using (var host = LocalHost.Open(typeof(YUMsgServiceHost), typeof(IYUMsgServiceHost), "IYUMsgService"))
            {
                var user = new UserParamterModel { HotelCode = "H1", SiteCode = "S1" };
                var result = HotelConnect.SearchUnHandleUMsg(24, user);
                Assert.Equal("H1", result.Single().HotelCode);

                var query = YUMsgServiceHost.Received;
                Assert.Equal("S1", query.SiteCode);
                Assert.Equal(24, query.TargetModule);
                // Unhandled messages are searched with state not equal to 8 and a window from
                // today's midnight to tomorrow's. The handled search below replaces this with
                // state equal to 8 and no start time.
                Assert.Equal(8, query.CondStateInequal);
                Assert.Null(query.MsgState);
                Assert.Equal(DateTime.Now.Date, query.BeginTime);
                Assert.Equal(DateTime.Now.Date.AddDays(1), query.EndTime);

                // 已处理的：按状态等于“已处理”查，不限日期
                HotelConnect.SearchHandleUMsg(24, user);
                Assert.Equal(8, YUMsgServiceHost.Received.MsgState);
                Assert.Null(YUMsgServiceHost.Received.CondStateInequal);
                Assert.Null(YUMsgServiceHost.Received.BeginTime);
            }
        }

        [Fact]
        public void ChkCustomizedConfig_AcceptsOnlyTheListedSpellingsOfTrue()
        {
            // The host echoes the requested node back, so the string passed in is also the value
            // ChkCustomizedConfig tests.
            using (var host = LocalHost.Open(typeof(HotelServiceHost), typeof(IHotelServiceHost), "IHotelService"))
            {
                Assert.True(HotelConnect.ChkCustomizedConfig("TRUE"));
                Assert.True(HotelConnect.ChkCustomizedConfig("1"));
                // The match is case-sensitive: TRUE and 1 count as true, while the mixed-case
                // spelling does not.
                Assert.False(HotelConnect.ChkCustomizedConfig("tRUE"));
            }
        }
    }
}

/*
 * Builds ConferenceForwardVm over seeded rooms, time periods and bookings, then reads each
 * room/day entry's three flags. Each flag marks whether a booking covers one period. The time
 * periods are defined on a dummy date, because only their clock hours matter. Bookings are placed
 * relative to today, taken before the view model queries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ConferenceManage.ViewModel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel.User;
using Xunit;

namespace ConferenceManage.Tests
{
    /// <summary>
    /// 会议室预订看板（列表）：只列已发布的会议室，查今天起七天；单日的预订标出与之相交的时段，
    /// 跨日的预订首日按开始时刻、末日按结束时刻、中间日全天
    /// </summary>
    public class ConferenceForwardTests
    {
        /// <summary>
        /// Only the hour parts of start and end take part in the test. The 1970-01-01 date only
        /// fills the DateTime.
        /// </summary>
        private static THTimeDuring During(string code, int h1, int h2) => new THTimeDuring
        {
            DuringCode = code, DuringStart = new DateTime(1970, 1, 1, h1, 0, 0), DuringEnd = new DateTime(1970, 1, 1, h2, 0, 0)
        };

        [Fact]
        public void ListView_MarksBookedPeriodsPerRoomAndDay()
        {
            var today = DateTime.Now.Date;
            using (new LocalHost())
            {
                // R2 is listed before R1 and R3 is unpublished, which lets the assertion check
                // both that R3 is filtered out and that the result is ordered by room number.
                ConferenceHost.Rooms = new List<TRRoom>
                {
                    new TRRoom { RoomCode = "R2", RoomNo = "102", Publish = 1 },
                    new TRRoom { RoomCode = "R1", RoomNo = "101", Publish = 1 },
                    new TRRoom { RoomCode = "R3", RoomNo = "103", Publish = 0 },
                };
                // The periods are seeded out of order. Flag1..Flag3 follow the 8-12, 13-17 and
                // 18-22 periods, as the traces below show.
                ConferenceHost.Durings = new List<THTimeDuring> { During("HYS0003", 18, 22), During("HYS0001", 8, 12), During("HYS0002", 13, 17) };
                ConferenceHost.Bookings = new List<ConDurModel>
                {
                    // 单日 14:00-16:00：只占下午
                    new ConDurModel { MainOrder = "M1", RoomCode = "R1", StartTime = today.AddHours(14), EndTime = today.AddHours(16) },
                    // 今天 14:00 到后天 10:00：首日下午晚上，次日全天，末日上午
                    new ConDurModel { MainOrder = "M2", RoomCode = "R2", StartTime = today.AddHours(14), EndTime = today.AddDays(2).AddHours(10) },
                    // 第 3 天 7:00（上午时段之前）起跨日：首日三个时段都占
                    new ConDurModel { MainOrder = "M3", RoomCode = "R1", StartTime = today.AddDays(3).AddHours(7), EndTime = today.AddDays(4).AddHours(10) },
                };
                var vm = new ConferenceForwardVm();

                Assert.Equal(new[] { "101", "102" }, vm.RoomList.Select(r => r.RoomNo));
                // The view model asks for bookings from today through today + 7 days.
                Assert.Equal((today, today.AddDays(7)), (ConferenceHost.AskedFor.StartTime.Value, ConferenceHost.AskedFor.EndTime.Value));
                Assert.Equal(18, vm.StartDateList.Count);

                Func<string, int, (int, int, int)> flags = (room, day) =>
                {
                    var m = vm.StartDateList.Single(x => x.RoomCode == room && x.ActualDate == today.AddDays(day));
                    return (m.Flag1, m.Flag2, m.Flag3);
                };
                // M1 runs 14:00-16:00 and overlaps only the 13-17 period.
                Assert.Equal((0, 1, 0), flags("R1", 0));
                Assert.Equal((0, 0, 0), flags("R1", 1));
                // M2 starts at 14:00 on day 0, so the afternoon and evening periods are marked.
                Assert.Equal((0, 1, 1), flags("R2", 0));
                Assert.Equal((1, 1, 1), flags("R2", 1));
                // M2 ends at 10:00 on day 2, so only the 8-12 period is marked.
                Assert.Equal((1, 0, 0), flags("R2", 2));
                // M3 starts at 07:00, before the 8-12 period begins, so on its first day all three
                // periods are marked.
                Assert.Equal((1, 1, 1), flags("R1", 3));
            }
        }
    }
}

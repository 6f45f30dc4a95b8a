using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using ConferenceManage.ViewModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using Model;
using Xunit;

namespace ConferenceManage.Tests
{
    /// <summary>
    /// 预订会议：会议安排里勾选的会议室成为预订行，用户在行里填的价格、人数、备注随会议预订送到服务端；
    /// 已占用的时段不能安排，服务端不收时提示其答复。
    /// （保存键的 CheckSave 方法体里有付定金窗体，Mono 下 JIT 不了，这里从它调用的 SaveDestine 起）
    /// </summary>
    public class MeetingBookingTests
    {
        [Fact]
        public void ScheduledRoomGoesToServerWithEnteredPriceAndAttendance_UsedSlotOrRefusalStops()
        {
            using (var host = new LocalHost())
            {
                User.SetUser(new HUser { UserId = "U0", HotelCode = "H001", Name = "前台", HHotels = new List<THHotel>() });
                var day = DateTime.Today.AddDays(3);
                ConferenceHost.Users.Add(new THUser { UserId = "R1", Name = "小王", IsReceptionist = 1 });
                ConferenceHost.Rooms.Add(new TRRoom { RoomCode = "HY01", RoomNo = "一号厅", RoomTypeCode = "HYSH001", ClassCode = 2 });
                ConferenceHost.Schedule.Add(new MeetingMiddleModel
                {
                    MeetingCode = "HY01", MeetingName = "一号厅", Date = day,
                    MeetingTimeList = new List<MeetingTimeViewModel>
                    {
                        new MeetingTimeViewModel { TimeDescribe = "上午", MeetingCode = "HY01", MeetingTypeCode = "HYSH001" },
                        new MeetingTimeViewModel { TimeDescribe = "下午", MeetingCode = "HY01", MeetingTypeCode = "HYSH001", IsUsing = true }
                    }
                });

                var vm = new DestineMeetingVM(null);
                Assert.Equal("小王", Assert.Single(vm.ReUserList).Name);
                vm._uReserve.InTime = day.AddHours(9);
                vm._uReserve.OutTime = day.AddHours(12);
                var scheduling = new MeetingSchedulingVM(null, vm._uReserve);
                Assert.Equal(("H001", day.AddHours(9), day.AddHours(12)), Assert.Single(ConferenceHost.ScheduleQueries));

                var times = scheduling.MeetingList.Single().DayList.Single().MeetingTimeList;
                times[1].IsChecked = true;
                Assert.False(scheduling.SaveData());
                times[1].IsChecked = false;
                times[0].IsChecked = true;
                Assert.True(scheduling.SaveData());
                vm.SetMeetingScheduling(scheduling);
                var row = Assert.Single(vm.DestineMeetingList);
                row._ReserveRoom.Price = 800m;
                row._ReserveRoom.MeetingNumber = 30;
                row._ReserveRoom.Remark = "投影";

                Assert.True(vm.SaveDestine(vm._uReserve, vm.DestineMeetingList, vm.DelMeetingList));
                var saved = Assert.Single(ConferenceHost.Saved);
                var sent = Assert.Single(saved.rooms);
                Assert.Equal(("HY01", "HYSH001", 800m, 30, "投影", 1),
                    (sent.TuReserveRoom.RoomCode, sent.TuReserveRoom.RoomtypeCode, sent.TuReserveRoom.Price.Value, sent.TuReserveRoom.MeetingNumber.Value, sent.TuReserveRoom.Remark, sent.TuReserveRoom.Amount.Value));
                Assert.Equal(800m, Assert.Single(sent.ThReserveOrderPriceList).Price);
                Assert.Empty(saved.deleted);

                ConferenceHost.SaveReply = "会议室已被占用";
                Assert.False(vm.SaveDestine(vm._uReserve, vm.DestineMeetingList, vm.DelMeetingList));
                Assert.Equal(new[] { "一号厅所选时段已被占用", "会议室已被占用" }, host.Messages);
            }
        }
    }
}

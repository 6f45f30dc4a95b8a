/*
 * Exercises the conference booking view models against a local host whose static ConferenceHost
 * collections each test seeds before building a view model. Each test sets the current user, seeds
 * rooms, users or schedule, builds DestineMeetingVM, and then checks the queries and saves the
 * host recorded and the messages it captured. In the first test the booking's in and out times
 * flow into MeetingSchedulingVM, which queries the schedule when it is constructed. SaveData then
 * accepts or refuses the ticked slots, and SetMeetingScheduling copies the accepted rooms back
 * into the booking. The second test calls SaveDestine directly with a hand-made row.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Common;
using ConferenceManage.ViewModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using Model;
using Model.UserModels;
using Xunit;

namespace ConferenceManage.Tests
{
    /// <summary>
    /// 预订会议的会议安排：按预订的起止时间查会议室的已订时段，已占用的时段不能安排，勾选的会议室成为预订行。
    /// （预订的保存键 ExecSave → CheckSave 的方法体里有付定金窗体，Mono 下 JIT 不了，所以保存不在此测）
    /// </summary>
    public class MeetingBookingTests
    {
        [Fact]
        public void Scheduling_QueriesTheBookingsPeriod_UsedSlotIsRefused_PickedRoomBecomesABookingRow()
        {
            using (var host = new LocalHost())
            {
                // The hotel code H001 set here is the first element of the schedule query checked
                // below, so the user has to be set before the scheduling view model is built.
                User.SetUser(new HUser { UserId = "U0", HotelCode = "H001", Name = "前台", HHotels = new List<THHotel>() });
                var day = DateTime.Today.AddDays(3);
                ConferenceHost.Users.Add(new THUser { UserId = "R1", Name = "小王", IsReceptionist = 1 });
                ConferenceHost.Rooms.Add(new TRRoom { RoomCode = "HY01", RoomNo = "一号厅", RoomTypeCode = "HYSH001", ClassCode = 2 });
                // One room on that day with two slots: the morning is free and the afternoon is
                // already marked IsUsing, so only index 0 can be booked.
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
                // The seeded user flagged IsReceptionist = 1 is the only entry, so the
                // receptionist list is filled from the host when the view model is constructed.
                Assert.Equal("小王", Assert.Single(vm.ReUserList).Name);
                vm._uReserve.InTime = day.AddHours(9);
                vm._uReserve.OutTime = day.AddHours(12);
                // The schedule query is sent during construction, so InTime and OutTime must
                // already be set on the shared _uReserve.
                var scheduling = new MeetingSchedulingVM(null, vm._uReserve);
                // The query is the tuple (hotel code, start, end), here H001 with 09:00 to 12:00
                // on the chosen day, and it is recorded exactly once.
                Assert.Equal(("H001", day.AddHours(9), day.AddHours(12)), Assert.Single(ConferenceHost.ScheduleQueries));

                // One room and one day give a single slot list; index 1 is the afternoon slot the
                // host marked as used.
                var times = scheduling.MeetingList.Single().DayList.Single().MeetingTimeList;
                times[1].IsChecked = true;
                // Ticking a used slot makes SaveData return false and raise the refusal message
                // checked at the end.
                Assert.False(scheduling.SaveData());
                times[1].IsChecked = false;
                times[0].IsChecked = true;
                // Unticking the used slot and ticking the free morning slot lets SaveData succeed.
                Assert.True(scheduling.SaveData());
                // The accepted scheduling is handed back to the booking view model, which turns
                // the picked room HY01 into its single booking row.
                vm.SetMeetingScheduling(scheduling);
                Assert.Equal("HY01", Assert.Single(vm.DestineMeetingList)._ReserveRoom.RoomCode);
                // Only the refusal appears: the successful SaveData and the transfer add no
                // message.
                Assert.Equal(new[] { "一号厅所选时段已被占用" }, host.Messages);
            }
        }

        [Fact]
        public void SaveDestine_RowWhoseRoomNumberMatchesNoMeetingRoomIsSentWithItsTypeAndNoRoomCode()
        {
            using (var host = new LocalHost())
            {
                User.SetUser(new HUser { UserId = "U0", HotelCode = "H001", Name = "前台", HHotels = new List<THHotel>() });
                ConferenceHost.Rooms.Add(new TRRoom { RoomCode = "HY01", RoomNo = "一号厅", RoomTypeCode = "HYSH001", ClassCode = 2 });
                var vm = new DestineMeetingVM(null);
                // The row names 二号厅, but the only seeded meeting room is 一号厅, so the room number
                // matches nothing.
                var row = new ResserveRoomModel { _RoomNumber = "二号厅", _ReserveRoom = new TUReserveRoom { RoomCode = "HY02", RoomtypeCode = "HYSH002", Price = 100, State = "0" } };

                // SaveDestine reports false, yet the row still reaches the host, which records it
                // in SavedMeetingRooms.
                Assert.False(vm.SaveDestine(vm._uReserve, new ObservableCollection<ResserveRoomModel> { row }, new List<ResserveRoomModel>()));
                var sent = Assert.Single(ConferenceHost.SavedMeetingRooms).TuReserveRoom;
                // With no matching meeting room the row's code HY02 is replaced by an empty
                // string, while its room type HYSH002 is kept.
                Assert.Equal(("", "HYSH002"), (sent.RoomCode, sent.RoomtypeCode));
                Assert.Equal(new[] { "失败" }, host.Messages);
            }
        }
    }
}

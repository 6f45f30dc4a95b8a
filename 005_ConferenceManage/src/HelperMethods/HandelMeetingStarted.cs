// 补写：首次提交缺少 ConferenceManage.HelperMethods.HandelMeetingStarted，按调用方（View/DestineConferenceManagementView.xaml.cs 启动会议按钮）写出。
// 调用方取 CreateInstance()，以 CheckIn(预订) 的返回文字提示，"成功" 时刷新列表；入住走 UserConnect.CheckInMeeting（会议入住）。
// 不得而知：服务端会议入住除预订、预订房间外还要求 TUCheckIn 的哪些字段，这里只带会议室与预订人。
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using Model.UserModels;

namespace ConferenceManage.HelperMethods
{
    /// <summary>
    /// 启动会议（会议预订转入住）
    /// </summary>
    public class HandelMeetingStarted
    {
        /// <summary>
        /// Returns a new instance on each call; the class keeps no state between calls.
        /// </summary>
        public static HandelMeetingStarted CreateInstance()
        {
            return new HandelMeetingStarted();
        }

        /// <summary>
        /// 会议入住，返回 Constants.SUCCESS 或失败原因
        /// </summary>
        public string CheckIn(DestineManagementBusModel model)
        {
            var reserve = model._Reserve;
            //只启动未入住的会议室
            var rooms = model._ReserveRoomList.Select(x => x._ReserveRoom).Where(x => x != null && (x.State == "0" || x.State == null)).ToList();
            // Returns before calling the service, so an empty room list is never sent.
            if (rooms.Count == 0)
                return "没有可启动的会议室";
            // One TUCheckIn per room, each carrying the room's code and type and the booker's name
            // and mobile as its guest.
            var checkInList = rooms.Select(r => new TUCheckIn
            {
                TrRoom = new TRRoom { RoomCode = r.RoomCode, RoomTypeCode = r.RoomtypeCode },
                TuGest = new TUGuest { Name = reserve.Name, Mobile = reserve.Mobile }
            }).ToList();
            try
            {
                // The second argument is passed as null. The qualifying rooms and their matching
                // check-in rows go in together.
                var response = UserConnect.CheckInMeeting(reserve, null, rooms, checkInList);
                // A null response and an unsuccessful one both come back as text. The caller
                // treats any string other than SUCCESS as a failure message.
                if (response == null)
                    return "会议启动失败";
                if (!response.IsSuccess)
                    return response.Result;
                // Room-state refresh is sent only after a successful start, with each room code
                // listed once.
                Common.MessageEx.RefreshRoomStateEx(rooms.Select(r => r.RoomCode).Distinct().ToList());
                return Constants.SUCCESS;
            }
            catch (Exception ex)
            {
                // Exceptions from the service call or the refresh become the returned text instead
                // of propagating to the caller.
                return ex.Message;
            }
        }
    }
}

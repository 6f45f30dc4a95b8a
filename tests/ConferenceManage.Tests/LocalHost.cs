/*
 * Hosts seven conference-related WCF contracts on port 18890 with the single ConferenceHost
 * implementation. Test data and call records sit in static fields, because WCF creates the service
 * instances. Creating a LocalHost calls Reset, so each test starts with empty lists and then fills
 * the ones it needs. Read operations return the seeded lists. The calls a test wants to check
 * store their arguments in AskedFor, ScheduleQueries, SavedRooms or SavedMeetingRooms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel.User;
using Xunit;

// 各测试在同一端口开宿主，也共用宿主的静态数据、登录用户与 CustomShowMessage，按顺序运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ConferenceManage.Tests
{
    /// <summary>按 App.config 的客户端地址在 127.0.0.1:18890 开宿主（basicHttpBinding），ConferenceHost 承担各契约</summary>
    internal sealed class LocalHost : TestShared.LocalHostBase
    {
        /// <summary>
        /// Each (contract, path) pair exposes ConferenceHost under the contract name and path the
        /// client configuration uses.
        /// </summary>
        public LocalHost() : base(typeof(ConferenceHost), 18890,
            (typeof(IRoomHost), "IRRoomService"),
            (typeof(ITimeDuringHost), "IHTimeDuringService"),
            (typeof(IReserveRoomHost), "IUReserveRoomService"),
            (typeof(IReserveHost), "IUReserveService"),
            (typeof(IUserHost), "IUserService"),
            (typeof(IBuildingHost), "IRBuildingService"),
            (typeof(ISerialNoHost), "ISerialNoService"))
        {
            // Reset runs after the base constructor has opened the host. It clears data left by
            // earlier tests, because these statics outlive every host.
            ConferenceHost.Reset();
        }
    }

    [ServiceContract(Name = "IRRoomService")]
    public interface IRoomHost
    {
        [OperationContract] List<TRRoom> SearchRRoom(TRRoom rRoom);
        // 新增会议室的测试（h42b）
        [OperationContract] string UpdateorAddRRoom(TRRoom obj);
    }

    [ServiceContract(Name = "IHTimeDuringService")]
    public interface ITimeDuringHost
    {
        [OperationContract] List<THTimeDuring> SearchHTimeDuring(THTimeDuring hTimeDuring);
    }

    [ServiceContract(Name = "IUReserveRoomService")]
    public interface IReserveRoomHost
    {
        [OperationContract] List<ConDurModel> SelectHysDestine(ConDurModel has);
    }

    [ServiceContract(Name = "IUReserveService")]
    public interface IReserveHost
    {
        [OperationContract] List<MeetingMiddleModel> GetMeetingAllInfors(string hotel_code, DateTime start, DateTime end, string yd_orderNo);
        [OperationContract] string SaveReserveMeeing(TUReserve obj, List<ReserveRoomAndPrice> uReserveRoomPriceAddorUpdate, List<ReserveRoomAndPrice> roomlistdelete, bool isSendMsg);
    }

    [ServiceContract(Name = "IUserService")]
    public interface IUserHost
    {
        [OperationContract] List<THUser> SearchHUser(THUser hUser);
    }

    // ---- 新增会议室的测试（h42b） ----
    [ServiceContract(Name = "IRBuildingService")]
    public interface IBuildingHost
    {
        [OperationContract] List<TRBuilding> SearchRBuilding(TRBuilding rBuilding);
    }

    [ServiceContract(Name = "ISerialNoService")]
    public interface ISerialNoHost
    {
        [OperationContract] string GetSerialNo(string code);
    }

    /// <summary>回预设的会议室、时段、会议预订、会议安排与接待员，记下所查的区间</summary>
    public class ConferenceHost : IRoomHost, ITimeDuringHost, IReserveRoomHost, IReserveHost, IUserHost, IBuildingHost, ISerialNoHost
    {
        /// <summary>
        /// The lists returned to the client. Each test assigns these after constructing LocalHost,
        /// because Reset replaces them.
        /// </summary>
        public static List<TRRoom> Rooms;
        public static List<THTimeDuring> Durings;
        public static List<ConDurModel> Bookings;
        public static List<MeetingMiddleModel> Schedule;
        public static List<THUser> Users;
        /// <summary>
        /// The last filter passed to SelectHysDestine. It is null until that call happens.
        /// </summary>
        public static ConDurModel AskedFor;
        /// <summary>
        /// One entry per GetMeetingAllInfors call, in call order.
        /// </summary>
        public static List<(string hotel, DateTime start, DateTime end)> ScheduleQueries;

        /// <summary>
        /// The list fields are replaced with new empty lists and AskedFor is set to null.
        /// </summary>
        public static void Reset()
        {
            Rooms = new List<TRRoom>();
            Durings = new List<THTimeDuring>();
            Bookings = new List<ConDurModel>();
            Schedule = new List<MeetingMiddleModel>();
            Users = new List<THUser>();
            AskedFor = null;
            ScheduleQueries = new List<(string, DateTime, DateTime)>();
            SavedRooms = new List<TRRoom>();
            SavedMeetingRooms = new List<ReserveRoomAndPrice>();
        }

        public List<TRRoom> SearchRRoom(TRRoom rRoom) => Rooms;
        public List<THTimeDuring> SearchHTimeDuring(THTimeDuring hTimeDuring) => Durings;
        /// <summary>
        /// Records the filter before replying, so a test can check the date range the client asked
        /// for.
        /// </summary>
        public List<ConDurModel> SelectHysDestine(ConDurModel has)
        {
            AskedFor = has;
            return Bookings;
        }

        public List<MeetingMiddleModel> GetMeetingAllInfors(string hotel_code, DateTime start, DateTime end, string yd_orderNo)
        {
            ScheduleQueries.Add((hotel_code, start, end));
            return Schedule;
        }

        // 会议预订的保存：记下要加的预订行，答“失败”（不走刷新房态）
        public static List<ReserveRoomAndPrice> SavedMeetingRooms = new List<ReserveRoomAndPrice>();

        /// <summary>
        /// Keeps the rows to add and replies "失败". The delete list and the message flag are
        /// ignored.
        /// </summary>
        public string SaveReserveMeeing(TUReserve obj, List<ReserveRoomAndPrice> uReserveRoomPriceAddorUpdate, List<ReserveRoomAndPrice> roomlistdelete, bool isSendMsg)
        {
            SavedMeetingRooms.AddRange(uReserveRoomPriceAddorUpdate);
            return "失败";
        }

        /// <summary>
        /// A null IsReceptionist in the filter returns all users. Otherwise only users with an
        /// equal IsReceptionist are returned.
        /// </summary>
        public List<THUser> SearchHUser(THUser hUser) => Users.Where(u => hUser.IsReceptionist == null || u.IsReceptionist == hUser.IsReceptionist).ToList();

        // ---- 新增会议室的测试（h42b）：楼栋 B1 下楼层 F1、F2，记下保存的会议室 ----
        public static List<TRRoom> SavedRooms = new List<TRRoom>();

        /// <summary>
        /// A fixed tree: building B1 has ParentCode "0", and floors F1 and F2 have B1 as their
        /// parent.
        /// </summary>
        public List<TRBuilding> SearchRBuilding(TRBuilding rBuilding) => new List<TRBuilding>
        {
            new TRBuilding { Code = "B1", ParentCode = "0" },
            new TRBuilding { Code = "F1", ParentCode = "B1" },
            new TRBuilding { Code = "F2", ParentCode = "B1" }
        };

        /// <summary>
        /// Appends "0001" to whatever code is asked for, so the saved room's code shows which
        /// prefix was requested.
        /// </summary>
        public string GetSerialNo(string code) => code + "0001";

        /// <summary>
        /// Records the room sent and always reports "保存成功".
        /// </summary>
        public string UpdateorAddRRoom(TRRoom obj)
        {
            SavedRooms.Add(obj);
            return "保存成功";
        }
    }
}

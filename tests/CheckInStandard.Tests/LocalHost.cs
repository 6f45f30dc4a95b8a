/*
 * Hosts one service type on a fixed local port that answers every contract the standard-room view
 * models call, so their client calls run in process. StandardHost returns fixed room types and
 * whatever the test puts in its static lists, and logs each call name in Calls. Saves also log
 * their payload in Received and answer from the Replies queue. Because the host is given a type
 * and not an instance, tests reach this data only through static fields. LocalHost clears these
 * fields on each construction, and sharing them forces the tests to run one at a time.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using Xunit;

// 各测试在同一端口开宿主，也共用宿主的静态记录与 ViewModel 的静态计数，按顺序运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CheckInStandard.Tests
{
    /// <summary>按 App.config 的客户端地址在 127.0.0.1:18794 开宿主（basicHttpBinding），StandardHost 承担各契约</summary>
    internal sealed class LocalHost : TestShared.LocalHostBase
    {
        /// <summary>
        /// Each pair gives a contract interface and the contract name it is exposed under, the name
        /// the client's configuration uses.
        /// </summary>
        public LocalHost() : base(typeof(StandardHost), 18794,
            (typeof(IRoomTypeHost), "IRRoomTypeService"),
            (typeof(IHourRoomHost), "IRRoomHourService"),
            (typeof(IHourPriceHost), "IRRoomHourPriceService"),
            (typeof(ISpecialRoomHost), "IRSpecialRoomService"),
            (typeof(ISpecialPriceHost), "IRSpecialRoomPriceService"),
            (typeof(IStandardHost), "IThStandardService"),
            (typeof(ISysConstantHost), "ISysConstantService"),
            (typeof(ISerialNoHost), "ISerialNoService"))
        {
            // Clearing here, after the base has opened the host, gives every test empty lists,
            // empty logs and no queued replies.
            StandardHost.Reset();
        }
    }

    [ServiceContract(Name = "IRRoomTypeService")]
    public interface IRoomTypeHost { [OperationContract] List<TRRoomType> SearchRRoomType(TRRoomType rRoomType); }

    [ServiceContract(Name = "IRRoomHourService")]
    public interface IHourRoomHost
    {
        [OperationContract] string SaveRHourRoom(TRHourRoom trHourRoom);
        [OperationContract] List<TRHourRoom> SearchRHourRoom(TRHourRoom trHourRoom);
    }

    [ServiceContract(Name = "IRRoomHourPriceService")]
    public interface IHourPriceHost
    {
        [OperationContract] string SaveRHourRoomPrice(List<TRHourRoomPrice> trHourRoomPrices);
        [OperationContract] List<TRHourRoomPrice> SearchRHourRoomPrice(TRHourRoomPrice rHourRoomPrice);
    }

    [ServiceContract(Name = "IRSpecialRoomService")]
    public interface ISpecialRoomHost
    {
        [OperationContract] string SaveRSpecialRoom(TRSpecialRoom rSpecialRoom);
        [OperationContract] List<TRSpecialRoom> SearchRSpecialRoom(TRSpecialRoom rSpecialRoom);
    }

    [ServiceContract(Name = "IRSpecialRoomPriceService")]
    public interface ISpecialPriceHost
    {
        [OperationContract] List<TRSpecialRoomPrice> SearchRSpecialRoomPrice(TRSpecialRoomPrice rSpecialRoomPrice);
        [OperationContract] string SaveRSpecialRoomPrice(List<TRSpecialRoomPrice> trHourRoomPrices);
    }

    [ServiceContract(Name = "IThStandardService")]
    public interface IStandardHost { [OperationContract] List<THStandard> SearchHStandard(THStandard hStandard); }

    [ServiceContract(Name = "ISysConstantService")]
    public interface ISysConstantHost { [OperationContract] List<THSysConstant> SearchHSysConstants(THSysConstant hSys); }

    [ServiceContract(Name = "ISerialNoService")]
    public interface ISerialNoHost { [OperationContract] string GetSerialNo(string code); }

    /// <summary>
    /// 本机宿主：房型两种（标准间 200 元、钟点 30 元；大床房 300 元、钟点 40 元），每项查询答预设的数据，
    /// 每项保存记下收到的内容并按序回预设的结果（队列空时回 "1"，即成功）
    /// </summary>
    public class StandardHost : IRoomTypeHost, IHourRoomHost, IHourPriceHost, ISpecialRoomHost, ISpecialPriceHost, IStandardHost, ISysConstantHost, ISerialNoHost
    {
        /// <summary>
        /// Reset replaces these lists rather than clearing them, so a test may fill them after
        /// constructing LocalHost and before the view model searches.
        /// </summary>
        public static List<TRHourRoomPrice> HourPrices;
        public static List<TRHourRoom> HourRooms;
        public static List<TRSpecialRoom> SpecialRooms;
        /// <summary>
        /// Holds the payloads of saves only, in call order, so tests read the Nth save by index.
        /// </summary>
        public static readonly List<object> Received = new List<object>();
        public static readonly List<string> Calls = new List<string>();
        /// <summary>
        /// Each save takes the next queued answer, so queued answers apply to saves in call order.
        /// </summary>
        public static readonly Queue<string> Replies = new Queue<string>();

        public static void Reset()
        {
            HourPrices = new List<TRHourRoomPrice>();
            HourRooms = new List<TRHourRoom>();
            SpecialRooms = new List<TRSpecialRoom>();
            Received.Clear();
            Calls.Clear();
            Replies.Clear();
        }

        /// <summary>
        /// Every save operation goes through here: it logs the call and payload, then returns the
        /// next queued reply, or "1" when nothing is queued.
        /// </summary>
        private static string Reply(string call, object received)
        {
            Calls.Add(call);
            Received.Add(received);
            return Replies.Count == 0 ? "1" : Replies.Dequeue();
        }

        /// <summary>
        /// Always the same two types in this order, BZJ then DCF, the order in which price lists
        /// built from them are checked; the call is logged but nothing goes to Received.
        /// </summary>
        public List<TRRoomType> SearchRRoomType(TRRoomType rRoomType)
        {
            Calls.Add("SearchRRoomType");
            return new List<TRRoomType>
            {
                new TRRoomType { RoomTypeCode = "BZJ", RoomTypeTitle = "标准间", IndividualPrice = 200, HoursPrice = 30 },
                new TRRoomType { RoomTypeCode = "DCF", RoomTypeTitle = "大床房", IndividualPrice = 300, HoursPrice = 40 }
            };
        }

        public string SaveRHourRoom(TRHourRoom trHourRoom) => Reply("SaveRHourRoom", trHourRoom);

        public List<TRHourRoom> SearchRHourRoom(TRHourRoom trHourRoom)
        {
            Calls.Add("SearchRHourRoom");
            return HourRooms;
        }

        public string SaveRHourRoomPrice(List<TRHourRoomPrice> trHourRoomPrices) => Reply("SaveRHourRoomPrice", trHourRoomPrices);

        public List<TRHourRoomPrice> SearchRHourRoomPrice(TRHourRoomPrice rHourRoomPrice)
        {
            Calls.Add("SearchRHourRoomPrice:" + rHourRoomPrice.ZCode);
            // A null ZCode in the condition returns every stored price; otherwise only prices
            // under that code are returned.
            return HourPrices.FindAll(p => rHourRoomPrice.ZCode == null || p.ZCode == rHourRoomPrice.ZCode);
        }

        public string SaveRSpecialRoom(TRSpecialRoom rSpecialRoom) => Reply("SaveRSpecialRoom", rSpecialRoom);

        public List<TRSpecialRoom> SearchRSpecialRoom(TRSpecialRoom rSpecialRoom)
        {
            Calls.Add("SearchRSpecialRoom");
            return SpecialRooms;
        }

        public List<TRSpecialRoomPrice> SearchRSpecialRoomPrice(TRSpecialRoomPrice rSpecialRoomPrice)
        {
            // Always empty; the logged plan code is how tests check which plan was asked for.
            Calls.Add("SearchRSpecialRoomPrice:" + rSpecialRoomPrice.PlanCode);
            return new List<TRSpecialRoomPrice>();
        }

        public string SaveRSpecialRoomPrice(List<TRSpecialRoomPrice> trHourRoomPrices) => Reply("SaveRSpecialRoomPrice", trHourRoomPrices);

        /// <summary>
        /// Answers with one empty standard record, and below with no system constants.
        /// </summary>
        public List<THStandard> SearchHStandard(THStandard hStandard) => new List<THStandard> { new THStandard() };

        public List<THSysConstant> SearchHSysConstants(THSysConstant hSys) => new List<THSysConstant>();

        public string GetSerialNo(string code)
        {
            Calls.Add("GetSerialNo:" + code);
            // Returns the code with 0001 appended, so a code of HTSF yields HTSF0001, the new plan
            // code the tests expect.
            return code + "0001";
        }
    }
}

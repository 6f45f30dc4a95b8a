/*
 * Hosts nine fake room-management services on one port, all answered by RoomHost, whose state is
 * static lists. Some lists hold preset rows that tests fill before acting: Teams, Logs, Repairs,
 * Buildings, Rooms, RoomTypes and Readings. Others record what the client sent: queries with their
 * pages, saved owners, readings, rooms and room types, and serial codes. Constructing a LocalHost
 * calls Reset, which gives every list a fresh instance, so a test must add its rows after opening
 * the host. Searches return preset rows with little or no filtering, and paged answers hand back
 * the caller's PageUtil.
 */
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel.User;
using Xunit;

// 各测试在同一端口开宿主，也共用宿主的静态数据与 CustomShowMessage，按顺序运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RoomManager.Tests
{
    /// <summary>按 App.config 的客户端地址在 127.0.0.1:19090 开宿主（basicHttpBinding），RoomHost 承担九个契约</summary>
    internal sealed class LocalHost : TestShared.LocalHostBase
    {
        public LocalHost() : base(typeof(RoomHost), 19090,
            (typeof(ITeamHost), "IUTeamService"),
            (typeof(IRoomStateLogHost), "IRRoomStateLogService"),
            (typeof(IRepairPlanHost), "IRRepairPlanService"),
            (typeof(IRoomTypeHost), "IRRoomTypeService"),
            (typeof(ISerialNoHost), "ISerialNoService"),
            (typeof(IOwnerRoomHost), "IROwnerRelatedRoomService"),
            (typeof(IBuildingHost), "IRBuildingService"),
            (typeof(IRoomHost), "IRRoomService"),
            (typeof(IHotelHost), "IHotelService"))
        {
            // Because this runs in the constructor, any rows put into RoomHost before the host is
            // opened are dropped.
            RoomHost.Reset();
        }
    }

    [ServiceContract(Name = "IUTeamService")]
    public interface ITeamHost
    {
        [OperationContract] Page<TUTeam> SearchUTeamPage(TUTeam team, PageUtil pageUtil);
    }

    [ServiceContract(Name = "IRRoomStateLogService")]
    public interface IRoomStateLogHost
    {
        [OperationContract] Page<TRRoomStateLog> SearchRRoomStateLogPage(TRRoomStateLog rRoomStateLog, PageUtil pageUtil);
    }

    [ServiceContract(Name = "IRRepairPlanService")]
    public interface IRepairPlanHost
    {
        [OperationContract] Page<TRRepairPlan> QueryRepairRecordPage(TRRepairPlan rRepairPlan, PageUtil pageUtil);
    }

    [ServiceContract(Name = "IRRoomTypeService")]
    public interface IRoomTypeHost
    {
        [OperationContract] string UpdateorAddRRoomType(TRRoomType obj);
        [OperationContract] List<TRRoomType> SearchRRoomType(TRRoomType rRoomType);
    }

    [ServiceContract(Name = "ISerialNoService")]
    public interface ISerialNoHost
    {
        [OperationContract] string GetSerialNo(string code);
    }

    [ServiceContract(Name = "IROwnerRelatedRoomService")]
    public interface IOwnerRoomHost
    {
        [OperationContract] string SaveOwnerAndRoom(TUOwner owner, List<TROwnerRelatedRoom> orrList, bool isAdd);
        [OperationContract] Page<TRWaterElectricGas> SearchTRWaterElectricGasPage(TRWaterElectricGas weg, PageUtil pageUtil);
        [OperationContract] bool SaveTRWaterElectricGas(TRWaterElectricGas weg);
    }

    [ServiceContract(Name = "IRBuildingService")]
    public interface IBuildingHost
    {
        [OperationContract] List<TRBuilding> SearchRBuilding(TRBuilding rBuilding);
    }

    [ServiceContract(Name = "IRRoomService")]
    public interface IRoomHost
    {
        [OperationContract] List<TRRoom> SearchRRoom(TRRoom rRoom);
        [OperationContract] string UpdateorAddRRoom(TRRoom obj);
    }

    [ServiceContract(Name = "IHotelService")]
    public interface IHotelHost
    {
        [OperationContract] List<THHotel> SearchHHotel(THHotel hHotel);
    }

    /// <summary>
    /// 本机宿主：记下收到的查询条件、页码与保存的房型，按预设的行与结果回答；流水号为编码加 "0001"
    /// </summary>
    public class RoomHost : ITeamHost, IRoomStateLogHost, IRepairPlanHost, IRoomTypeHost, ISerialNoHost, IOwnerRoomHost, IBuildingHost, IRoomHost, IHotelHost
    {
        /// <summary>
        /// Each saved owner with the isAdd flag it came with, in arrival order.
        /// </summary>
        public static List<(TUOwner owner, bool isAdd)> SavedOwners;
        public static List<TRWaterElectricGas> SavedReadings;
        /// <summary>水电气记录：查询按房间编码筛选（不给房间时全部）</summary>
        public static List<TRWaterElectricGas> Readings;
        public static List<TRBuilding> Buildings;
        public static List<TRRoom> Rooms;
        public static List<TRRoom> SavedRooms;
        public static List<TRRoomType> RoomTypes;
        public static List<(TUTeam query, PageUtil page)> TeamQueries;
        public static List<(TRRoomStateLog query, PageUtil page)> LogQueries;
        public static List<(TRRepairPlan query, PageUtil page)> RepairQueries;
        public static List<TRRoomType> SavedRoomTypes;
        public static List<string> SerialCodes;
        public static List<TUTeam> Teams;
        public static List<TRRoomStateLog> Logs;
        public static List<TRRepairPlan> Repairs;
        /// <summary>
        /// The reply UpdateorAddRRoomType gives; a test can set other text to see how the client
        /// handles a reply other than 成功.
        /// </summary>
        public static string RoomTypeResult;

        /// <summary>
        /// Assigns a new instance to every list field and sets RoomTypeResult back to 成功.
        /// </summary>
        public static void Reset()
        {
            TeamQueries = new List<(TUTeam, PageUtil)>();
            LogQueries = new List<(TRRoomStateLog, PageUtil)>();
            RepairQueries = new List<(TRRepairPlan, PageUtil)>();
            SavedRoomTypes = new List<TRRoomType>();
            SerialCodes = new List<string>();
            Teams = new List<TUTeam>();
            Logs = new List<TRRoomStateLog>();
            Repairs = new List<TRRepairPlan>();
            RoomTypeResult = "成功";
            SavedOwners = new List<(TUOwner, bool)>();
            SavedReadings = new List<TRWaterElectricGas>();
            Readings = new List<TRWaterElectricGas>();
            Buildings = new List<TRBuilding>();
            Rooms = new List<TRRoom>();
            SavedRooms = new List<TRRoom>();
            RoomTypes = new List<TRRoomType>();
        }

        public string SaveOwnerAndRoom(TUOwner owner, List<TROwnerRelatedRoom> orrList, bool isAdd)
        {
            lock (SavedOwners) SavedOwners.Add((owner, isAdd));
            return "成功";
        }

        public Page<TRWaterElectricGas> SearchTRWaterElectricGasPage(TRWaterElectricGas weg, PageUtil pageUtil)
        {
            // A query with a null RoomCode returns all readings, otherwise only exact matches; the
            // page settings do not limit the rows.
            return new Page<TRWaterElectricGas> { List = Readings.FindAll(r => weg.RoomCode == null || r.RoomCode == weg.RoomCode), pageUtil = pageUtil };
        }

        public bool SaveTRWaterElectricGas(TRWaterElectricGas weg)
        {
            lock (SavedReadings) SavedReadings.Add(weg);
            return true;
        }

        /// <summary>
        /// Ignores the query and returns every building, parent entries and floors alike.
        /// </summary>
        public List<TRBuilding> SearchRBuilding(TRBuilding rBuilding) { return Buildings; }

        /// <summary>
        /// Matches on room number alone; a query whose RoomNo is null matches only rooms whose
        /// number is null.
        /// </summary>
        public List<TRRoom> SearchRRoom(TRRoom rRoom) { return Rooms.FindAll(r => r.RoomNo == rRoom.RoomNo); }

        public string UpdateorAddRRoom(TRRoom obj)
        {
            SavedRooms.Add(obj);
            return "成功";
        }

        public List<TRRoomType> SearchRRoomType(TRRoomType rRoomType) { return RoomTypes; }

        /// <summary>
        /// Echoes the asked hotel code with a fixed name.
        /// </summary>
        public List<THHotel> SearchHHotel(THHotel hHotel) { return new List<THHotel> { new THHotel { HotelCode = hHotel.HotelCode, Name = "本店" } }; }

        public Page<TUTeam> SearchUTeamPage(TUTeam team, PageUtil pageUtil)
        {
            lock (TeamQueries) TeamQueries.Add((team, pageUtil));
            // Returns the whole preset list as one page whatever the filter; the log and repair
            // searches below work the same way.
            return new Page<TUTeam> { List = Teams, pageUtil = pageUtil };
        }

        public Page<TRRoomStateLog> SearchRRoomStateLogPage(TRRoomStateLog rRoomStateLog, PageUtil pageUtil)
        {
            lock (LogQueries) LogQueries.Add((rRoomStateLog, pageUtil));
            return new Page<TRRoomStateLog> { List = Logs, pageUtil = pageUtil };
        }

        public Page<TRRepairPlan> QueryRepairRecordPage(TRRepairPlan rRepairPlan, PageUtil pageUtil)
        {
            lock (RepairQueries) RepairQueries.Add((rRepairPlan, pageUtil));
            return new Page<TRRepairPlan> { List = Repairs, pageUtil = pageUtil };
        }

        public string UpdateorAddRRoomType(TRRoomType obj)
        {
            SavedRoomTypes.Add(obj);
            return RoomTypeResult;
        }

        public string GetSerialNo(string code)
        {
            SerialCodes.Add(code);
            // For example, code ABC yields ABC0001; every requested code is also recorded.
            return code + "0001";
        }
    }
}

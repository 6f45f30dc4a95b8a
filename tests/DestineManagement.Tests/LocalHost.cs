/*
 * Hosts the reservation-side contracts for the DestineManagement tests, all served by DestineHost:
 * unit lookup, server time, reservations, reserved rooms and deposits, accounts, users, members,
 * member types and hour-room plans. Each new LocalHost calls Reset, which sets ServerTime to the
 * current time and replaces every fixture and log list. Tests therefore seed fixtures inside the
 * using block, before creating the view model. Reservation queries, deposit filters, account
 * queries and refusals are logged for the tests to assert on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel.User;
using Xunit;

// 各测试在同一端口开宿主，也共用宿主的静态数据、登录用户与 CustomShowMessage，按顺序运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DestineManagement.Tests
{
    /// <summary>按 App.config 的客户端地址在 127.0.0.1:18860 开宿主（basicHttpBinding），DestineHost 承担各契约</summary>
    internal sealed class LocalHost : TestShared.LocalHostBase
    {
        public LocalHost() : base(typeof(DestineHost), 18860,
            (typeof(IUnitMediHost), "IUnitMediService"),
            (typeof(IServerTimeHost), "IGetServerTime"),
            (typeof(IReserveHost), "IUReserveService"),
            (typeof(IReserveRoomHost), "IUReserveRoomService"),
            (typeof(IAccountsHost), "IHAccounts"),
            (typeof(IUserHost), "IUserService"),
            (typeof(IMemberHost), "IUMemberService"),
            (typeof(IMemberTypeHost), "IUMemberTypeService"),
            (typeof(IHourRoomHost), "IRRoomHourService"))
        {
            // Reset runs for each host, so a value set on DestineHost before opening the host is
            // overwritten.
            DestineHost.Reset();
        }
    }

    [ServiceContract(Name = "IUnitMediService")]
    public interface IUnitMediHost
    {
        [OperationContract] List<TUProtocolUnit> LS_SearchUProtocolUnit(TUProtocolUnit uProtocolUnit);
    }

    [ServiceContract(Name = "IGetServerTime")]
    public interface IServerTimeHost
    {
        [OperationContract] DateTime GetDateTime();
    }

    [ServiceContract(Name = "IUReserveService")]
    public interface IReserveHost
    {
        [OperationContract] Page<Hashtable> QueryUReserveAndRoom(TUReserve uReserve, PageUtil pageUtil, string roomState);
        [OperationContract] string RefuseUReserve(TUReserve uReserve, string reasonType, string reason);
    }

    [ServiceContract(Name = "IUReserveRoomService")]
    public interface IReserveRoomHost
    {
        [OperationContract] Page<DepositInfoModel> SelectDepositList(Hashtable hash, PageUtil page);
        [OperationContract] IList<Hashtable> SelectDestineRoom(TUReserve uReserve);
        [OperationContract] List<FWardRoomState> SelectFwardRoomTypeStates(DateTime _checkintime);
    }

    [ServiceContract(Name = "IHAccounts")]
    public interface IAccountsHost
    {
        [OperationContract] IList<Hashtable> QueryHAccounts(THAccounts hAccounts);
    }

    [ServiceContract(Name = "IUserService")]
    public interface IUserHost
    {
        [OperationContract] List<THUser> SearchHUser(THUser hUser);
    }

    [ServiceContract(Name = "IUMemberService")]
    public interface IMemberHost
    {
        [OperationContract] IList<Hashtable> QueryUMember(TUMember uMember);
    }

    [ServiceContract(Name = "IUMemberTypeService")]
    public interface IMemberTypeHost
    {
        [OperationContract] List<TUMemberType> SearchUMemberType(TUMemberType uMemberType);
    }

    [ServiceContract(Name = "IRRoomHourService")]
    public interface IHourRoomHost
    {
        [OperationContract] List<TRHourRoom> SearchRHourRoom(TRHourRoom trHourRoom);
    }

    /// <summary>
    /// 本机宿主：回预设的服务器时间、预订行、押金账、员工与钟点房方案，记下收到的查询条件
    /// </summary>
    public class DestineHost : IUnitMediHost, IServerTimeHost, IReserveHost, IReserveRoomHost, IAccountsHost, IUserHost, IMemberHost, IMemberTypeHost, IHourRoomHost
    {
        /// <summary>
        /// Returned by GetDateTime. Tests set it to fix the current day from which date windows are
        /// computed.
        /// </summary>
        public static DateTime ServerTime;
        public static List<Hashtable> Reserves, Accounts, Members;
        public static List<TUMemberType> MemberTypes;
        public static List<FWardRoomState> RoomTypeStates;
        public static List<THUser> Users;
        /// <summary>
        /// One entry per QueryUReserveAndRoom call, holding the criteria, the page settings and the
        /// room-state string as passed.
        /// </summary>
        public static List<(TUReserve reserve, PageUtil page, string roomState)> ReserveQueries;
        /// <summary>
        /// Filters from deposit searches. Writes lock the list itself, so readers must take the
        /// same lock.
        /// </summary>
        public static List<Hashtable> DepositQueries;
        public static List<THAccounts> AccountQueries;
        public static List<(TUReserve reserve, string reasonType, string reason)> Refusals;

        public static void Reset()
        {
            ServerTime = DateTime.Now;
            Reserves = new List<Hashtable>();
            Accounts = new List<Hashtable>();
            Members = new List<Hashtable>();
            MemberTypes = new List<TUMemberType>();
            RoomTypeStates = new List<FWardRoomState>();
            Users = new List<THUser>();
            ReserveQueries = new List<(TUReserve, PageUtil, string)>();
            DepositQueries = new List<Hashtable>();
            AccountQueries = new List<THAccounts>();
            Refusals = new List<(TUReserve, string, string)>();
        }

        /// <summary>
        /// Two rows share the queried archive number but differ in name and contact details, which
        /// lets a test see which row the client uses.
        /// </summary>
        public List<TUProtocolUnit> LS_SearchUProtocolUnit(TUProtocolUnit uProtocolUnit) => new List<TUProtocolUnit>
        {
            new TUProtocolUnit { ArchivesNo = uProtocolUnit.ArchivesNo, Name = "旧名", Linkman = "甲", Mobile = "1" },
            new TUProtocolUnit { ArchivesNo = uProtocolUnit.ArchivesNo, Name = "星光公司", Linkman = "王五", Mobile = "139" }
        };

        public DateTime GetDateTime() => ServerTime;

        public Page<Hashtable> QueryUReserveAndRoom(TUReserve uReserve, PageUtil pageUtil, string roomState)
        {
            ReserveQueries.Add((uReserve, pageUtil, roomState));
            // Every fixture row comes back at once. The returned paging reports page 1, the
            // caller's page size and a TotalCount equal to the fixture count, whatever page was
            // asked for.
            return new Page<Hashtable> { List = Reserves, pageUtil = new PageUtil { PageIndex = 1, Pagesize = pageUtil.Pagesize, TotalCount = Reserves.Count } };
        }

        public Page<DepositInfoModel> SelectDepositList(Hashtable hash, PageUtil page)
        {
            // Locked because this call may run at the same time as the test reads the list.
            lock (DepositQueries) DepositQueries.Add(hash);
            // The same single deposit row of 300 comes back for any filter.
            return new Page<DepositInfoModel> { List = new List<DepositInfoModel> { new DepositInfoModel { Name = "张三", Money = 300 } }, pageUtil = page };
        }

        public IList<Hashtable> SelectDestineRoom(TUReserve uReserve) => new List<Hashtable>();

        /// <summary>
        /// Ignores the check-in date and returns the fixture list as it is.
        /// </summary>
        public List<FWardRoomState> SelectFwardRoomTypeStates(DateTime _checkintime) => RoomTypeStates;

        /// <summary>
        /// Members match on the acc_no key. A row without that key reads as null and only matches a
        /// null AccNo.
        /// </summary>
        public IList<Hashtable> QueryUMember(TUMember uMember) => Members.Where(m => (string)m["acc_no"] == uMember.AccNo).ToList();

        /// <summary>
        /// Exact TypeCode match, so a member whose type is not in the fixture gets an empty list.
        /// </summary>
        public List<TUMemberType> SearchUMemberType(TUMemberType uMemberType) => MemberTypes.Where(t => t.TypeCode == uMemberType.TypeCode).ToList();

        public IList<Hashtable> QueryHAccounts(THAccounts hAccounts)
        {
            AccountQueries.Add(hAccounts);
            return Accounts;
        }

        /// <summary>拒单：记下订单与原因，答“成功”</summary>
        public string RefuseUReserve(TUReserve uReserve, string reasonType, string reason)
        {
            Refusals.Add((uReserve, reasonType, reason));
            return "成功";
        }

        /// <summary>
        /// A null UserId returns all users; otherwise the match is exact.
        /// </summary>
        public List<THUser> SearchHUser(THUser hUser) => Users.Where(u => hUser.UserId == null || u.UserId == hUser.UserId).ToList();

        /// <summary>钟点房方案：按编码回一条</summary>
        public List<TRHourRoom> SearchRHourRoom(TRHourRoom trHourRoom) => new List<TRHourRoom> { new TRHourRoom { ZCode = trHourRoom.ZCode, ZName = "钟点四小时" } };
    }
}

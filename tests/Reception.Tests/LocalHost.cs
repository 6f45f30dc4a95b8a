/*
 * Hosts all six reception contracts on one local endpoint for the reception tests. LocalHost opens
 * the host for ReceptionHost with each contract mapped to its service name, then resets the static
 * data, so each test begins with empty seeds and records. ReceptionHost answers from static lists
 * that tests fill beforehand, and it records what it receives. Shift queries with their page
 * objects and change-order queries go to their own lists. Pre-authorization, guest balance and
 * non-resident account calls all add their query object to the shared Queries list, which is
 * locked on add and on read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel.Hotel;
using Xunit;

// 各测试在同一端口开宿主，也共用宿主的静态数据与 CustomShowMessage，按顺序运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Reception.Tests
{
    /// <summary>按 App.config 的客户端地址在 127.0.0.1:19080 开宿主（basicHttpBinding），ReceptionHost 承担六个契约</summary>
    internal sealed class LocalHost : TestShared.LocalHostBase
    {
        /// <summary>
        /// Each pair maps a contract interface to the service name clients use; the names match the
        /// ServiceContract attributes below.
        /// </summary>
        public LocalHost() : base(typeof(ReceptionHost), 19080,
            (typeof(IShiftHost), "IHShiftService"),
            (typeof(IChangeOrderHost), "IHChangeOrderService"),
            (typeof(IUserHost), "IUserService"),
            (typeof(IAccountsHost), "IHAccounts"),
            (typeof(IOrderHost), "IUOrderService"),
            (typeof(IOrderRelaHost), "IUOrderRelaService"))
        {
            // Reset follows the base constructor, so seeds added before creating LocalHost are
            // lost. Tests seed inside the using block.
            ReceptionHost.Reset();
        }
    }

    [ServiceContract(Name = "IHShiftService")]
    public interface IShiftHost
    {
        [OperationContract] Page<THShift> SearchHShift(THShift hShift, PageUtil pageUtil);
    }

    [ServiceContract(Name = "IHChangeOrderService")]
    public interface IChangeOrderHost
    {
        [OperationContract] Page<THChangeOrder> SearchHChangeOrderPage(THChangeOrder hChangeOrder, PageUtil pageUtil);
    }

    [ServiceContract(Name = "IUserService")]
    public interface IUserHost
    {
        [OperationContract] List<THUser> SearchHUser(THUser hUser);
    }

    [ServiceContract(Name = "IHAccounts")]
    public interface IAccountsHost
    {
        [OperationContract] Page<PreAuthorizationModel> SelectPreAuthorization(Hashtable hash, PageUtil page);
    }

    [ServiceContract(Name = "IUOrderService")]
    public interface IOrderHost
    {
        [OperationContract] Page<GuestBalanceModel> QueryGuestBalanceAcc(TUOrder uOrder, PageUtil pageUtil, bool QueryList, bool QuerySumary);
    }

    [ServiceContract(Name = "IUOrderRelaService")]
    public interface IOrderRelaHost
    {
        [OperationContract] Page<Hashtable> QueryUOrderRelaAcc(TUOrderRela uOrderRela, PageUtil pageUtil, DateTime? accountTime);
    }

    /// <summary>
    /// 本机宿主：班次按已交（Whether 1）回 Shifts 的一页，按班次号回该班；异动单回 ChangeOrders，操作员回 Users，预授权回 PreAuths，
    /// 客人余额回 Balances，非在住客账务回空页；记下收到的查询（预授权、余额、非在住的在 Queries 里，加取都锁它）
    /// </summary>
    public class ReceptionHost : IShiftHost, IChangeOrderHost, IUserHost, IAccountsHost, IOrderHost, IOrderRelaHost
    {
        public static List<PreAuthorizationModel> PreAuths;
        public static List<GuestBalanceModel> Balances;
        /// <summary>
        /// Holds query objects of mixed types (Hashtable, TUOrder, TUOrderRela); Query&lt;T&gt;
        /// tells them apart by type.
        /// </summary>
        public static List<object> Queries;
        public static List<THShift> Shifts;
        public static List<THChangeOrder> ChangeOrders;
        public static List<THUser> Users;
        /// <summary>
        /// Shift and change-order records live in their own lists, which tests read directly rather
        /// than through Query&lt;T&gt;.
        /// </summary>
        public static List<THShift> ShiftQueries;
        public static List<PageUtil> ShiftPages;
        public static List<THChangeOrder> ChangeOrderQueries;

        public static void Reset()
        {
            Shifts = new List<THShift>();
            ChangeOrders = new List<THChangeOrder>();
            Users = new List<THUser>();
            ShiftQueries = new List<THShift>();
            ShiftPages = new List<PageUtil>();
            ChangeOrderQueries = new List<THChangeOrder>();
            PreAuths = new List<PreAuthorizationModel>();
            Balances = new List<GuestBalanceModel>();
            Queries = new List<object>();
        }

        /// <summary>收到的查询里第 n 个 T（没有则 null）</summary>
        public static T Query<T>(int n = 0) where T : class
        {
            // OfType filters before Skip, so n counts only queries of type T. Query<TUOrder>(1) is
            // the second TUOrder even if Hashtables came in between; past the end it returns null.
            lock (Queries) return Queries.OfType<T>().Skip(n).FirstOrDefault();
        }

        public Page<THShift> SearchHShift(THShift hShift, PageUtil pageUtil)
        {
            ShiftQueries.Add(hShift);
            ShiftPages.Add(pageUtil);
            // A shift number narrows the result to matching shifts; without one, every seeded
            // shift is returned.
            var list = hShift.No != null ? Shifts.Where(s => s.No == hShift.No).ToList() : Shifts;
            // Page info is fixed at page 1 with size 20 and the returned list's count, whatever
            // page was asked for.
            return new Page<THShift> { List = list, pageUtil = new PageUtil(1) { PageIndex = 1, Pagesize = 20, TotalCount = list.Count } };
        }

        public Page<THChangeOrder> SearchHChangeOrderPage(THChangeOrder hChangeOrder, PageUtil pageUtil)
        {
            ChangeOrderQueries.Add(hChangeOrder);
            // Echoes the caller's page index and size but returns all seeded change orders, with
            // their count as the total.
            return new Page<THChangeOrder> { List = ChangeOrders, pageUtil = new PageUtil(1) { PageIndex = pageUtil.PageIndex, Pagesize = pageUtil.Pagesize, TotalCount = ChangeOrders.Count } };
        }

        public List<THUser> SearchHUser(THUser hUser)
        {
            // The criteria are ignored, and all seeded users come back.
            return Users;
        }

        public Page<PreAuthorizationModel> SelectPreAuthorization(Hashtable hash, PageUtil page)
        {
            lock (Queries) Queries.Add(hash);
            return new Page<PreAuthorizationModel> { List = PreAuths, pageUtil = new PageUtil(1) { PageIndex = 1, Pagesize = 20, TotalCount = PreAuths.Count } };
        }

        public Page<GuestBalanceModel> QueryGuestBalanceAcc(TUOrder uOrder, PageUtil pageUtil, bool QueryList, bool QuerySumary)
        {
            lock (Queries) Queries.Add(uOrder);
            return new Page<GuestBalanceModel> { List = Balances, pageUtil = new PageUtil(1) { PageIndex = 1, Pagesize = 20, TotalCount = Balances.Count } };
        }

        public Page<Hashtable> QueryUOrderRelaAcc(TUOrderRela uOrderRela, PageUtil pageUtil, DateTime? accountTime)
        {
            lock (Queries) Queries.Add(uOrderRela);
            // Returns no rows and leaves the total unset; tests of this call only read the
            // recorded query.
            return new Page<Hashtable> { List = new List<Hashtable>(), pageUtil = new PageUtil(1) { PageIndex = 1, Pagesize = 20 } };
        }
    }
}

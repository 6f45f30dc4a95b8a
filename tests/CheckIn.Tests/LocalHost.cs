/*
 * Serves a self-hosted WCF endpoint for the check-in view-model tests. LocalHost gives the base
 * class the implementation type, port 18731, and five contract interfaces, each paired with a
 * service name, then clears CheckInHost's static data. CheckInHost answers every contract from
 * public static fields: tests fill them before acting and read them afterwards. Because that state
 * is static and the port is fixed, the assembly turns off parallel test runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel.ApiPolice;
using Xunit;

// 各测试在同一端口开宿主，也共用宿主的静态记录，按顺序运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CheckIn.Tests
{
    /// <summary>按 App.config 的客户端地址在 127.0.0.1:18731 开宿主（basicHttpBinding），CheckInHost 承担各契约</summary>
    internal sealed class LocalHost : TestShared.LocalHostBase
    {
        /// <summary>
        /// Each name string must stay equal to the Name on the matching ServiceContract attribute
        /// below, including spellings such as "IUTogtherService".
        /// </summary>
        public LocalHost() : base(typeof(CheckInHost), 18731,
            (typeof(ISysConstantHost), "ISysConstantService"),
            (typeof(IPoliceHost), "IPoliceService"),
            (typeof(ITogetherHost), "IUTogtherService"),
            (typeof(IOrderHost), "IUOrderService"),
            (typeof(IBreakfastHost), "IUBreakfastVoucherService"))
        {
            // Reset runs on every construction, so data left by one test does not reach the next.
            CheckInHost.Reset();
        }
    }

    [ServiceContract(Name = "ISysConstantService")]
    public interface ISysConstantHost
    {
        [OperationContract] List<THSysConstant> SearchHSysConstants(THSysConstant hSys);
    }

    [ServiceContract(Name = "IPoliceService")]
    public interface IPoliceHost
    {
        [OperationContract] string GetHaveconfigName(string hotelcode);
        [OperationContract] ApiPoliceType Getconfig(string policetype, string hotelcode);
    }

    [ServiceContract(Name = "IUTogtherService")]
    public interface ITogetherHost
    {
        [OperationContract] bool UpdateAndSaveUTogether(List<TUTogether> uTogethers, string roomCode);
    }

    [ServiceContract(Name = "IUOrderService")]
    public interface IOrderHost
    {
        [OperationContract] List<TUOrder> SearchUOrder(TUOrder uOrder);
        [OperationContract] Page<Hashtable> SearchAllOrderPage(TUOrder uOrder, PageUtil pageUtil);
    }

    [ServiceContract(Name = "IUBreakfastVoucherService")]
    public interface IBreakfastHost
    {
        [OperationContract] List<TUBreakfastVoucher> SearchBreakfastVoucher(TUBreakfastVoucher BreakfastVoucherModel);
        [OperationContract] bool SaveBreakfastVoucher(TUBreakfastVoucher BreakfastVoucherModel);
        [OperationContract] Page<TUBreakfastVoucher> SearchBreakfastVoucherPage(TUBreakfastVoucher BreakfastVoucherModel, PageUtil pageUtil);
    }

    /// <summary>
    /// 本机宿主：证件类型常量（身份证 11、护照 93），本店未配公安接口（或配了预设的公安接口）；在住订单、订单分页、早餐券按预设的数据回答；
    /// 同来住与早餐券的保存按预设的结果回答；记下收到的查询与保存
    /// </summary>
    public class CheckInHost : ISysConstantHost, IPoliceHost, ITogetherHost, IOrderHost, IBreakfastHost
    {
        /// <summary>
        /// These fields are static because the host creates CheckInHost instances from the type,
        /// not from an object a test holds, so shared state must live on the type.
        /// </summary>
        public static List<TUTogether> SavedRows;
        public static string SavedRoomCode;
        public static bool SaveReply;
        public static List<TUOrder> Orders;
        public static List<Hashtable> OrderRows;
        public static List<TUBreakfastVoucher> Vouchers;
        public static List<object> Queries;
        public static List<TUBreakfastVoucher> SavedVouchers;
        public static ApiPoliceType Police;

        public static void Reset()
        {
            SavedRows = null;
            SavedRoomCode = null;
            // SaveReply starts as true, so both kinds of save succeed unless a test sets it to
            // false.
            SaveReply = true;
            Orders = new List<TUOrder>();
            OrderRows = new List<Hashtable>();
            Vouchers = new List<TUBreakfastVoucher>();
            Queries = new List<object>();
            SavedVouchers = new List<TUBreakfastVoucher>();
            // While Police is null, Getconfig returns no police configuration.
            Police = null;
        }

        /// <summary>
        /// Only the type "ZJ" returns certificate types: 身份证 with code 11, then 护照 with code 93, in
        /// that order. Any other type gives an empty list.
        /// </summary>
        public List<THSysConstant> SearchHSysConstants(THSysConstant hSys) => hSys.Type == "ZJ"
            ? new List<THSysConstant> { new THSysConstant { Name = "身份证", SecondValue = "11" }, new THSysConstant { Name = "护照", SecondValue = "93" } }
            : new List<THSysConstant>();

        public string GetHaveconfigName(string hotelcode) => null;
        public ApiPoliceType Getconfig(string policetype, string hotelcode) => Police;

        public bool UpdateAndSaveUTogether(List<TUTogether> uTogethers, string roomCode)
        {
            // The list is stored as received so a test can inspect every row and the room code.
            // The return value is whatever SaveReply holds.
            SavedRows = uTogethers;
            SavedRoomCode = roomCode;
            return SaveReply;
        }

        /// <summary>
        /// Orders are matched on RoomNo only; every other query field is ignored.
        /// </summary>
        public List<TUOrder> SearchUOrder(TUOrder uOrder) => Orders.FindAll(o => o.RoomNo == uOrder.RoomNo);

        /// <summary>
        /// Records the query and the paging object, in that order. It then returns every preset
        /// OrderRows entry, unfiltered, with the caller's PageUtil passed back.
        /// </summary>
        public Page<Hashtable> SearchAllOrderPage(TUOrder uOrder, PageUtil pageUtil)
        {
            Queries.Add(uOrder);
            Queries.Add(pageUtil);
            return new Page<Hashtable> { List = OrderRows, pageUtil = pageUtil };
        }

        public List<TUBreakfastVoucher> SearchBreakfastVoucher(TUBreakfastVoucher query)
        {
            // Returns every preset voucher whatever the query, after recording the query in
            // Queries.
            Queries.Add(query);
            return Vouchers;
        }

        public bool SaveBreakfastVoucher(TUBreakfastVoucher voucher)
        {
            SavedVouchers.Add(voucher);
            return SaveReply;
        }

        /// <summary>
        /// Unlike the plain search, the paged search filters by OrderNo and does not record the
        /// query.
        /// </summary>
        public Page<TUBreakfastVoucher> SearchBreakfastVoucherPage(TUBreakfastVoucher query, PageUtil pageUtil) =>
            new Page<TUBreakfastVoucher> { List = Vouchers.FindAll(v => v.OrderNo == query.OrderNo), pageUtil = pageUtil };
    }
}

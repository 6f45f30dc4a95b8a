using System;
using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel.Hotel;
using Xunit;

// 各测试在同一端口开宿主，也共用宿主的静态数据，按顺序运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MarketingManagement.Tests
{
    /// <summary>按 App.config 的客户端地址在 127.0.0.1:18800 开宿主（basicHttpBinding），EventHost 承担三个契约</summary>
    internal sealed class LocalHost : IDisposable
    {
        // Mono 的 WCF 按配置里的契约名找类型：Type.GetType 找不到时遍历已载入程序集的全部类型，
        // 遇到引用 WPF 的类型即抛 ReflectionTypeLoadException；这里先把契约名指到契约程序集
        static LocalHost()
        {
            AppDomain.CurrentDomain.TypeResolve += (s, e) =>
                e.Name.StartsWith("MELREVIO.Server.Contracts.") ? typeof(MELREVIO.Server.Contracts.Hotel.IHotelService).Assembly : null;
        }

        private readonly ServiceHost host;

        public LocalHost()
        {
            EventHost.Reset();
            host = new ServiceHost(typeof(EventHost), new Uri("http://127.0.0.1:18800/"));
            host.AddServiceEndpoint(typeof(IEventMainHost), new BasicHttpBinding(), "IHEventMainService");
            host.AddServiceEndpoint(typeof(IRoomHost), new BasicHttpBinding(), "IRRoomService");
            host.AddServiceEndpoint(typeof(IReserveHost), new BasicHttpBinding(), "IUReserveService");
            host.Open();
        }

        public void Dispose()
        {
            host.Close();
        }
    }

    [ServiceContract(Name = "IHEventMainService")]
    public interface IEventMainHost
    {
        [OperationContract] IList<THEventMain> SearchTHEventMainpPage(THEventMain THEventMain, ref PageUtil pageUtil);
        [OperationContract] IList<THEventMain> SearchTHEventMainByRoomPricePage(THEventMain THEventMain, ref PageUtil pageUtil);
        [OperationContract] bool SaveTHEventMainByEventPoint(THEventMain THEventMain);
        [OperationContract] bool SaveTHEventMainByRoomPrice(THEventMain THEventMain);
    }

    [ServiceContract(Name = "IRRoomService")]
    public interface IRoomHost
    {
        [OperationContract] List<TRRoom> SearchRRoom(TRRoom rRoom);
    }

    [ServiceContract(Name = "IUReserveService")]
    public interface IReserveHost
    {
        [OperationContract] IList<Hashtable> QueryUReserve(TUReserve uReserve);
    }

    /// <summary>
    /// 本机宿主：活动分页查询（记下查询条件与分页，回预设的活动、把总数写回分页）、活动保存（记下保存的活动），
    /// 房间查询、预订单查询（服务端的 Hashtable 行）
    /// </summary>
    public class EventHost : IEventMainHost, IRoomHost, IReserveHost
    {
        public static List<string> Queries;
        public static List<THEventMain> Asked;
        public static List<THEventMain> Events;
        public static List<THEventMain> Saved;
        public static List<TRRoom> Rooms;
        public static List<TRRoom> RoomQueries;
        public static List<Hashtable> Reserves;
        public static List<TUReserve> ReserveQueries;

        public static void Reset()
        {
            Queries = new List<string>();
            Asked = new List<THEventMain>();
            Events = new List<THEventMain>();
            Saved = new List<THEventMain>();
            Rooms = new List<TRRoom>();
            RoomQueries = new List<TRRoom>();
            Reserves = new List<Hashtable>();
            ReserveQueries = new List<TUReserve>();
        }

        private IList<THEventMain> Page(string op, THEventMain main, ref PageUtil pageUtil)
        {
            Queries.Add(op + ":" + (pageUtil == null ? "null" : pageUtil.PageIndex + "/" + pageUtil.Pagesize));
            Asked.Add(main);
            pageUtil.TotalCount = Events.Count;
            return Events;
        }

        public IList<THEventMain> SearchTHEventMainpPage(THEventMain THEventMain, ref PageUtil pageUtil) => Page("point", THEventMain, ref pageUtil);
        public IList<THEventMain> SearchTHEventMainByRoomPricePage(THEventMain THEventMain, ref PageUtil pageUtil) => Page("price", THEventMain, ref pageUtil);

        public bool SaveTHEventMainByEventPoint(THEventMain THEventMain)
        {
            Saved.Add(THEventMain);
            return true;
        }

        public bool SaveTHEventMainByRoomPrice(THEventMain THEventMain)
        {
            Saved.Add(THEventMain);
            return true;
        }

        public List<TRRoom> SearchRRoom(TRRoom rRoom)
        {
            RoomQueries.Add(rRoom);
            return Rooms;
        }

        public IList<Hashtable> QueryUReserve(TUReserve uReserve)
        {
            ReserveQueries.Add(uReserve);
            return Reserves;
        }
    }
}

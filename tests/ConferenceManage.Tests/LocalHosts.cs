using System;
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel.User;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ConferenceManage.Tests
{
    /// <summary>按 App.config 的客户端地址在 127.0.0.1:18890 开宿主（basicHttpBinding），每个契约一个终结点</summary>
    internal static class LocalHost
    {
        // Mono 的 WCF 按配置里的契约名找类型：Type.GetType 找不到时遍历已载入程序集的全部类型，
        // 遇到 ConferenceManage 里引用 WPF 的类型即抛 ReflectionTypeLoadException；这里先把契约名指到契约程序集
        static LocalHost()
        {
            AppDomain.CurrentDomain.TypeResolve += (s, e) =>
                e.Name.StartsWith("MELREVIO.Server.Contracts.") ? typeof(MELREVIO.Server.Contracts.Room.IRRoomService).Assembly : null;
        }

        public static ServiceHost Open()
        {
            var host = new ServiceHost(typeof(ConferenceHost), new Uri("http://127.0.0.1:18890/"));
            host.AddServiceEndpoint(typeof(IRoomHost), new BasicHttpBinding(), "IRRoomService");
            host.AddServiceEndpoint(typeof(ITimeDuringHost), new BasicHttpBinding(), "IHTimeDuringService");
            host.AddServiceEndpoint(typeof(IReserveRoomHost), new BasicHttpBinding(), "IUReserveRoomService");
            host.Open();
            return host;
        }
    }

    [ServiceContract(Name = "IRRoomService")]
    public interface IRoomHost
    {
        [OperationContract] List<TRRoom> SearchRRoom(TRRoom rRoom);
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

    /// <summary>回预设的会议室、时段与会议预订，记下所查的区间</summary>
    public class ConferenceHost : IRoomHost, ITimeDuringHost, IReserveRoomHost
    {
        public static List<TRRoom> Rooms = new List<TRRoom>();
        public static List<THTimeDuring> Durings = new List<THTimeDuring>();
        public static List<ConDurModel> Bookings = new List<ConDurModel>();
        public static ConDurModel AskedFor;

        public List<TRRoom> SearchRRoom(TRRoom rRoom) => Rooms;
        public List<THTimeDuring> SearchHTimeDuring(THTimeDuring hTimeDuring) => Durings;
        public List<ConDurModel> SelectHysDestine(ConDurModel has)
        {
            AskedFor = has;
            return Bookings;
        }
    }
}

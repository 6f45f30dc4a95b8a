using System;
using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using Common.Event;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using Xunit;

// 各测试在同一端口开宿主，也共用宿主的静态数据与 CustomShowMessage，按顺序运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UserManager.Tests
{
    /// <summary>按 App.config 的客户端地址在 127.0.0.1:18821 开宿主（basicHttpBinding），PriceHost 承担三个契约</summary>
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
        private readonly EventHandler<EventHandlerArgs> oldShowMessage;

        /// <summary>提示消息（CustomShowMessage.ShowMessage 收到的）</summary>
        public readonly List<string> Messages = new List<string>();

        public LocalHost()
        {
            PriceHost.Reset();
            host = new ServiceHost(typeof(PriceHost), new Uri("http://127.0.0.1:18821/"));
            host.AddServiceEndpoint(typeof(IRoomTypeHost), new BasicHttpBinding(), "IRRoomTypeService");
            host.AddServiceEndpoint(typeof(IRoomPriceHost), new BasicHttpBinding(), "IURoomPriceService");
            host.AddServiceEndpoint(typeof(IMemberTypeHost), new BasicHttpBinding(), "IUMemberTypeService");
            host.Open();
            oldShowMessage = CustomShowMessage.ShowMessage;
            CustomShowMessage.ShowMessage = (s, e) => Messages.Add(e.Message);
        }

        public void Dispose()
        {
            CustomShowMessage.ShowMessage = oldShowMessage;
            host.Close();
        }
    }

    [ServiceContract(Name = "IRRoomTypeService")]
    public interface IRoomTypeHost
    {
        [OperationContract] List<TRRoomType> SearchRRoomType(TRRoomType rRoomType);
    }

    [ServiceContract(Name = "IURoomPriceService")]
    public interface IRoomPriceHost
    {
        [OperationContract] string UpdateorAddURoomPrice(List<TURoomPrice> uRoomPrice);
        [OperationContract] IList<Hashtable> QueryURoomPrice(TURoomPrice uRoomPrice);
    }

    [ServiceContract(Name = "IUMemberTypeService")]
    public interface IMemberTypeHost
    {
        [OperationContract] List<TUMemberType> SearchUMemberType(TUMemberType uMemberType);
    }

    /// <summary>房型、已存的会员房价（服务端按列名给的行）、会员类型，保存时记下收到的行并回预设的结果</summary>
    public class PriceHost : IRoomTypeHost, IRoomPriceHost, IMemberTypeHost
    {
        public static List<TRRoomType> RoomTypes;
        public static List<Hashtable> SavedPrices;
        public static List<TUMemberType> MemberTypes;
        public static List<List<TURoomPrice>> Received;
        public static Queue<string> Replies;

        public static void Reset()
        {
            RoomTypes = new List<TRRoomType>();
            SavedPrices = new List<Hashtable>();
            MemberTypes = new List<TUMemberType>();
            Received = new List<List<TURoomPrice>>();
            Replies = new Queue<string>();
        }

        public List<TRRoomType> SearchRRoomType(TRRoomType rRoomType) => RoomTypes;
        public IList<Hashtable> QueryURoomPrice(TURoomPrice uRoomPrice) => SavedPrices;
        public List<TUMemberType> SearchUMemberType(TUMemberType uMemberType) => MemberTypes.FindAll(t => t.TypeCode == uMemberType.TypeCode);

        public string UpdateorAddURoomPrice(List<TURoomPrice> uRoomPrice)
        {
            Received.Add(uRoomPrice);
            return Replies.Dequeue();
        }
    }
}

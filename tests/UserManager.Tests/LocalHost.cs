/*
 * Hosts PriceHost behind the room type, room price and member type contracts on port 18821 for the
 * room price view model tests. PriceHost keeps its data in static fields that tests fill before
 * building the view model. Reset, called from every LocalHost constructor, replaces them with
 * empty collections.
 */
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
    internal sealed class LocalHost : TestShared.LocalHostBase
    {
        public LocalHost() : base(typeof(PriceHost), 18821,
            (typeof(IRoomTypeHost), "IRRoomTypeService"),
            (typeof(IRoomPriceHost), "IURoomPriceService"),
            (typeof(IMemberTypeHost), "IUMemberTypeService"))
        {
            PriceHost.Reset();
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

        /// <summary>
        /// Reset builds new instances instead of clearing the old ones, so lists still held from an
        /// earlier test are left as they were.
        /// </summary>
        public static void Reset()
        {
            RoomTypes = new List<TRRoomType>();
            SavedPrices = new List<Hashtable>();
            MemberTypes = new List<TUMemberType>();
            Received = new List<List<TURoomPrice>>();
            Replies = new Queue<string>();
        }

        /// <summary>
        /// Room types and saved prices are returned whatever the request holds. Member types are
        /// filtered by the requested TypeCode, so an unknown code gives an empty list.
        /// </summary>
        public List<TRRoomType> SearchRRoomType(TRRoomType rRoomType) => RoomTypes;
        public IList<Hashtable> QueryURoomPrice(TURoomPrice uRoomPrice) => SavedPrices;
        public List<TUMemberType> SearchUMemberType(TUMemberType uMemberType) => MemberTypes.FindAll(t => t.TypeCode == uMemberType.TypeCode);

        public string UpdateorAddURoomPrice(List<TURoomPrice> uRoomPrice)
        {
            Received.Add(uRoomPrice);
            // Each save takes the next queued reply. Queue.Dequeue throws
            // InvalidOperationException when the queue is empty, so a test needs one queued reply
            // per save it makes.
            return Replies.Dequeue();
        }
    }
}

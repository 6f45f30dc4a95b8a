/*
 * Stands up a local service host on port 19050 that plays the server for the guest-information
 * tests. LocalHost passes GuestHost and four contract/path pairs to the shared base, then clears
 * GuestHost's static state, so each test opened in a using block starts empty. GuestHost answers
 * from static lists that a test fills beforehand and appends each incoming call to a recording
 * list. Tests assert on those lists once the view-model call returns. Because this state is
 * static, tests must run one at a time, which the assembly attribute enforces.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.User;
using Xunit;

// 各测试在同一端口开宿主，也共用宿主的静态数据与 CustomShowMessage，按顺序运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GuestInformation.Tests
{
    /// <summary>按 App.config 的客户端地址在 127.0.0.1:19050 开宿主，GuestHost 承担客人、业务备注与存时三个契约</summary>
    internal sealed class LocalHost : TestShared.LocalHostBase
    {
        /// <summary>
        /// Each path is the same string as the Name on the contract it serves below.
        /// </summary>
        public LocalHost() : base(typeof(GuestHost), 19050,
            (typeof(IGuestHost), "IUGuestService"),
            (typeof(IRemarkHost), "IHBusinessRemarkService"),
            (typeof(IStorageTimeHost), "IUAccumulateStorageTimeService"),
            (typeof(IGoodsHost), "IUGuestsGoodsManagementService"))
        {
            // Runs after the base constructor, clearing data left by an earlier test before this
            // test seeds its own.
            GuestHost.Reset();
        }
    }

    /// <summary>
    /// Name replaces the interface name in the contract and in the default action of each
    /// operation. Calls the client makes on IUGuestService therefore dispatch to this interface.
    /// </summary>
    [ServiceContract(Name = "IUGuestService")]
    public interface IGuestHost
    {
        [OperationContract] List<TUGuest> SearchUGuest(TUGuest uGuest);
        [OperationContract] bool UpdateUGuest(TUGuest uGuest, string orderNo, bool isEdit);
        [OperationContract] List<TUGuest> SelectTUGuestForCSBinding(Hashtable paramList);
    }

    [ServiceContract(Name = "IHBusinessRemarkService")]
    public interface IRemarkHost
    {
        [OperationContract] List<THBusinessRemark> SearchHBusinessRemark(THBusinessRemark hBusinessRemark);
    }

    [ServiceContract(Name = "IUAccumulateStorageTimeService")]
    public interface IStorageTimeHost
    {
        [OperationContract] long SaveStorageTimeTransfer(TUGuest orgGuest, List<TUAccumulateStorageTime> list1, List<TUStorageTimeTransfer> list2);
    }

    [ServiceContract(Name = "IUGuestsGoodsManagementService")]
    public interface IGoodsHost
    {
        [OperationContract] bool SaveUGuestsGoodsManagement(TUGuestsGoodsManagement UGuestsGoodsManagement);
    }

    /// <summary>
    /// 本机宿主：客人按 Id 查，拉黑原因按业务类型查，存时绑定客人按档案号查；记下收到的查询与保存，存时转赠按 TransferAnswer 答复
    /// </summary>
    public class GuestHost : IGuestHost, IRemarkHost, IStorageTimeHost, IGoodsHost
    {
        /// <summary>
        /// Every goods record received by SaveUGuestsGoodsManagement, in arrival order.
        /// </summary>
        public static List<TUGuestsGoodsManagement> StoredGoods;
        public static List<TUGuest> Guests;
        public static List<THBusinessRemark> Remarks;
        public static List<TUGuest> BoundGuests;
        /// <summary>
        /// Value SaveStorageTimeTransfer returns. Reset sets it to 1, which the gift test treats as
        /// success, and the test sets 0 to make the save fail.
        /// </summary>
        public static long TransferAnswer;
        public static List<string> RemarkTypes;
        public static List<string> BindingArchives;
        /// <summary>
        /// One entry per UpdateUGuest call, holding all three arguments as received.
        /// </summary>
        public static List<(TUGuest guest, string orderNo, bool isEdit)> Updates;
        public static List<(TUGuest from, List<TUAccumulateStorageTime> times, List<TUStorageTimeTransfer> transfers)> Transfers;

        public static void Reset()
        {
            StoredGoods = new List<TUGuestsGoodsManagement>();
            Guests = new List<TUGuest>();
            Remarks = new List<THBusinessRemark>();
            BoundGuests = new List<TUGuest>();
            TransferAnswer = 1;
            RemarkTypes = new List<string>();
            BindingArchives = new List<string>();
            Updates = new List<(TUGuest, string, bool)>();
            Transfers = new List<(TUGuest, List<TUAccumulateStorageTime>, List<TUStorageTimeTransfer>)>();
        }

        /// <summary>
        /// Matches on Id only and ignores every other field of the query, so a row with a stale
        /// name still finds the stored guest. No match gives an empty list.
        /// </summary>
        public List<TUGuest> SearchUGuest(TUGuest uGuest) => Guests.Where(g => g.Id == uGuest.Id).ToList();

        public bool UpdateUGuest(TUGuest uGuest, string orderNo, bool isEdit)
        {
            Updates.Add((uGuest, orderNo, isEdit));
            return true;
        }

        /// <summary>
        /// Records the ArchivesNo entry of the table (null if it is absent or not a string).
        /// Returns every bound guest whatever the number.
        /// </summary>
        public List<TUGuest> SelectTUGuestForCSBinding(Hashtable paramList)
        {
            BindingArchives.Add(paramList["ArchivesNo"] as string);
            return BoundGuests;
        }

        /// <summary>
        /// Records the business type asked for and returns all remarks unfiltered.
        /// </summary>
        public List<THBusinessRemark> SearchHBusinessRemark(THBusinessRemark hBusinessRemark)
        {
            RemarkTypes.Add(hBusinessRemark.BusiType);
            return Remarks;
        }

        /// <summary>
        /// Keeps the lists as they arrived on the host side, so the asserts see what the client
        /// sent.
        /// </summary>
        public long SaveStorageTimeTransfer(TUGuest orgGuest, List<TUAccumulateStorageTime> list1, List<TUStorageTimeTransfer> list2)
        {
            Transfers.Add((orgGuest, list1, list2));
            return TransferAnswer;
        }

        public bool SaveUGuestsGoodsManagement(TUGuestsGoodsManagement UGuestsGoodsManagement)
        {
            StoredGoods.Add(UGuestsGoodsManagement);
            return true;
        }
    }
}

/*
 * Hosts one in-process WCF service, BackstageHost, for the settlement, hotel and police contracts
 * on port 18771, so Backstage view models can be tested without a server. BackstageHost keeps
 * everything in static fields: data the view models load, lists of what was saved or asked, and a
 * queue of replies handed out one per save. Constructing LocalHost resets these fields. Each test
 * must therefore set its data after opening the host and before building the view model.
 */
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Common;
using Xunit;

// 各测试在同一端口开宿主，也共用登录用户与宿主的静态数据，按顺序运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Backstage.Tests
{
    /// <summary>按 App.config 的客户端地址在 127.0.0.1:18771 开宿主（basicHttpBinding），BackstageHost 承担三个契约</summary>
    internal sealed class LocalHost : TestShared.LocalHostBase
    {
        /// <summary>
        /// Three contract and path pairs for one service type; each path is the client endpoint
        /// name the view models call.
        /// </summary>
        public LocalHost() : base(typeof(BackstageHost), 18771,
            (typeof(ISettlementHost), "IHSettlementService"),
            (typeof(IHotelHost), "IHotelService"),
            (typeof(IPoliceHost), "IPoliceService"))
        {
            // Runs after the base constructor, so every opened host starts from empty state,
            // whatever an earlier test left behind.
            BackstageHost.Reset();
        }
    }

    /// <summary>IHSettlementService：只有保存支付方式</summary>
    [ServiceContract(Name = "IHSettlementService")]
    public interface ISettlementHost
    {
        [OperationContract] string UpdateorAddHSettlement(THSettlement hSettlement);
    }

    /// <summary>IHotelService：酒店信息的查询与保存，第三方对接设置页载入时所调的各项查询</summary>
    [ServiceContract(Name = "IHotelService")]
    public interface IHotelHost
    {
        [OperationContract] List<THHotel> SearchHHotel(THHotel hHotel);
        [OperationContract] string UpdateorAddHHotel(THHotel obj);
        /// <summary>
        /// The hotel queries from here to GetApiESignSystem are the ones the third-party settings
        /// page calls on load, and the host answers each with a new empty object.
        /// </summary>
        [OperationContract] GuestSystem GetGuestIsReboot(GuestSystem apt);
        [OperationContract] IpadSystem GetIpadIsReboot(IpadSystem apt);
        [OperationContract] ItvSystem GetItvIsReboot(ItvSystem apt);
        [OperationContract] NaviGationSystem GetNavigationSystem(NaviGationSystem navigationsystem);
        [OperationContract] LockMobileSystemByMeiTuan getApiLockMobileSystemByMeiTuan(LockMobileSystem apts);
        [OperationContract] XiezhuSystem GetApiXiezhuSystem(XiezhuSystem apt);
        [OperationContract] ESignSystem GetApiESignSystem(ESignSystem apt);
        [OperationContract] FinancialSeting GetApiFinancialSeting(FinancialSeting apt);
        [OperationContract] ParkSeting GetApiParkSeting(ParkSeting apt);
        // PmsApi授权的测试（h42b）
        [OperationContract] THAuthorizationThird THAuthorizationThird(string industry);
        [OperationContract] bool ThirdAuthorization(string companyname, string industry, string authorizationcode);
    }

    /// <summary>IPoliceService：公安类型列表为空、本店未配置</summary>
    [ServiceContract(Name = "IPoliceService")]
    public interface IPoliceHost
    {
        [OperationContract] List<string> GetGongAnTypes();
        [OperationContract] string GetHaveconfigName(string hotelcode);
    }

    /// <summary>本机宿主：记下收到的保存，按序回预设的结果</summary>
    public class BackstageHost : ISettlementHost, IHotelHost, IPoliceHost
    {
        public static List<THSettlement> Settlements;
        public static List<THHotel> Hotels, SavedHotels;
        /// <summary>
        /// Answers for both UpdateorAddHSettlement and UpdateorAddHHotel, shared in one queue and
        /// taken in call order. A save made while the queue is empty throws
        /// InvalidOperationException from Dequeue, so the service call fails.
        /// </summary>
        public static Queue<string> Replies;
        public static FinancialSeting Financial;
        public static ParkSeting Park;
        public static string ParkAskedFor;

        /// <summary>
        /// Gives every static field a new value so nothing carries over between tests; tests fill
        /// Hotels, Replies, Stored and the settings objects afterwards.
        /// </summary>
        public static void Reset()
        {
            Settlements = new List<THSettlement>();
            Hotels = new List<THHotel>();
            SavedHotels = new List<THHotel>();
            Replies = new Queue<string>();
            Financial = new FinancialSeting();
            Park = new ParkSeting();
            ParkAskedFor = null;
            Stored = null;
            AuthorizationAsks = new List<string>();
        }

        public string UpdateorAddHSettlement(THSettlement hSettlement)
        {
            Settlements.Add(hSettlement);
            return Replies.Dequeue();
        }

        /// <summary>
        /// Returns the whole Hotels list, whatever filter is passed.
        /// </summary>
        public List<THHotel> SearchHHotel(THHotel hHotel) => Hotels;

        public string UpdateorAddHHotel(THHotel obj)
        {
            SavedHotels.Add(obj);
            return Replies.Dequeue();
        }

        public GuestSystem GetGuestIsReboot(GuestSystem apt) => new GuestSystem();
        public IpadSystem GetIpadIsReboot(IpadSystem apt) => new IpadSystem();
        public ItvSystem GetItvIsReboot(ItvSystem apt) => new ItvSystem();
        public NaviGationSystem GetNavigationSystem(NaviGationSystem navigationsystem) => new NaviGationSystem();
        public LockMobileSystemByMeiTuan getApiLockMobileSystemByMeiTuan(LockMobileSystem apts) => new LockMobileSystemByMeiTuan();
        public XiezhuSystem GetApiXiezhuSystem(XiezhuSystem apt) => new XiezhuSystem();
        public ESignSystem GetApiESignSystem(ESignSystem apt) => new ESignSystem();
        /// <summary>
        /// Returns the shared Financial object, so a test can set its contents before the view
        /// model loads.
        /// </summary>
        public FinancialSeting GetApiFinancialSeting(FinancialSeting apt) => Financial;

        public ParkSeting GetApiParkSeting(ParkSeting apt)
        {
            // Records which hotel code the park settings were requested for, so a test can check
            // that the view model asked for its own hotel.
            ParkAskedFor = apt.HotelCode;
            return Park;
        }

        public List<string> GetGongAnTypes() => new List<string>();
        /// <summary>
        /// Null here means the hotel has no police configuration.
        /// </summary>
        public string GetHaveconfigName(string hotelcode) => null;

        // ---- PmsApi授权的测试（h42b）：本店已存的授权，记下所查的行业与送来的授权 ----
        public static THAuthorizationThird Stored;
        /// <summary>
        /// Collects entries in call order: the industry passed to THAuthorizationThird, and for
        /// ThirdAuthorization the company name, industry and code joined with a bar character.
        /// </summary>
        public static List<string> AuthorizationAsks = new List<string>();

        public THAuthorizationThird THAuthorizationThird(string industry)
        {
            AuthorizationAsks.Add(industry);
            return Stored;
        }

        public bool ThirdAuthorization(string companyname, string industry, string authorizationcode)
        {
            AuthorizationAsks.Add(companyname + "|" + industry + "|" + authorizationcode);
            // Always refuses the authorization, so the tests see the view model's refusal path.
            return false;
        }
    }
}

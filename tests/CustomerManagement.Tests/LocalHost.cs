/*
 * Hosts service contracts locally on port 18855 for the CustomerManagement tests through the
 * shared LocalHostBase. CustomerHost implements each contract with fixed data and static logs of
 * what it was sent and asked for. Each contract interface carries the service name the client
 * expects, and LocalHost pairs each interface with that name. Because the logs and reply switches
 * are static and shared, the LocalHost constructor resets them, and tests rely on running one
 * after another.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using ALMERO.SvcModel.User;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel.Hotel;
using Xunit;

// 各测试在同一端口开宿主，也共用宿主的静态数据与 CustomShowMessage，按顺序运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CustomerManagement.Tests
{
    /// <summary>按 App.config 的客户端地址在 127.0.0.1:18855 开宿主（basicHttpBinding），CustomerHost 承担各契约</summary>
    internal sealed class LocalHost : TestShared.LocalHostBase
    {
        // 共用基类只把 MELREVIO.Server.Contracts.* 指到契约程序集；单位分类的契约在同一程序集的 CY.Contracts 命名空间
        static LocalHost()
        {
            // TypeResolve fires only when a type name fails to load; returning the contracts
            // assembly for CY.Contracts names lets them resolve, and returning null leaves every
            // other name unresolved as before.
            AppDomain.CurrentDomain.TypeResolve += (s, e) =>
                e.Name.StartsWith("CY.Contracts.") ? typeof(MELREVIO.Server.Contracts.Hotel.IHForwardPriceService).Assembly : null;
        }

        /// <summary>
        /// Each pair maps a local contract interface to the service contract name it stands in for;
        /// the names must match the ServiceContract Name on the interface.
        /// </summary>
        public LocalHost() : base(typeof(CustomerHost), 18855,
            (typeof(IRakeBackHost), "IUMedRakeBackService"),
            (typeof(IForwardPriceHost), "IHForwardPriceService"),
            (typeof(ISysConstantHost), "ISysConstantService"),
            (typeof(IStandardHost), "IThStandardService"),
            (typeof(IUserHost), "IUserService"),
            (typeof(IRoomTypeHost), "IRRoomTypeService"),
            (typeof(IMediTypeHost), "IUnitMediTypeService"),
            (typeof(ISerialNoHost), "ISerialNoService"),
            (typeof(IMediHost), "IUnitMediService"),
            (typeof(IUnitAccountHost), "IHUnitAccountService"),
            (typeof(IClassifyHost), "IUSubjectionClassifyService"),
            (typeof(IOrderRelaHost), "IUOrderRelaService"))
        {
            // Runs after the base constructor, so each test starts with success replies and empty
            // logs.
            CustomerHost.Reset();
        }
    }

    /// <summary>
    /// Name is set to the client's contract name, so messages the client addresses to that contract
    /// are dispatched to this interface.
    /// </summary>
    [ServiceContract(Name = "IUMedRakeBackService")]
    public interface IRakeBackHost
    {
        [OperationContract] List<TUMedRakeBack> SearchUMedRakeBack(TUMedRakeBack uMedRakeBack);
        // 中介账务、返佣的测试（h42b）
        [OperationContract] Page<Hashtable> QueryUMedRakeBackPage(Hashtable hasTable, PageUtil pageUtil);
    }

    [ServiceContract(Name = "IHForwardPriceService")]
    public interface IForwardPriceHost
    {
        [OperationContract] bool SaveOrUpdateForwardPriceMediSingle(THForwardPriceMedi mediForwardPrice, int resetflag);
        /// <summary>
        /// The ref parameter lets the host write RecordCount and PageCount back for the client to
        /// use in paging.
        /// </summary>
        [OperationContract] IList<Hashtable> SelectTHForwardPriceByMonthPage(ref THForwardPriceParams paramslist);
    }

    [ServiceContract(Name = "ISysConstantService")]
    public interface ISysConstantHost
    {
        [OperationContract] List<THSysConstant> SearchHSysConstants(THSysConstant hSys);
    }

    [ServiceContract(Name = "IThStandardService")]
    public interface IStandardHost
    {
        [OperationContract] List<THStandard> SearchHStandard(THStandard hStandard);
    }

    [ServiceContract(Name = "IUserService")]
    public interface IUserHost
    {
        [OperationContract] List<THUser> SearchHUser(THUser hUser);
    }

    [ServiceContract(Name = "IRRoomTypeService")]
    public interface IRoomTypeHost
    {
        [OperationContract] List<TRRoomType> SearchRRoomType(TRRoomType rRoomType);
    }

    [ServiceContract(Name = "IUnitMediTypeService")]
    public interface IMediTypeHost
    {
        [OperationContract] List<TUUnitMediType> SearchUUnitMediType(TUUnitMediType uUnitMediType);
    }

    [ServiceContract(Name = "ISerialNoService")]
    public interface ISerialNoHost
    {
        [OperationContract] string GetSerialNo(string code);
    }

    [ServiceContract(Name = "IUnitMediService")]
    public interface IMediHost
    {
        [OperationContract] List<TUMedi> SearchUMedi(TUMedi uMedi);
        [OperationContract] string UpdateorAddUMedi(TUMedi medi, List<TUMedRakeBack> mediPriceList);
        // 中介账务、返佣的测试（h42b）
        [OperationContract] Page<Hashtable> QuerUMediAccountPage(TUMedi uMedi, PageUtil pageUtil);
    }

    [ServiceContract(Name = "IHUnitAccountService")]
    public interface IUnitAccountHost
    {
        [OperationContract] Page<THUnitAccount> SearchMediAccountByMediNamePage(THUnitAccount hUnitAccount, PageUtil pageUtil);
        // 中介账务、返佣的测试（h42b）
        [OperationContract] Page<Hashtable> SelectUnitAccountPage(THUnitAccount hUnitAccount, PageUtil pageUtil);
        /// <summary>
        /// The nullable BusinessSource argument is part of the operation shape; the host ignores
        /// it.
        /// </summary>
        [OperationContract] Page<Hashtable> SearchHAccountPage(Hashtable hasTable, PageUtil pageUtil, short? BusinessSource);
        [OperationContract] Hashtable GetHUnitAccountAggregated(Hashtable hashtable);
        [OperationContract] string UpdateorAddHUnitAccount(THUnitAccount hUnitAccount);
        // 选择挂账账务的测试
        [OperationContract] List<UnitResultPara> SelectUnitUnSettleAccountList(UnitInPara hashtable);
    }

    [ServiceContract(Name = "IUOrderRelaService")]
    public interface IOrderRelaHost
    {
        [OperationContract] List<TUOrderRela> SearchUOrderRela(TUOrderRela uOrderRela);
    }

    [ServiceContract(Name = "IUSubjectionClassifyService")]
    public interface IClassifyHost
    {
        [OperationContract] List<YUSubjectionClassify> SearchYUSubjectionClassify(YUSubjectionClassify classify, bool forShow);
    }

    /// <summary>
    /// 本机宿主：中介 M01 的 R01 房型协议房价 288；房型 R01（中介价 200、钟点价 30）与 R02；入住标准 S1；中介类别 MT1；
    /// 单位分类 DW1；记下收到的保存与查询，按 SaveReply、MediReply 回答
    /// </summary>
    public class CustomerHost : IRakeBackHost, IForwardPriceHost, ISysConstantHost, IStandardHost, IUserHost, IRoomTypeHost,
        IMediTypeHost, ISerialNoHost, IMediHost, IUnitAccountHost, IClassifyHost, IOrderRelaHost
    {
        /// <summary>
        /// Null until SaveOrUpdateForwardPriceMediSingle is called; then it holds the last row and
        /// reset flag.
        /// </summary>
        public static (THForwardPriceMedi row, int flag)? Saved;
        /// <summary>
        /// SaveReply is returned from the forward-price save, and MediReply is the text returned
        /// for an agency save; Reset sets them to true and the success constant.
        /// </summary>
        public static bool SaveReply;
        public static string MediReply;
        /// <summary>
        /// Filled without a lock, unlike AccountQueries and PriceQueries, which are locked because
        /// their callers run in the background.
        /// </summary>
        public static List<(TUMedi medi, List<TUMedRakeBack> prices)> SavedMedi;
        public static List<(THUnitAccount query, PageUtil page)> AccountQueries;
        public static List<THForwardPriceParams> PriceQueries;

        /// <summary>
        /// Recreates every log, including Queries, so counts such as Single() see only the current
        /// test's calls.
        /// </summary>
        public static void Reset()
        {
            Saved = null;
            SaveReply = true;
            MediReply = Common.Constants.SUCCESS;
            SavedMedi = new List<(TUMedi, List<TUMedRakeBack>)>();
            AccountQueries = new List<(THUnitAccount, PageUtil)>();
            PriceQueries = new List<THForwardPriceParams>();
            Queries = new List<object>();
        }

        /// <summary>
        /// Only M01 with R01 has an agreed price (288); any other pair gets an empty list, leaving
        /// no price to take as the old price.
        /// </summary>
        public List<TUMedRakeBack> SearchUMedRakeBack(TUMedRakeBack q) =>
            q.MediCode == "M01" && q.RoomTypeCode == "R01" ? new List<TUMedRakeBack> { new TUMedRakeBack { RoomPrice = 288m } } : new List<TUMedRakeBack>();

        public bool SaveOrUpdateForwardPriceMediSingle(THForwardPriceMedi row, int resetflag)
        {
            Saved = (row, resetflag);
            return SaveReply;
        }

        /// <summary>
        /// Records the parameters, then writes 41 records and 3 pages back; the price column is
        /// keyed by the first date as yyyy-MM-dd.
        /// </summary>
        public IList<Hashtable> SelectTHForwardPriceByMonthPage(ref THForwardPriceParams paramslist)
        {
            lock (PriceQueries) PriceQueries.Add(paramslist);
            paramslist.RecordCount = 41;
            paramslist.PageCount = 3;
            // The single row carries the unit name, the room type title and one dated price.
            return new List<Hashtable> { new Hashtable { { "name", "协议单位甲" }, { "room_type_title", "标间" }, { paramslist.Begindate.ToString("yyyy-MM-dd"), "199" } } };
        }

        public List<THSysConstant> SearchHSysConstants(THSysConstant hSys) => new List<THSysConstant>();

        /// <summary>
        /// A null StandardCode returns every standard; otherwise only S1 matches.
        /// </summary>
        public List<THStandard> SearchHStandard(THStandard q) =>
            new List<THStandard> { new THStandard { Id = 1, StandardCode = "S1", StandardName = "标准入住" } }.Where(s => q.StandardCode == null || s.StandardCode == q.StandardCode).ToList();

        public List<THUser> SearchHUser(THUser hUser) => new List<THUser> { new THUser { UserId = "U1", Name = "销售甲" } };

        public List<TRRoomType> SearchRRoomType(TRRoomType q) => new List<TRRoomType>
        {
            new TRRoomType { RoomTypeCode = "R01", RoomTypeTitle = "标间", MediationPrice = 200m, HoursPrice = 30m },
            new TRRoomType { RoomTypeCode = "R02", RoomTypeTitle = "大床", MediationPrice = 260m, HoursPrice = 40m }
        };

        public List<TUUnitMediType> SearchUUnitMediType(TUUnitMediType q) =>
            new List<TUUnitMediType> { new TUUnitMediType { Code = "MT1", Name = "旅行社", Type = "MEDI" } };

        /// <summary>
        /// Every serial request returns ZJ0001 whatever the code.
        /// </summary>
        public string GetSerialNo(string code) => "ZJ0001";

        public List<TUMedi> SearchUMedi(TUMedi q) => new List<TUMedi> { new TUMedi { MediCode = "M01", MediName = "携程" } };

        /// <summary>
        /// Returns MediReply as is, so setting it to other text makes the client treat the save as
        /// refused.
        /// </summary>
        public string UpdateorAddUMedi(TUMedi medi, List<TUMedRakeBack> mediPriceList)
        {
            SavedMedi.Add((medi, mediPriceList));
            return MediReply;
        }

        /// <summary>
        /// Logs the query and page under the lock and echoes the page back, so a page-change test
        /// can read the index it asked for.
        /// </summary>
        public Page<THUnitAccount> SearchMediAccountByMediNamePage(THUnitAccount q, PageUtil page)
        {
            lock (AccountQueries) AccountQueries.Add((q, page));
            return new Page<THUnitAccount> { List = new List<THUnitAccount> { new THUnitAccount { Money = 500m, BusinessDetail = "预收款-微信" } }, pageUtil = page };
        }

        public List<YUSubjectionClassify> SearchYUSubjectionClassify(YUSubjectionClassify classify, bool forShow) =>
            new List<YUSubjectionClassify> { new YUSubjectionClassify { TypeCode = "DW1", TypeName = "政府" } };

        // ---- 中介账务、返佣的测试（h42b）：记下各查询的条件与送来的账目，答一行 ----
        public static List<object> Queries = new List<object>();

        /// <summary>
        /// Logs the query under the Queries lock and returns a one-row page that echoes the
        /// requested page.
        /// </summary>
        private static Page<T> One<T>(object query, PageUtil page, T row)
        {
            lock (Queries) Queries.Add(query);
            return new Page<T> { List = new List<T> { row }, pageUtil = page };
        }

        public Page<Hashtable> QuerUMediAccountPage(TUMedi q, PageUtil page) =>
            One(q, page, new Hashtable { { "medi_code", "M01" }, { "medi_name", "携程" }, { "zjgz", 300m } });

        /// <summary>
        /// Echoes the asked agency and answers creater U1, which the client maps to a name through
        /// SearchHUser.
        /// </summary>
        public Page<Hashtable> SelectUnitAccountPage(THUnitAccount q, PageUtil page) =>
            One(q, page, new Hashtable { { "custom_acc", q.CustomAcc }, { "money", 300m }, { "creater", "U1" } });

        public Page<Hashtable> SearchHAccountPage(Hashtable q, PageUtil page, short? BusinessSource) =>
            One(q, page, new Hashtable { { "custom_acc", "M01" }, { "money", 120m } });

        /// <summary>
        /// Not logged, so the account query test's last logged query is the page query.
        /// </summary>
        public Hashtable GetHUnitAccountAggregated(Hashtable q) => new Hashtable { { "SumSettle", 80m }, { "SumNotSettle", 120m } };

        public Page<Hashtable> QueryUMedRakeBackPage(Hashtable q, PageUtil page) =>
            One(q, page, new Hashtable { { "id", 7L }, { "custom_acc", "M01" }, { "money", 25m }, { "is_settle", (short)0 } });

        /// <summary>
        /// Logged into Queries, so after an audit the last entry is the account that was sent.
        /// </summary>
        public string UpdateorAddHUnitAccount(THUnitAccount account)
        {
            lock (Queries) Queries.Add(account);
            return Common.Constants.SUCCESS;
        }

        // ---- 选择挂账账务的测试：中介 M01 一笔挂账，其关联订单没有订单关系记录 ----
        public List<UnitResultPara> SelectUnitUnSettleAccountList(UnitInPara q) =>
            new List<UnitResultPara> { new UnitResultPara { Id = 9, Money = 150m, RelatedOrderNo = "O404" } };

        /// <summary>
        /// Always empty, so every order number (including O404) has no relation record.
        /// </summary>
        public List<TUOrderRela> SearchUOrderRela(TUOrderRela q) => new List<TUOrderRela>();
    }
}

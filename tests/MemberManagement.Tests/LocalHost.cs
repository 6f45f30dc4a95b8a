/*
 * Runs an in-process WCF service for the member-management tests and lets each test script its
 * answers. LocalHost passes MemberHost and the contract list to the shared base. It then clears
 * MemberHost's static data and sets the current stock user. A test fills MemberHost's public
 * static fields before driving a view model. MemberHost answers from those fields and passes the
 * arguments it receives through Keep into Received, which the test reads back with Got<T>. All of
 * this state is static and shared, so every test builds a new LocalHost to start from empty data,
 * and the tests must not overlap.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using ALMERO.SvcModel.Hotel;
using ALMERO.SvcModel.Member;
using ALMERO.SvcModel.User;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Member;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel.User;
using MELREVIO.Shared;
using MELREVIO.Shared.UserCommon;
using Xunit;
using CyPage = ALMERO.SvcModel.PageSplit;
using SvPage = MELREVIO.Server.Models.Utils;

// 各测试在同一端口开宿主，共用宿主的静态数据与当前用户，按顺序运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MemberManagement.Tests
{
    /// <summary>按 App.config 的客户端地址在 127.0.0.1:19070 开宿主（basicHttpBinding），MemberHost 承担各契约；当前用户为 H001 酒店 S01 营业点的 u01</summary>
    internal sealed class LocalHost : TestShared.LocalHostBase
    {
        /// <summary>
        /// Each tuple pairs a contract interface that MemberHost implements with the same string
        /// its ServiceContract attribute gives as Name, so the two must be changed together.
        /// </summary>
        public LocalHost() : base(typeof(MemberHost), 19070,
            (typeof(IMemberTypeHost), "IMemberTypeService"), (typeof(IUMemberTypeHost), "IUMemberTypeService"),
            (typeof(ISerialNoHost), "ISerialNoService"), (typeof(IGuestHost), "IGuestService"),
            (typeof(IMemberHost), "IMemberService"), (typeof(IUMemberHost), "IUMemberService"),
            (typeof(IHUnitAccountHost), "IHUnitAccountService"), (typeof(IMPointLogHost), "IMPointLogService"),
            (typeof(IMPointExchangeLogHost), "IMPointExchangeLogService"), (typeof(IHAccountsHost), "IHAccounts"),
            (typeof(IBusinessSiteHost), "IDBusinessSiteService"), (typeof(IMemberConsumeHost), "IMemberConsumeService"),
            (typeof(IClassifyHost), "IUSubjectionClassifyService"), (typeof(IHotelHost), "IHotelService"),
            (typeof(IUnitAccountHost), "IUnitAccountService"), (typeof(IDeptHost), "IUDeptService"),
            (typeof(IUserHost), "IYUUserService"), (typeof(ISerialCodeHost), "IDSerialCodeService"),
            (typeof(IRoleHost), "IRoleService"), (typeof(IProUnitHost), "IUProUnitService"),
            (typeof(IUnitMediHost), "IUnitMediService"), (typeof(IHUserHost), "IUserService"))
        {
            // Reset runs before the test adds any data, so each test starts with empty lists, null
            // replies and a serial counter of 0.
            MemberHost.Reset();
            StockUsers.SetStockUser(new StockUsersInfo { HotelCode = "H001", HotelName = "西湖宾馆", SiteCode = "S01", UserId = "u01", Name = "王", BusinessSource = 1 });
        }

        /// <summary>
        /// 042/044/045 的提示框是 010 NotificationShow 的 WPF MessageBox：Mono 下没有 PresentationFramework，弹框即抛 FileNotFoundException。
        /// 各作业的服务调用都在弹框之前，测试只看宿主收到的与视图模型的状态
        /// </summary>
        public static void BoxAside(Action job)
        {
            // The filter swallows only a FileNotFoundException whose message names
            // PresentationFramework; any other exception still fails the test. When it is
            // swallowed, the rest of job after the box is skipped, so assertions can only rely on
            // what happened before the box.
            try { job(); }
            catch (FileNotFoundException e) when (e.Message.Contains("PresentationFramework")) { }
        }
    }

    /// <summary>
    /// No Namespace is set, so WCF builds each SOAP action from the default namespace, this Name
    /// and the method name; both must match the client's contract for a call to be dispatched.
    /// </summary>
    [ServiceContract(Name = "IMemberTypeService")]
    public interface IMemberTypeHost { [OperationContract] List<MemberTypeModel> SearchMemberTypeForList(MemberTypeModel model); }

    [ServiceContract(Name = "IUMemberTypeService")]
    public interface IUMemberTypeHost
    {
        [OperationContract] string UpdateorAddUMemberType(TUMemberType uMemberType);
        [OperationContract] List<TUMemberType> SearchUMemberType(TUMemberType uMemberType);
    }

    [ServiceContract(Name = "ISerialNoService")]
    public interface ISerialNoHost { [OperationContract] string GetSerialNo(string code); }

    [ServiceContract(Name = "IGuestService")]
    public interface IGuestHost { [OperationContract] long SaveMemberGuest(MemberModel uMember, GuestModel uGuest, string hotelCode); }

    [ServiceContract(Name = "IMemberService")]
    public interface IMemberHost
    {
        [OperationContract] List<MemberModel> SearchMemberForList(MemberModel memberModel);
        [OperationContract] bool UpdateMember(MemberModel uMember);
        [OperationContract] RechargeRoleModel GetRechargeRoleModel(RechargeRoleModel rechargeRoleModel);
    }

    [ServiceContract(Name = "IUMemberService")]
    public interface IUMemberHost
    {
        /// <summary>
        /// MemberHost keeps only the member and the three amounts from this call; the other
        /// arguments are accepted and ignored.
        /// </summary>
        [OperationContract] AliWeChatQueryModel SaveRecharge(TUMember member, decimal rechargeMoney, decimal giftMoney, int rechargetype, string authCode, string remark, short businessSource, string hotelcode, string userid, string sitecode);
        [OperationContract] MemberPayForAliWeChat SaveAccountForAliWeChat(THUnitAccount unitAccount, TUMember member, decimal giftMoney, short businessSource);
        [OperationContract] bool UpdateUMemberWithPromotionManual(TUMember uMember, TMPromotionLog tlog, TMPointLog plog, THUnitAccount account);
    }

    [ServiceContract(Name = "IHUnitAccountService")]
    public interface IHUnitAccountHost { [OperationContract] long SaveHUnitAccount(THUnitAccount hUnitAccount); }

    [ServiceContract(Name = "IMPointLogService")]
    public interface IMPointLogHost { [OperationContract] bool SaveMPointLog(TMPointLog mPointLog); }

    [ServiceContract(Name = "IMPointExchangeLogService")]
    public interface IMPointExchangeLogHost { [OperationContract] bool SaveMPointExchangeLog(TMPointExchangeLog mPointExchangeLog); }

    [ServiceContract(Name = "IHAccounts")]
    public interface IHAccountsHost { [OperationContract] AliWeChatQueryModel AliWeChatPayQuery(string out_trade_no, int payType, string hotelcode); }

    [ServiceContract(Name = "IDBusinessSiteService")]
    public interface IBusinessSiteHost { [OperationContract] List<BusinessSourceModel> SearchHotelAndSiteForList(BusinessSourceModel businessSite); }

    /// <summary>
    /// Card consumes use the server model's Page (aliased SvPage), while unit sums and protocol
    /// units use the SvcModel Page (aliased CyPage).
    /// </summary>
    [ServiceContract(Name = "IMemberConsumeService")]
    public interface IMemberConsumeHost { [OperationContract] SvPage.Page<TMemberCardConsume> QueryTuMembeCardConsume(TUMember tuMember, SvPage.PageUtil pageUtil); }

    [ServiceContract(Name = "IUSubjectionClassifyService")]
    public interface IClassifyHost { [OperationContract] List<YUSubjectionClassify> SearchYUSubjectionClassify(YUSubjectionClassify classify, bool forShow); }

    [ServiceContract(Name = "IHotelService")]
    public interface IHotelHost
    {
        [OperationContract] bool GetLinkSystemControl(string code);
        [OperationContract] bool IsLinkHotelVesion();
    }

    [ServiceContract(Name = "IUnitAccountService")]
    public interface IUnitAccountHost { [OperationContract] CyPage.Page<UnitSumAccModel> SelectSumUnitAttcount(HUnitAccount hUnitAccount, CyPage.PageUtil page); }

    [ServiceContract(Name = "IUDeptService")]
    public interface IDeptHost
    {
        [OperationContract] List<DeptModel> SearchDeptForList(DeptModel dept);
        [OperationContract] string AddDept(DeptModel dept);
    }

    [ServiceContract(Name = "IYUUserService")]
    public interface IUserHost { [OperationContract] List<UsersModel> SearchUserForList(UsersModel user); }

    [ServiceContract(Name = "IDSerialCodeService")]
    public interface ISerialCodeHost { [OperationContract] string GetCommonSerialCode(string serialCode); }

    [ServiceContract(Name = "IRoleService")]
    public interface IRoleHost { [OperationContract] List<THRole> SearchHRole(THRole hRole); }

    [ServiceContract(Name = "IUProUnitService")]
    public interface IProUnitHost { [OperationContract] CyPage.Page<SelectProtocolUnitModel> SearchBaseProtocolUnit(SelectProtocolUnitModel pro, CyPage.PageUtil page); }

    [ServiceContract(Name = "IUnitMediService")]
    public interface IUnitMediHost { [OperationContract] string UpdateorAddUProtocolUnit(TUProtocolUnit protocolUnit, List<TUProtocolPrice> protocolPriceList); }

    [ServiceContract(Name = "IUserService")]
    public interface IHUserHost { [OperationContract] List<THUser> SearchHUser(THUser hUser); }

    /// <summary>
    /// 本机宿主：按测试给的数据作答，记下收到的查询与保存
    /// </summary>
    public class MemberHost : IMemberTypeHost, IUMemberTypeHost, ISerialNoHost, IGuestHost, IMemberHost, IUMemberHost, IHUnitAccountHost,
        IMPointLogHost, IMPointExchangeLogHost, IHAccountsHost, IBusinessSiteHost, IMemberConsumeHost, IClassifyHost, IHotelHost,
        IUnitAccountHost, IDeptHost, IUserHost, ISerialCodeHost, IRoleHost, IProUnitHost, IUnitMediHost, IHUserHost
    {
        /// <summary>
        /// Public static inputs that a test sets before acting; Reset brings each one back to an
        /// empty list or null.
        /// </summary>
        public static List<MemberTypeModel> MemberTypes;
        /// <summary>
        /// Card numbers for which SaveMemberGuest answers -2 instead of a new id.
        /// </summary>
        public static List<string> DuplicateCards;
        /// <summary>
        /// Returned unchanged by AliWeChatPayQuery, so every poll in a test gets the same object;
        /// it is null unless the test sets it.
        /// </summary>
        public static AliWeChatQueryModel PayQueryReply;
        /// <summary>
        /// Copied into the GetRechargeRoleModel reply as its GiftMoney.
        /// </summary>
        public static decimal? GiftMoney;
        /// <summary>
        /// Returned as is by SaveAccountForAliWeChat; it is null unless the test sets it.
        /// </summary>
        public static MemberPayForAliWeChat CreditReply;
        public static List<TMemberCardConsume> CardConsumes;
        /// <summary>
        /// Switch values by code for GetLinkSystemControl; a code that is missing reads as off.
        /// </summary>
        public static Dictionary<string, bool> Controls;
        public static List<UnitSumAccModel> UnitSums;
        public static List<DeptModel> Depts;
        public static List<UsersModel> Users;
        /// <summary>
        /// Every argument recorded by Keep, across all operations, in arrival order. WCF runs
        /// service calls on its own threads, so all access takes a lock on this list.
        /// </summary>
        public static List<object> Received;
        /// <summary>
        /// Counter behind GetSerialNo, shared by every code and zeroed by Reset.
        /// </summary>
        private static int serial;

        /// <summary>
        /// New instances are assigned rather than cleared, so a list a test captured earlier keeps
        /// its old contents.
        /// </summary>
        public static void Reset()
        {
            MemberTypes = new List<MemberTypeModel>();
            DuplicateCards = new List<string>();
            PayQueryReply = null;
            GiftMoney = null;
            CreditReply = null;
            CardConsumes = new List<TMemberCardConsume>();
            Controls = new Dictionary<string, bool>();
            UnitSums = new List<UnitSumAccModel>();
            Depts = new List<DeptModel>();
            Users = new List<UsersModel>();
            Received = new List<object>();
            serial = 0;
        }

        /// <summary>收到的各个 T，按到达次序</summary>
        public static List<T> Got<T>() { lock (Received) return Received.OfType<T>().ToList(); }

        /// <summary>
        /// Stores null arguments as well, but Got&lt;T&gt; never returns them because OfType drops
        /// nulls.
        /// </summary>
        private static T Keep<T>(T item) { lock (Received) Received.Add(item); return item; }

        /// <summary>
        /// A null TypeName or TypeCode in the query matches every type. For example, TypeCode "01"
        /// with a null name returns only the types whose code is "01".
        /// </summary>
        public List<MemberTypeModel> SearchMemberTypeForList(MemberTypeModel model) =>
            MemberTypes.Where(t => (model.TypeName == null || t.TypeName == model.TypeName) && (model.TypeCode == null || t.TypeCode == model.TypeCode)).ToList();

        public string UpdateorAddUMemberType(TUMemberType uMemberType) { Keep(uMemberType); return "成功"; }

        /// <summary>
        /// Ignores the query and projects every MemberType into a TUMemberType, copying its code,
        /// name and SystemDefault.
        /// </summary>
        public List<TUMemberType> SearchUMemberType(TUMemberType uMemberType) =>
            MemberTypes.Select(t => new TUMemberType { TypeCode = t.TypeCode, TypeName = t.TypeName, SystemDefault = t.SystemDefault }).ToList();

        /// <summary>
        /// The counter is shared by all codes: "M" then "K" gives "M1" then "K2".
        /// </summary>
        public string GetSerialNo(string code) => code + (++serial);

        /// <summary>
        /// Records the member and then the guest. Unless the card is listed as a duplicate, the
        /// reply is 100 plus the MemberModel arguments received so far, including this one and any
        /// recorded by UpdateMember: the first save gives 101, the second 102.
        /// </summary>
        public long SaveMemberGuest(MemberModel uMember, GuestModel uGuest, string hotelCode)
        {
            Keep(uMember); Keep(uGuest);
            return DuplicateCards.Contains(uMember.CardNo) ? -2 : 100 + Got<MemberModel>().Count;
        }

        /// <summary>
        /// Echoes the requested id and records nothing: Id 5 gives AccNo "ACC5" and ArchivesNo
        /// "ARC5".
        /// </summary>
        public List<MemberModel> SearchMemberForList(MemberModel memberModel) =>
            new List<MemberModel> { new MemberModel { Id = memberModel.Id, AccNo = "ACC" + memberModel.Id, ArchivesNo = "ARC" + memberModel.Id } };

        public bool UpdateMember(MemberModel uMember) { Keep(uMember); return true; }

        /// <summary>
        /// Records the query; the reply carries only GiftMoney, taken from the static field.
        /// </summary>
        public RechargeRoleModel GetRechargeRoleModel(RechargeRoleModel rechargeRoleModel) { Keep(rechargeRoleModel); return new RechargeRoleModel { GiftMoney = GiftMoney }; }

        /// <summary>
        /// Records the member and then a tuple of the recharge amount, gift amount and recharge
        /// type. The reply is the same fixed RelationId and ClassNo for any member.
        /// </summary>
        public AliWeChatQueryModel SaveRecharge(TUMember member, decimal rechargeMoney, decimal giftMoney, int rechargetype, string authCode, string remark, short businessSource, string hotelcode, string userid, string sitecode)
        {
            Keep(member); Keep(Tuple.Create(rechargeMoney, giftMoney, rechargetype));
            return new AliWeChatQueryModel { RelationId = "1,2", ClassNo = "B01" };
        }

        /// <summary>
        /// Records three items in this order: account, member, then a tuple of the gift amount and
        /// business source.
        /// </summary>
        public MemberPayForAliWeChat SaveAccountForAliWeChat(THUnitAccount unitAccount, TUMember member, decimal giftMoney, short businessSource)
        {
            Keep(unitAccount); Keep(member); Keep(Tuple.Create(giftMoney, businessSource));
            return CreditReply;
        }

        /// <summary>
        /// Records the account and always answers 1.
        /// </summary>
        public long SaveHUnitAccount(THUnitAccount hUnitAccount) { Keep(hUnitAccount); return 1; }

        public bool SaveMPointLog(TMPointLog mPointLog) { Keep(mPointLog); return true; }

        public bool SaveMPointExchangeLog(TMPointExchangeLog mPointExchangeLog) { Keep(mPointExchangeLog); return true; }

        /// <summary>
        /// Records the trade number, pay type and hotel code as one tuple.
        /// </summary>
        public AliWeChatQueryModel AliWeChatPayQuery(string out_trade_no, int payType, string hotelcode)
        {
            Keep(Tuple.Create(out_trade_no, payType, hotelcode));
            return PayQueryReply;
        }

        /// <summary>
        /// Ignores the query and always lists the same two sites; S01 matches the current user's
        /// site.
        /// </summary>
        public List<BusinessSourceModel> SearchHotelAndSiteForList(BusinessSourceModel businessSite) =>
            new List<BusinessSourceModel> { new BusinessSourceModel { Code = "S00", Name = "总台" }, new BusinessSourceModel { Code = "S01", Name = "前台" } };

        /// <summary>
        /// Wraps the CardConsumes list itself and echoes pageUtil back, so every item comes back
        /// whatever page is asked for.
        /// </summary>
        public SvPage.Page<TMemberCardConsume> QueryTuMembeCardConsume(TUMember tuMember, SvPage.PageUtil pageUtil)
        {
            Keep(tuMember);
            return new SvPage.Page<TMemberCardConsume> { List = CardConsumes, pageUtil = pageUtil };
        }

        /// <summary>
        /// Ignores its arguments and returns one fixed classify.
        /// </summary>
        public List<YUSubjectionClassify> SearchYUSubjectionClassify(YUSubjectionClassify classify, bool forShow) =>
            new List<YUSubjectionClassify> { new YUSubjectionClassify { TypeCode = "C1", TypeName = "协议公司" } };

        /// <summary>
        /// Returns true only when the code is present and mapped to true.
        /// </summary>
        public bool GetLinkSystemControl(string code) => Controls.TryGetValue(code, out bool on) && on;

        public bool IsLinkHotelVesion() => false;

        /// <summary>
        /// Same pattern as card consumes: records the query and returns all of UnitSums with the
        /// caller's page settings.
        /// </summary>
        public CyPage.Page<UnitSumAccModel> SelectSumUnitAttcount(HUnitAccount hUnitAccount, CyPage.PageUtil page)
        {
            Keep(hUnitAccount);
            return new CyPage.Page<UnitSumAccModel> { List = UnitSums, pageUtil = page };
        }

        /// <summary>
        /// Records the query and returns Depts unfiltered.
        /// </summary>
        public List<DeptModel> SearchDeptForList(DeptModel dept) { Keep(dept); return Depts; }

        public string AddDept(DeptModel dept) { Keep(dept); return "成功"; }

        public List<UsersModel> SearchUserForList(UsersModel user) { Keep(user); return Users; }

        /// <summary>
        /// No counter is used: "X" always gives "X0001".
        /// </summary>
        public string GetCommonSerialCode(string serialCode) => serialCode + "0001";

        /// <summary>
        /// Records the query and returns one fixed role.
        /// </summary>
        public List<THRole> SearchHRole(THRole hRole) { Keep(hRole); return new List<THRole> { new THRole { RoleCode = "R1", RoleName = "前台" } }; }

        /// <summary>
        /// Always returns an empty page and records nothing.
        /// </summary>
        public CyPage.Page<SelectProtocolUnitModel> SearchBaseProtocolUnit(SelectProtocolUnitModel pro, CyPage.PageUtil page) =>
            new CyPage.Page<SelectProtocolUnitModel> { List = new List<SelectProtocolUnitModel>(), pageUtil = page };

        /// <summary>
        /// Records only the unit; the price list is ignored.
        /// </summary>
        public string UpdateorAddUProtocolUnit(TUProtocolUnit protocolUnit, List<TUProtocolPrice> protocolPriceList) { Keep(protocolUnit); return "成功"; }

        /// <summary>
        /// Always returns an empty list and records nothing.
        /// </summary>
        public List<THUser> SearchHUser(THUser hUser) => new List<THUser>();

        public bool UpdateUMemberWithPromotionManual(TUMember uMember, TMPromotionLog tlog, TMPointLog plog, THUnitAccount account)
        {
            // Records the four arguments in parameter order; a null argument is stored but never
            // appears in Got<T>.
            Keep(uMember); Keep(tlog); Keep(plog); Keep(account);
            return true;
        }
    }
}

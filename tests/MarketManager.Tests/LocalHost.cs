/*
 * Runs a local service host on port 18810 for the member point-rule tests, with RuleHost serving
 * the activities, hotel and member-type contracts. LocalHost hands the three contract/path pairs
 * to the shared base, then resets RuleHost's static lists. Tests seed rules, hotels, member types,
 * config values and queued save replies. They then read back the rule queries and saves RuleHost
 * recorded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Common.Event;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Market;
using MELREVIO.Server.Models.Member;
using MELREVIO.Server.Models.User;
using Xunit;

// 各测试在同一端口开宿主，也共用宿主的静态数据、登录用户与 CustomShowMessage，按顺序运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MarketManager.Tests
{
    /// <summary>按 App.config 的客户端地址在 127.0.0.1:18810 开宿主（basicHttpBinding），RuleHost 承担三个契约</summary>
    internal sealed class LocalHost : TestShared.LocalHostBase
    {
        /// <summary>
        /// Each path is the same string as the Name on the contract it serves.
        /// </summary>
        public LocalHost() : base(typeof(RuleHost), 18810,
            (typeof(IActivitiesHost), "ITMActivitiesService"),
            (typeof(IHotelHost), "IHotelService"),
            (typeof(IMemberTypeHost), "IUMemberTypeService"))
        {
            RuleHost.Reset();
        }
    }

    [ServiceContract(Name = "ITMActivitiesService")]
    public interface IActivitiesHost
    {
        [OperationContract] IList<Hashtable> QueryTMPointAccrule(TMActivities mTMActivities);
        [OperationContract] string SavePointActivivies(TMAccrule mTMAccrule, TMActivities mTMActivities);
    }

    [ServiceContract(Name = "IHotelService")]
    public interface IHotelHost
    {
        [OperationContract] List<THHotel> SearchHHotel_qly(THHotel hHotel);
        [OperationContract] string GetCustomizedConfig(string CustomNode);
    }

    [ServiceContract(Name = "IUMemberTypeService")]
    public interface IMemberTypeHost
    {
        [OperationContract] List<TUMemberType> SearchUMemberType(TUMemberType uMemberType);
    }

    /// <summary>
    /// 本机宿主：积分规则行（服务端的 Hashtable 行）、酒店、会员类型（按 Id 查）；
    /// 记下收到的查询与保存，保存按序回预设的结果
    /// </summary>
    public class RuleHost : IActivitiesHost, IHotelHost, IMemberTypeHost
    {
        /// <summary>
        /// Rows are Hashtables keyed by server column names such as tmactivities_cardtypeid,
        /// returned as given for every query.
        /// </summary>
        public static List<Hashtable> PointRules;
        public static List<THHotel> Hotels;
        public static List<TUMemberType> MemberTypes;
        public static Dictionary<string, string> Config;
        /// <summary>
        /// Each SavePointActivivies call dequeues one reply, so a test enqueues one per expected
        /// save; an empty queue makes Dequeue throw.
        /// </summary>
        public static Queue<string> Replies;
        public static List<TMActivities> RuleQueries;
        public static List<Tuple<TMAccrule, TMActivities>> SavedRules;

        public static void Reset()
        {
            PointRules = new List<Hashtable>();
            Hotels = new List<THHotel>();
            MemberTypes = new List<TUMemberType>();
            Config = new Dictionary<string, string>();
            Replies = new Queue<string>();
            RuleQueries = new List<TMActivities>();
            SavedRules = new List<Tuple<TMAccrule, TMActivities>>();
        }

        public IList<Hashtable> QueryTMPointAccrule(TMActivities mTMActivities)
        {
            RuleQueries.Add(mTMActivities);
            return PointRules;
        }

        public string SavePointActivivies(TMAccrule mTMAccrule, TMActivities mTMActivities)
        {
            SavedRules.Add(Tuple.Create(mTMAccrule, mTMActivities));
            return Replies.Dequeue();
        }

        /// <summary>
        /// Returns every hotel and ignores the query.
        /// </summary>
        public List<THHotel> SearchHHotel_qly(THHotel hHotel) => Hotels;

        /// <summary>
        /// A node missing from Config gives null.
        /// </summary>
        public string GetCustomizedConfig(string CustomNode) => Config.TryGetValue(CustomNode, out var v) ? v : null;

        /// <summary>
        /// A query with a null Id returns all member types; otherwise only the type with that Id.
        /// </summary>
        public List<TUMemberType> SearchUMemberType(TUMemberType uMemberType) =>
            MemberTypes.Where(t => uMemberType.Id == null || t.Id == uMemberType.Id).ToList();
    }
}

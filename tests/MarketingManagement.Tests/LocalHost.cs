/*
 * Stands up a local service for the marketing tests. LocalHost opens a host for EventHost under
 * the contract name IHEventMainService, then clears EventHost's static lists so each test starts
 * from empty data. EventHost answers the paged event query from the preset Events list and records
 * each query's page index and size and its criteria object. It also records every event passed to
 * save. Tests fill Events after creating the host and read Queries, Asked and Saved afterwards.
 */
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel.Hotel;
using Xunit;

// 各测试在同一端口开宿主，也共用宿主的静态数据，按顺序运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MarketingManagement.Tests
{
    /// <summary>按 App.config 的客户端地址在 127.0.0.1:18800 开宿主（basicHttpBinding），EventHost 承担活动契约</summary>
    internal sealed class LocalHost : TestShared.LocalHostBase
    {
        public LocalHost() : base(typeof(EventHost), 18800,
            (typeof(IEventMainHost), "IHEventMainService"))
        {
            // Reset runs only after the base constructor returns, so any events added before
            // creating LocalHost are discarded.
            EventHost.Reset();
        }
    }

    [ServiceContract(Name = "IHEventMainService")]
    public interface IEventMainHost
    {
        [OperationContract] IList<THEventMain> SearchTHEventMainpPage(THEventMain THEventMain, ref PageUtil pageUtil);
        [OperationContract] bool SaveTHEventMainByEventPoint(THEventMain THEventMain);
    }

    /// <summary>
    /// 本机宿主：积分换房活动分页查询（记下查询条件与分页，回预设的活动、把总数写回分页）、活动保存（记下保存的活动）
    /// </summary>
    public class EventHost : IEventMainHost
    {
        public static List<string> Queries;
        public static List<THEventMain> Asked;
        public static List<THEventMain> Events;
        public static List<THEventMain> Saved;

        public static void Reset()
        {
            Queries = new List<string>();
            Asked = new List<THEventMain>();
            Events = new List<THEventMain>();
            Saved = new List<THEventMain>();
        }

        public IList<THEventMain> SearchTHEventMainpPage(THEventMain THEventMain, ref PageUtil pageUtil)
        {
            // Stored as index and size joined by a slash, for example "1/20" for page 1 of size
            // 20.
            Queries.Add(pageUtil.PageIndex + "/" + pageUtil.Pagesize);
            Asked.Add(THEventMain);
            // The total goes back through the ref page object, so the caller sees the size of the
            // whole preset list. The full list is returned whatever the criteria or page.
            pageUtil.TotalCount = Events.Count;
            return Events;
        }

        public bool SaveTHEventMainByEventPoint(THEventMain THEventMain)
        {
            Saved.Add(THEventMain);
            return true;
        }
    }
}

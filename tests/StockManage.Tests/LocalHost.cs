/*
 * The stock module's test host. LocalHost opens the shared base with StockHost behind seven
 * contracts and resets StockHost's static state each time it is built. Each interface carries the
 * client's service contract name, so client proxies reach it. StockHost answers from static lists
 * that tests fill before creating view models, and it records what arrives so tests can assert on
 * it. Because that state is static and the port is fixed, tests run one at a time.
 */
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using MELREVIO.Shared;
using StockModels.ModelSet;
using StockModels.PageSplit;
using StockModels.PrintModel;
using Xunit;

// 各测试在同一端口开宿主，也共用宿主的静态记录与库存用户，按顺序运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace StockManage.Tests
{
    /// <summary>按 App.config 的客户端地址在 127.0.0.1:19100 开宿主（basicHttpBinding），StockHost 承担各库存契约</summary>
    internal sealed class LocalHost : TestShared.LocalHostBase
    {
        /// <summary>
        /// Each pair binds a contract to the relative path the client expects. The base constructor
        /// opens the host first, and Reset runs after it.
        /// </summary>
        public LocalHost() : base(typeof(StockHost), 19100,
            (typeof(IWarehouseHost), "IWWarehouseService"),
            (typeof(ISysParameterHost), "IWSysParameterService"),
            (typeof(IGoodsCategoryHost), "IWGoodsCategoryService"),
            (typeof(IGoodsStoreHost), "IWGoodsStoreService"),
            (typeof(IGoodsInfoHost), "IWGoodsInfoService"),
            (typeof(IReturnGoodsHost), "IYWReturnGoodsService"),
            (typeof(ISaleOutHost), "IYWSaleOutService"))
        {
            // Resetting here gives each using block empty records and the default replies before
            // any view model calls in.
            StockHost.Reset();
        }
    }

    /// <summary>
    /// The contract Name matches the client-side service name, so message actions line up even
    /// though the C# interface is named differently.
    /// </summary>
    [ServiceContract(Name = "IWWarehouseService")]
    public interface IWarehouseHost
    {
        [OperationContract] string AddYWWarehouse(WarehouseModel warehouse);
        [OperationContract] string EditYWWarehouse(WarehouseModel warehouse);
        [OperationContract] List<WarehouseModel> SearchWarehouseForList(WarehouseModel warehouse);
        [OperationContract] List<WarehouseManagerModel> SearchWarehouseManagerForList(WarehouseManagerModel warehouseManager);
        [OperationContract] bool UserAuthority(string userid, string code);
        [OperationContract] List<WarehouseModel> SearchManagerWarehouseByUsidForList(WarehouseModel Warehouse, string userid);
        [OperationContract] List<BusinessSourceModel> SearchHotelAndSiteForList(BusinessSourceModel businessSite);
    }

    [ServiceContract(Name = "IWSysParameterService")]
    public interface ISysParameterHost
    {
        [OperationContract] List<StockSysParaModel> SearchSysParameter(StockSysParaModel sysPara);
    }

    [ServiceContract(Name = "IWGoodsCategoryService")]
    public interface IGoodsCategoryHost
    {
        [OperationContract] List<GoodsCategoryModel> SearchGoodsCategoryForList(GoodsCategoryModel gcModel);
        [OperationContract] List<GoodsCategoryInfoUnitModel> SearchGoodsCategoryInfoUnitForList(GoodsCategoryInfoUnitModel gciuModel);
    }

    [ServiceContract(Name = "IWGoodsStoreService")]
    public interface IGoodsStoreHost
    {
        [OperationContract] List<StoreModel> SearchGoodsStoreDatailForList(StoreModel goodsStoreModel);
    }

    [ServiceContract(Name = "IWGoodsInfoService")]
    public interface IGoodsInfoHost
    {
        /// <summary>
        /// Returns the page object the view model reads its goods list from.
        /// </summary>
        [OperationContract] Page<GoodsModel> SearchGoodsForList(GoodsModel goodsModel, PageUtil pageUtil);
        [OperationContract] string BatchEditGoods(List<GoodsModel> goodsModelList);
    }

    [ServiceContract(Name = "IYWReturnGoodsService")]
    public interface IReturnGoodsHost
    {
        [OperationContract] GoodsReturnPrintModel GetReturnPrintData(YWReturnGoodsModel model, string hotelCode, string userId, StockTypeEnum changeType);
    }

    [ServiceContract(Name = "IYWSaleOutService")]
    public interface ISaleOutHost
    {
        [OperationContract] GoodsOutPrintModel GetGoodOutPrintData(YWSaleOutModel model, string hotelCode, string userId, StockTypeEnum changeType);
    }

    /// <summary>本机宿主：仓库、库管员、二级出库参数（W-EJCK）、货品类别、货品与库存按静态数据回；记下收到的保存与查询</summary>
    public class StockHost : IWarehouseHost, ISysParameterHost, IGoodsCategoryHost, IGoodsStoreHost, IGoodsInfoHost, IReturnGoodsHost, ISaleOutHost
    {
        /// <summary>补打取打印数据的退货单号、出库单号（WCF 线程上记，读写都锁 Calls）</summary>
        public static readonly object Calls = new object();
        /// <summary>
        /// These lists are written on WCF threads and read by tests, so both sides lock Calls.
        /// </summary>
        public static List<string> ReturnPrints, SaleOutPrints;

        /// <summary>用户有的权限码；货品管理的一页货品；批量修改来的货品</summary>
        public static List<string> Rights;
        /// <summary>
        /// A test adds goods here before building the view model. Every goods search returns the
        /// whole list, whatever filter it carries.
        /// </summary>
        public static List<GoodsModel> GoodsPage;
        /// <summary>
        /// Each batch-edit call adds its whole list as one entry, so the count of entries is the
        /// count of calls.
        /// </summary>
        public static List<List<GoodsModel>> BatchEdited;
        /// <summary>
        /// Reply is the string returned by adding or editing a warehouse and by batch edits. Ejck
        /// is the value given back for any parameter query.
        /// </summary>
        public static string Reply, Ejck;
        public static List<WarehouseModel> Warehouses, Added, Edited;
        public static List<WarehouseManagerModel> Managers, ManagerQueries;
        public static List<StockSysParaModel> ParaQueries;
        public static List<GoodsCategoryInfoUnitModel> Goods, GoodsQueries;
        public static List<StoreModel> Stores, StoreQueries;

        /// <summary>
        /// Every list is replaced with a new one instead of cleared. The print lists are swapped
        /// under Calls because that is the lock they are used under.
        /// </summary>
        public static void Reset()
        {
            // "成功" is the default reply, which tests compare against. A test sets another string
            // to get a non-success answer back.
            Reply = "成功";
            Ejck = "0";
            Warehouses = new List<WarehouseModel>();
            Added = new List<WarehouseModel>();
            Edited = new List<WarehouseModel>();
            Managers = new List<WarehouseManagerModel>();
            ManagerQueries = new List<WarehouseManagerModel>();
            ParaQueries = new List<StockSysParaModel>();
            Goods = new List<GoodsCategoryInfoUnitModel>();
            GoodsQueries = new List<GoodsCategoryInfoUnitModel>();
            Stores = new List<StoreModel>();
            StoreQueries = new List<StoreModel>();
            Rights = new List<string>();
            GoodsPage = new List<GoodsModel>();
            BatchEdited = new List<List<GoodsModel>>();
            lock (Calls)
            {
                ReturnPrints = new List<string>();
                SaleOutPrints = new List<string>();
            }
        }

        public string AddYWWarehouse(WarehouseModel warehouse) { Added.Add(warehouse); return Reply; }
        public string EditYWWarehouse(WarehouseModel warehouse) { Edited.Add(warehouse); return Reply; }
        public List<WarehouseModel> SearchWarehouseForList(WarehouseModel warehouse) { return Warehouses; }

        public List<WarehouseManagerModel> SearchWarehouseManagerForList(WarehouseManagerModel m)
        {
            ManagerQueries.Add(m);
            // A null filter field matches anything. For example, a filter with WarehouseCode "W2"
            // and no UserId returns every W2 manager, and a filter with both fields set must match
            // both.
            return Managers.Where(x => (m.WarehouseCode == null || x.WarehouseCode == m.WarehouseCode) && (m.UserId == null || x.UserId == m.UserId)).ToList();
        }

        public List<StockSysParaModel> SearchSysParameter(StockSysParaModel sysPara)
        {
            ParaQueries.Add(sysPara);
            // Echoes the requested Code with Ejck as its first value, so every parameter code gets
            // the same answer.
            return new List<StockSysParaModel> { new StockSysParaModel { Code = sysPara.Code, FirstValue = Ejck } };
        }

        public List<GoodsCategoryModel> SearchGoodsCategoryForList(GoodsCategoryModel gcModel)
        {
            // Always the same two categories under parent "0", whatever filter is sent.
            return new List<GoodsCategoryModel>
            {
                new GoodsCategoryModel { Id = 1, CategoryCode = "C01", CategoryName = "肉类", CategoryParentCode = "0" },
                new GoodsCategoryModel { Id = 2, CategoryCode = "C02", CategoryName = "干货", CategoryParentCode = "0" },
            };
        }

        public List<GoodsCategoryInfoUnitModel> SearchGoodsCategoryInfoUnitForList(GoodsCategoryInfoUnitModel gciuModel) { GoodsQueries.Add(gciuModel); return Goods; }
        public List<StoreModel> SearchGoodsStoreDatailForList(StoreModel goodsStoreModel) { StoreQueries.Add(goodsStoreModel); return Stores; }

        /// <summary>
        /// A right is granted only when the exact "userId:code" string was added, for example
        /// "U01:CYTSQX0033".
        /// </summary>
        public bool UserAuthority(string userid, string code) { return Rights.Contains(userid + ":" + code); }
        /// <summary>
        /// Ignores the filter and sends the whole GoodsPage back, with the caller's paging echoed.
        /// </summary>
        public Page<GoodsModel> SearchGoodsForList(GoodsModel goodsModel, PageUtil pageUtil) { return new Page<GoodsModel> { List = GoodsPage, pageUtil = pageUtil }; }
        public string BatchEditGoods(List<GoodsModel> goodsModelList) { BatchEdited.Add(goodsModelList); return Reply; }

        /// <summary>登录用户不管任何仓库：列表页只有“全部”，不去查单据</summary>
        public List<WarehouseModel> SearchManagerWarehouseByUsidForList(WarehouseModel Warehouse, string userid) { return new List<WarehouseModel>(); }
        public List<BusinessSourceModel> SearchHotelAndSiteForList(BusinessSourceModel businessSite) { return new List<BusinessSourceModel>(); }
        /// <summary>
        /// Records the slip number under Calls, then answers null for print data.
        /// </summary>
        public GoodsReturnPrintModel GetReturnPrintData(YWReturnGoodsModel model, string hotelCode, string userId, StockTypeEnum changeType) { lock (Calls) ReturnPrints.Add(model.ReturnGoodsNo); return null; }
        public GoodsOutPrintModel GetGoodOutPrintData(YWSaleOutModel model, string hotelCode, string userId, StockTypeEnum changeType) { lock (Calls) SaleOutPrints.Add(model.SaleNo); return null; }
    }
}

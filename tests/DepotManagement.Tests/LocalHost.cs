/*
 * Hosts the stock-management contracts that the DepotManagement view models call, all implemented
 * by DepotHost on one port. DepotHost keeps its fixtures and logs in static fields, and Reset
 * reinitializes them on each new LocalHost. Tests open the host, adjust fixtures such as
 * Warehouses or GoodsReply, then build the view model. Searches return fixture rows, and saves and
 * updates append their argument to a log. Several queries also record their filter, so tests can
 * check what was sent. The shared port and static state are why parallel runs are disabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using Common.Event;
using MELREVIO.Server.Models.Depot;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Utils;
using Xunit;

// 各测试在同一端口开宿主，也共用宿主的静态数据与 CustomShowMessage，按顺序运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DepotManagement.Tests
{
    /// <summary>按 App.config 的客户端地址在 127.0.0.1:18787 开宿主（basicHttpBinding），DepotHost 承担各契约</summary>
    internal sealed class LocalHost : TestShared.LocalHostBase
    {
        /// <summary>
        /// Eight contracts are mapped to DepotHost. Each name string repeats the ServiceContract
        /// Name of its interface.
        /// </summary>
        public LocalHost() : base(typeof(DepotHost), 18787,
            (typeof(ICommodityHost), "IWCommodityService"),
            (typeof(ICategoryHost), "IWCommodityCategoryService"),
            (typeof(ISettlementHost), "IHSettlementService"),
            (typeof(ISysConstantHost), "ISysConstantService"),
            (typeof(IWarehouseHost), "IWWarehouseService"),
            (typeof(ISupplierHost), "IWSupplierService"),
            (typeof(IBankAccountHost), "IBankAccountService"),
            (typeof(IGoodsHost), "IWGoodsService"))
        {
            // Reset runs on every new host, so no fixture or log survives from a previous test.
            DepotHost.Reset();
        }
    }

    [ServiceContract(Name = "IWCommodityService")]
    public interface ICommodityHost
    {
        [OperationContract] bool SaveWCommodityBatch(List<TWCommodity> WCommodityList);
        [OperationContract] bool UpdateTWCommodityBatch(List<TWCommodity> WCommodityList);
        [OperationContract] bool SaveWCommodity(TWCommodity WCommodity);
        [OperationContract] bool UpdateWCommodity(TWCommodity WCommodity);
        [OperationContract] int SearchWCommodityExsit(TWCommodity WCommodity);
        [OperationContract] IList<TWCommodity> SearchWCommodity(TWCommodity WCommodity);
        [OperationContract] Page<TWCommodity> SearchWCommodityByPage(TWCommodity WCommodity, PageUtil pageUtil);
    }

    [ServiceContract(Name = "IWCommodityCategoryService")]
    public interface ICategoryHost
    {
        [OperationContract] IList<TWCommodityCategory> SearchWCommodityCategory(TWCommodityCategory WCommodityCategory);
        [OperationContract] Page<TWCommodityCategory> SearchWCommodityCategoryByPage(TWCommodityCategory WCommodityCategory, PageUtil pageUtil);
        [OperationContract] bool UpdateWCommodityCategory(TWCommodityCategory WCommodityCategory);
        [OperationContract] bool SaveWCommodityCategory(TWCommodityCategory WCommodityCategory);
    }

    [ServiceContract(Name = "IHSettlementService")]
    public interface ISettlementHost
    {
        [OperationContract] List<THSettlement> SearchHSettlement(THSettlement hSettlement);
    }

    [ServiceContract(Name = "ISysConstantService")]
    public interface ISysConstantHost
    {
        [OperationContract] List<THSysConstant> SearchHSysConstants(THSysConstant hSys);
    }

    [ServiceContract(Name = "IWWarehouseService")]
    public interface IWarehouseHost
    {
        [OperationContract] List<TWWarehouse> SearchWWarehouse(TWWarehouse wwarehouse);
    }

    [ServiceContract(Name = "IWSupplierService")]
    public interface ISupplierHost
    {
        [OperationContract] List<TWSupplier> SearchWSupplier(TWSupplier wSupplier);
    }

    [ServiceContract(Name = "IBankAccountService")]
    public interface IBankAccountHost
    {
        [OperationContract] List<THBankAccount> SearchHBankAccount(THBankAccount hBankAccount);
    }

    [ServiceContract(Name = "IWGoodsService")]
    public interface IGoodsHost
    {
        [OperationContract] IList<Hashtable> SearchWGoods(TWGoods wGoods);
    }

    /// <summary>
    /// 本机宿主：商品类别、销售点按名称查，商品分页回 Page 里的行；记下收到的查询与保存
    /// </summary>
    public class DepotHost : ICommodityHost, ICategoryHost, ISettlementHost, ISysConstantHost, IWarehouseHost, ISupplierHost, IBankAccountHost, IGoodsHost
    {
        public static List<TWCommodityCategory> Categories;
        public static List<THSettlement> SalePoints;
        public static List<TWCommodity> Commodities;
        /// <summary>
        /// Names treated as already taken. The existence check counts how many entries equal the
        /// queried name.
        /// </summary>
        public static List<string> ExistingNames;
        /// <summary>
        /// Returned as FirstValue of every system-constant lookup. Reset sets it to "0".
        /// </summary>
        public static string FrontDeskSale;
        /// <summary>
        /// Logs of the filters received by the paged commodity search, the existence check and the
        /// category commodity search, in that order.
        /// </summary>
        public static List<TWCommodity> PageQueries, ExistQueries, GoodsQueries;
        /// <summary>
        /// Each whole list passed to a batch save or batch update is kept as one entry.
        /// </summary>
        public static List<List<TWCommodity>> SavedBatches, UpdatedBatches;
        public static List<TWCommodityCategory> SavedCategories, UpdatedCategories;
        public static List<TWCommodity> SavedGoods, UpdatedGoods;
        public static List<TWWarehouse> Warehouses;
        /// <summary>
        /// The result of SaveWCommodity and UpdateWCommodity, so a test can make a single-goods
        /// save or update report failure.
        /// </summary>
        public static bool GoodsReply;

        public static void Reset()
        {
            Categories = new List<TWCommodityCategory>();
            SalePoints = new List<THSettlement>();
            Commodities = new List<TWCommodity>();
            ExistingNames = new List<string>();
            FrontDeskSale = "0";
            PageQueries = new List<TWCommodity>();
            ExistQueries = new List<TWCommodity>();
            GoodsQueries = new List<TWCommodity>();
            SavedBatches = new List<List<TWCommodity>>();
            UpdatedBatches = new List<List<TWCommodity>>();
            SavedCategories = new List<TWCommodityCategory>();
            UpdatedCategories = new List<TWCommodityCategory>();
            SavedGoods = new List<TWCommodity>();
            UpdatedGoods = new List<TWCommodity>();
            // Reset leaves one warehouse, CK1, for the goods-in window. A test clears it to cover
            // the no-warehouse case.
            Warehouses = new List<TWWarehouse> { new TWWarehouse { WarehouseCode = "CK1" } };
            GoodsReply = true;
        }

        public bool SaveWCommodityBatch(List<TWCommodity> WCommodityList) { SavedBatches.Add(WCommodityList); return true; }
        public bool UpdateTWCommodityBatch(List<TWCommodity> WCommodityList) { UpdatedBatches.Add(WCommodityList); return true; }
        /// <summary>
        /// The argument is logged even when GoodsReply is false.
        /// </summary>
        public bool SaveWCommodity(TWCommodity WCommodity) { SavedGoods.Add(WCommodity); return GoodsReply; }
        public bool UpdateWCommodity(TWCommodity WCommodity) { UpdatedGoods.Add(WCommodity); return GoodsReply; }

        public int SearchWCommodityExsit(TWCommodity WCommodity)
        {
            ExistQueries.Add(WCommodity);
            // Returns a count, not a flag: two identical entries in ExistingNames give 2, and no
            // entry gives 0.
            return ExistingNames.Count(n => n == WCommodity.CommodityName);
        }

        public IList<TWCommodity> SearchWCommodity(TWCommodity WCommodity)
        {
            GoodsQueries.Add(WCommodity);
            // Filters by CategoryCode only; the other fields of the query are ignored.
            return Commodities.Where(c => c.CategoryCode == WCommodity.CategoryCode).ToList();
        }

        public Page<TWCommodity> SearchWCommodityByPage(TWCommodity WCommodity, PageUtil pageUtil)
        {
            // The lock lets a test read the log under the same lock while calls may be arriving on
            // other threads.
            lock (PageQueries) PageQueries.Add(WCommodity);
            // The whole Commodities list comes back regardless of the filter or requested page.
            return new Page<TWCommodity> { List = Commodities, pageUtil = pageUtil };
        }

        public IList<TWCommodityCategory> SearchWCommodityCategory(TWCommodityCategory WCommodityCategory) =>
            Categories.Where(c => WCommodityCategory.CategoryName == null || c.CategoryName == WCommodityCategory.CategoryName).ToList();

        /// <summary>
        /// Every category comes back in one page, with the caller's PageUtil returned unchanged.
        /// </summary>
        public Page<TWCommodityCategory> SearchWCommodityCategoryByPage(TWCommodityCategory WCommodityCategory, PageUtil pageUtil) =>
            new Page<TWCommodityCategory> { List = Categories, pageUtil = pageUtil };

        public bool UpdateWCommodityCategory(TWCommodityCategory WCommodityCategory) { UpdatedCategories.Add(WCommodityCategory); return true; }

        public bool SaveWCommodityCategory(TWCommodityCategory WCommodityCategory)
        {
            SavedCategories.Add(WCommodityCategory);
            // Saving also makes the category searchable under a generated code. The count is taken
            // after this add, so the first save gives NEW1 and the second NEW2.
            Categories.Add(new TWCommodityCategory { CategoryName = WCommodityCategory.CategoryName, CategoryCode = "NEW" + SavedCategories.Count });
            return true;
        }

        public List<THSettlement> SearchHSettlement(THSettlement hSettlement) =>
            SalePoints.Where(p => hSettlement.Name == null || p.Name == hSettlement.Name).ToList();

        public List<THSysConstant> SearchHSysConstants(THSysConstant hSys) =>
            new List<THSysConstant> { new THSysConstant { Code = hSys.Code, FirstValue = FrontDeskSale } };

        /// <summary>进货窗体打开时查的仓库（默认一个）、供应商与银行账户（各一个）</summary>
        public List<TWWarehouse> SearchWWarehouse(TWWarehouse wwarehouse) => Warehouses;

        /// <summary>
        /// One supplier and, below, one empty bank account, whatever the filter.
        /// </summary>
        public List<TWSupplier> SearchWSupplier(TWSupplier wSupplier) => new List<TWSupplier> { new TWSupplier { SupplierCode = "GYS1" } };

        public List<THBankAccount> SearchHBankAccount(THBankAccount hBankAccount) => new List<THBankAccount> { new THBankAccount() };

        /// <summary>进货行改了名称即按拼音查货品：查无</summary>
        public IList<Hashtable> SearchWGoods(TWGoods wGoods) => new List<Hashtable>();
    }
}

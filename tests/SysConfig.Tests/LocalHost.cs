/*
 * Hosts one SettingsHost class behind eight WCF contracts on port 19110, so the SysConfig view
 * models can run their real service calls in-process. The host answers searches with fixed data
 * built partly from the request. It records what it is asked to save in static lists, which the
 * tests read after each call. Creating a LocalHost clears those lists, so a test starts empty as
 * long as it opens its own host before acting.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.User;
using Xunit;

// 各测试在同一端口开宿主、共用宿主的静态记录，按顺序运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SysConfig.Tests
{
    /// <summary>按 App.config 的客户端地址在 127.0.0.1:19110 开宿主，SettingsHost 承担区域设置要调的各契约</summary>
    internal sealed class LocalHost : TestShared.LocalHostBase
    {
        // 共用宿主只把 MELREVIO.Server.Contracts.* 指到契约程序集；餐饮契约（CY.Contracts.*）在同一程序集（022）
        static LocalHost()
        {
            // The static constructor runs once, before the first LocalHost is built, so the
            // handler is registered before any host opens. Names outside "CY.Contracts." get null
            // and resolve as they would without the handler.
            AppDomain.CurrentDomain.TypeResolve += (s, e) =>
                e.Name.StartsWith("CY.Contracts.") ? typeof(CY.Contracts.Dining.IDTableAreaService).Assembly : null;
        }

        /// <summary>
        /// Each pair ties a local interface to the service name the client endpoint expects, and
        /// SettingsHost implements all eight.
        /// </summary>
        public LocalHost() : base(typeof(SettingsHost), 19110,
            (typeof(ISubjectionHost), "IUSubjectionBusinessService"),
            (typeof(ISurchargeHost), "IDSurchargeService"),
            (typeof(ISerialHost), "IDSerialCodeService"),
            (typeof(IAreaHost), "IDTableAreaService"),
            (typeof(ITableHost), "IDTableService"),
            (typeof(IDishTypeHost), "IFDishTypeService"),
            (typeof(IReasonRemarkHost), "IDReasonRemarkService"),
            (typeof(IGroupDinnerHost), "IDGroupDinnerService"))
        {
            // Sent is locked because WCF worker threads append to it; the other lists and Tables
            // are reset without a lock. Resetting Tables to 0 means an area counts as having no
            // tables unless a test sets it.
            lock (SettingsHost.Sent) SettingsHost.Sent.Clear();
            SettingsHost.Saved.Clear();
            SettingsHost.Tables = 0;
            SettingsHost.AddedTables.Clear();
        }
    }

    [ServiceContract(Name = "IUSubjectionBusinessService")]
    public interface ISubjectionHost
    {
        [OperationContract] List<YUSubjectionBusiness> SearchYUSubjectionBusinessForList(YUSubjectionBusiness business);
    }

    [ServiceContract(Name = "IDSurchargeService")]
    public interface ISurchargeHost
    {
        [OperationContract] List<SurchargeModel> SearchSurchargeForList(SurchargeModel surcharge);
        [OperationContract] string AddSurcharge(SurchargeModel surcharge);
        [OperationContract] string EditSurcharge(SurchargeModel surcharge);
    }

    [ServiceContract(Name = "IDSerialCodeService")]
    public interface ISerialHost
    {
        [OperationContract] string GetSerialCode(string serialCode);
    }

    [ServiceContract(Name = "IDTableAreaService")]
    public interface IAreaHost
    {
        [OperationContract] string AddTableArea(TableAreaModel tableArea);
        [OperationContract] string EditTableArea(TableAreaModel tableArea);
        [OperationContract] TableAreaModel SearchTableArea(TableAreaModel tableArea);
        [OperationContract] List<TableAreaModel> SearchTableAreaForList(TableAreaModel tableArea);
    }

    [ServiceContract(Name = "IDTableService")]
    public interface ITableHost
    {
        [OperationContract] List<TableModel> SearchTableForList(TableModel table);
        [OperationContract] string AddTable(TableModel table);
    }

    [ServiceContract(Name = "IFDishTypeService")]
    public interface IDishTypeHost
    {
        [OperationContract] List<DishTypeModel> SearchDishTypeForList(DishTypeModel dishType);
        [OperationContract] string AddDishType(DishTypeModel dishType);
    }

    [ServiceContract(Name = "IDReasonRemarkService")]
    public interface IReasonRemarkHost
    {
        [OperationContract] string AddReasonRemark(ReasonRemarkModel reasonRemark);
    }

    [ServiceContract(Name = "IDGroupDinnerService")]
    public interface IGroupDinnerHost
    {
        [OperationContract] bool SaveGroupDinner(YDGroupDinner goodsStoreModel);
    }

    /// <summary>营业点 S01、S02 各有一项开着的附加费；记下保存来的区域</summary>
    public class SettingsHost : ISubjectionHost, ISurchargeHost, ISerialHost, IAreaHost, ITableHost, IDishTypeHost, IReasonRemarkHost, IGroupDinnerHost
    {
        /// <summary>送来保存的菜品分类、原因备注、团餐、附加费（WCF 线程写入，lock 住它读写）</summary>
        public static readonly List<object> Sent = new List<object>();

        /// <summary>
        /// Returns "成功" for every model, so each save routed here reports success and leaves the
        /// model in Sent for the tests to inspect.
        /// </summary>
        private static string Record(object model)
        {
            lock (Sent) Sent.Add(model);
            return "成功";
        }

        public string AddSurcharge(SurchargeModel surcharge) { return Record(surcharge); }

        public string EditSurcharge(SurchargeModel surcharge) { return Record(surcharge); }

        /// <summary>营业点的菜品分类只有 热菜（根）</summary>
        public List<DishTypeModel> SearchDishTypeForList(DishTypeModel dishType)
        {
            return new List<DishTypeModel> { new DishTypeModel { TypeCode = "CPFL0001", TypeName = "热菜", ParentCode = "0", SiteCode = dishType.SiteCode } };
        }

        public string AddDishType(DishTypeModel dishType) { return Record(dishType); }

        public string AddReasonRemark(ReasonRemarkModel reasonRemark) { return Record(reasonRemark); }

        /// <summary>
        /// The group dinner is recorded the same way, but its contract answers with a bool, so true
        /// stands for success.
        /// </summary>
        public bool SaveGroupDinner(YDGroupDinner goodsStoreModel) { Record(goodsStoreModel); return true; }

        /// <summary>
        /// Areas from both AddTableArea and EditTableArea land here in call order, so Saved[1] is
        /// the second save of either kind.
        /// </summary>
        public static readonly List<TableAreaModel> Saved = new List<TableAreaModel>();
        /// <summary>区域下已有的桌台数</summary>
        public static int Tables;
        /// <summary>新增来的桌台</summary>
        public static readonly List<TableModel> AddedTables = new List<TableModel>();

        /// <summary>
        /// Two sites are returned whatever the request holds, and only the business and hotel codes
        /// are copied from it. This is why a user listed with one site still sees S01 and S02.
        /// </summary>
        public List<YUSubjectionBusiness> SearchYUSubjectionBusinessForList(YUSubjectionBusiness business)
        {
            return new List<YUSubjectionBusiness>
            {
                new YUSubjectionBusiness { BusinessCode = business.BusinessCode, SiteCode = "S01", SiteName = "中餐厅", HotelCode = business.HotelCode },
                new YUSubjectionBusiness { BusinessCode = business.BusinessCode, SiteCode = "S02", SiteName = "西餐厅", HotelCode = business.HotelCode },
            };
        }

        public List<SurchargeModel> SearchSurchargeForList(SurchargeModel surcharge)
        {
            // Returns one open surcharge per site, coded "FJ-" plus the requested site, so S02
            // gives "FJ-S02".
            return new List<SurchargeModel> { new SurchargeModel { SiteCode = surcharge.SiteCode, SurchargeCode = "FJ-" + surcharge.SiteCode, SurchargeName = "包厢费" } };
        }

        public string GetSerialCode(string serialCode)
        {
            // Appends "0001" to whatever prefix is sent: "DQY" gives "DQY0001" and "TC" gives
            // "TC0001". Every call for a given prefix returns the same code.
            return serialCode + "0001";
        }

        public string AddTableArea(TableAreaModel tableArea)
        {
            Saved.Add(tableArea);
            return "成功";
        }

        public string EditTableArea(TableAreaModel tableArea)
        {
            Saved.Add(tableArea);
            return "成功";
        }

        public TableAreaModel SearchTableArea(TableAreaModel tableArea)
        {
            // Only Id is taken from the request; the name, code, site and surcharge are fixed. An
            // edit window therefore loads "二楼" in S02 whatever area it was opened for.
            return new TableAreaModel { Id = tableArea.Id, AreaCode = "DQY0009", AreaName = "二楼", SiteCode = "S02", SurchargeCode = "FJ-S02" };
        }

        /// <summary>营业点 S01 有区域 大厅、包厢，S02 有 二楼；不带营业点时答复全部</summary>
        public List<TableAreaModel> SearchTableAreaForList(TableAreaModel tableArea)
        {
            var all = new List<TableAreaModel>
            {
                new TableAreaModel { AreaCode = "DQY0001", AreaName = "大厅", SiteCode = "S01" },
                new TableAreaModel { AreaCode = "DQY0002", AreaName = "包厢", SiteCode = "S01" },
                new TableAreaModel { AreaCode = "DQY0009", AreaName = "二楼", SiteCode = "S02" },
            };
            // A null SiteCode returns all three areas. "S01" returns DQY0001 and DQY0002, "S02"
            // returns only DQY0009, and any other site returns an empty list.
            return all.FindAll(x => tableArea.SiteCode == null || x.SiteCode == tableArea.SiteCode);
        }

        public string AddTable(TableModel table)
        {
            AddedTables.Add(table);
            return "成功";
        }

        public List<TableModel> SearchTableForList(TableModel table)
        {
            var list = new List<TableModel>();
            // Builds Tables rows, each carrying the requested area code; with Tables at 0 the list
            // is empty.
            for (var i = 0; i < Tables; i++) list.Add(new TableModel { TableAreaCode = table.TableAreaCode });
            return list;
        }
    }
}

using System;
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Billing;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.Marketing;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.User;
using Xunit;

// 各测试在同一端口开宿主，也共用宿主的静态记录与登录用户，按顺序运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FrontManage.Tests
{
    /// <summary>按 App.config 的客户端地址在 127.0.0.1:19040 开宿主（basicHttpBinding），FrontHost 承担各契约</summary>
    internal sealed class LocalHost : TestShared.LocalHostBase
    {
        // 共用宿主只把 MELREVIO.Server.Contracts.* 指到契约程序集；餐饮契约（CY.Contracts.*）在同一程序集（022）
        static LocalHost()
        {
            // Returning null for any other name leaves resolution to the runtime's other
            // resolvers.
            AppDomain.CurrentDomain.TypeResolve += (s, e) =>
                e.Name.StartsWith("CY.Contracts.") ? typeof(CY.Contracts.User.IUOperationService).Assembly : null;
        }

        /// <summary>
        /// Each pair links a test contract interface to the service name the client asks for. The
        /// strings match the Name in each ServiceContract below.
        /// </summary>
        public LocalHost() : base(typeof(FrontHost), 19040,
            (typeof(ISubjectionHost), "IUSubjectionBusinessService"),
            (typeof(IOperationHost), "IUOperationService"),
            (typeof(IUserHost), "IYUUserService"),
            (typeof(IOrderHost), "IYUOrderService"),
            (typeof(IAccountsHost), "IYUAccountsService"),
            (typeof(ITableHost), "IDTableService"),
            (typeof(IReasonRemarkHost), "IDReasonRemarkService"),
            (typeof(IDiscountHost), "IMDiscountService"),
            (typeof(IOrderDishesHost), "IYUOrderDishesService"))
        {
            // Static records would otherwise carry over from the previous test; this reset gives
            // every test the defaults.
            FrontHost.Reset();
        }
    }

    /// <summary>
    /// The contract Name must equal the name paired with this interface above. The operations keep
    /// the client's method names and parameter lists.
    /// </summary>
    [ServiceContract(Name = "IUSubjectionBusinessService")]
    public interface ISubjectionHost
    {
        [OperationContract] List<YUSubjectionBusiness> SearchYUSubjectionBusinessForList(YUSubjectionBusiness business);
    }

    [ServiceContract(Name = "IUOperationService")]
    public interface IOperationHost
    {
        [OperationContract] Page<YUOperation> SearchOperationLogForList(YUOperation operation, PageUtil page);
    }

    [ServiceContract(Name = "IYUUserService")]
    public interface IUserHost
    {
        [OperationContract] List<UserLoginModel> SearchLoginUserForList(UserLoginModel thUserLogin);
    }

    [ServiceContract(Name = "IYUOrderService")]
    public interface IOrderHost
    {
        [OperationContract] YUChangeTable EditOrderTransferTable(YUChangeTable changetable, YUOperation operation);
    }

    [ServiceContract(Name = "IYUAccountsService")]
    public interface IAccountsHost
    {
        [OperationContract] string SaveAccounts(List<YUAccounts> AccountsList, bool isAccounts2Pms);
        /// <summary>
        /// Of these parameters, the host keeps only order, accountsList and allConsume.
        /// </summary>
        [OperationContract] string SaveCheckOut(YUOrder order, List<YUOrderDishes> dishList, List<YUAccounts> accountsList, List<OrderSurcharge> surchargeList, List<YUOperation> operationList, int? allConsume, bool isAcc2Pms);
    }

    [ServiceContract(Name = "IDTableService")]
    public interface ITableHost
    {
        [OperationContract] List<TableModel> SearchTableForList(TableModel table);
    }

    [ServiceContract(Name = "IDReasonRemarkService")]
    public interface IReasonRemarkHost
    {
        [OperationContract] List<ReasonRemarkModel> SearchReasonRemarkForList(ReasonRemarkModel reasonRemark);
    }

    [ServiceContract(Name = "IMDiscountService")]
    public interface IDiscountHost
    {
        [OperationContract] Page<DiscountModel> SelectDiscountForList(DiscountModel discountModel, PageUtil pageUtil);
        [OperationContract] List<DiscountDetailModel> SelectDiscountDetailForList(DiscountModel discountModel);
    }

    [ServiceContract(Name = "IYUOrderDishesService")]
    public interface IOrderDishesHost
    {
        [OperationContract] List<YUOrderDishes> SearchOrderDishesForList(YUOrderDishes OrderDishes);
    }

    /// <summary>
    /// 本机宿主：查询按各静态表答复，收款、结账按 SaveReply 答复；记下收到的条件与保存的内容
    /// </summary>
    public class FrontHost : ISubjectionHost, IOperationHost, IUserHost, IOrderHost, IAccountsHost, ITableHost,
        IReasonRemarkHost, IDiscountHost, IOrderDishesHost
    {
        /// <summary>部分折扣：当天的折扣方案、各方案的菜品折扣率（按方案编码）、订单的菜品（按订单号）与收到的查询</summary>
        public static List<DiscountModel> Discounts;
        public static Dictionary<string, List<DiscountDetailModel>> DiscountDetails;
        public static Dictionary<string, List<YUOrderDishes>> OrderDishes;
        /// <summary>
        /// Order numbers and discount codes land in this one list in call order, which lets a test
        /// check which lookup came first.
        /// </summary>
        public static List<string> DishQueries;
        /// <summary>转台：收到的转台单与操作记录；按 TransferReply 答复（服务端填上两桌的桌台编码）</summary>
        public static List<(YUChangeTable change, YUOperation log)> Transfers;
        /// <summary>
        /// Returned as-is, so a test controls the message and the table codes the client sees.
        /// </summary>
        public static YUChangeTable TransferReply;
        public static List<YUSubjectionBusiness> Sites;
        public static List<YUOperation> OperationQueries;
        /// <summary>
        /// Reset sets this to 0; a test sets it to null to stand for a cashier with no limit.
        /// </summary>
        public static int? MaxMaleAmount;
        /// <summary>
        /// Both SaveAccounts and SaveCheckOut answer with this string; Reset sets it to empty.
        /// </summary>
        public static string SaveReply;
        /// <summary>
        /// Holds one entry per SaveAccounts call, each keeping the row list exactly as it was
        /// received.
        /// </summary>
        public static List<List<YUAccounts>> SavedAccounts;
        public static List<(YUOrder order, List<YUAccounts> accounts, int? allConsume)> CheckedOut;

        public static void Reset()
        {
            Sites = new List<YUSubjectionBusiness>();
            OperationQueries = new List<YUOperation>();
            // A limit of 0 is the default, so tests that don't care still get a number.
            MaxMaleAmount = 0;
            SaveReply = "";
            SavedAccounts = new List<List<YUAccounts>>();
            CheckedOut = new List<(YUOrder, List<YUAccounts>, int?)>();
            Transfers = new List<(YUChangeTable, YUOperation)>();
            // An empty reply has no message or table codes until a test fills them in.
            TransferReply = new YUChangeTable();
            Discounts = new List<DiscountModel>();
            DiscountDetails = new Dictionary<string, List<DiscountDetailModel>>();
            OrderDishes = new Dictionary<string, List<YUOrderDishes>>();
            DishQueries = new List<string>();
        }

        /// <summary>
        /// The condition is ignored; every query gets the same site list.
        /// </summary>
        public List<YUSubjectionBusiness> SearchYUSubjectionBusinessForList(YUSubjectionBusiness business) => Sites;

        public Page<YUOperation> SearchOperationLogForList(YUOperation operation, PageUtil page)
        {
            // The query arrives while the view model is loading in the background, and tests read
            // the list under the same lock.
            lock (OperationQueries) OperationQueries.Add(operation);
            // Returns an empty page that echoes the page settings it was sent.
            return new Page<YUOperation> { List = new List<YUOperation>(), pageUtil = page };
        }

        /// <summary>
        /// Answers with a single login row for the requested user, carrying the current
        /// MaxMaleAmount.
        /// </summary>
        public List<UserLoginModel> SearchLoginUserForList(UserLoginModel thUserLogin) =>
            new List<UserLoginModel> { new UserLoginModel { UserId = thUserLogin.UserId, MaxMaleAmount = MaxMaleAmount } };

        public List<TableModel> SearchTableForList(TableModel table) => new List<TableModel>();

        public YUChangeTable EditOrderTransferTable(YUChangeTable changetable, YUOperation operation)
        {
            Transfers.Add((changetable, operation));
            return TransferReply;
        }

        public List<ReasonRemarkModel> SearchReasonRemarkForList(ReasonRemarkModel reasonRemark) => new List<ReasonRemarkModel>();

        /// <summary>
        /// Every query gets the full Discounts list as one page, whatever the condition.
        /// </summary>
        public Page<DiscountModel> SelectDiscountForList(DiscountModel discountModel, PageUtil pageUtil) =>
            new Page<DiscountModel> { List = Discounts, pageUtil = new PageUtil(1) };

        public List<DiscountDetailModel> SelectDiscountDetailForList(DiscountModel discountModel)
        {
            lock (DishQueries) DishQueries.Add(discountModel.DiscountCode);
            // The indexer throws for a code that was never seeded, so a test must seed every
            // scheme it selects.
            return DiscountDetails[discountModel.DiscountCode];
        }

        public List<YUOrderDishes> SearchOrderDishesForList(YUOrderDishes OrderDishes)
        {
            lock (DishQueries) DishQueries.Add(OrderDishes.OrderNo);
            // Same rule as above: an order number that was not seeded throws.
            return FrontHost.OrderDishes[OrderDishes.OrderNo];
        }

        public string SaveAccounts(List<YUAccounts> AccountsList, bool isAccounts2Pms)
        {
            // The list is stored as received and answered with SaveReply.
            SavedAccounts.Add(AccountsList);
            return SaveReply;
        }

        public string SaveCheckOut(YUOrder order, List<YUOrderDishes> dishList, List<YUAccounts> accountsList, List<OrderSurcharge> surchargeList, List<YUOperation> operationList, int? allConsume, bool isAcc2Pms)
        {
            // The rest of the checkout arguments are not recorded.
            CheckedOut.Add((order, accountsList, allConsume));
            return SaveReply;
        }
    }
}

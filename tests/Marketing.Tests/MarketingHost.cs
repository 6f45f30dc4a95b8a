/*
 * Stands in for the marketing and stock services on the local host: eight WCF contracts, each
 * renamed through ServiceContract Name, are implemented by one MarketingHost class. Endpoints
 * pairs each contract with the relative address LocalHost opens it on. All state lives in static
 * fields, so callers preset replies before driving a view model and read the recorded requests
 * afterwards without reaching a service instance. Reset must run before a host opens, since the
 * lists stay null until then and most operations dereference them. Searches answer from preset
 * fields or with an empty page, while add, update and voucher calls record their argument and
 * return a fixed success string.
 */
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Marketing;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.User;
using StockModels.ModelSet;

namespace Marketing.Tests
{
    /// <summary>
    /// Name makes the endpoint expose the contract as IMGiftService rather than under the
    /// interface's own name; the other contracts follow the same pattern.
    /// </summary>
    [ServiceContract(Name = "IMGiftService")]
    public interface IMGiftServiceHost
    {
        [OperationContract] Page<YMGift> SearchYMGiftForPage(YMGift model, PageUtil pageUtil);
        [OperationContract] string AddYMGift(YMGift model);
        [OperationContract] string UpdateYMGift(YMGift model);
    }

    [ServiceContract(Name = "IMGiftDeliveryLogService")]
    public interface IMGiftDeliveryLogServiceHost
    {
        [OperationContract] Page<YMGiftDeliveryLog> SearchYMGiftDeliveryLogForPage(YMGiftDeliveryLog queryModel, PageUtil curerntPageUtil);
        [OperationContract] int SearchYMGiftDeliveryLogTotalAmount(YMGiftDeliveryLog queryModel);
    }

    [ServiceContract(Name = "IMSendLogService")]
    public interface IMSendLogServiceHost
    {
        [OperationContract] VerificateResponse SearchCanUseSendLogInfo(YMSendLog sendLog, int? SumConsume, List<YUOrderDishes> orderDishesList, PageUtil pageUtil);
    }

    [ServiceContract(Name = "IMVerificateLogService")]
    public interface IMVerificateLogServiceHost
    {
        [OperationContract] string SaveVoucher(YMVerificateLog verificateLog, YUAccounts account);
    }

    [ServiceContract(Name = "IWWarehouseService")]
    public interface IWWarehouseServiceHost
    {
        [OperationContract] List<WarehouseModel> SearchWarehouseForList(WarehouseModel warehouse);
    }

    [ServiceContract(Name = "IWGoodsInfoService")]
    public interface IWGoodsInfoServiceHost
    {
        [OperationContract] StockModels.PageSplit.Page<GoodsModel> SearchGoodsForList(GoodsModel goodsModel, StockModels.PageSplit.PageUtil pageUtil);
    }

    [ServiceContract(Name = "IWGoodsUnitService")]
    public interface IWGoodsUnitServiceHost
    {
        [OperationContract] List<GoodsUnitModel> SearchGoodsUnitForList(GoodsUnitModel goodsUnitModel);
    }

    [ServiceContract(Name = "IWGoodsStoreService")]
    public interface IWGoodsStoreServiceHost
    {
        [OperationContract] List<StoreModel> SearchGoodsStoreDatailForList(StoreModel goodsStoreModel);
    }

    /// <summary>
    /// 本机宿主上 020 调用的契约：礼品查询、新增、修改，礼品出库的仓库、商品、单位与库存查询，礼品发放日志分页查询与发放总数，可用优惠券查询与核销；记下收到的条件，回预设的结果
    /// </summary>
    public class MarketingHost : IMGiftServiceHost, IMGiftDeliveryLogServiceHost, IMSendLogServiceHost, IMVerificateLogServiceHost,
        IWWarehouseServiceHost, IWGoodsInfoServiceHost, IWGoodsUnitServiceHost, IWGoodsStoreServiceHost
    {
        /// <summary>
        /// Passed to LocalHost as its endpoint list; each path equals the Name of its contract.
        /// </summary>
        public static readonly (System.Type, string)[] Endpoints =
        {
            (typeof(IMGiftServiceHost), "IMGiftService"),
            (typeof(IMGiftDeliveryLogServiceHost), "IMGiftDeliveryLogService"),
            (typeof(IMSendLogServiceHost), "IMSendLogService"),
            (typeof(IMVerificateLogServiceHost), "IMVerificateLogService"),
            (typeof(IWWarehouseServiceHost), "IWWarehouseService"),
            (typeof(IWGoodsInfoServiceHost), "IWGoodsInfoService"),
            (typeof(IWGoodsUnitServiceHost), "IWGoodsUnitService"),
            (typeof(IWGoodsStoreServiceHost), "IWGoodsStoreService"),
        };

        /// <summary>
        /// Each gift search is recorded together with its page argument, so a paged request can be
        /// told apart from an unpaged (null) one.
        /// </summary>
        public static List<(YMGift model, PageUtil page)> GiftQueries;
        /// <summary>
        /// Gifts is the reply to every gift search; Added and Updated collect the models passed to
        /// AddYMGift and UpdateYMGift.
        /// </summary>
        public static List<YMGift> Gifts, Added, Updated;
        /// <summary>
        /// Filled from the thread that runs the service call, so both writer and readers lock on
        /// this list itself.
        /// </summary>
        public static List<YMGiftDeliveryLog> LogQueries;
        public static int DeliveryTotal;
        public static List<(YMSendLog log, int? sum)> CouponQueries;
        public static VerificateResponse Coupons;
        public static List<YUAccounts> VoucherAccounts;
        // 礼品出库：仓库、商品、单位与库存（库存按仓库与商品答）
        public static List<WarehouseModel> Warehouses;
        public static List<GoodsModel> Goods;
        public static List<GoodsUnitModel> Units;
        /// <summary>
        /// Stores holds the stock rows to answer from; StoreQueries records every stock request,
        /// whether it matched or not.
        /// </summary>
        public static List<StoreModel> Stores, StoreQueries;

        /// <summary>
        /// Replaces every list with a new empty one and zeroes DeliveryTotal; Coupons becomes an
        /// empty response rather than null.
        /// </summary>
        public static void Reset()
        {
            GiftQueries = new List<(YMGift, PageUtil)>();
            Gifts = new List<YMGift>();
            Added = new List<YMGift>();
            Updated = new List<YMGift>();
            LogQueries = new List<YMGiftDeliveryLog>();
            DeliveryTotal = 0;
            CouponQueries = new List<(YMSendLog, int?)>();
            Coupons = new VerificateResponse();
            VoucherAccounts = new List<YUAccounts>();
            Warehouses = new List<WarehouseModel>();
            Goods = new List<GoodsModel>();
            Units = new List<GoodsUnitModel>();
            Stores = new List<StoreModel>();
            StoreQueries = new List<StoreModel>();
        }

        public Page<YMGift> SearchYMGiftForPage(YMGift model, PageUtil pageUtil)
        {
            GiftQueries.Add((model, pageUtil));
            // Ignores the query and its page: every call returns the whole Gifts list with a fresh
            // PageUtil(1).
            return new Page<YMGift> { List = Gifts, pageUtil = new PageUtil(1) };
        }

        public string AddYMGift(YMGift model)
        {
            Added.Add(model);
            // The gift save test expects Result true after this reply.
            return "成功";
        }

        public string UpdateYMGift(YMGift model)
        {
            Updated.Add(model);
            return "成功";
        }

        public Page<YMGiftDeliveryLog> SearchYMGiftDeliveryLogForPage(YMGiftDeliveryLog queryModel, PageUtil curerntPageUtil)
        {
            // Locks because the log view model queries from a background task; LogQuery in the
            // tests reads under the same lock.
            lock (LogQueries)
            {
                LogQueries.Add(queryModel);
            }
            // Always an empty page that hands the caller's page argument back.
            return new Page<YMGiftDeliveryLog> { List = new List<YMGiftDeliveryLog>(), pageUtil = curerntPageUtil };
        }

        public int SearchYMGiftDeliveryLogTotalAmount(YMGiftDeliveryLog queryModel)
        {
            // The total does not depend on the query; callers preset DeliveryTotal.
            return DeliveryTotal;
        }

        public VerificateResponse SearchCanUseSendLogInfo(YMSendLog sendLog, int? SumConsume, List<YUOrderDishes> orderDishesList, PageUtil pageUtil)
        {
            // Records only the send log and the spent amount; the dish list and page are not kept.
            CouponQueries.Add((sendLog, SumConsume));
            return Coupons;
        }

        public string SaveVoucher(YMVerificateLog verificateLog, YUAccounts account)
        {
            // Keeps the account so the credited order and amount can be checked.
            VoucherAccounts.Add(account);
            return "核销成功";
        }

        public List<WarehouseModel> SearchWarehouseForList(WarehouseModel warehouse)
        {
            // Returns only the warehouses whose HotelCode equals the requester's.
            return Warehouses.FindAll(w => w.HotelCode == warehouse.HotelCode);
        }

        public StockModels.PageSplit.Page<GoodsModel> SearchGoodsForList(GoodsModel goodsModel, StockModels.PageSplit.PageUtil pageUtil)
        {
            return new StockModels.PageSplit.Page<GoodsModel> { List = Goods.FindAll(g => g.HotelCode == goodsModel.HotelCode) };
        }

        public List<GoodsUnitModel> SearchGoodsUnitForList(GoodsUnitModel goodsUnitModel)
        {
            // Returns all units regardless of the request.
            return Units;
        }

        public List<StoreModel> SearchGoodsStoreDatailForList(StoreModel goodsStoreModel)
        {
            StoreQueries.Add(goodsStoreModel);
            // A row matches only when WarehouseCodeList is exactly its code wrapped in single
            // quotes, such as "'W1'" for warehouse W1, and the goods code agrees; a list naming
            // two warehouses matches nothing.
            return Stores.FindAll(x => goodsStoreModel.WarehouseCodeList == "'" + x.WarehouseCode + "'" && x.GoodsCode == goodsStoreModel.GoodsCode);
        }
    }
}

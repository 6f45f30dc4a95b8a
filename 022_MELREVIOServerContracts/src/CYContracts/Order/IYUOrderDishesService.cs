// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（009_ALMEROServices/src/ServiceConnect/FrontConnect.cs、009_ALMEROServices/src/ServiceConnect/ReportConnect.cs、020_MELREVIOMarketingManagement/src/ServiceConnect/MarketingConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.Report;
using ALMERO.SvcModel.User;

namespace CY.Contracts.Order
{
    /// <summary>
    /// Every method here is exposed over WCF only because the interface carries ServiceContract and
    /// the method carries OperationContract. No Name or Namespace is set, so the contract and
    /// action names come straight from the interface and method names. Renaming either changes what
    /// existing endpoints and client proxies expect.
    /// </summary>
    [ServiceContract]
    public interface IYUOrderDishesService
    {
        /// <summary>
        /// Each parameter name becomes an element name in the request message, so renaming orderNo,
        /// tabCode or hotelCode breaks clients built against this signature. isWaiting is a
        /// nullable short, so a caller may leave it empty and the service then receives null.
        /// </summary>
        [OperationContract]
        string AddAllOrderDishes(List<YUOrderDishes> OrderDishes, string orderNo, short? isWaiting, YUOperation operation, string tabCode, string hotelCode);

        [OperationContract]
        string AddOrderDishes(YUOrderDishes OrderDishes);

        /// <summary>
        /// PlaceOrderDisheslist is passed by ref, so WCF treats it as an in-out part. The list is
        /// sent to the service, and the list in the reply replaces the caller's reference when the
        /// call returns, alongside the string result.
        /// </summary>
        [OperationContract]
        string CopyOrderDishesToTable(ref List<CopyOrderDishes> PlaceOrderDisheslist, List<YUOrder> Orderlist, YUOperation operation, string HotelCode);

        [OperationContract]
        string EditOrderDishes(YUOrderDishes OrderDishes);

        /// <summary>
        /// SaveCallDish and SaveUrgeDish take only the dish list, without the operation record and
        /// table code that the gift, return and transfer saves carry.
        /// </summary>
        [OperationContract]
        bool SaveCallDish(List<YUOrderDishes> list);

        /// <summary>
        /// Despite its parameter name, this takes a single YUOrderDishes, not a list.
        /// </summary>
        [OperationContract]
        bool SaveCancelGiftDish(YUOrderDishes list, YUOperation model, string tablecode);

        /// <summary>
        /// SaveGiftDish and SaveReturnDish share one shape: the dishes, a reason, an operation
        /// record and a table code. A false result and a service-side exception are separate
        /// outcomes for the caller, because an unhandled exception reaches the client as a
        /// FaultException rather than as false.
        /// </summary>
        [OperationContract]
        bool SaveGiftDish(List<YUOrderDishes> list, string reason, YUOperation model, string tablecode);

        [OperationContract]
        bool SaveReturnDish(List<YUOrderDishes> list, string reason, YUOperation model, string tablecode);

        /// <summary>
        /// Unlike the other saves, this takes a TableStateModel and a plain code string rather than
        /// a table code.
        /// </summary>
        [OperationContract]
        bool SaveTransferDish(List<YUOrderDishes> list, TableStateModel model, YUOperation operation, string code);

        [OperationContract]
        bool SaveUrgeDish(List<YUOrderDishes> list);

        [OperationContract]
        bool SaveWeighDishInfo(List<WeighViewModel> weighDishList);

        /// <summary>
        /// Most of the report searches below use one model type both as the filter sent in and as
        /// the row type returned.
        /// </summary>
        [OperationContract]
        List<BusinessXFReportModel> SearchBusinessXFRptForList(BusinessXFReportModel businessXFRpt);

        [OperationContract]
        List<DishSalesDetailRptModel> SearchDishSalesDetailForList(DishSalesDetailRptModel orderInfo);

        [OperationContract]
        List<YUOrderDishes> SearchOrderDishesForList(YUOrderDishes OrderDishes);

        [OperationContract]
        List<StatisticalVegetablesModel> SearchOrderDishesVegetablesChildForList(StatisticalVegetablesModel orderInfo);

        [OperationContract]
        List<StatisticalVegetablesModel> SearchOrderDishesVegetablesForList(StatisticalVegetablesModel orderInfo);

        [OperationContract]
        List<StatisticalVegetablesModel> SearchOrderDishesVegetablesSalesForList(StatisticalVegetablesModel orderInfo);

        [OperationContract]
        List<AccountDetailRptModel> SelectAccountDetailsRptForList(AccountDetailRptModel model);

        [OperationContract]
        List<YUOrderDishes> SelectBaseOrderDishesList(YUOrderDishes OrderDishes);

        [OperationContract]
        List<CheckInTuGuestInfoRptModel> SelectCheckInTuGuestInfoRptForList(CheckInTuGuestInfoRptModel model);

        [OperationContract]
        List<CopyOrderDishes> SelectCopyDishes(CopyOrderDishes OrderDishes);

        [OperationContract]
        List<GiftDishRptModel> SelectGiftDishRpt(GiftDishRptModel model);

        [OperationContract]
        List<OrderDishListModel> SelectOrderDishDataForList(OrderDishListModel account);

        /// <summary>
        /// This returns one ProfitRptModel rather than a list, unlike the other report queries.
        /// </summary>
        [OperationContract]
        ProfitRptModel SelectProfitRpt(ProfitRptModel profitRpt);

        [OperationContract]
        List<GiftDishRptModel> SelectReturnDishRpt(GiftDishRptModel model);

        [OperationContract]
        List<SurchargeDetailModel> SelectSurchargeDetailRptForList(SurchargeDetailModel model);

        [OperationContract]
        List<TempDishRptModel> SelectTempDishRptForList(TempDishRptModel model);

        /// <summary>
        /// Paging is driven by the PageUtil argument, and the result comes back wrapped in Page
        /// rather than as a plain list.
        /// </summary>
        [OperationContract]
        Page<WeighViewModel> SelectWeighDishesForList(WeighViewModel weighViewModel, PageUtil pageUtil);

        /// <summary>
        /// This differs from AddAllOrderDishes: it takes TableNumber in place of tabCode, has no
        /// isWaiting flag, and reports success as a bool instead of a string.
        /// </summary>
        [OperationContract]
        bool SnackInsertOrderDish(List<YUOrderDishes> OrderDishesList, string orderNo, YUOperation operation, string TableNumber, string hotelCode);

        /// <summary>
        /// The only input is an order number string, and the result is a string.
        /// </summary>
        [OperationContract]
        string UpdateDishesList(string strOrdNo);
    }
}

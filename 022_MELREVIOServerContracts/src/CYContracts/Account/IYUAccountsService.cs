// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（009_ALMEROServices/src/ServiceConnect/FrontConnect.cs、009_ALMEROServices/src/ServiceConnect/HotelConnect.cs、009_ALMEROServices/src/ServiceConnect/ReportConnect.cs、020_MELREVIOMarketingManagement/src/ServiceConnect/MarketingConnect.cs、042_MELREVIOMemberManagement/src/ServiceConnect/HotelConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Hotel;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.Report;
using ALMERO.SvcModel.User;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel.User;

namespace CY.Contracts.Account
{
    /// <summary>
    /// WCF contract that the client proxies use for account records, payments and account reports.
    /// WCF matches operations by method name and message parts by parameter name, so names and
    /// their casing must match the service.
    /// </summary>
    [ServiceContract]
    public interface IYUAccountsService
    {
        [OperationContract]
        MemberPayForAliWeChat SaveAccountForThirdPay(YUAccounts hAccounts, HUnitAccount unitAccounts, int groupType, string accountType);

        /// <summary>
        /// Parameter names differ in casing (AccountsList, accountsList, Accounts, accounts). These
        /// are the serialized element names, so they stay exactly as written.
        /// </summary>
        [OperationContract]
        string SaveAccounts(List<YUAccounts> AccountsList, bool isAccounts2Pms);

        /// <summary>
        /// This operation and SaveWeChatMicroPay have the same shape: a list of accounts, an auth
        /// code and a nullable decimal amount. Both return a query model instead of a status
        /// string.
        /// </summary>
        [OperationContract]
        AliWeChatQueryModel SaveAliPay(List<YUAccounts> accountsList, string authCode, decimal? amount);

        /// <summary>
        /// The amount here is an int, unlike the decimal? amounts of the two pay operations.
        /// </summary>
        [OperationContract]
        AliWeChatQueryModel SaveAliWXinRefund(YUAccounts yUAccounts, int totalMoney);

        /// <summary>
        /// The order, its dishes, accounts, surcharges and operations go in one call, so they
        /// travel as one message. allConsume is a nullable int.
        /// </summary>
        [OperationContract]
        string SaveCheckOut(YUOrder order, List<YUOrderDishes> dishList, List<YUAccounts> accountsList, List<OrderSurcharge> surchargeList, List<YUOperation> operationList, int? allConsume, bool isAcc2Pms);

        [OperationContract]
        string SaveRefundCash(YUAccounts hAccounts);

        /// <summary>
        /// Takes an extra info string alongside the flag that also appears on SaveAccounts.
        /// </summary>
        [OperationContract]
        string SaveRepealAccounts(YUAccounts hAccounts, string info, bool isAccounts2Pms);

        [OperationContract]
        AliWeChatQueryModel SaveWeChatMicroPay(List<YUAccounts> accountsList, string authCode, decimal? amount);

        [OperationContract]
        List<YUAccounts> SearchAccountsForList(YUAccounts accounts);

        [OperationContract]
        List<YUAccounts> SearchDepositAccountsForList(YUAccounts Accounts);

        [OperationContract]
        List<PayMethodModel> SearchPayMethodList(PayMethodModel payMethod);

        /// <summary>
        /// Paged operations take a PageUtil and return a Page of the result type.
        /// SelectAccountsForPage names its page argument page rather than pageUtil.
        /// </summary>
        [OperationContract]
        Page<ShiftReceivablesInfoModel> SearchReceivablesInfoForPage(YUAccounts acc, PageUtil pageUtil);

        [OperationContract]
        Page<YUAccounts> SelectAccountsForPage(YUAccounts acc, PageUtil page);

        [OperationContract]
        List<CashReportModel> SelectCashDetailForList(YUAccounts Accounts);

        [OperationContract]
        List<CashReportModel> SelectCashSummaryForList(YUAccounts Accounts);

        [OperationContract]
        List<FreeBillDetailModel> SelectFreeBilDetailForList(YUAccounts Accounts);

        /// <summary>
        /// The only operation that takes and returns the same model type rather than a YUAccounts
        /// filter.
        /// </summary>
        [OperationContract]
        List<FrontCashModel> SelectFrontSkAcc(FrontCashModel model);

        [OperationContract]
        List<YUAccounts> SelectReceivablesRptForList(YUAccounts accounts);

        [OperationContract]
        List<ShiftProjectDetailModel> SelectShiftProjectDetailList(YUAccounts acc);

        [OperationContract]
        Page<ShiftReceivablesInfoModel> SelectShiftReceivablesByIsShiftForPage(YUAccounts acc, PageUtil pageUtil);

        [OperationContract]
        List<TimeIntervalReportModel> SelectTimeIntervalForList(YUAccounts Accounts);
    }
}

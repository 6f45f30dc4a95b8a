// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（023_ALMEROStockManage/src/ServiceConnect/StockConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using StockModels.ModelSet;
using StockModels.PageSplit;

namespace StockContracts.ContractsSet
{
    /// <summary>
    /// Payable writes return strings, and the searches mix plain lists, pages and one enumerable.
    /// </summary>
    [ServiceContract]
    public interface ICashflowManagementService
    {
        /// <summary>
        /// AddYWPayables, RemoveYWPayables and UpdateYWPayables all take a YWPayables and return a
        /// string.
        /// </summary>
        [OperationContract]
        string AddYWPayables(YWPayables model);

        /// <summary>
        /// PayAction takes a PayActionModel, while its reverse, UndoPayAction, takes a
        /// PaymentRegistrationModel.
        /// </summary>
        [OperationContract]
        string PayAction(PayActionModel action);

        [OperationContract]
        string RemoveYWPayables(YWPayables model);

        /// <summary>
        /// The filter type is PayablesItem, but the rows returned are InStockDetailsModel.
        /// </summary>
        [OperationContract]
        List<InStockDetailsModel> SearchInStockDetailsForList(PayablesItem payablesItem);

        [OperationContract]
        Page<OpenningPayablesModel> SearchOpeningPayableForPage(OpenningPayablesModel model, PageUtil page);

        [OperationContract]
        Page<PayablesItem> SearchPayableForPage(PayablesItem model, PageUtil page);

        [OperationContract]
        List<PayablesBalanceRptModel> SearchPayablesBalanceRptForList(PayablesBalanceRptModel payablesBalanceRpt);

        [OperationContract]
        List<PayablesDocumentItem> SearchPayablesDocumentForList(PayablesDocumentItem model);

        /// <summary>
        /// The declared IEnumerable is serialized as a collection, so clients built from metadata
        /// receive an array or list. If the service returns a deferred query, it is enumerated
        /// during serialization, and any exception surfaces at that point.
        /// </summary>
        [OperationContract]
        IEnumerable<PaymentDetail> SearchPaymentDetailForList(PaymentDetail model);

        /// <summary>
        /// Paging goes through PageUtil, as in the other ForPage searches here.
        /// </summary>
        [OperationContract]
        Page<PaymentRegistrationModel> SearchPaymentRegistrationForPage(PaymentRegistrationModel model, PageUtil page);

        [OperationContract]
        List<YWPayables> SearchYWPayablesForList(YWPayables model);

        [OperationContract]
        string UndoPayAction(PaymentRegistrationModel model);

        [OperationContract]
        string UpdateYWPayables(YWPayables model);
    }
}

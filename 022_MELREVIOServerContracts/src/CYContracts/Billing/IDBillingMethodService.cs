// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（009_ALMEROServices/src/ServiceConnect/SysConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Billing;

namespace CY.Contracts.Billing
{
    /// <summary>
    /// Every write answers with a string. Both searches take a YDBillingMethod filter.
    /// </summary>
    [ServiceContract]
    public interface IDBillingMethodService
    {
        [OperationContract]
        string DeleteBillingMethodAlter(YDBillingMethod model);

        [OperationContract]
        string SaveBillingMethodAlter(YDBillingMethod model);

        [OperationContract]
        List<YDBillingMethod> SearchBillingMethodForList(YDBillingMethod model);

        /// <summary>
        /// Same filter type as SearchBillingMethodForList, but it returns item models rather than
        /// YDBillingMethod records.
        /// </summary>
        [OperationContract]
        List<BillingMethodItemModel> SearchBillingMethodItemModelForList(YDBillingMethod model);

        [OperationContract]
        string UpdateBillingMethodAlter(YDBillingMethod model);
    }
}

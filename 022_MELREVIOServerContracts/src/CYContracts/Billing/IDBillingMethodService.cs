// 服务契约（服务端实现，不在本项目中）：按客户端的调用补写，只含客户端调用到的操作。
// 调用处：009_ALMEROServices/src/ServiceConnect/SysConnect.cs
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Billing;

namespace CY.Contracts.Billing
{
    [ServiceContract]
    public interface IDBillingMethodService
    {
        [OperationContract]
        string DeleteBillingMethodAlter(YDBillingMethod model);

        [OperationContract]
        string SaveBillingMethodAlter(YDBillingMethod model);

        [OperationContract]
        List<YDBillingMethod> SearchBillingMethodForList(YDBillingMethod model);

        [OperationContract]
        List<BillingMethodItemModel> SearchBillingMethodItemModelForList(YDBillingMethod model);

        [OperationContract]
        string UpdateBillingMethodAlter(YDBillingMethod model);
    }
}

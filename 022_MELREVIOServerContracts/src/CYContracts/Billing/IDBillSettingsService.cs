// 服务契约（服务端实现，不在本项目中）：按客户端的调用补写，只含客户端调用到的操作。
// 调用处：009_ALMEROServices/src/ServiceConnect/SysConnect.cs
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Dining;

namespace CY.Contracts.Billing
{
    [ServiceContract]
    public interface IDBillSettingsService
    {
        [OperationContract]
        bool DeleteBillSettings(YDBillSettings model);

        [OperationContract]
        string SaveBillSettings(YDBillSettings model);

        [OperationContract]
        List<YDBillSettings> SearchBillSettingsForList(YDBillSettings model);

        [OperationContract]
        string UpdateBillSettings(YDBillSettings model);

        [OperationContract]
        bool UpdateStateById(YDBillSettings model);
    }
}

// 服务契约（服务端实现，不在本项目中）：按客户端的调用补写，只含客户端调用到的操作。
// 调用处：009_ALMEROServices/src/ServiceConnect/UserConnect.cs
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.User;

namespace CY.Contracts.User
{
    [ServiceContract]
    public interface IUSettlementService
    {
        [OperationContract]
        string AddSettlement(SettlementModel settlement);

        [OperationContract]
        bool DeleteSettlement(SettlementModel settlement);

        [OperationContract]
        string ModifySettlement(SettlementModel settlement);

        [OperationContract]
        List<SettlementModel> SearchSettlementList(SettlementModel settlement);
    }
}

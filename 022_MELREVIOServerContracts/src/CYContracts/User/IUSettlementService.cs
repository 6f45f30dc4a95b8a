// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（009_ALMEROServices/src/ServiceConnect/UserConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.User;

namespace CY.Contracts.User
{
    /// <summary>
    /// Settlement writes take a whole SettlementModel.
    /// </summary>
    [ServiceContract]
    public interface IUSettlementService
    {
        /// <summary>
        /// AddSettlement and ModifySettlement return strings, while DeleteSettlement returns bool.
        /// </summary>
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

// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（009_ALMEROServices/src/ServiceConnect/UserConnect.cs、020_MELREVIOMarketingManagement/src/ServiceConnect/MarketingConnect.cs、025_SynthesisReport/src/ServerConnect/SynthesisReportConnect.cs、045_MELREVIOUserManagement/src/ServiceConnect/UserConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.User;

namespace CY.Contracts.User
{
    /// <summary>
    /// Both operations have the same parameter and return types.
    /// </summary>
    [ServiceContract]
    public interface IUSubjectionBusinessService
    {
        /// <summary>
        /// WCF does not allow two operations with the same name unless one sets Name, so these two
        /// searches must keep distinct method names.
        /// </summary>
        [OperationContract]
        List<YUSubjectionBusiness> SearchSubjectionBusForList(YUSubjectionBusiness business);

        [OperationContract]
        List<YUSubjectionBusiness> SearchYUSubjectionBusinessForList(YUSubjectionBusiness business);
    }
}

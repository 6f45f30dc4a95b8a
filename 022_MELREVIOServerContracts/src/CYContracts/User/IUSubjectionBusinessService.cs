// 服务契约（服务端实现，不在本项目中）：按客户端的调用补写，只含客户端调用到的操作。
// 调用处：009_ALMEROServices/src/ServiceConnect/UserConnect.cs、020_MELREVIOMarketingManagement/src/ServiceConnect/MarketingConnect.cs、025_SynthesisReport/src/ServerConnect/SynthesisReportConnect.cs、045_MELREVIOUserManagement/src/ServiceConnect/UserConnect.cs
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.User;

namespace CY.Contracts.User
{
    [ServiceContract]
    public interface IUSubjectionBusinessService
    {
        [OperationContract]
        List<YUSubjectionBusiness> SearchSubjectionBusForList(YUSubjectionBusiness business);

        [OperationContract]
        List<YUSubjectionBusiness> SearchYUSubjectionBusinessForList(YUSubjectionBusiness business);
    }
}

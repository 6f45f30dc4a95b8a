// 服务契约（服务端实现，不在本项目中）：按客户端的调用补写，只含客户端调用到的操作。
// 调用处：009_ALMEROServices/src/ServiceConnect/ReportConnect.cs、020_MELREVIOMarketingManagement/src/ServiceConnect/MarketingConnect.cs
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.User;

namespace CY.Contracts.Order
{
    [ServiceContract]
    public interface IYUBusinessService
    {
        [OperationContract]
        List<YUBusiness> SearchYUBusinessByMonthForList(YUBusiness Accounts);

        [OperationContract]
        List<YUBusiness> SearchYUBusinessForList(YUBusiness Accounts);

        [OperationContract]
        YUBusiness SelectLastDateBusiness(YUBusiness Accounts);
    }
}

// 服务契约（服务端实现，不在本项目中）：按客户端的调用补写，只含客户端调用到的操作。
// 调用处：020_MELREVIOMarketingManagement/src/ServiceConnect/MarketingConnect.cs
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Marketing;

namespace CY.Contracts.Marketing
{
    [ServiceContract]
    public interface IMCouponRelateService
    {
        [OperationContract]
        List<YMCouponRelate> SearchCouponRelateForList(YMCouponRelate model);
    }
}

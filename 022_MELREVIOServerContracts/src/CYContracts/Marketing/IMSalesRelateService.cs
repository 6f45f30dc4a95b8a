// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（020_MELREVIOMarketingManagement/src/ServiceConnect/MarketingConnect.cs、042_MELREVIOMemberManagement/src/ServerConnect/SysConnect.cs、042_MELREVIOMemberManagement/src/ServiceConnect/MemberConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Marketing;

namespace CY.Contracts.Marketing
{
    /// <summary>
    /// The two queries use different model types, PointExchangeItem and YMSalesRelate. Each takes
    /// its own type and returns an unpaged list of it.
    /// </summary>
    [ServiceContract]
    public interface IMSalesRelateService
    {
        [OperationContract]
        List<PointExchangeItem> SearchPointExchangeItemForList(PointExchangeItem pointExchangeItem);

        [OperationContract]
        List<YMSalesRelate> SearchYMSalesRelatesForList(YMSalesRelate model);
    }
}

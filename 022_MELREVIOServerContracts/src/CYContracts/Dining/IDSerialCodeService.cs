// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（009_ALMEROServices/src/ServiceConnect/SysConnect.cs、020_MELREVIOMarketingManagement/src/ServiceConnect/MarketingConnect.cs、042_MELREVIOMemberManagement/src/ServerConnect/SysConnect.cs、045_MELREVIOUserManagement/src/ServiceConnect/UserConnect.cs）写出，只含客户端调用到的操作。
using System.ServiceModel;

namespace CY.Contracts.Dining
{
    /// <summary>
    /// All three operations take one string and return one string, so the input and reply formats
    /// are set by the service.
    /// </summary>
    [ServiceContract]
    public interface IDSerialCodeService
    {
        [OperationContract]
        string GetCommonSerialCode(string serialCode);

        /// <summary>
        /// Has the same signature as the other two operations. The callers choose among them by
        /// operation name.
        /// </summary>
        [OperationContract]
        string GetCouponSerialCode(string serialCode);

        [OperationContract]
        string GetSerialCode(string serialCode);
    }
}

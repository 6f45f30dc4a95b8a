// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（009_ALMEROServices/src/ServiceConnect/FrontConnect.cs、042_MELREVIOMemberManagement/src/ServiceConnect/MemberConnect.cs、044_MELREVIOUnitManagement/src/ServerConnect/ServiceConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Print.PrintSetting;

namespace CY.Contracts.Print
{
    /// <summary>
    /// The one operation writes a history record together with its related records in a single
    /// call.
    /// </summary>
    [ServiceContract]
    public interface IYPFrontPrintHistoryService
    {
        /// <summary>
        /// The related list is passed as a second argument alongside the history model, and one
        /// bool reports the result.
        /// </summary>
        [OperationContract]
        bool AddFrontPrintHistory(YPFrontPrintHistoryModel frontPrintHistory, List<YPFrontPrintRelatedModel> frontPrintRelatedList);
    }
}

// 服务契约（服务端实现，不在本项目中）：按客户端的调用补写，只含客户端调用到的操作。
// 调用处：009_ALMEROServices/src/ServiceConnect/FrontConnect.cs、042_MELREVIOMemberManagement/src/ServiceConnect/MemberConnect.cs、044_MELREVIOUnitManagement/src/ServerConnect/ServiceConnect.cs
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Print.PrintSetting;

namespace CY.Contracts.Print
{
    [ServiceContract]
    public interface IYPFrontPrintHistoryService
    {
        [OperationContract]
        bool AddFrontPrintHistory(YPFrontPrintHistoryModel frontPrintHistory, List<YPFrontPrintRelatedModel> frontPrintRelatedList);
    }
}

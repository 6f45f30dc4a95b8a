// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（009_ALMEROServices/src/ServiceConnect/FrontConnect.cs、009_ALMEROServices/src/ServiceConnect/ReportConnect.cs、042_MELREVIOMemberManagement/src/ServerConnect/SysConnect.cs、044_MELREVIOUnitManagement/src/ServerConnect/ServiceConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.Report;
using ALMERO.SvcModel.User;

namespace CY.Contracts.User
{
    /// <summary>
    /// Operation records of type YUOperation are added here and queried both as a plain list and as
    /// a page.
    /// </summary>
    [ServiceContract]
    public interface IUOperationService
    {
        /// <summary>
        /// The result is a long, not a bool.
        /// </summary>
        [OperationContract]
        long AddOperation(YUOperation model);

        [OperationContract]
        List<YUOperation> SearchOperationForList(YUOperation order);

        /// <summary>
        /// The log search pages through PageUtil and returns Page of YUOperation.
        /// </summary>
        [OperationContract]
        Page<YUOperation> SearchOperationLogForList(YUOperation operation, PageUtil page);

        /// <summary>
        /// The same UndoCheckoutDetailModel type serves as input and output.
        /// </summary>
        [OperationContract]
        UndoCheckoutDetailModel SelectUndoCheckoutDetail(UndoCheckoutDetailModel uncheck);

        /// <summary>
        /// This takes a YUOperation filter but returns UndoCheckoutReportModel rows.
        /// </summary>
        [OperationContract]
        List<UndoCheckoutReportModel> SelectUndoCheckoutForList(YUOperation operation);
    }
}

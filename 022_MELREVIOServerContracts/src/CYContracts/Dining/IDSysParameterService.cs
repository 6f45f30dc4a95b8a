// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（009_ALMEROServices/src/ServiceConnect/FrontConnect.cs、009_ALMEROServices/src/ServiceConnect/SysConnect.cs、021_MELREVIOCommonWindows/src/ServerConnect/CommonConnect.cs、042_MELREVIOMemberManagement/src/ServerConnect/SysConnect.cs、044_MELREVIOUnitManagement/src/ServerConnect/ServiceConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Dining;

namespace CY.Contracts.Dining
{
    /// <summary>
    /// A batch update sends the whole parameter list in one call and returns a long.
    /// </summary>
    [ServiceContract]
    public interface IDSysParameterService
    {
        [OperationContract]
        long BatchUpdateSysParameter(List<SysParaModel> sysParaList);

        /// <summary>
        /// Search takes a SysParaModel filter and returns a list of the same type.
        /// </summary>
        [OperationContract]
        List<SysParaModel> SearchSysParameter(SysParaModel sysPara);
    }
}

// 服务契约（服务端实现，不在本项目中）：按客户端的调用补写，只含客户端调用到的操作。
// 调用处：023_ALMEROStockManage/src/ServiceConnect/StockConnect.cs
using System.Collections.Generic;
using System.ServiceModel;
using StockModels.ModelSet;

namespace StockContracts.ContractsSet
{
    [ServiceContract]
    public interface IWSysParameterService
    {
        [OperationContract]
        string BatchUpdateSysParameter(List<StockSysParaModel> stockSysParaModels);

        [OperationContract]
        List<StockSysParaModel> SearchSysParameter(StockSysParaModel sysPara);
    }
}

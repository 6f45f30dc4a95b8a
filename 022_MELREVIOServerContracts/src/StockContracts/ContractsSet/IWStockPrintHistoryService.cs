// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（023_ALMEROStockManage/src/ServiceConnect/StockConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Print.PrintSetting;

namespace StockContracts.ContractsSet
{
    [ServiceContract]
    public interface IWStockPrintHistoryService
    {
        /// <summary>
        /// Sends one print history record and its list of related records in a single call, and the
        /// caller learns only the bool result.
        /// </summary>
        [OperationContract]
        bool AddStockPrintHistory(YPFrontPrintHistoryModel PrintHistory, List<YPFrontPrintRelatedModel> PrintRelatedList);
    }
}

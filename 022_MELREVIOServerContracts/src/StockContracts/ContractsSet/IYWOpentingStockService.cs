// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（023_ALMEROStockManage/src/ServiceConnect/StockConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using StockModels.ModelSet;
using StockModels.PageSplit;

namespace StockContracts.ContractsSet
{
    [ServiceContract]
    public interface IYWOpentingStockService
    {
        /// <summary>
        /// Add and edit send the header with its detail list and take no save-type int, unlike the
        /// enter and drawing-out contracts.
        /// </summary>
        [OperationContract]
        string AddOpentingStock(OpentingStockModel opentingStockModel, List<OpentingStockDetailModel> detailList);

        [OperationContract]
        string DeleteOpentingStock(OpentingStockModel opentingStockModel);

        [OperationContract]
        string EditOpentingStock(OpentingStockModel opentingStockModel, List<OpentingStockDetailModel> detailList);

        /// <summary>
        /// Sends a warehouse list with the header and gets a new list back. The caller's own list
        /// is serialized to the service and is not changed by the call.
        /// </summary>
        [OperationContract]
        List<WarehouseModel> GetOpengtingWarehouseList(OpentingStockModel opentingStockModel, List<WarehouseModel> warehousesList);

        [OperationContract]
        Page<OpentingStockModel> SearchOpentingStockForList(OpentingStockModel opentingStockModel, PageUtil pageUtil);
    }
}

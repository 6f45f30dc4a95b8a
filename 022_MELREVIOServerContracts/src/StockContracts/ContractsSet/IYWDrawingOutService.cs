// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（023_ALMEROStockManage/src/ServiceConnect/StockConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using StockModels.ModelSet;
using StockModels.PageSplit;
using StockModels.PrintModel;

namespace StockContracts.ContractsSet
{
    [ServiceContract]
    public interface IYWDrawingOutService
    {
        /// <summary>
        /// Sends the header and its detail lines together, plus a savetype int passed through as
        /// given. Add returns a ReturnModel, while edit with the same arguments returns a string.
        /// </summary>
        [OperationContract]
        ReturnModel AddDrawingOutWarehouse(DrawingOutWarehouseModel darwingOutWarehouse, List<DrawingOutDetailModel> detailList, int savetype);

        [OperationContract]
        bool DeleteDrawingOutWarehouse(DrawingOutWarehouseModel darwingOutWarehouse);

        [OperationContract]
        string EditDrawingOutWarehouse(DrawingOutWarehouseModel darwingOutWarehouse, List<DrawingOutDetailModel> detailList, int savetype);

        /// <summary>
        /// Selects the document by passing the whole header model and returns a
        /// DrawingOutPrintModel for printing.
        /// </summary>
        [OperationContract]
        DrawingOutPrintModel GetDrawingOutWarePrintData(DrawingOutWarehouseModel drawingOutWarehouse);

        [OperationContract]
        string SaveConfirm(DrawingOutWarehouseModel drawingOutWarehouse);

        /// <summary>
        /// Paged query: the filter model and the PageUtil paging arguments go out together, and one
        /// Page of headers comes back.
        /// </summary>
        [OperationContract]
        Page<DrawingOutWarehouseModel> SearchDrawingOutWarehouseForList(DrawingOutWarehouseModel drawingOutWarehouse, PageUtil pageUtil);
    }
}

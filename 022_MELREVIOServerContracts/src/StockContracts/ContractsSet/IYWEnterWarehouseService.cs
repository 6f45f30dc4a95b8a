// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（023_ALMEROStockManage/src/ServiceConnect/StockConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using StockModels.ModelSet;
using StockModels.PageSplit;
using StockModels.PrintModel;

namespace StockContracts.ContractsSet
{
    [ServiceContract]
    public interface IYWEnterWarehouseService
    {
        /// <summary>
        /// The header and its detail list go in one call with the savetype int, and both add and
        /// edit return a string.
        /// </summary>
        [OperationContract]
        string AddEnterWarehouse(YWEnterWarehouseModel enterwarehouse, List<YWEnterWarehouseDetailModel> detailList, int savetype);

        [OperationContract]
        bool DeleteEnterWarehouse(YWEnterWarehouseModel enterwarehouse);

        [OperationContract]
        string EditEnterWarehouse(YWEnterWarehouseModel enterwarehouse, List<YWEnterWarehouseDetailModel> detailList, int savetype);

        /// <summary>
        /// Unlike the print-data operations that take a model, this one selects the document by id,
        /// number, a type string and a hotel code, each passed as a separate argument.
        /// </summary>
        [OperationContract]
        GoodsInPrintModel GetEnterWarePrintData(long id, string no, string strType, string hotelCode);

        [OperationContract]
        string SaveInWarehouseReconfirmOperate(YWEnterWarehouseModel enterwarehouse);

        /// <summary>
        /// Paged query: the filter model and the PageUtil paging arguments go out together.
        /// </summary>
        [OperationContract]
        Page<YWEnterWarehouseModel> SearchEnterWarehouseForList(YWEnterWarehouseModel allotModel, PageUtil pageUtil);
    }
}

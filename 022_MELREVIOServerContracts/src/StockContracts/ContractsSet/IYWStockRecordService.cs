// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（023_ALMEROStockManage/src/ServiceConnect/StockConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using StockModels.ModelSet;
using StockModels.PageSplit;

namespace StockContracts.ContractsSet
{
    [ServiceContract]
    public interface IYWStockRecordService
    {
        [OperationContract]
        string ReconfirmOperate(YWStockRecordModel stockRecord);

        /// <summary>
        /// allotNo is a ref parameter, so WCF sends it in the request and carries the server's
        /// value back in the reply. After the call the caller sees the updated number next to the
        /// bool result.
        /// </summary>
        [OperationContract]
        bool SaveAllotStockRecord(AllotModel allot, List<AllotDetailModel> list, string creater, int type, ref string allotNo);

        [OperationContract]
        List<YWStockRecordModel> SearchStockRecordForList(YWStockRecordModel stockModel);

        /// <summary>
        /// Paged query over the record view model, using the PageUtil paging arguments.
        /// </summary>
        [OperationContract]
        Page<YWStockRecordViewModel> SearchStockRecordViewForList(YWStockRecordViewModel allotModel, PageUtil pageUtil);

        /// <summary>
        /// The Select…Rpt report operations each take a model of the row type they return and
        /// return whole lists without paging.
        /// </summary>
        [OperationContract]
        List<YWStockRecordViewModel> SelectInWarehouseDetailRpt(YWStockRecordViewModel businessSite);

        [OperationContract]
        List<InWarehouseSumModel> SelectInWarehouseSumRpt(InWarehouseSumModel businessSite);

        [OperationContract]
        List<YWStockRecordViewModel> SelectStoreHouseDetailRpt(YWStockRecordViewModel model);

        [OperationContract]
        List<StoreHouseSummaryModel> SelectStoreHouseSummaryRpt(StoreHouseSummaryModel model);
    }
}

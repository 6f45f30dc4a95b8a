// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（023_ALMEROStockManage/src/ServiceConnect/StockConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using StockModels.ModelSet;
using StockModels.PageSplit;
using StockModels.PrintModel;

namespace StockContracts.ContractsSet
{
    /// <summary>
    /// Allotments are saved either alone or together with their detail lines. Several writes also
    /// take an operation record.
    /// </summary>
    [ServiceContract]
    public interface IWAllotService
    {
        /// <summary>
        /// CancleAllot and NagativeComfirmAllot both take the allotment and an operation record,
        /// and return bool.
        /// </summary>
        [OperationContract]
        bool CancleAllot(AllotModel allotmModel, YWOperateRecordModel operateModel);

        [OperationContract]
        bool EditAllot(AllotModel allotModel);

        [OperationContract]
        GoodsAllocatePrintModel GetAllotPrintData(string no, string hotelCode);

        [OperationContract]
        bool NagativeComfirmAllot(AllotModel allotModel, YWOperateRecordModel operateModel);

        /// <summary>
        /// Saving the header alone returns a long, while saving it with its details returns bool.
        /// </summary>
        [OperationContract]
        long SaveAllot(AllotModel allotModel);

        /// <summary>
        /// SaveAllotAndDetail and UpdateAllotAndDetail both carry the detail list and a creater
        /// string.
        /// </summary>
        [OperationContract]
        bool SaveAllotAndDetail(AllotModel allotModel, List<AllotDetailModel> list, string creater);

        [OperationContract]
        Page<AllotModel> SearchAllotForPage(AllotModel allotModel, PageUtil pageUtil);

        /// <summary>
        /// The allotment is fetched by its number string alone.
        /// </summary>
        [OperationContract]
        AllotModel SelectYWAllotByAllotNo(string AllotNo);

        [OperationContract]
        bool UpdateAllotAndDetail(AllotModel allotmModel, List<AllotDetailModel> list, string creater);
    }
}

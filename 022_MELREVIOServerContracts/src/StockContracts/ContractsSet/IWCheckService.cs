// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（023_ALMEROStockManage/src/ServiceConnect/StockConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Shared;
using StockModels.ModelSet;
using StockModels.PageSplit;
using StockModels.PrintModel;

namespace StockContracts.ContractsSet
{
    /// <summary>
    /// Checks are edited with an operation record and saved with their detail lines.
    /// </summary>
    [ServiceContract]
    public interface IWCheckService
    {
        [OperationContract]
        bool EditCheck(CheckModel checkModel, YWOperateRecordModel operateModel);

        /// <summary>
        /// This returns a GoodsOutPrintModel, and StockTypeEnum is serialized by member name.
        /// </summary>
        [OperationContract]
        GoodsOutPrintModel GetCheckPrintData(CheckModel model, string hotelCode, string userId, StockTypeEnum changeType);

        /// <summary>
        /// operate_type is a plain int, and the result is a ReturnModel.
        /// </summary>
        [OperationContract]
        ReturnModel SaveCheckAndDetail(CheckModel checkModel, List<CheckDetailModel> list, int operate_type);

        [OperationContract]
        Page<CheckModel> SearchCheckForPage(CheckModel checkModel, PageUtil pageUtil);
    }
}

// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（023_ALMEROStockManage/src/ServiceConnect/StockConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using MELREVIO.Shared;
using StockModels.ModelSet;
using StockModels.PageSplit;
using StockModels.PrintModel;

namespace StockContracts.ContractsSet
{
    [ServiceContract]
    public interface IYWSaleOutService
    {
        /// <summary>
        /// Takes the hotel code and user id as strings and a StockTypeEnum. The enum is serialized
        /// by member name, so a number outside StockTypeEnum cannot be sent.
        /// </summary>
        [OperationContract]
        GoodsOutPrintModel GetGoodOutPrintData(YWSaleOutModel model, string hotelCode, string userId, StockTypeEnum changeType);

        /// <summary>
        /// Cancel and both confirm operations send the operation-log model along with the document
        /// in one call.
        /// </summary>
        [OperationContract]
        bool SaveCancleSaleOut(YWSaleOutModel grModel, YWOperateRecordModel operateModel);

        [OperationContract]
        bool SaveComfirmSaleOut(YWSaleOutModel grModel, YWOperateRecordModel operateModel);

        [OperationContract]
        bool SaveComfirmSaleOutOperate(YWSaleOutModel yWSaleOutModel, YWOperateRecordModel OperateRecord);

        /// <summary>
        /// SaveSaleOut returns a long and takes no state int, while the DatailListInfo save below
        /// takes one and returns a string.
        /// </summary>
        [OperationContract]
        long SaveSaleOut(YWSaleOutModel grModel, ObservableCollection<YWSaleOutDetailModel> detailList, YWOperateRecordModel operateModel);

        [OperationContract]
        string SaveSaleOutDatailListInfo(YWSaleOutModel grModel, ObservableCollection<YWSaleOutDetailModel> detailList, YWOperateRecordModel operateModel, int state);

        /// <summary>
        /// The stock records travel as an ObservableCollection, which serializes as a plain
        /// sequence of items. The user id and the Type int are passed through as given.
        /// </summary>
        [OperationContract]
        ReturnModel SaveSaleOutSubtractStockRecord(ObservableCollection<YWSaleOutDetailModel> stockRecordList, string UserId, YWSaleOutModel SelectAllSaleOut, YWOperateRecordModel operateModel, int Type);

        [OperationContract]
        YWSaleOutModel SearchSaleOut(YWSaleOutModel soModel);

        [OperationContract]
        List<YWSaleOutModel> SearchSaleOutForList(YWSaleOutModel soModel);

        /// <summary>
        /// Paged query: the filter model and the PageUtil paging arguments go out together.
        /// </summary>
        [OperationContract]
        Page<YWSaleOutDetailWarehouseModel> SearchSaleOutWarehouseForList(YWSaleOutDetailWarehouseModel grswModel, PageUtil pageUtil);

        /// <summary>
        /// UpdateSaleOut sends only the header, while UpdateSaleOutDatailListInfo also sends the
        /// detail lines, the log model and a Type int.
        /// </summary>
        [OperationContract]
        bool UpdateSaleOut(YWSaleOutModel grModel);

        [OperationContract]
        bool UpdateSaleOutDatailListInfo(YWSaleOutModel grModel, ObservableCollection<YWSaleOutDetailModel> detailList, YWOperateRecordModel operateModel, int Type);
    }
}

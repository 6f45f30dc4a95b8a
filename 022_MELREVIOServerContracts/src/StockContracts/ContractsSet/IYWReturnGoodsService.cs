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
    public interface IYWReturnGoodsService
    {
        [OperationContract]
        bool EditReturnGoods(YWReturnGoodsModel grModel);

        /// <summary>
        /// Takes the hotel code and user id as strings plus a StockTypeEnum. The enum is serialized
        /// by member name, so a number not defined in StockTypeEnum cannot be sent.
        /// </summary>
        [OperationContract]
        GoodsReturnPrintModel GetReturnPrintData(YWReturnGoodsModel model, string hotelCode, string userId, StockTypeEnum changeType);

        /// <summary>
        /// Cancel and both confirm operations carry a YWOperateRecordModel next to the document, so
        /// the log entry travels in the same call as the state change.
        /// </summary>
        [OperationContract]
        bool SaveCancleReturnGoods(YWReturnGoodsModel grModel, YWOperateRecordModel operateModel);

        [OperationContract]
        bool SaveComfirmReturnGoods(YWReturnGoodsModel grModel, YWOperateRecordModel operateModel);

        [OperationContract]
        bool SaveComfirmReturnGoodsOperate(YWReturnGoodsModel yWReturnGoods, YWOperateRecordModel OperateRecord);

        /// <summary>
        /// ObservableCollection parameters serialize as a plain sequence of their items. Change
        /// notifications and any handlers attached on the client do not travel with them.
        /// </summary>
        [OperationContract]
        ReturnModel SaveReturnGoodsSubtractStockRecord(ObservableCollection<YWReturnGoodsDetailModel> stockRecordList, string UserId, YWReturnGoodsModel goodsModel, YWOperateRecordModel operateModel);

        /// <summary>
        /// Save returns a long, while UpdateYWReturnGoods with the same four arguments returns a
        /// bool. The state int is passed through as given.
        /// </summary>
        [OperationContract]
        long SaveYWReturnGoods(YWReturnGoodsModel grModel, ObservableCollection<YWReturnGoodsDetailModel> detailList, YWOperateRecordModel operateModel, int state);

        /// <summary>
        /// Paged query: the filter model and the PageUtil paging arguments go out together, and one
        /// Page of rows comes back.
        /// </summary>
        [OperationContract]
        Page<YWReturnGoodsSupplierWHouseModel> SearchReturnGoodsSupplierWHouseForList(YWReturnGoodsSupplierWHouseModel grswModel, PageUtil pageUtil);

        [OperationContract]
        YWReturnGoodsModel SearchYWReturnGoods(YWReturnGoodsModel grdModel);

        [OperationContract]
        List<YWReturnGoodsModel> SearchYWReturnGoodsForList(YWReturnGoodsModel grModel);

        [OperationContract]
        bool UpdateYWReturnGoods(YWReturnGoodsModel grModel, ObservableCollection<YWReturnGoodsDetailModel> detailList, YWOperateRecordModel operateModel, int state);
    }
}

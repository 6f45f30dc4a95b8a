// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（009_ALMEROServices/src/ServiceConnect/SysConnect.cs、021_MELREVIOCommonWindows/src/ServerConnect/CommonConnect.cs、023_ALMEROStockManage/src/ServiceConnect/StockConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using StockModels.ModelSet;
using StockModels.PageSplit;

namespace StockContracts.ContractsSet
{
    /// <summary>
    /// Stock queries return either plain lists or pages.
    /// </summary>
    [ServiceContract]
    public interface IWGoodsStoreService
    {
        /// <summary>
        /// The filter and the row type are both GoodsStockInOutModel.
        /// </summary>
        [OperationContract]
        List<GoodsStockInOutModel> SearchGoodsStockInOutForList(GoodsStockInOutModel goodsStockInOut);

        /// <summary>
        /// The detail and report searches return unpaged lists of StoreModel.
        /// </summary>
        [OperationContract]
        List<StoreModel> SearchGoodsStoreDatailForList(StoreModel goodsStoreModel);

        /// <summary>
        /// This pages through PageUtil and returns Page of StoreModel.
        /// </summary>
        [OperationContract]
        Page<StoreModel> SearchGoodsStoreForList(StoreModel goodsStoreModel, PageUtil pageUtil);

        [OperationContract]
        List<StoreModel> SearchGoodsStoreRptForList(StoreModel goodsStoreModel);

        /// <summary>
        /// Warning rows come back as a Page of GoodsWarningModel.
        /// </summary>
        [OperationContract]
        Page<GoodsWarningModel> SearchGoodsWaringForList(GoodsWarningModel goodsWarning, PageUtil pageUtil);
    }
}

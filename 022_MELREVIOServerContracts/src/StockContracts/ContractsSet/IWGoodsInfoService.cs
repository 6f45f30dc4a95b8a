// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（009_ALMEROServices/src/ServiceConnect/SysConnect.cs、020_MELREVIOMarketingManagement/src/ServiceConnect/MarketingConnect.cs、021_MELREVIOCommonWindows/src/ServerConnect/CommonConnect.cs、023_ALMEROStockManage/src/ServiceConnect/StockConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using StockModels.ModelSet;
using StockModels.PageSplit;

namespace StockContracts.ContractsSet
{
    /// <summary>
    /// Goods are written one at a time or in batches, and searched as a list or a page.
    /// </summary>
    [ServiceContract]
    public interface IWGoodsInfoService
    {
        /// <summary>
        /// The batch edit takes a whole list and returns one string.
        /// </summary>
        [OperationContract]
        string BatchEditGoods(List<GoodsModel> goodsModelList);

        /// <summary>
        /// ModifyGoods returns bool, unlike the string-returning saves.
        /// </summary>
        [OperationContract]
        bool ModifyGoods(GoodsModel goodsModel);

        /// <summary>
        /// Type is a plain int, and the unit relations are sent as a separate list.
        /// </summary>
        [OperationContract]
        string SaveGoodsInfo(GoodsModel goodsModel, List<GoodsUnitRelaModel> GoodsUnitRelaList, int Type);

        /// <summary>
        /// The import sends the goods list and the category list together, plus user id and hotel
        /// code strings.
        /// </summary>
        [OperationContract]
        string SaveImportGoods(List<ImportGoodsModel> importGoodsList, List<GoodsCategoryModel> goodsCategoriesList, string userId, string hotelCode);

        [OperationContract]
        List<GoodsModel> SearchGoods(GoodsModel goodsModel);

        /// <summary>
        /// SearchGoodsForList pages through PageUtil, while SearchGoods returns an unpaged list.
        /// </summary>
        [OperationContract]
        Page<GoodsModel> SearchGoodsForList(GoodsModel goodsModel, PageUtil pageUtil);

        /// <summary>
        /// This takes a GoodsModel filter but returns ImportGoodsModel rows.
        /// </summary>
        [OperationContract]
        List<ImportGoodsModel> SearchImportGoodsForList(GoodsModel goodsModel);
    }
}

// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（021_MELREVIOCommonWindows/src/ServerConnect/CommonConnect.cs、023_ALMEROStockManage/src/ServiceConnect/StockConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using StockModels.ModelSet;

namespace StockContracts.ContractsSet
{
    /// <summary>
    /// The category writes return strings, and the two searches return different row types.
    /// </summary>
    [ServiceContract]
    public interface IWGoodsCategoryService
    {
        /// <summary>
        /// AddGoodsCategory, DeleteGoodsCategory and ModifyGoodsCategory all take the whole
        /// GoodsCategoryModel.
        /// </summary>
        [OperationContract]
        string AddGoodsCategory(GoodsCategoryModel categoryModel);

        [OperationContract]
        string DeleteGoodsCategory(GoodsCategoryModel categoryModel);

        [OperationContract]
        string ModifyGoodsCategory(GoodsCategoryModel categoryModel);

        [OperationContract]
        List<GoodsCategoryModel> SearchGoodsCategoryForList(GoodsCategoryModel gcModel);

        /// <summary>
        /// This search filters and returns GoodsCategoryInfoUnitModel rows, not categories.
        /// </summary>
        [OperationContract]
        List<GoodsCategoryInfoUnitModel> SearchGoodsCategoryInfoUnitForList(GoodsCategoryInfoUnitModel gciuModel);
    }
}

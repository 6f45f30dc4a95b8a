// 服务契约（服务端实现，不在本项目中）：按客户端的调用补写，只含客户端调用到的操作。
// 调用处：021_MELREVIOCommonWindows/src/ServerConnect/CommonConnect.cs、023_ALMEROStockManage/src/ServiceConnect/StockConnect.cs
using System.Collections.Generic;
using System.ServiceModel;
using StockModels.ModelSet;

namespace StockContracts.ContractsSet
{
    [ServiceContract]
    public interface IWGoodsCategoryService
    {
        [OperationContract]
        string AddGoodsCategory(GoodsCategoryModel categoryModel);

        [OperationContract]
        string DeleteGoodsCategory(GoodsCategoryModel categoryModel);

        [OperationContract]
        string ModifyGoodsCategory(GoodsCategoryModel categoryModel);

        [OperationContract]
        List<GoodsCategoryModel> SearchGoodsCategoryForList(GoodsCategoryModel gcModel);

        [OperationContract]
        List<GoodsCategoryInfoUnitModel> SearchGoodsCategoryInfoUnitForList(GoodsCategoryInfoUnitModel gciuModel);
    }
}

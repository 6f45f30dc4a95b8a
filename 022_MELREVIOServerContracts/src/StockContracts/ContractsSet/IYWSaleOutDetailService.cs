// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（023_ALMEROStockManage/src/ServiceConnect/StockConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using StockModels.ModelSet;

namespace StockContracts.ContractsSet
{
    [ServiceContract]
    public interface IYWSaleOutDetailService
    {
        /// <summary>
        /// Save returns a long, while update of the same detail model returns a bool.
        /// </summary>
        [OperationContract]
        long SaveSaleOutDetail(YWSaleOutDetailModel sodModel);

        /// <summary>
        /// The cost analysis searches take their own model types as the search argument and return
        /// full lists, one per detail level.
        /// </summary>
        [OperationContract]
        List<GoodsSaleCostAnalyzeDetailModel> SearchGoodsSaleCostAnalyzeDetailForList(GoodsSaleCostAnalyzeDetailModel goodsSaleCostAnalyzeDetail);

        [OperationContract]
        List<GoodsSaleCostAnalyzeModel> SearchGoodsSaleCostAnalyzeForList(GoodsSaleCostAnalyzeModel goodsSaleCostAnalyze);

        /// <summary>
        /// The single-item search returns one model, and the ForList variant returns every match.
        /// </summary>
        [OperationContract]
        YWSaleOutDetailModel SearchSaleOutDetail(YWSaleOutDetailModel sodModel);

        [OperationContract]
        List<YWSaleOutDetailModel> SearchSaleOutDetailForList(YWSaleOutDetailModel sodModel);

        [OperationContract]
        bool UpdateSaleOutDetail(YWSaleOutDetailModel sodModel);
    }
}

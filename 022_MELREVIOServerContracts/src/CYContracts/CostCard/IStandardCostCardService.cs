// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（009_ALMEROServices/src/ServiceConnect/ReportConnect.cs、009_ALMEROServices/src/ServiceConnect/SysConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.CostCard;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.Report;

namespace CY.Contracts.CostCard
{
    /// <summary>
    /// Contract for standard cost cards and their detail rows, plus three cost-analysis reports.
    /// Writes answer with a string.
    /// </summary>
    [ServiceContract]
    public interface IStandardCostCardService
    {
        /// <summary>
        /// Inserts a whole list of detail rows in one call rather than one row per request.
        /// </summary>
        [OperationContract]
        string BatchInsertStandardCostCarDetail(List<StandardCostCardDetail> standardCostCards);

        [OperationContract]
        string DeleteStandardCostCarDetail(StandardCostCardDetail standardCostCardDetail);

        [OperationContract]
        string DeleteStandardCostCard(StandardCostCardModel model);

        /// <summary>
        /// The only paged operation here: it takes a PageUtil and returns a Page of card models.
        /// </summary>
        [OperationContract]
        Page<StandardCostCardModel> SearchDishStandardCostCardDishItems(StandardCostCardModel model, PageUtil pageUtil);

        [OperationContract]
        List<StandardCostCardDetail> SearchStandardCostCarDetailForList(StandardCostCardDetail standardCostCardDetail);

        /// <summary>
        /// Each report operation takes a model of the same type it returns a list of, so that one
        /// type serves as both filter and row.
        /// </summary>
        [OperationContract]
        List<DishStandardCostAnalyzeRptModel> SelectDishStandardCostAnalyzeRpt(DishStandardCostAnalyzeRptModel dishStandardCostAnalyzeRpt);

        [OperationContract]
        List<DishStandardCostDetailAnalyzeRptModel> SelectDishStandardCostDetailAnalyzeRpt(DishStandardCostDetailAnalyzeRptModel dishStandardCostDetailAnalyzeRpt);

        [OperationContract]
        List<GoodsCostAnalyzeRptModel> SelectGoodsCostDifferenceAnalyzeRpt(GoodsCostAnalyzeRptModel goodsCostAnalyzeRpt);

        /// <summary>
        /// The card and its full detail list are sent together in one update.
        /// </summary>
        [OperationContract]
        string UpdateStandardCostCard(StandardCostCardModel model, List<StandardCostCardDetail> standardCostCards);
    }
}

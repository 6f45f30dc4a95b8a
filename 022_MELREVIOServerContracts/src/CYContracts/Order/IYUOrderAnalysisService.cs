// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（009_ALMEROServices/src/ServiceConnect/ReportConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Report;

namespace CY.Contracts.Order
{
    /// <summary>
    /// Four operations take an OrderAnalysisParamsModel and return OrderAnalysisItemModel lists.
    /// The other ten take an AchievementModel and return lists of various achievement model types.
    /// </summary>
    [ServiceContract]
    public interface IYUOrderAnalysisService
    {
        [OperationContract]
        List<OrderAnalysisItemModel> SearchCapitaAnalysisItemModels(OrderAnalysisParamsModel model);

        /// <summary>
        /// Each WithArea variant shares its signature with its plain counterpart, so only the
        /// operation name tells the two apart.
        /// </summary>
        [OperationContract]
        List<OrderAnalysisItemModel> SearchCapitaAnalysisItemModelsWithArea(OrderAnalysisParamsModel model);

        [OperationContract]
        List<AchievementCookDetailModel> SearchCookAchievementDetailModels(AchievementModel query);

        [OperationContract]
        List<AchievementCookModel> SearchCookAchievementModels(AchievementModel query);

        [OperationContract]
        List<OrderAnalysisItemModel> SearchPerOrderAnalysisItemModels(OrderAnalysisParamsModel model);

        [OperationContract]
        List<OrderAnalysisItemModel> SearchPerOrderAnalysisItemModelsWithArea(OrderAnalysisParamsModel model);

        [OperationContract]
        List<AchievementSalespersonModel> SearchSalespersonAchievementModels(AchievementModel query);

        [OperationContract]
        List<ASMemberConsumeModel> SearchSalespersonAchivementMemberConsumeModels(AchievementModel query);

        /// <summary>
        /// SearchSalespersonAchivementRechargeGiftModels and
        /// SearchSalespersonAchivementRechargeModels both return ASRechargeDetailModel lists for
        /// the same query type. Their names, including the Achivement spelling, must match the
        /// service exactly.
        /// </summary>
        [OperationContract]
        List<ASRechargeDetailModel> SearchSalespersonAchivementRechargeGiftModels(AchievementModel query);

        [OperationContract]
        List<ASRechargeDetailModel> SearchSalespersonAchivementRechargeModels(AchievementModel query);

        /// <summary>
        /// The four waiter operations come in with-dish and with-order forms, each with a summary
        /// and a detail call, and each returns its own model type.
        /// </summary>
        [OperationContract]
        List<AchievementWaiterWithDishDetailModel> SearchWaiterAchievementWithDishDetailModels(AchievementModel query);

        [OperationContract]
        List<AchievementWaiterWithDishModel> SearchWaiterAchievementWithDishModels(AchievementModel query);

        [OperationContract]
        List<AchievementWaiterWithOrderDetailModel> SearchWaiterAchievementWithOrderDetailModels(AchievementModel query);

        [OperationContract]
        List<AchievementWaiterWithOrderModel> SearchWaiterAchievementWithOrderModels(AchievementModel query);
    }
}

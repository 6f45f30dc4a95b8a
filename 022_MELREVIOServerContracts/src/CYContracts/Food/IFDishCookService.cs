// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（009_ALMEROServices/src/ServiceConnect/SysConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.PageSplit;

namespace CY.Contracts.Food
{
    /// <summary>
    /// Cooking records use DishCookingModel and cook types use DishCookTypeModel. Only the
    /// cooking-record list query is paged: it takes a PageUtil and returns
    /// Page&lt;DishCookingModel&gt;.
    /// </summary>
    [ServiceContract]
    public interface IFDishCookService
    {
        [OperationContract]
        string DeleteFDishCookType(DishCookTypeModel dishCookTypeModel);

        [OperationContract]
        string InsertYFDishCook(DishCookingModel dishCookingModel);

        [OperationContract]
        string InsertYFDishCookType(DishCookTypeModel dishCookTypeModel);

        /// <summary>
        /// ModifyDishCookState and UpdateYFDishCook have the same signature. WCF dispatches on
        /// operation name, so the method name alone keeps the two calls apart.
        /// </summary>
        [OperationContract]
        string ModifyDishCookState(DishCookingModel dishCookingModel);

        /// <summary>
        /// Detail rows come back as DishCookingDetailModel, but the argument is the parent
        /// DishCookingModel type, not a detail model.
        /// </summary>
        [OperationContract]
        List<DishCookingDetailModel> SelectYFDishCookDetailForList(DishCookingModel dishCookingModel);

        [OperationContract]
        Page<DishCookingModel> SelectYFDishCookForList(DishCookingModel dishCookingModel, PageUtil pageUtil);

        [OperationContract]
        List<DishCookTypeModel> SelectYFDishCookTypeForList(DishCookTypeModel dishCookTypeModel);

        [OperationContract]
        string UpdateYFDishCook(DishCookingModel dishCookingModel);

        [OperationContract]
        string UpdateYFDishCookType(DishCookTypeModel dishCookTypeModel);
    }
}

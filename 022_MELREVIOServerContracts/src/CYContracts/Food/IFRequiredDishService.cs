// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（009_ALMEROServices/src/ServiceConnect/SysConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Food;

namespace CY.Contracts.Food
{
    /// <summary>
    /// DeleteRequiredDish and UpdateDishByIsEnable return bool, while add and edit return string. A
    /// caller therefore checks a different result type depending on the operation. The search takes
    /// and returns RequiredDishModel.
    /// </summary>
    [ServiceContract]
    public interface IFRequiredDishService
    {
        [OperationContract]
        string AddRequiredDish(RequiredDishModel requiredDish);

        [OperationContract]
        bool DeleteRequiredDish(RequiredDishModel requiredDish);

        [OperationContract]
        string EditRequiredDish(RequiredDishModel requiredDish);

        [OperationContract]
        List<RequiredDishModel> SearchRequiredDishForList(RequiredDishModel requiredDish);

        [OperationContract]
        bool UpdateDishByIsEnable(RequiredDishModel requiredDish);
    }
}

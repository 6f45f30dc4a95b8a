// 服务契约（服务端实现，不在本项目中）：按客户端的调用补写，只含客户端调用到的操作。
// 调用处：009_ALMEROServices/src/ServiceConnect/SysConnect.cs、020_MELREVIOMarketingManagement/src/ServiceConnect/MarketingConnect.cs
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Food;

namespace CY.Contracts.Food
{
    [ServiceContract]
    public interface IFDishTypeService
    {
        [OperationContract]
        string AddDishType(DishTypeModel dishType);

        [OperationContract]
        string DeleteDishType(DishTypeModel dishType);

        [OperationContract]
        string ModifyDishType(DishTypeModel dishType);

        [OperationContract]
        List<DishTypeModel> SearchDishTypeForList(DishTypeModel dishType);
    }
}

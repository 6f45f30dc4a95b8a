// 服务契约（服务端实现，不在本项目中）：按客户端的调用补写，只含客户端调用到的操作。
// 调用处：009_ALMEROServices/src/ServiceConnect/SysConnect.cs
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Food;

namespace CY.Contracts.Food
{
    [ServiceContract]
    public interface IFDishUnitService
    {
        [OperationContract]
        string EditDishUnit(DishUnitModel dishUnit);

        [OperationContract]
        List<DishUnitModel> SearchDishUnit(DishUnitModel dishUnit);
    }
}

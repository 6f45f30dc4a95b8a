// 服务契约（服务端实现，不在本项目中）：按客户端的调用补写，只含客户端调用到的操作。
// 调用处：009_ALMEROServices/src/ServiceConnect/FrontConnect.cs
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.User;

namespace CY.Contracts.Order
{
    [ServiceContract]
    public interface IYUSelloutService
    {
        [OperationContract]
        bool DeleteSellOut(YUSellout id);

        [OperationContract]
        bool SaveYUSellout(SelectDishInfoModel model, string creater);

        [OperationContract]
        List<YUSellout> SearchYUSelloutForList(YUSellout model, PageUtil pageUtil);
    }
}

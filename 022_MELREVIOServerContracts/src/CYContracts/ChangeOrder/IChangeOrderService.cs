// 服务契约（服务端实现，不在本项目中）：按客户端的调用补写，只含客户端调用到的操作。
// 调用处：009_ALMEROServices/src/ServiceConnect/FrontConnect.cs
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.ChangeOrder;
using ALMERO.SvcModel.PageSplit;

namespace CY.Contracts.ChangeOrder
{
    [ServiceContract]
    public interface IChangeOrderService
    {
        [OperationContract]
        string SaveChangeOrder(YUChangeOrder order, List<YUChangeOrderDish> dishes, List<YUChangeOrderAccount> accounts);

        [OperationContract]
        List<YUChangeOrderAccount> SearchChangeOrderAccountForList(YUChangeOrderAccount model);

        [OperationContract]
        List<YUChangeOrderDish> SearchChangeOrderDishForList(YUChangeOrderDish model);

        [OperationContract]
        List<YUChangeOrder> SearchChangeOrderForList(YUChangeOrder model);

        [OperationContract]
        Page<ChangeOrderModel> SearchChangeOrderModelForPage(ChangeOrderModel model, PageUtil page);

        [OperationContract]
        Page<YUOrderChangeOrderModel> SelectedChangeOrderQueryOrder(YUOrderChangeOrderModel yUOrder, PageUtil page);
    }
}

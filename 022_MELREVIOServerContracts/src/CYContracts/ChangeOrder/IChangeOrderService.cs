// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（009_ALMEROServices/src/ServiceConnect/FrontConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.ChangeOrder;
using ALMERO.SvcModel.PageSplit;

namespace CY.Contracts.ChangeOrder
{
    /// <summary>
    /// Contract for change orders. Writes and list searches use the YUChangeOrder record types, and
    /// the paged queries return separate view models.
    /// </summary>
    [ServiceContract]
    public interface IChangeOrderService
    {
        /// <summary>
        /// The order, its dishes and its accounts are sent together in one call, and the reply is a
        /// string.
        /// </summary>
        [OperationContract]
        string SaveChangeOrder(YUChangeOrder order, List<YUChangeOrderDish> dishes, List<YUChangeOrderAccount> accounts);

        [OperationContract]
        List<YUChangeOrderAccount> SearchChangeOrderAccountForList(YUChangeOrderAccount model);

        [OperationContract]
        List<YUChangeOrderDish> SearchChangeOrderDishForList(YUChangeOrderDish model);

        [OperationContract]
        List<YUChangeOrder> SearchChangeOrderForList(YUChangeOrder model);

        /// <summary>
        /// Both paged operations take a PageUtil named page. Each takes a filter of the same model
        /// type it returns.
        /// </summary>
        [OperationContract]
        Page<ChangeOrderModel> SearchChangeOrderModelForPage(ChangeOrderModel model, PageUtil page);

        [OperationContract]
        Page<YUOrderChangeOrderModel> SelectedChangeOrderQueryOrder(YUOrderChangeOrderModel yUOrder, PageUtil page);
    }
}

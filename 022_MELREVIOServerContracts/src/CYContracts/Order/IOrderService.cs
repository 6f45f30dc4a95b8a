using System.ServiceModel;
using ALMERO.SvcModel.Hotel;
using ALMERO.SvcModel.PageSplit;

namespace CY.Contracts.Order
{
    [ServiceContract]
    public interface IOrderService
    {
        [OperationContract]
        Page<OrderModel> SearchOrderList(OrderModel order, PageUtil page);
    }
}

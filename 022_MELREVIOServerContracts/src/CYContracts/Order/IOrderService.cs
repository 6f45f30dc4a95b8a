// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（009_ALMEROServices/src/ServiceConnect/HotelConnect.cs）写出，只含客户端调用到的操作。
using System.ServiceModel;
using ALMERO.SvcModel.Hotel;
using ALMERO.SvcModel.PageSplit;

namespace CY.Contracts.Order
{
    /// <summary>
    /// The one operation is paged: it takes an OrderModel and a PageUtil and returns
    /// Page&lt;OrderModel&gt;.
    /// </summary>
    [ServiceContract]
    public interface IOrderService
    {
        [OperationContract]
        Page<OrderModel> SearchOrderList(OrderModel order, PageUtil page);
    }
}

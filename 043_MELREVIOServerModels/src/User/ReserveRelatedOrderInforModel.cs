// 补写：首次提交缺少此类（MELREVIO.Server.Models.User.ReserveRelatedOrderInforModel，预订关联订单），按调用方（022 IUReserveRoomService.SelectDestineRelatedOrders、
// 041 UserConnect、015 DestineManagementBusModel、039 ReservDetail2CommVm）写出。
// 调用方只把它传给服务或从服务取回，不读它的任何成员，所以它不声明成员。
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.User
{
    /// <summary>
    /// 预订关联订单: an order related to a booking, listed with the booking.
    /// </summary>
    [Serializable]
    public class ReserveRelatedOrderInforModel : BaseViewModel
    {
    }
}

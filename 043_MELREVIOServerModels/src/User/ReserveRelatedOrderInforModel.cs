// Stand-in: ReserveRelatedOrderInforModel (预订关联订单) was missing from the first commit. Its callers (022 IUReserveRoomService.SelectDestineRelatedOrders, 041 UserConnect, 015 DestineManagementBusModel, 039 ReservDetail2CommVm)
// only pass it to and from the service and read none of its members, so it declares none.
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

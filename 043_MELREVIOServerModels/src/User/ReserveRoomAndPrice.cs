// 补写：首次提交缺少此类（MELREVIO.Server.Models.User.ReserveRoomAndPrice，预订房间及其每日房价），按调用方（022 IUReserveService、041 UserConnect、
// 005 DestineMeetingVM、008 DestineBussinessViewModel）用到的成员写出。
using System;
using System.Collections.Generic;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.User
{
    /// <summary>
    /// A reserved room with the day prices of its stay, saved together.
    /// </summary>
    [Serializable]
    public class ReserveRoomAndPrice : BaseViewModel
    {
        private TUReserveRoom _tu_reserve_room;
        /// <summary>
        /// The setter stores the list reference itself, so adding to or removing from that list
        /// later changes this object's content without going through the setter or raising a
        /// notification.
        /// </summary>
        private List<THReserveOrderPrice> _th_reserve_order_price_list;

        /// <summary>
        /// Both parts start null, so a caller must set TuReserveRoom and ThReserveOrderPriceList
        /// before reading from either.
        /// </summary>
        public ReserveRoomAndPrice()
        {
            _tu_reserve_room = null;
            _th_reserve_order_price_list = null;
        }

        /// <summary>预订房间</summary>
        public TUReserveRoom TuReserveRoom
        {
            get { return _tu_reserve_room; }
            set
            {
                _tu_reserve_room = value;
                // This class keeps no changed flag, and the notification is raised even when the
                // same room is assigned again.
                RaisePropertyChanged("TuReserveRoom");
            }
        }

        /// <summary>每日房价</summary>
        public List<THReserveOrderPrice> ThReserveOrderPriceList
        {
            get { return _th_reserve_order_price_list; }
            set
            {
                _th_reserve_order_price_list = value;
                RaisePropertyChanged("ThReserveOrderPriceList");
            }
        }
    }
}

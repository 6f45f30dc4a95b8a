// Stand-in: the type of TuOrderByMultBatches.OrderInfor (在住订单), whose name no caller states,
// was missing from the first commit. Written from its callers (022 IUOrderService and
// ICheckInService, 041 UserConnect, 003 CheckInNewVM, 008 DestineBussinessViewModel, 019
// SelectLivingRoomOrTeam) with the members they use.
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.User
{
    /// <summary>
    /// The living order a new check-in joins: guest, room, and Mark (单间 when it is a single room).
    /// </summary>
    [Serializable]
    public class TuOrderInfor : BaseViewModel
    {
        private string _name;
        private string _room_no;
        private string _room_code;
        private string _mark;

        public TuOrderInfor()
        {
            _name = null;
            _room_no = null;
            _room_code = null;
            _mark = null;
        }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        public string RoomNo
        {
            get { return _room_no; }
            set
            {
                _room_no = value;
                RaisePropertyChanged("RoomNo");
            }
        }

        public string RoomCode
        {
            get { return _room_code; }
            set
            {
                _room_code = value;
                RaisePropertyChanged("RoomCode");
            }
        }

        public string Mark
        {
            get { return _mark; }
            set
            {
                _mark = value;
                RaisePropertyChanged("Mark");
            }
        }
    }
}

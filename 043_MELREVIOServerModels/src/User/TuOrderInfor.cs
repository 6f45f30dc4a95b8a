// 补写：首次提交缺少 TuOrderByMultBatches.OrderInfor 的类型（在住订单；没有调用方写出它的类名，这里名为 TuOrderInfor），
// 按调用方（022 IUOrderService 与 ICheckInService、041 UserConnect、003 CheckInNewVM、008 DestineBussinessViewModel、019 SelectLivingRoomOrTeam）用到的成员写出。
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

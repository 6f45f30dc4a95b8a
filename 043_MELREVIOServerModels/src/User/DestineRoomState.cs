// 补写：首次提交缺少此类（MELREVIO.Server.Models.User.DestineRoomState，预订房态：某房型在预订期内可用的房间），按调用方（022 IUReserveRoomService.SelectDestineRoomState、
// 041 UserConnect、008 DestineBussinessViewModel）用到的成员写出。数量为 int，因为
// DestineBussinessViewModel 计算 int num = Makeroomnum - rows。
using System;
using MELREVIO.Server.Models.Room;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.User
{
    /// <summary>
    /// 预订房态: for one room type (Trroomtype, title Roomtype) the rooms that can be booked
    /// (Canroomnum), the rooms the clerk books (Makeroomnum) and those already booked (Destinroomnum).
    /// </summary>
    [Serializable]
    public class DestineRoomState : BaseViewModel
    {
        /// <summary>
        /// Holds one room type's booking counts as bindable properties: each setter stores the
        /// value, then raises PropertyChanged under its property's name so bound views refresh.
        /// Unlike TWAllotDetail, no setter sets a change flag or compares values, so assigning an
        /// equal value still raises the event.
        /// </summary>
        private TRRoomType _trroomtype;
        private string _roomtype;
        /// <summary>
        /// The counts are plain int, so an unset count reads 0, not null; nothing here keeps them
        /// non-negative or checks one against another.
        /// </summary>
        private int _canroomnum;
        private int _makeroomnum;
        private int _destinroomnum;

        public DestineRoomState()
        {
            // Repeats the fields' default values, so a new instance has no room type, no title and
            // all counts at 0.
            _trroomtype = null;
            _roomtype = null;
            _canroomnum = default(int);
            _makeroomnum = default(int);
            _destinroomnum = default(int);
        }

        public TRRoomType Trroomtype
        {
            get { return _trroomtype; }
            set
            {
                _trroomtype = value;
                RaisePropertyChanged("Trroomtype");
            }
        }

        /// <summary>房型名称</summary>
        public string Roomtype
        {
            get { return _roomtype; }
            set
            {
                _roomtype = value;
                RaisePropertyChanged("Roomtype");
            }
        }

        /// <summary>可订数</summary>
        public int Canroomnum
        {
            get { return _canroomnum; }
            set
            {
                // Each name string must match its property exactly, or bindings to that property
                // stop updating.
                _canroomnum = value;
                RaisePropertyChanged("Canroomnum");
            }
        }

        /// <summary>预订数</summary>
        public int Makeroomnum
        {
            get { return _makeroomnum; }
            set
            {
                _makeroomnum = value;
                RaisePropertyChanged("Makeroomnum");
            }
        }

        /// <summary>已订数</summary>
        public int Destinroomnum
        {
            get { return _destinroomnum; }
            set
            {
                _destinroomnum = value;
                RaisePropertyChanged("Destinroomnum");
            }
        }
    }
}

/*
 * Holds one room-reservation entry for data binding: a TUReserve record and a TUReserveRoom
 * record, plus reservation type, room number, room-type title and guest check-in name as plain
 * strings. Every setter stores the value and then calls RaisePropertyChanged with the property's
 * own name, so renaming a property means changing that literal too.
 */
using MELREVIO.Server.Models.User;

namespace Model.UserModels
{
    /// <summary>
    /// 预定房间实体类
    /// </summary>
    public class DestineRoomModel : ModelsBase
    {
        /// <summary>
        /// 预定信息表
        /// </summary>
        private TUReserve _reserve;
        /// <summary>
        /// Never returns null: the first read, or the first read after null is assigned, creates an
        /// empty TUReserve and keeps it. That creation does not call RaisePropertyChanged.
        /// </summary>
        public TUReserve _Reserve
        {
            get
            {
                if (_reserve == null)
                {
                    _reserve = new TUReserve();
                }
                return _reserve; 
            }
            set { _reserve = value;
            RaisePropertyChanged("_Reserve");
            }
        }

        private TUReserveRoom _reserveRoom;
        /// <summary>
        /// Same lazy rule as _Reserve: a null field is replaced by a new empty TUReserveRoom on
        /// read, so callers can set its members without a null check.
        /// </summary>
        public TUReserveRoom _ReserveRoom
        {
            get
            {
                if (_reserveRoom == null)
                {
                    _reserveRoom = new TUReserveRoom();
                }
               
                return _reserveRoom; }

            set { 
                _reserveRoom = value;

            RaisePropertyChanged("_ReserveRoom");
            }
        }
        private string _reserveType;

        public string _ReserveType
        {
            get { return _reserveType; }
            set { _reserveType = value;
            RaisePropertyChanged("_ReserveType");
            }
        }
        private string _roomNo;

        public string _RoomNo
        {
            get { return _roomNo; }
            set { _roomNo = value;
            RaisePropertyChanged("_RoomNo");
            }
        }
        private  string _room_type_title;

        public  string _Room_type_title
        {
            get { return _room_type_title; }
            set { _room_type_title = value;
            RaisePropertyChanged("_Room_type_title");
            }
        }
        /// <summary>
        /// 客人名称
        /// </summary>
        public  string _check_in_name;

        public  string _Check_in_name
        {
            get { return _check_in_name; }
            set { _check_in_name = value;
            RaisePropertyChanged("_Check_in_name"); 
            }
        }
    }
}

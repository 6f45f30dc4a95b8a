/*
 * Wraps one owner-related room record with a check flag for binding in a selection list. Both
 * properties raise change notifications, and SelectRoomWinVm listens for the IsCheck notification
 * to keep its chosen-room groups in step.
 */
using MELREVIO.Server.Models.Room;
using MELREVIO.Shared.BaseModel;

namespace Common.CommonViewModel
{
    public class RoomClient : BaseViewModel
    {
        private TROwnerRelatedRoom _tRoom;
        private bool _isCheck;
        public TROwnerRelatedRoom Room        //房间
        {
            get
            {
                // Reads never return null: a missing room is replaced by an empty one on first
                // read, even after null was assigned.
                if (_tRoom == null)
                {
                    _tRoom = new TROwnerRelatedRoom();
                }
                return _tRoom;
            }

            set
            {
                _tRoom = value;
                RaisePropertyChanged("Room");
            }
        }

        public bool IsCheck       //是否选中
        {
            get { return _isCheck; }
            set
            {
                _isCheck = value;
                RaisePropertyChanged("IsCheck");
            }
        }
    }
}

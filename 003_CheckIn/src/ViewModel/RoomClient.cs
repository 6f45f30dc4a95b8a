// 补写：首次提交缺少 CheckIn.ViewModel.RoomClient（选房窗口的一间房），按调用方（本部件的 SelectRoom2WayVM、Room2WayVM、
// ShowSelectRoom、CheckInNewVM 选房回调，008 预订、053 联房/换房/维修计划读 SelectRoomClientObc）写出。
// 调用方读写 Room、RState、RoomType（房型名）、TRoomType；IsCheck 为选房窗口勾选用（与 Common.CommonViewModel.RoomClient 同义）。
using MELREVIO.Server.Models.Room;
using Common.ViewModelBase;

namespace CheckIn.ViewModel
{
    /// <summary>
    /// 选房窗口中的一间房
    /// </summary>
    public class RoomClient : BaseViewModel
    {
        /// <summary>
        /// Holds one room's values for data binding: each of the five properties keeps its value in
        /// a private backing field and raises a change notification under its own name when set.
        /// </summary>
        private TRRoom _room;
        /// <summary>
        /// 房间
        /// </summary>
        public TRRoom Room
        {
            get { return _room; }
            // The notification fires on every assignment, even when the value is unchanged, so
            // bound views refresh on repeated sets too.
            set { _room = value; RaisePropertyChanged("Room"); }
        }

        private string _rState;
        /// <summary>
        /// 房态代码
        /// </summary>
        public string RState
        {
            get { return _rState; }
            // The string passed must match the property name exactly, or bindings to this property
            // are not told of changes.
            set { _rState = value; RaisePropertyChanged("RState"); }
        }

        private string _roomType;
        /// <summary>
        /// 房型名称
        /// </summary>
        public string RoomType
        {
            get { return _roomType; }
            // This text is kept apart from TRoomType: setting one leaves the other unchanged.
            set { _roomType = value; RaisePropertyChanged("RoomType"); }
        }

        private TRRoomType _tRoomType;
        /// <summary>
        /// 房型
        /// </summary>
        public TRRoomType TRoomType
        {
            get { return _tRoomType; }
            set { _tRoomType = value; RaisePropertyChanged("TRoomType"); }
        }

        private bool _isCheck;
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsCheck
        {
            get { return _isCheck; }
            set { _isCheck = value; RaisePropertyChanged("IsCheck"); }
        }
    }
}

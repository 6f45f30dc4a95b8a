// 补写：首次提交缺少 CheckIn.ViewModel.SelectRoomViewModel（逐间选房窗口 SelectRoom 的视图模型），按调用方
// （SelectRoom.xaml/.xaml.cs、CheckInNewVM 选房回调，008 预订、053 联房/换房/维修计划）写出。
// 调用方只用构造 (SelectRoomPar)、RoomTypes、SelectRoomClientObc（关窗后读取的已选房间，取消时清空）与 NeedCount。
// 可选房型与房间按同部件 SelectRoom2WayVM 的规则取得（预订按时段过滤、开房按房态过滤、脏房入住开关）；
// 勾选房间（RoomClient.IsCheck）即加入/移出 SelectRoomClientObc。NeedCount（预订行数）在原窗口里如何限制选房看不出，只存值。
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Common.ViewModelBase;
using MELREVIO.Server.Models.Room;
using Model.UserModels;

namespace CheckIn.ViewModel
{
    /// <summary>
    /// 逐间选房
    /// </summary>
    public class SelectRoomViewModel : BaseViewModel
    {
        private readonly SelectRoomPar _par;

        /// <summary>
        /// All loading happens here. SelectRoom2WayVM decides which room types and rooms may be
        /// offered. Each room of an allowed type becomes a RoomClient whose IsCheck changes are
        /// watched to keep SelectRoomClientObc current.
        /// </summary>
        public SelectRoomViewModel(SelectRoomPar par)
        {
            _par = par;
            var source = new SelectRoom2WayVM(par);
            // Null lists from the source are replaced by empty ones, so a window with nothing to
            // offer shows empty lists instead of failing.
            RoomTypes = source.RoomTypes ?? new List<TRRoomType>();
            foreach (var room in source.AllRooms ?? new List<TRRoom>())
            {
                // 只列出可选房型（按 Roomtype_code 限定时只有该房型）下的房间
                var type = RoomTypes.FirstOrDefault(t => t.RoomTypeCode == room.RoomTypeCode);
                // A room whose type code matches no allowed type is dropped. With types [A, B], a
                // room of type C is not listed.
                if (type == null)
                    continue;
                // RState is copied from the room state at load time and is not refreshed
                // afterwards.
                var client = new RoomClient { Room = room, RState = room.RoomStateCode, RoomType = type.RoomTypeTitle, TRoomType = type };
                // This per-room subscription is the only way a tick reaches SelectRoomClientObc.
                // Only the rooms created here are tracked.
                client.PropertyChanged += RoomClient_PropertyChanged;
                RoomClientObc.Add(client);
            }
        }

        /// <summary>
        /// 可选房型
        /// </summary>
        public List<TRRoomType> RoomTypes { get; set; }

        private ObservableCollection<RoomClient> _roomClientObc = new ObservableCollection<RoomClient>();
        /// <summary>
        /// 可选房间
        /// </summary>
        public ObservableCollection<RoomClient> RoomClientObc
        {
            get { return _roomClientObc; }
            set { _roomClientObc = value; RaisePropertyChanged("RoomClientObc"); }
        }

        /// <summary>
        /// Rooms appear in the order they were ticked, not in list order. The caller clears this
        /// list on cancel.
        /// </summary>
        private ObservableCollection<RoomClient> _selectRoomClientObc = new ObservableCollection<RoomClient>();
        /// <summary>
        /// 已选房间
        /// </summary>
        public ObservableCollection<RoomClient> SelectRoomClientObc
        {
            get { return _selectRoomClientObc; }
            set { _selectRoomClientObc = value; RaisePropertyChanged("SelectRoomClientObc"); }
        }

        /// <summary>
        /// The value is only stored and announced. Nothing in this class limits how many rooms can
        /// be ticked.
        /// </summary>
        private int _needCount;
        /// <summary>
        /// 需要的房间数
        /// </summary>
        public int NeedCount
        {
            get { return _needCount; }
            set { _needCount = value; RaisePropertyChanged("NeedCount"); }
        }

        private void RoomClient_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Changes to any other room property are ignored.
            if (e.PropertyName != "IsCheck")
                return;
            var client = (RoomClient)sender;
            // The Contains check prevents a duplicate if IsCheck is raised as true again.
            // Unticking removes the room, and removing a room that is not in the list does
            // nothing.
            if (client.IsCheck && !SelectRoomClientObc.Contains(client))
                SelectRoomClientObc.Add(client);
            else if (!client.IsCheck)
                SelectRoomClientObc.Remove(client);
        }
    }
}

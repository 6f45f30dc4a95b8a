/*
 * Carries one row of today's room-state summary for binding: a state, building and floor, each
 * paired with a display title, plus room numbers, a display string and a count. Every property is
 * a plain stored value, and its setter raises a change notification with the property's own name,
 * even when the value is unchanged. None of the values is derived from another, so callers keep
 * them consistent.
 */
using System.Collections.ObjectModel;

namespace RoomManager.Bussiness
{
    /// <summary>
    /// The class inherits RaisePropertyChanged from Model.ModelsBase, which each setter calls.
    /// </summary>
    public class TodayRoomStateModel : Model.ModelsBase
    {
        /// <summary>
        /// 状态
        /// </summary>
        private string _roomState;
        /// <summary>
        /// 状态内容
        /// </summary>
        private string _roomStateTitle;
        /// <summary>
        /// 楼栋
        /// </summary>
        private string _building;
        /// <summary>
        /// 楼栋内容
        /// </summary>
        private string _buildingTitle;
        /// <summary>
        /// 楼层
        /// </summary>
        private string _floor;
        /// <summary>
        /// 楼层内容
        /// </summary>
        private string _floorTitle;
        /// <summary>
        /// 房号列表
        /// </summary>
        private ObservableCollection<string> _roomNoList = new ObservableCollection<string>();

        /// <summary>
        /// 房号显示返回
        /// </summary>
        private string _roomStr;
        /// <summary>
        /// 房间数量
        /// </summary>
        private int _roomCount;

        /// <summary>
        /// 状态
        /// </summary>
        public string RoomState
        {
            get
            {
                return _roomState;
            }
            set
            {
                _roomState = value;
                RaisePropertyChanged("RoomState");
            }
        }

        /// <summary>
        /// 状态内容
        /// </summary>
        public string RoomStateTitle
        {
            get
            {
                return _roomStateTitle;
            }
            set
            {
                _roomStateTitle = value;
                RaisePropertyChanged("RoomStateTitle");
            }
        }

        /// <summary>
        /// 楼栋
        /// </summary>
        public string Building
        {
            get
            {
                return _building;
            }
            set
            {
                _building = value;
                RaisePropertyChanged("Building");
            }
        }

        /// <summary>
        /// 楼栋内容
        /// </summary>
        public string BuildingTitle
        {
            get
            {
                return _buildingTitle;
            }
            set
            {
                _buildingTitle = value;
                RaisePropertyChanged("BuildingTitle");
            }
        }

        /// <summary>
        /// 楼层
        /// </summary>
        public string Floor
        {
            get
            {
                return _floor;
            }
            set
            {
                _floor = value;
                RaisePropertyChanged("Floor");
            }
        }

        /// <summary>
        /// 楼层内容
        /// </summary>
        public string FloorTitle
        {
            get
            {
                return _floorTitle;
            }
            set
            {
                _floorTitle = value;
                RaisePropertyChanged("FloorTitle");
            }
        }

        /// <summary>
        /// 房号列表
        /// </summary>
        public ObservableCollection<string> RoomNoList
        {
            // The backing list starts as an empty collection, so it is not null unless a caller
            // assigns null. Adding or removing numbers is reported by the ObservableCollection
            // itself; the setter's notification fires only when the whole list is replaced.
            get
            {
                return _roomNoList;
            }
            set
            {
                _roomNoList = value;
                RaisePropertyChanged("RoomNoList");
            }
        }

        /// <summary>
        /// 房号显示返回
        /// </summary>
        public string RoomStr
        {
            // RoomStr is not built from RoomNoList here; whoever fills the list also sets this
            // text.
            get
            {
                return _roomStr;
            }
            set
            {
                _roomStr = value;
                RaisePropertyChanged("RoomStr");
            }
        }

        /// <summary>
        /// RoomCount is stored separately and not computed from RoomNoList.Count, so after changing
        /// the list a caller updates it explicitly.
        /// </summary>
        public int RoomCount
        {
            get
            {
                return _roomCount;
            }
            set
            {
                _roomCount = value;
                RaisePropertyChanged("RoomCount");
            }
        }
    }
}

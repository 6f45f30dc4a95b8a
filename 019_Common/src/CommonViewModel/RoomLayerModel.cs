/*
 * Holds one floor row of the room picker: building title, floor name and code, a select-all flag,
 * a selected count and the floor's room wrappers. SelectRoomWinVm builds one list of these rows
 * for display and a second list that groups only the checked rooms.
 */
using MELREVIO.Server.Models.Room;
using MELREVIO.Shared.BaseModel;
using System.Collections.ObjectModel;

namespace Common.CommonViewModel
{
    public class RoomLayerModel : BaseViewModel
    {
        private string building;
        /// <summary>
        /// The notification name must match the spelling Buliding exactly, or bound views will not
        /// refresh.
        /// </summary>
        public string Buliding
        {
            get { return building; }
            set
            {
                building = value;
                this.RaisePropertyChanged("Buliding");
            }
        }
        /// <summary>
        /// 楼层名
        /// </summary>
        private string layer;
        public string Layer
        {
            get { return layer; }
            set { layer = value; this.RaisePropertyChanged("Layer"); }
        }
        /// <summary>
        /// 楼层编码
        /// </summary>
        private string layercode;
        public string LayerCode
        {
            get { return layercode; }
            set { layercode = value; this.RaisePropertyChanged("LayerCode"); }
        }
        /// <summary>
        /// 是否全选
        /// </summary>
        private bool isall;
        /// <summary>
        /// The setter only stores and notifies; SelectRoomWinVm's select-all command reads this
        /// value to check or uncheck every room on the row.
        /// </summary>
        public bool IsSelectAll
        {
            get { return isall; }
            set
            {
                isall = value;
                this.RaisePropertyChanged("IsSelectAll");
            }
        }
        /// <summary>
        /// 选中的数量
        /// </summary>
        private int selectNum;

        /// <summary>
        /// In the grouped list, SelectNum is incremented and decremented alongside RoomList, and
        /// the group is dropped when it reaches 0.
        /// </summary>
        public int SelectNum
        {
            get { return selectNum; }
            set { selectNum = value; this.RaisePropertyChanged("SelectNum"); }
        }
        /// <summary>
        /// Null until assigned; readers must assign a collection before adding rooms.
        /// </summary>
        private ObservableCollection<RoomClient> roomList;

        public ObservableCollection<RoomClient> RoomList
        {
            get { return roomList; }
            set { roomList = value; this.RaisePropertyChanged("RoomList"); }
        }
    }

    
}

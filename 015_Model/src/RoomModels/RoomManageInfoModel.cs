/*
 * Holds one room row returned by a room search: ids, codes, number, type, state, comment, building
 * and floor, each with a setter that calls RaisePropertyChanged. It also carries three lock and
 * repair values as auto-properties that raise no notification.
 */
namespace Model.RoomModels
{
    /// <summary>
    /// 房间查询_条件查询返回model
    /// </summary>
    public class RoomManageInfoModel : ModelsBase
    {
        /// <summary>
        /// 房间ID
        /// </summary>
        private long _roomID;
        /// <summary>
        /// 房间编号
        /// </summary>
        private string _roomCode;
        /// <summary>
        /// 房间号
        /// </summary>
        private string _roomNo;
        /// <summary>
        /// 房间类型
        /// </summary>
        private string _roomType;
        /// <summary>
        /// 房间类型
        /// </summary>
        private string _roomTypeTitle;
        /// <summary>
        /// 房间状态
        /// </summary>
        private string _roomState;
        /// <summary>
        /// 房间状态名称
        /// </summary>
        private string _roomStateTitle;
        /// <summary>
        /// 房间备注
        /// </summary>
        private string _roomComment;
        /// <summary>
        /// 房间管理信息
        /// </summary>
        private string _roomManageInfo;
        /// <summary>
        /// 栋号
        /// </summary>
        private string _building;
        /// <summary>
        /// 楼层
        /// </summary>
        private string _floor;

        /// <summary>
        /// LockRoomWhy, LockRoom and RepairWhy are auto-properties. Changing them after binding
        /// does not refresh the view.
        /// </summary>
        public string LockRoomWhy { get; set; }

        /// <summary>
        /// Stored as a short flag. Nothing here defines which values mean locked.
        /// </summary>
        public short LockRoom { get; set; }

        public string RepairWhy { get; set; }

        /// <summary>
        /// A non-nullable long, so a row without an id reads as 0 rather than null.
        /// </summary>
        public long RoomID
        {
            get { return _roomID; }
            set { _roomID = value; RaisePropertyChanged("RoomID"); }
        }

        public string RoomCode
        {
            get { return _roomCode; }
            set { _roomCode = value; RaisePropertyChanged("RoomCode"); }
        }

        public string RoomNo
        {
            get { return _roomNo; }
            set { _roomNo = value; RaisePropertyChanged("RoomNo"); }
        }

        /// <summary>
        /// RoomType and RoomTypeTitle are stored separately, and nothing keeps them in agreement.
        /// The same applies to RoomState and RoomStateTitle.
        /// </summary>
        public string RoomType
        {
            get { return _roomType; }
            set { _roomType = value; RaisePropertyChanged("RoomType"); }
        }

        public string RoomTypeTitle
        {
            get
            {
                return _roomTypeTitle;
            }
            set { _roomTypeTitle = value; RaisePropertyChanged("RoomTypeTitle"); }
        }

        public string RoomState
        {
            get { return _roomState; }
            set { _roomState = value; RaisePropertyChanged("RoomState"); }
        }

        public string RoomStateTitle
        {
            get
            {
                return _roomStateTitle;
            }
            set
            { _roomStateTitle = value; RaisePropertyChanged("RoomStateTitle"); }
        }

        public string RoomComment
        {
            get { return _roomComment; }
            set { _roomComment = value; RaisePropertyChanged("RoomComment"); }
        }

        /// <summary>
        /// Free text, assigned as a whole, with no parsing or length limit here.
        /// </summary>
        public string RoomManageInfo
        {
            get { return _roomManageInfo; }
            set { _roomManageInfo = value; RaisePropertyChanged("RoomManageInfo"); }
        }

        public string Building
        {
            get
            {
                return _building;
            }
            set { _building = value; RaisePropertyChanged("Building"); }
        }

        public string Floor
        {
            get
            {
                return _floor;
            }
            set { _floor = value; RaisePropertyChanged("Floor"); }
        }
    }
}

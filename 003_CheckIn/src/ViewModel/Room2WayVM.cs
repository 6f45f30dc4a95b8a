/*
 * Holds bindable state for a room-selection view: the chosen room type, the available room types,
 * a room cap, a count to display and the room collection. Scalar setters notify only when the
 * value changes, list setters notify on every assignment, and list getters create an empty
 * collection when the field is null, so readers never receive null.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using MELREVIO.Server.Models.Room;

namespace CheckIn.ViewModel
{
    using Common.ViewModelBase;
    public class Room2WayVM : BaseViewModel
    {
        /// <summary>
        /// 主窗体
        /// </summary>
        public Room2WayVM Owner { get; set; }

        TRRoomType _SelectedRoomType;
        /// <summary>
        /// 选择的房型
        /// </summary>
        public TRRoomType SelectedRoomType
        {
            get
            {
                return _SelectedRoomType;
            }
            set
            {
                if (_SelectedRoomType != value)
                {
                    _SelectedRoomType = value;
                    // The string must match the property name exactly, or bound controls will not
                    // refresh.
                    RaisePropertyChanged("SelectedRoomType");
                }
            }
        }

        List<TRRoomType> _roomTypes;//现有房型
        /// <summary>
        /// 房型列表
        /// </summary>
        public List<TRRoomType> RoomTypeLst
        {
            get
            {
                // An empty list is created on first read, and again after null is assigned.
                return _roomTypes ?? (_roomTypes = new List<TRRoomType>());
            }
            set {
                // A plain List raises no change events, so editing its contents in place never
                // updates bindings; only assigning a new list does.
                _roomTypes = value;
                RaisePropertyChanged("RoomTypeLst");
            }
        }

        /// <summary>
        /// 允许添加的最多房间数(由面控的主窗体赋值)
        /// </summary>
        int _num = 10;
        /// <summary>
        /// Starts at 10 until something assigns another value.
        /// </summary>
        public int MaxRoomNum
        {
            get
            {
                return _num;
            }
            set
            {
                if (_num != value)
                {
                    _num = value;
                    RaisePropertyChanged("MaxRoomNum");
                }
            }
        }

        int _num1;
        /// <summary>
        /// 显示如下文本：
        /// 您还可以增加{0}间房
        /// </summary>
        public int ShowNum
        {
            get { return _num1; }
            set {
                if (_num1 != value)
                {
                    _num1 = value;
                    RaisePropertyChanged("ShowNum");
                }
            }
        }

        ObservableCollection<RoomClient> _roomlist;
        /// <summary>
        /// 房间列表
        /// </summary>
        public ObservableCollection<RoomClient> RoomList
        {
            get 
            {
                // Items added to or removed from this collection notify the view by themselves,
                // but swapping in a whole new collection relies on the setter's notification.
                if (_roomlist == null)
                {
                    _roomlist = new ObservableCollection<RoomClient>();
                }
                return _roomlist;
            }
            set 
            {
                _roomlist = value;
                RaisePropertyChanged("RoomList");
            }
        }
    }
}

/*
 * Edits the door-lock settings of a single room and saves them through the room service. The
 * constructor copies each lock field from the passed room model into bindable properties and loads
 * the building list. InitializeFloorList fills the floor list for a given building code when it is
 * called. save() rebuilds a TRRoom from the current property values, checks that the special-lock
 * text is an integer, calls UpdateorAddRRoom and reports the result with a message. The selected
 * building and floor items are held apart from DoorLockBuild and DoorLockFloor and are not written
 * into the saved room.
 */
using System;
using System.Collections.ObjectModel;
using Common.ViewModelBase;
using Common.Event;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Room;
using Model;
using Common;
namespace RoomManager.ViewModel
{
    class AtllterRoomLockViewModel:BaseViewModel,System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Copied from the room in the constructor and sent back in save(), so the service receives
        /// the same identifier.
        /// </summary>
        private long? _id;
        /// <summary>
        /// 锁号
        /// </summary>
        private string _door_lock_num;
        private string _room_no_to;
        /// <summary>
        /// 楼栋（范围查询）
        /// </summary>
        private string _door_lock_build;
        /// <summary>
        /// 楼层（范围查询）
        /// </summary>
        private string _door_lock_floor;
        /// <summary>
        /// 是否反开
        /// </summary>
        private short? _reverse_open;
        private string _lock_info;
        /// <summary>
        /// 时区配置
        /// </summary>
        private string _lock_parametert;
        /// <summary>
        /// 插卡是否上电
        /// </summary>
        private string _lock_parameters;
        /// <summary>
        /// 端口
        /// </summary>
        private string _lock_parameterf;
        /// <summary>
        /// 锁音
        /// </summary>
        private string _lock_parameterv;
        /// <summary>
        /// 支持复用
        /// </summary>
        private string _lock_parametero;
        /// <summary>
        /// 接口类型
        /// </summary>
        private string _interface_code;
        /// <summary>
        /// 楼栋列表
        /// </summary>
        private ObservableCollection<TRBuilding> _buildinglist;
        /// <summary>
        /// 选中的楼栋
        /// </summary>
        private TRBuilding _selectbuildingitem;
        /// <summary>
        /// 楼层列表
        /// </summary>
        private ObservableCollection<TRBuilding> _floorlist;
        /// <summary>
        /// 选中楼层
        /// </summary>
        private TRBuilding _selectflooritem;
        /// <summary>
        /// 锁号是否又修改
        /// </summary>
        private bool _iscan;
        private string _room_no;
        /// <summary>
        /// The special-lock value is kept as text for binding. An empty string stands for no value,
        /// and save() converts it back to null or an int.
        /// </summary>
        private string _lock_type;
        /// <summary>
        /// Building and floor are copied before InitializeBuildingList runs and the other fields
        /// after it, so an exception from the building search aborts construction. A null LockType
        /// becomes '', and for example 5 becomes '5'. Iscan is set true last.
        /// </summary>
        public AtllterRoomLockViewModel(RoomManager.Bussiness.RoomModel _room)
        {
            DoorLockBuild = _room.Room.DoorLockBuild;
            DoorLockFloor = _room.Room.DoorLockFloor;
            InitializeBuildingList();
            Id = _room.Room.Id;
            RoomNo = _room.Room.RoomNo;
            DoorLockNum = _room.Room.DoorLockNum;
            ReverseOpen = _room.Room.ReverseOpen;
            LockParameterf = _room.Room.LockParameterf;
            LockParametero = _room.Room.LockParametero;
            LockParameters = _room.Room.LockParameters;
            LockParametert = _room.Room.LockParametert;
            LockParameterv = _room.Room.LockParameterv;
            InterfaceCode = _room.Room.InterfaceCode;
            LockInfo = _room.Room.LockInfo;
            LockType = !_room.Room.LockType.HasValue ? "" : _room.Room.LockType.ToString();
            Iscan = true;
        }
        /// <summary>
        /// 全部楼栋
        /// </summary>
        public void InitializeBuildingList()
        {
            // Clears the list first so repeated calls do not duplicate entries. The service is
            // asked for entries with parent code '0', each returned BuildingCategory is cast to
            // TRBuilding, and a null or empty result leaves the list empty.
            BuildingList.Clear();
            ObservableCollection<Model.BuildingCategory> _dis = ServiceConnect.RoomConnect.SearchRBuilding(new TRBuilding{ParentCode="0"});
            if (null != _dis && _dis.Count > 0)
            {
                foreach (Model.BuildingCategory bc in _dis)
                {
                    BuildingList.Add((TRBuilding)bc);
                }
            }
        }
        /// <summary>
        /// 保存信息
        /// </summary>
        /// <returns></returns>
        public bool save()
        {
            // Every editable field goes into the TRRoom, including Id. RoomNoTo and the selected
            // building and floor items are not sent.
            TRRoom tr = new TRRoom
            {
                DoorLockBuild = DoorLockBuild,
                DoorLockFloor = DoorLockFloor,
                RoomNo = RoomNo,
                DoorLockNum = DoorLockNum,
                Id = Id,
                InterfaceCode = InterfaceCode,
                LockInfo = LockInfo,
                LockParameterf = LockParameterf,
                LockParametero = LockParametero,
                LockParameters = LockParameters,
                LockParametert = LockParametert,
                LockParameterv = LockParameterv,
                ReverseOpen = ReverseOpen,
            };
            // Uses the same rule as the column editor: '' or null gives null and '7' gives 7.
            // Input such as '7a' shows the integer-only message and returns false without calling
            // the service.
            if (string.IsNullOrEmpty(LockType))
            {
                tr.LockType = null;
            }
            else
            {
                int i;
                if (int.TryParse(LockType, out i))
                {
                    tr.LockType = i;
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "特殊门锁只能输入整数" });
                    return false;
                }
            }

            // Only Constants.ERROR0 is treated as failure; any other return value shows the
            // success message and returns true.
            if (ServiceConnect.RoomConnect.UpdateorAddRRoom(tr).Equals(Constants.ERROR0))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "保存失败" });
                return false;
            }
            else
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "保存成功" });
                return true;
            }
        }
        /// <summary>
        /// 查找楼层
        /// </summary>
        /// <param name="buildcode"></param>
        public void InitializeFloorList(string buildcode)
        {
            // Clears the floor list and asks the service for entries whose parent code is
            // buildcode. It keeps only those whose own ParentCode is not '0', so an entry reported
            // with parent '0' is dropped even if the service returns it for this code.
            Floorlist.Clear();
            ObservableCollection<Model.BuildingCategory> _dis = ServiceConnect.RoomConnect.SearchRBuilding(new TRBuilding{ParentCode=buildcode});
            if (null != _dis && _dis.Count > 0)
            {
                foreach (Model.BuildingCategory bc in _dis)
                {
                    if (((TRBuilding)bc).ParentCode!="0")
                    {
                        Floorlist.Add((TRBuilding)bc);
                    }
                }
            }
        }
        /// <summary>
        /// 门锁编号
        /// </summary>
        public string DoorLockNum
        {
            get { return _door_lock_num; }
            set
            {
                _door_lock_num = value;
                this.RaisePropertyChanged("DoorLockNo");
            }
        }
        /// <summary>
        /// 房间编号
        /// </summary>
        public string RoomNo
        {
            get { return _room_no; }
            set
            {
                _room_no = value;
                this.RaisePropertyChanged("RoomNo");
            }
        }
        /// <summary>
        /// 特殊门锁
        /// </summary>
        public string LockType
        {
            get { return _lock_type; }
            set
            {
                _lock_type = value;
                this.RaisePropertyChanged("LockType");
            }
        }
        
        
        public long? Id
        {
            get { return _id; }
            set
            {
                _id = value;
                this.RaisePropertyChanged("Id");
            }
        }
        public string LockParameterf
        {
            get { return _lock_parameterf; }
            set
            {
                _lock_parameterf = value;
                this.RaisePropertyChanged("LockParameterf");
            }
        }
        public string LockParameterv
        {
            get { return _lock_parameterv; }
            set
            {
                _lock_parameterv = value;
                this.RaisePropertyChanged("LockParameterv");
            }
        }
        public string LockParametero
        {
            get { return _lock_parametero; }
            set
            {
                _lock_parametero = value;
                this.RaisePropertyChanged("LockParametero");
            }
        }
        public string LockParametert
        {
            get { return _lock_parametert; }
            set
            {
                _lock_parametert = value;
                this.RaisePropertyChanged("LockParametert");
            }
        }
        public string LockParameters
        {
            get { return _lock_parameters; }
            set
            {
                _lock_parameters = value;
                this.RaisePropertyChanged("LockParameters");
            }
        }
        public short? ReverseOpen
        {
            get { return _reverse_open; }
            set {
                _reverse_open = value;
                this.RaisePropertyChanged("ReversOpen");
            }
        }
        public string LockInfo 
        {
            get { return _lock_info; }
            set
            {
                _lock_info = value;
                this.RaisePropertyChanged("LockInfo");
            }
        }
        public string RoomNoTo
        {
            get { return _room_no_to; }
            set
            {
                _room_no_to = value;
                this.RaisePropertyChanged("RoomNoTo");
            }
        }

        public string DoorLockBuild
        {
            get { return _door_lock_build; }
            set
            {
                _door_lock_build = value;
                this.RaisePropertyChanged("DoorLockBuild");
            }
        }

        public bool Iscan
        {
            get { return _iscan; }
            set
            {
                _iscan = value;
                this.RaisePropertyChanged("Iscan");
            }
        }

        public string DoorLockFloor
        {
            get { return _door_lock_floor; }
            set
            {
                _door_lock_floor = value;
                this.RaisePropertyChanged("DoorLockFloor");
            }
        }
       
        public string InterfaceCode
        {
            get { return _interface_code; }
            set
            {
                _interface_code = value;
                this.RaisePropertyChanged("InterfaceCode");
            }
        }

        /// <summary>
        /// Created lazily, so the Clear() in InitializeBuildingList works on the first call, before
        /// any list has been assigned.
        /// </summary>
        public ObservableCollection<TRBuilding> BuildingList
        {
            get
            {
                if (null == _buildinglist)
                {
                    _buildinglist = new ObservableCollection<TRBuilding>();
                }
                return _buildinglist;
            }
            set
            {
                _buildinglist = value;
                this.RaisePropertyChanged("BuildingList");
            }
        }

        /// <summary>
        /// Same lazy creation as BuildingList, so the Clear() in InitializeFloorList never meets a
        /// null list.
        /// </summary>
        public ObservableCollection<TRBuilding> Floorlist
        {
            get
            {
                if (null == _floorlist)
                {
                    _floorlist = new ObservableCollection<TRBuilding>();
                }
                return _floorlist;
            }
            set
            {
                _floorlist = value;
                this.RaisePropertyChanged("Floorlist");
            }
        }

        /// <summary>
        /// The getter returns an empty TRBuilding when nothing is selected, so bindings that read
        /// its members never see null. Assigning null brings back that fallback on the next read.
        /// </summary>
        public TRBuilding SelectBuildingItem
        {
            get {
                if (null == _selectbuildingitem)
                {
                    _selectbuildingitem = new TRBuilding();
                }
                return _selectbuildingitem;
            }
            set {  _selectbuildingitem = value;
            this.RaisePropertyChanged("SelectBuildingItem");}
        }

        /// <summary>
        /// Follows the same fallback as SelectBuildingItem: an empty TRBuilding is returned when no
        /// floor has been selected.
        /// </summary>
        public TRBuilding SelectFloorItem
        {
            get {
                if (null == _selectflooritem)
                {
                    _selectflooritem = new TRBuilding();
                }
                return _selectflooritem;
            }
            set { _selectflooritem = value; this.RaisePropertyChanged("SelectFloorItem"); }
        }



    }
}

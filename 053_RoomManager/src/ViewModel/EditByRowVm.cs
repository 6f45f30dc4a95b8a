/*
 * Loads every room, the building/floor categories and the room types from the room service, wraps
 * each room in a RoomModel with display names, and lets the user pick rooms for a batch
 * lock-settings save. LockRoomList holds all rooms and SelectedLockRoomList holds the picked ones.
 * Both start identical because every room is selected during construction, which matches
 * IsAllChecked defaulting to true. The select-all and per-row commands keep SelectedLockRoomList
 * in step with each room's IsCheck flag, and BatchSaveByRow sends only the selected rooms. The
 * remaining boolean properties are bindable switches with change notification and no further
 * logic.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using Telerik.Windows.Controls;
using Model;
using System.Collections.Generic;
using Common;
using Common.ViewModelBase;
using RoomManager.Bussiness;
using MELREVIO.Server.Models.Room;
using Microsoft.Practices.Prism.Commands;
using Common.Event;
using Common.Utils;
using MELREVIO.Client.Services;
namespace RoomManager.ViewModel
{
 

    public class EditByRowVm : BaseViewModel
    {
        /// <summary>
        /// Backing fields for the three collection properties; their getters create an empty
        /// collection whenever the field is null, so callers never receive null.
        /// </summary>
        ObservableCollection<BuildingCategory> _buildcategorylist;
        ObservableCollection<RoomModel> _lockroomlist;
        ObservableCollection<RoomModel> _selectedLockRoomlist;



        /// <summary>
        /// Backing fields for the is_show_* and is_lock_type switches; these start false, while the
        /// three switches declared after _IsAllChecked start true.
        /// </summary>
        private bool _is_show_interface_code;
        private bool _is_show_lock_info;
        private bool _is_show_reverse_open;
        private bool _is_show_lock_parameterf;
        private bool _is_show_lock_parametero;
        private bool _is_show_lock_parameters;
        private bool _is_show_lock_parametert;
        private bool _is_show_lock_parameterv;
        private bool _lock_type;

        /// <summary>
        /// Starts true because the constructor puts every loaded room into the selection.
        /// </summary>
        private bool _IsAllChecked = true;
        private bool _is_show_lock_build = true;
        private bool _is_show_lock_floor = true;
        private bool _is_show_lock_num = true;

        #region 构造函数

        public EditByRowVm()
        {

            // Buildings must be loaded first, because the room loop below looks up both building
            // and floor names in BuildingCategoryList.
            RefrshBuild();
            LockRoomList = new ObservableCollection<RoomModel>();

            // A new, unset TRRoom is passed as the search filter, and the results are sorted by
            // RoomNo, so both lists show rooms in room-number order.
            var roomlist = ServiceConnect.RoomConnect.SearchRRoom(new MELREVIO.Server.Models.Room.TRRoom()).OrderBy(p => p.RoomNo);

            var goodsTypes = ServiceConnect.RoomConnect.SearchRRoomType(new MELREVIO.Server.Models.Room.TRRoomType());
            if (roomlist != null && roomlist.Count() > 0)
            {
                foreach (var item in roomlist)
                {
                    // Each lookup falls back to an empty name when there is no match, so a room
                    // with an unknown type, building or floor code is still listed. Building codes
                    // and floor codes are both matched against the same BuildingCategoryList.
                    var roomtype = goodsTypes.FirstOrDefault(t => t.RoomTypeCode == item.RoomTypeCode);
                    var building = BuildingCategoryList.FirstOrDefault(o => o.Code == item.Building);
                    var floor = BuildingCategoryList.FirstOrDefault(o => o.Code == item.Floor);
                    RoomModel room = new RoomModel()
                    {
                        Room = item,
                        BuildName = building != null ? building.Title : string.Empty,
                        FloorName = floor != null ? floor.Title : string.Empty,
                        RoomTypeName = roomtype != null ? roomtype.RoomTypeTitle : string.Empty
                    };
                    LockRoomList.Add(room);
                }
            }
            // The same RoomModel instances are placed in both lists, which lets ExecSelectItem
            // remove a room using the object passed from its row.
            foreach (var item in LockRoomList)
            {
                SelectedLockRoomList.Add(item);
            }

        }

        #endregion


        /// <summary>
        /// 保存批量修改设置
        /// </summary>
        /// <returns>是true,否false</returns>
        public bool BatchSaveByRow()
        {
            // Rooms are saved one at a time through UpdateRoomLock, and the result stays false
            // when nothing is selected. The loop stops at the first reply other than
            // Constants.SUCCESS and returns the flag as it stands. For three selected rooms where
            // the second fails, the first is saved, the third is never sent, and true is returned;
            // only a failure on the first room returns false.
            bool is_commit = false;
            if (SelectedLockRoomList.Count > 0)
            {
                foreach (var item in SelectedLockRoomList)
                {
                    if (ServiceConnect.RoomConnect.UpdateRoomLock(item.Room).Equals(Constants.SUCCESS))
                    {
                        is_commit = true;
                      
                    }
                    else
                    { return is_commit; }
                }
            }
            return is_commit;

        }



        /// <summary>
        /// 全选
        /// </summary>
        public DelegateCommand<object> SelectAllCommand
        {
            get
            {
                // A new command object is built on every read of the property.
                return new DelegateCommand<object>(ExecSelectAll, CanExecSelectAll);
            }
        }

        private void ExecSelectAll(object o)
        {
            // The command parameter must be a boxed bool; the cast throws for any other value,
            // including null.
            bool isSelected = (bool)o;
            SelectAll(isSelected);
        }


        /// <summary>
        /// 行选择
        /// </summary>
        private void SelectAll(bool isSelected)
        {

         

            // Flags are set on every room first, and then the selection is rebuilt from scratch;
            // clearing before refilling keeps an already selected room from being added twice.
            foreach (var item in LockRoomList)
            {
                item.IsCheck = isSelected;
            }

            if (isSelected )
            {
                IsAllChecked = true;
                SelectedLockRoomList.Clear();
                foreach (var item in LockRoomList)
                {
                    SelectedLockRoomList.Add(item);
                }
            }
            else
            {
                IsAllChecked = false;
                SelectedLockRoomList.Clear();

            }
        }
        public bool IsAllChecked
        {

            get
            {
                return _IsAllChecked;
            }
            set
            {
                _IsAllChecked = value;

                RaisePropertyChanged("IsAllChecked");
            }
        }





        /// <summary>
        /// 是否可以执行全选
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private bool CanExecSelectAll(object o)
        {
            return true;
        }



        public DelegateCommand<object> SelectItemCommand
        {
            get
            {
                return new DelegateCommand<object>(ExecSelectItem, CanExecSelectItem);
            }
        }

        private void ExecSelectItem(object o)
        {
            RoomModel room = o as RoomModel;
            // Expects the row's RoomModel with IsCheck already holding its new state: a checked
            // room is appended to the selection and an unchecked one is removed. IsAllChecked is
            // not updated here.
            if (room.IsCheck)
            {
                SelectedLockRoomList.Add(room);
            }
            else
            {
                SelectedLockRoomList.Remove(room);
            }
        }

        private bool CanExecSelectItem(object o)
        {
            return true;
        }


        public void RefrshBuild()
        {
            // If the service call throws, the empty collection set here stays in place and the
            // exception is rethrown; when called from the constructor, construction is aborted.
            BuildingCategoryList = new ObservableCollection<BuildingCategory>();

            try
            {
                // If the service returns null, the getter later substitutes an empty collection,
                // so the constructor's lookups find no names instead of failing.
                BuildingCategoryList = ServiceConnect.RoomConnect.SearchRBuilding(new MELREVIO.Server.Models.Room.TRBuilding());
            }
            catch (Exception)
            {

                throw;
            }
        }


        /// <summary>
        /// 建筑分类
        /// </summary>
        public ObservableCollection<BuildingCategory> BuildingCategoryList
        {
            get
            {
                if (_buildcategorylist == null)
                {
                    _buildcategorylist = new ObservableCollection<BuildingCategory>();
                }


                return _buildcategorylist;
            }
            set
            {
                _buildcategorylist = value;
                RaisePropertyChanged("BuildingCategoryList");
            }
        }



        /// <summary>
        /// 锁房数据对象
        /// </summary>
        public ObservableCollection<RoomModel> LockRoomList
        {
            get
            {
                if (_lockroomlist == null)
                {
                    _lockroomlist = new ObservableCollection<RoomModel>();
                }


                return _lockroomlist;
            }

            set
            {
                _lockroomlist = value;
                RaisePropertyChanged("LockRoomList");
            }
        }



        /// <summary>
        /// 选择的锁房数据对象
        /// </summary>
        public ObservableCollection<RoomModel> SelectedLockRoomList
        {
            get
            {
                if (_selectedLockRoomlist == null)
                {
                    _selectedLockRoomlist = new ObservableCollection<RoomModel>();
                }


                return _selectedLockRoomlist;
            }
            set
            {
                _selectedLockRoomlist = value;
                RaisePropertyChanged("SelectedLockRoomList");
            }
        }






        /// <summary>
        /// 锁房号
        /// </summary>
        public bool is_show_lock_build
        {
            get
            {
                return _is_show_lock_build;
            }
            set
            {
                _is_show_lock_build = value;
                // Each setter raises PropertyChanged with its own property name, and that string
                // must stay equal to the property name for bindings to refresh.
                RaisePropertyChanged("is_show_lock_build");
            }
        }
        /// <summary>
        /// 锁房号
        /// </summary>
        public bool is_show_lock_floor
        {
            get
            {
                return _is_show_lock_floor;
            }
            set
            {
                _is_show_lock_floor = value;
                RaisePropertyChanged("is_show_lock_floor");
            }
        }
        /// <summary>
        /// 锁房号
        /// </summary>
        public bool is_show_lock_num
        {
            get
            {
                return _is_show_lock_num;
            }
            set
            {
                _is_show_lock_num = value;
                RaisePropertyChanged("is_show_lock_num");
            }
        }
        /// <summary>
        /// 接口编号
        /// </summary>
        public bool is_show_interface_code
        {
            get
            {
                return _is_show_interface_code;
            }
            set
            {
                _is_show_interface_code = value;
                RaisePropertyChanged("is_show_interface_code");
            }
        }
        /// <summary>
        /// 锁房信息
        /// </summary>
        public bool is_show_lock_info
        {
            get
            {
                return _is_show_lock_info;
            }
            set
            {
                _is_show_lock_info = value;
                RaisePropertyChanged("is_show_lock_info");
            }
        }

        /// <summary>
        /// 翻牌开锁
        /// </summary>
        public bool is_show_reverse_open
        {
            get
            {
                return _is_show_reverse_open;
            }
            set
            {
                _is_show_reverse_open = value;
                RaisePropertyChanged("is_show_reverse_open");
            }
        }
        /// <summary>
        /// 安全锁解除
        /// </summary>
        public bool is_show_lock_parameterf
        {
            get
            {
                return _is_show_lock_parameterf;
            }
            set
            {
                _is_show_lock_parameterf = value;
                RaisePropertyChanged("is_show_lock_parameterf");
            }
        }

        /// <summary>
        /// 反锁解除
        /// </summary>
        public bool is_show_lock_parametero
        {
            get
            {
                return _is_show_lock_parametero;
            }
            set
            {
                _is_show_lock_parametero = value;
                RaisePropertyChanged("is_show_lock_parametero");
            }
        }
        /// <summary>
        /// 多重模式
        /// </summary>
        public bool is_show_lock_parameters
        {
            get
            {
                return _is_show_lock_parameters;
            }
            set
            {
                _is_show_lock_parameters = value;
                RaisePropertyChanged("is_show_lock_parameters");
            }
        }
        /// <summary>
        /// 执行布防
        /// </summary>
        public bool is_show_lock_parametert
        {
            get
            {
                return _is_show_lock_parametert;
            }
            set
            {
                _is_show_lock_parametert = value;
                RaisePropertyChanged("is_show_lock_parametert");
            }
        }
        /// <summary>
        /// 部防模式
        /// </summary>
        public bool is_show_lock_parameterv
        {
            get
            {
                return _is_show_lock_parameterv;
            }
            set
            {
                _is_show_lock_parameterv = value;
                RaisePropertyChanged("is_show_lock_parameterv");
            }
        }

        /// <summary>
        /// 开锁模式
        /// </summary>
        public bool is_lock_type
        {
            get
            {
                return _lock_type;
            }
            set
            {
                _lock_type = value;
                // Backed by _lock_type; the notification uses the property name is_lock_type, not
                // the field name.
                RaisePropertyChanged("is_lock_type");
            }
        }


    }
}

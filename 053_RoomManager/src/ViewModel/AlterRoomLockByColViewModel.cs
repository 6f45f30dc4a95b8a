/*
 * Builds a checklist of lock-configuration columns from a set of boolean flags, lets the user fill
 * in one value per row, and sends the filled values as a single TRRoom to the room service. The
 * view binds the is_* flags, and init() turns each flag that is true into a CheckInfoList row with
 * a fixed Chinese label. SelectCommand adds or removes rows as checkboxes toggle, matching rows by
 * the checkbox content text. SaveInfo() maps each row back to a TRRoom property by that label
 * alone, so the labels in init(), the checkbox content and SaveInfo must stay identical.
 * RefrshBuild loads the building categories separately from the checklist.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Common.ViewModelBase;
using Microsoft.Practices.Prism.Commands;
using System.Windows.Controls;
using Common.Event;
using Common;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Room;

namespace RoomManager.ViewModel
{
    /// <summary>
    /// CheckList is the state shared by init() and ExecSelect, which write it, and by SaveInfo(),
    /// which reads it.
    /// </summary>
    class AlterRoomLockByColViewModel:BaseViewModel,System.ComponentModel.INotifyPropertyChanged
    {
        private ObservableCollection<Model.BuildingCategory> _buildcategorylist;
        
        /// <summary>
        /// Each flag selects one lock column. init() reads these backing fields directly, so the
        /// properties below only add change notification on top of them.
        /// </summary>
        private bool _is_true_floor;
        private bool _is_true_open;
        private bool _is_true_build;
        private bool _is_true_port;
        private bool _is_true_par2;
        private bool _is_true_par3;
        private bool _is_true_par4;
        private bool _is_true_par5;

        private bool _is_true_locknum;
        private bool _is_true_code;
        private bool _is_true_info;
        /// <summary>
        /// _is_lock_type is not reset in the constructor, but a bool field already starts false, so
        /// all twelve flags begin false.
        /// </summary>
        private bool _is_lock_type;

        private ObservableCollection<RoomManager.Bussiness.CheckInfoList> _check_list;

        /// <summary>
        /// With every flag false, an init() call made before any flag is set returns an empty list,
        /// and SaveInfo would then send a TRRoom holding only default values.
        /// </summary>
        public AlterRoomLockByColViewModel()
        {
            _is_true_floor = false;
            _is_true_open = false;
            _is_true_build = false;
            _is_true_port = false;
            _is_true_par2 = false;
            _is_true_par3 = false;
            _is_true_par4 = false;
            _is_true_par5 = false;
            _is_true_code = false;
            _is_true_info = false;
            _is_true_locknum = false;
        }

        /// <summary>
        /// Replaces CheckList with a new collection, which drops any rows added through
        /// SelectCommand. It then appends one row per true flag in a fixed order: floor, building,
        /// interface type, lock config, lock number, reverse open, parameters 2 to 5, port, special
        /// lock. Example: with only is_true_open and is_true_port set, the result is two rows, '反开'
        /// followed by '端口'.
        /// </summary>
        public ObservableCollection<RoomManager.Bussiness.CheckInfoList> init()
        {
            CheckList = new ObservableCollection<RoomManager.Bussiness.CheckInfoList>();
            if (_is_true_floor)
            {
                RoomManager.Bussiness.CheckInfoList cl = new RoomManager.Bussiness.CheckInfoList();
                cl.name = "楼层";
                CheckList.Add(cl);
            }
            if (_is_true_build)
            {
                RoomManager.Bussiness.CheckInfoList cl = new RoomManager.Bussiness.CheckInfoList();
                cl.name = "楼栋";
                CheckList.Add(cl);
            }
            if (_is_true_code)
            {
                RoomManager.Bussiness.CheckInfoList cl = new RoomManager.Bussiness.CheckInfoList();
                cl.name = "接口类型";
                CheckList.Add(cl);
            }
            if (_is_true_info)
            {
                RoomManager.Bussiness.CheckInfoList cl = new RoomManager.Bussiness.CheckInfoList();
                cl.name = "门锁配置信息";
                CheckList.Add(cl);
            }
            if (_is_true_locknum)
            {
                RoomManager.Bussiness.CheckInfoList cl = new RoomManager.Bussiness.CheckInfoList();
                cl.name = "锁号";
                CheckList.Add(cl);
            }
            if (_is_true_open)
            {
                RoomManager.Bussiness.CheckInfoList cl = new RoomManager.Bussiness.CheckInfoList();
                cl.name = "反开";
                // Only the reverse-open row gets a starting value. In SaveInfo, '0' maps to
                // ReverseOpen 0, and every other value maps to 1.
                cl.value = "0";
                CheckList.Add(cl);
            }
            if (_is_true_par2)
            {
                RoomManager.Bussiness.CheckInfoList cl = new RoomManager.Bussiness.CheckInfoList();
                cl.name = "参数2";
                CheckList.Add(cl);
            }
            if (_is_true_par3)
            {
                RoomManager.Bussiness.CheckInfoList cl = new RoomManager.Bussiness.CheckInfoList();
                cl.name = "参数3";
                CheckList.Add(cl);
            }
            if (_is_true_par4)
            {
                RoomManager.Bussiness.CheckInfoList cl = new RoomManager.Bussiness.CheckInfoList();
                cl.name = "参数4";
                CheckList.Add(cl);
            }
            if (_is_true_par5)
            {
                RoomManager.Bussiness.CheckInfoList cl = new RoomManager.Bussiness.CheckInfoList();
                cl.name = "参数5";
                CheckList.Add(cl);
            }
            if (_is_true_port)
            {
                RoomManager.Bussiness.CheckInfoList cl = new RoomManager.Bussiness.CheckInfoList();
                cl.name = "端口";
                CheckList.Add(cl);
            }
            if (_is_lock_type)
            {
                RoomManager.Bussiness.CheckInfoList cl = new RoomManager.Bussiness.CheckInfoList();
                cl.name = "特殊门锁";
                CheckList.Add(cl);
            }
            return CheckList;
        }

        /// <summary>
        /// Copies each row's value into a fresh TRRoom according to the row's name. Rows with other
        /// names are ignored, and properties with no row keep the TRRoom defaults. If a name
        /// appears twice, the later row wins because each match overwrites the earlier one. Returns
        /// false on a non-integer special-lock value or on Constants.ERROR0 from the service, and
        /// true otherwise. A message is shown in every case.
        /// </summary>
        public bool SaveInfo()
        {
            // No Id or RoomNo is set here; only the columns present in CheckList are filled.
            TRRoom tr = new TRRoom();
            foreach (RoomManager.Bussiness.CheckInfoList cl in CheckList)
            {
                if (cl.name.Equals("参数5"))
                {
                    tr.LockParameterv = cl.value;
                }
                if (cl.name.Equals("参数4"))
                {
                    tr.LockParametert = cl.value;
                }
                if (cl.name.Equals("参数3"))
                {
                    tr.LockParameters = cl.value;
                }
                if (cl.name.Equals("参数2"))
                {
                    tr.LockParametero = cl.value;
                }
                if (cl.name.Equals("端口"))
                {
                    tr.LockParameterf = cl.value;
                }
                if (cl.name.Equals("反开"))
                {
                    // Example: the value '0' gives 0, while '1', '2' or the null value of a row
                    // added through SelectCommand all give 1.
                    tr.ReverseOpen = cl.value == "0" ? (short)0:(short)1;
                }
                if (cl.name.Equals("锁号"))
                {
                    tr.DoorLockNum = cl.value;
                }
                if (cl.name.Equals("门锁配置信息"))
                {
                    tr.LockInfo = cl.value;
                }
                if (cl.name.Equals("接口类型"))
                {
                    tr.InterfaceCode = cl.value;
                }
                if (cl.name.Equals("楼栋"))
                {
                    tr.DoorLockBuild = cl.value;
                }
                if (cl.name.Equals("楼层"))
                {
                    tr.DoorLockFloor = cl.value;
                }
                if (cl.name.Equals("特殊门锁"))
                {
                    // An empty or null value gives a null LockType, and '12' gives 12. A value
                    // such as '1.5' or 'abc' shows the integer-only message and returns false
                    // before the service is called, so nothing is sent.
                    if (string.IsNullOrEmpty(cl.value))
                    {
                        tr.LockType = null;
                    }
                    else
                    {
                        int i;
                        if (int.TryParse(cl.value, out i))
                        {
                            tr.LockType = System.Convert.ToInt32(cl.value);
                        }
                        else
                        {
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "特殊门锁只能输入整数" });
                            return false;
                        }
                    }
                }
            }
            // Only the value Constants.ERROR0 counts as failure; any other result is reported as
            // success.
            if (ServiceConnect.RoomConnect.UpdateAllRoomLockCol(tr).Equals(Constants.ERROR0))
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
        /// 查询楼栋信息
        /// </summary>
        public void RefrshBuild()
        {
            // Assigns an empty list first, so listeners see an empty list even if the search
            // throws. The bare rethrow in the catch passes any exception to the caller unchanged.
            BuildingCategoryList = new ObservableCollection<Model.BuildingCategory>();
            try
            {
                BuildingCategoryList = ServiceConnect.RoomConnect.SearchRBuilding(new TRBuilding());
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Never returns null, because a missing list is replaced by an empty one on read. The
        /// setter raises BuildingCategoryList change on assignment.
        /// </summary>
        public ObservableCollection<Model.BuildingCategory> BuildingCategoryList
        {
            get
            {
                if (null == _buildcategorylist)
                {
                    _buildcategorylist = new ObservableCollection<Model.BuildingCategory>();
                }
                return _buildcategorylist;
            }
            set
            {
                _buildcategorylist = value;
                this.RaisePropertyChanged("BuildingCategoryList");
            }
        }

        /// <summary>
        /// Each is_* property stores its flag and raises change under its own name. None of them
        /// rebuilds CheckList, so init() must be called after the flags are set.
        /// </summary>
        public bool is_true_floor
        {
            get
            {
                return _is_true_floor;
            }
            set
            {
                _is_true_floor = value;
                this.RaisePropertyChanged("is_true_floor");
            }
        }

        public bool is_true_open
        {
            get
            {
                return _is_true_open;
            }
            set
            {
                _is_true_open = value;
                this.RaisePropertyChanged("is_true_open");
            }
        }

        public bool is_true_build
        {
            get
            {
                return _is_true_build;
            }
            set
            {
                _is_true_build = value;
                this.RaisePropertyChanged("is_true_build");
            }
        }

        public bool is_true_port
        {
            get
            {
                return _is_true_port;
            }
            set
            {
                _is_true_port = value;
                this.RaisePropertyChanged("is_true_port");
            }
        }

        public bool is_true_par2
        {
            get
            {
                return _is_true_par2;
            }
            set
            {
                _is_true_par2 = value;
                this.RaisePropertyChanged("is_true_par2");
            }
        }

        public bool is_true_par3
        {
            get
            {
                return _is_true_par3;
            }
            set
            {
                _is_true_par3 = value;
                this.RaisePropertyChanged("is_true_par3");
            }
        }

        public bool is_true_par4
        {
            get
            {
                return _is_true_par4;
            }
            set
            {
                _is_true_par4 = value;
                this.RaisePropertyChanged("is_true_par4");
            }
        }

        public bool is_true_par5
        {
            get
            {
                return _is_true_par5;
            }
            set
            {
                _is_true_par5 = value;
                this.RaisePropertyChanged("is_true_par5");
            }
        }

        public bool is_true_locknum
        {
            get
            {
                return _is_true_locknum;
            }
            set
            {
                _is_true_locknum = value;
                this.RaisePropertyChanged("is_true_locknum");
            }
        }

        public bool is_true_code
        {
            get
            {
                return _is_true_code;
            }
            set
            {
                _is_true_code = value;
                this.RaisePropertyChanged("is_true_code");
            }
        }

        public bool is_true_info
        {
            get
            {
                return _is_true_info;
            }
            set
            {
                _is_true_info = value;
                this.RaisePropertyChanged("is_true_info");
            }
        }
        public bool is_lock_type
        {
            get
            {
                return _is_lock_type;
            }
            set
            {
                _is_lock_type = value;
                this.RaisePropertyChanged("is_lock_type");
            }
        }

        /// <summary>
        /// Uses the same lazy creation as BuildingCategoryList. Assigning a new collection, as
        /// init() does, raises CheckList change so bound views pick up the new instance.
        /// </summary>
        public ObservableCollection<RoomManager.Bussiness.CheckInfoList> CheckList
        {
            get
            {
                if (null == _check_list)
                {
                    _check_list = new ObservableCollection<Bussiness.CheckInfoList>();
                }
                return _check_list;
            }
            set
            {
                _check_list = value;
                this.RaisePropertyChanged("CheckList");
            }
        }

        /// <summary>
        /// A new DelegateCommand is created on every read, and CanExecSelect lets it run in all
        /// cases.
        /// </summary>
        public DelegateCommand<object> SelectCommand
        {
            get { return new DelegateCommand<object>(ExecSelect, CanExecSelect); }
        }

        /// <summary>
        /// Expects the command parameter to be the toggled CheckBox. When checked, it appends a row
        /// named after the Content text with a null value; when unchecked, it removes rows whose
        /// name equals that Content. The Content text must match a label that SaveInfo recognises,
        /// otherwise the row is kept but never saved.
        /// </summary>
        private void ExecSelect(object o)
        {
            CheckBox _chk=o as CheckBox;
            // IsChecked must hold a value here, so the checkbox has to be two-state.
            if (_chk.IsChecked.Value)
            {
                CheckList.Add(new RoomManager.Bussiness.CheckInfoList { name = _chk.Content.ToString()});
            }
            else
            {
                for (int i = 0; i < CheckList.Count(); i++)
                {
                    // string.Equals(object) is true only when Content is a string with the same
                    // text as the row name.
                    if (CheckList[i].name.Equals(_chk.Content))
                    {
                        CheckList.RemoveAt(i);
                    }
                }
            }
        }

        private bool CanExecSelect(object o)
        {
            return true;
        }
    }
}

/*
 * Backs a dialog that creates one room, creates a numbered range of rooms, or edits an existing
 * room, and writes the result through the ServiceConnect room service. One constructor loads an
 * existing RoomModel. The other starts a new room from a node of the building tree: code "0" is
 * the root, a ParentCode of "0" marks a building, and any other node is treated as a floor. Both
 * constructors fill the building, room type and floor lists from the service and pick the selected
 * entries. Which entries get picked depends on IsAddFlag, Iscan and the stored Building, Floor and
 * RoomTypeCode values at the moment each Initialize method runs. Save validates through
 * CheckAllInputData, saves a single room or expands RoomNo to RoomNoTo into one record per number,
 * reports every outcome with CustomShowMessage and returns whether the save went through.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Text.RegularExpressions;
using System.Collections;
using Microsoft.Practices.Prism.Commands;
using Common;
using Common.Event;
using Common.ViewModelBase;
using RoomManager.Bussiness;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Room;
using MELREVIO.Client.Services.ServiceConnect;
using Model.UserModels;
using RoomManager.View;

namespace RoomManager.ViewModel
{
    /// <summary>
    /// 新增房间
    /// </summary>
    public class AddRoomViewModel : BaseViewModel, INotifyPropertyChanged
    {
        #region 构造方法
        /// <summary>
        /// Edit constructor, also used for a blank RoomModel; a null Id together with a blank
        /// RoomCode is what marks the model as a new room.
        /// </summary>
        public AddRoomViewModel(RoomModel _room)
        {
            // These three codes must be set before the lists are loaded. IsAddFlag is still false
            // at this point, so each Initialize method selects the entry whose code equals the
            // stored value instead of the first entry.
            this.Building = _room.Room.Building;
            this.Floor = _room.Room.Floor;
            this.RoomTypeCode = _room.Room.RoomTypeCode;
            InitializeBuildingList();
            InitializeRoomTypeList();
            // Iscan is still false here because it only becomes true a few lines later. That lets
            // InitializeFloorList pick the floor that matches Floor; after Iscan is set, later
            // calls leave the floor selection alone.
            InitializeFloorList(this.Building);
            this.Id = _room.Room.Id;
            this.RoomCode = _room.Room.RoomCode;
            // Keeps the room number as loaded. Save looks up the stored room by this number, so
            // the lookup still works after the user has changed RoomNo.
            _oldroomno = _room.Room.RoomNo;
            this.RoomNo = _room.Room.RoomNo;
            this.TelExt = _room.Room.TelExt;
            this.OutsideLine = _room.Room.OutsideLine;
            this.Toward = _room.Room.Toward;
            this.Road = _room.Room.Road;
            this.Window = _room.Room.Window;
            this.Quiet = _room.Room.Quiet;
            this.Smokeless = _room.Room.Smokeless;
            this.Remark = _room.Room.Remark;
            this.Iscan = true;
            // A Publish of null or 0 shows as unpublished and any other value as published. Save
            // writes the flag back as 1 or 0.
            this.Publish = _room.Room.Publish == null || _room.Room.Publish == 0 ? false : true;
            this.WesternExposure = _room.Room.WesternExposure;
            this.TopFloor = _room.Room.TopFloor;
            // This runs after the lists are loaded, so a blank model still gets its selections
            // matched by code, not forced to the first entry.
            if (this.Id == null && string.IsNullOrWhiteSpace(RoomCode))
            {
                this.IsAddFlag = true;
                this.Publish = true;
            }
        }

        /// <summary>
        /// 楼栋树上右键添加调用构造
        /// </summary>
        public AddRoomViewModel(Model.BuildingCategory _build)
        {
            // Add constructor called from the building tree. IsAddFlag is set first so that every
            // list load selects its first entry by default. When _build is null, only the building
            // and room type lists are loaded, Publish stays false and Iscan stays false.
            this.IsAddFlag = true;
            InitializeBuildingList();
            InitializeRoomTypeList();
            if (_build != null)
            {
                this.Publish = true;
                // The root node has no building of its own, so Iscan is set to false and no floor
                // list is loaded.
                if (_build.Code == "0")
                {
                    this.Iscan = false;
                }
                else
                {
                    // A node whose parent is "0" is a building. It becomes the selected building,
                    // and its first floor is selected because IsAddFlag is true and Iscan is still
                    // false.
                    if (_build.ParentCode == "0")
                    {
                        InitializeFloorList(_build.Code);
                        this.SelectBuildingItem = BuildingList.Where(r => r.Code == _build.Code).FirstOrDefault();
                    }
                    else
                    {
                        // Any other node is read as a floor. Its parent building's floors are
                        // loaded and selected, then the node itself replaces the default
                        // first-floor selection. If no floor has that code, FirstOrDefault returns
                        // null and the SelectFloorItem getter later supplies an empty floor.
                        InitializeFloorList(_build.ParentCode);
                        this.SelectBuildingItem = BuildingList.Where(r => r.Code == _build.ParentCode).FirstOrDefault();
                        this.SelectFloorItem = Floorlist.Where(r => r.Code == _build.Code).FirstOrDefault();
                    }
                    // Set only after the floor selection above, because InitializeFloorList picks
                    // a floor only while Iscan is false.
                    this.Iscan = true;
                }
            }
        }
        #endregion

        #region 变量
        #region 变量--私有变量
        #region 变量--私有变量--基本属性
        private long? _id;
        private bool _isaddflag;
        private string _room_code;
        private string _room_no ;
        private string _room_no_to;
        private string _building;
        private string _floor;
        private string _room_type_code;
        private string _room_state_code;
        private string _tel_ext;
        private string _tel_ext_to;
        private string _outside_line;
        private string _outside_line_to;
        private string _toward;
        private short? _road;
        private short? _window;
        private short? _quiet;
        private short? _smokeless;
        private string _remark;
        private bool _publish;
        private string _interface_code;
        private ObservableCollection<TRBuilding> _buildinglist;
        private TRBuilding _selectbuildingitem;
        private ObservableCollection<TRBuilding> _floorlist;
        private TRBuilding _selectflooritem;
        private ObservableCollection<TRRoomType> _roomtypelist;
        private TRRoomType _selectroomtypeitem;
        private bool _isbatchadd;
        private bool _iscan;
        private short? _western_exposure;
        private short? _top_floor;
        private string _header;
        /// <summary>
        /// Starts empty. Only the edit constructor fills it, and only the edit path of Save reads
        /// it.
        /// </summary>
        private string _oldroomno = string.Empty;

        #endregion
        #endregion
        #endregion

        #region 函数
        #region 函数--RadioButton 单击事件
        public ICommand RadioButtonClickCommand
        {
            // Each read of the property builds a new DelegateCommand. The command's string
            // parameter is stored unchanged in Toward.
            get { return new DelegateCommand<string>(RadioButtonClickHandle); }
        }

        public void RadioButtonClickHandle(string str)
        {
            this.Toward = str;
        }
        #endregion

        #region 函数--保存
        /// <summary>
        /// Returns false when validation, a business rule or the service rejects the save, and true
        /// otherwise. In batch mode it also returns true when some rooms already existed but the
        /// rest were saved. A message is shown on every path that writes or refuses a room.
        /// </summary>
        public bool Save()
        {
            // CheckAllInputData returns an empty string when the input passes, so any text at all
            // blocks the save.
            string CheckInfoStr = CheckAllInputData();
            if (!string.IsNullOrWhiteSpace(CheckInfoStr))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = CheckInfoStr });
                return false;
            }
            // When IsBatchAdd is true, CheckAllInputData has already refused a blank RoomNoTo. So
            // the batch branch below is the one taken whenever IsBatchAdd is set.
            if (!IsBatchAdd)
            {
                // Both new and edited rooms are built from the current selections, not from the
                // Building, Floor and RoomTypeCode values loaded at construction. The selection
                // getters never return null, so the null fallbacks always reach Code.
                TRRoom _room = new TRRoom
                {
                    Building = SelectBuildingItem == null ? string.Empty : SelectBuildingItem.Code,
                    Floor = SelectFloorItem == null ? string.Empty : SelectFloorItem.Code,
                    RoomTypeCode = SelectRoomTypeItem == null ? string.Empty : SelectRoomTypeItem.RoomTypeCode,
                    RoomNo = RoomNo,
                    TelExt = TelExt,
                    OutsideLine = OutsideLine,
                    Toward = Toward,
                    Road = Road,
                    Window = Window,
                    Quiet = Quiet,
                    Smokeless = Smokeless,
                    Remark = Remark,
                    Publish = Publish == true ? (short?)1 : 0,
                    WesternExposure = WesternExposure,
                    TopFloor = TopFloor,
                    ClassCode = 1,
                };
                // A new room starts in state Constants.VC and gets a fresh RoomCode from the
                // warehouse serial number service under Constants.RFJ.
                if (Id == null)
                {
                    _room.RoomStateCode = Constants.VC;
                    _room.RoomCode = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.RFJ);
                }
                else
                {
                    // Looks up the stored room by its old number. First() throws when the search
                    // returns no room, so an existing room is required here.
                    TRRoom existoom = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom { RoomNo = _oldroomno }).First();
                    // For a room in state "OC" or "OD", the number may not change and the room may
                    // not be unpublished. Other edits to such a room are still allowed.
                    if (existoom.RoomStateCode == "OC" || existoom.RoomStateCode == "OD")
                    {
                        if (RoomNo != existoom.RoomNo)
                        {
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "该房已住人不能修改房号" });
                            return false;
                        }
                        if (Publish.Equals(false))
                        {
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "该房已住人不能取消发布" });
                            return false;
                        }
                    }
                    _room.RoomCode = RoomCode;
                    _room.Id = Id;
                    // RoomTypeCode holds the type loaded at construction, so this test is true
                    // only when the user picked a different room type.
                    if (SelectRoomTypeItem.RoomTypeCode != RoomTypeCode)
                    {
                        // Fetches reservations with State 0 and an arrival date from today to 365
                        // days ahead, then keeps those for this room. A single match is enough to
                        // block the room type change.
                        List<DestineRoomModel> reservelist = ServiceConnect.UserConnect.SelectDestineRoomInfo(new Hashtable { { "State", 0 }, { "InTime1", DateTime.Now.Date }, { "InTime2", DateTime.Now.Date.AddDays(365) } }, null).List.ToList().Where(x => x._ReserveRoom.RoomCode == RoomCode).ToList();
                        if (reservelist.Count > 0)
                        {
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "该房已有预订不能修改房型" });
                            return false;
                        }
                        // Any order found for this room code also blocks the room type change.
                        if (ServiceConnect.UserConnect.SearchUOrder(new TUOrder { RoomCode = RoomCode }).Count > 0)
                        {
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "该房已住人不能修改房型" });
                            return false;
                        }
                    }
                }
                // The service answers with a status code. ERROR0, ERROR2 and EROOR30 each show
                // their own message and return false; any other answer is treated as success.
                string result = ServiceConnect.RoomConnect.UpdateorAddRRoom(_room);
                if (result.Equals(Constants.ERROR0))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "保存失败" });
                    return false;
                }
                else if (result.Equals(Constants.ERROR2))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "该房间已存在" });
                    return false;
                }
                else if(result.Equals(Constants.EROOR30))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "该房已经住人不能对当前房间修改" });
                    return false;
                }
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "保存成功" });
                // Applies only to edits, and only when the "HomeOwner" customized config is on.
                // The linked owner record is updated with the new number, codes and display titles
                // so it matches the saved room.
                if (Id != null && ServiceConnect.HotelConnect.ChkCustomizedConfig("HomeOwner"))
                {
                    TROwnerRelatedRoom ownerroomobj = ServiceConnect.RoomConnect.SearchTROwnerRelatedRoom(new TROwnerRelatedRoom { RoomCode = RoomCode });
                    if (ownerroomobj != null)
                    {
                        ServiceConnect.RoomConnect.UpdateTROwnerRelatedRoomById(new TROwnerRelatedRoom
                        {
                            Id = ownerroomobj.Id,
                            RoomNo = _room.RoomNo,
                            RoomTypeCode = _room.RoomTypeCode,
                            BuildingCode = _room.Building,
                            FloorCode = _room.Floor,
                            RoomTypeTitle = SelectRoomTypeItem == null ? string.Empty : SelectRoomTypeItem.RoomTypeTitle,
                            FloorTitle = SelectFloorItem == null ? string.Empty : SelectFloorItem.Title,
                            BuildingTitle = SelectBuildingItem == null ? string.Empty : SelectBuildingItem.Title
                        });
                    }
                }
            }
            else if (IsBatchAdd && !string.IsNullOrWhiteSpace(this.RoomNoTo))
            {
                // genericindex becomes the position where the all-digit tail of RoomNoTo begins,
                // and stays -1 when there is none.
                int genericindex = -1;
                string existroomno = string.Empty;
                if (this.RoomNoTo != null && this.RoomNoTo.Length >= 1)
                {
                    // The loop runs up to Length inclusive, and the empty string left at i ==
                    // Length does not match the pattern. The guard keeps the first match only. For
                    // example, "A1205" fails at i = 0 and matches "1205" at i = 1, so genericindex
                    // is 1; "1210" gives 0; "12A" gives -1.
                    for (int i = 0; i <= this.RoomNoTo.Length; i++)
                    {
                        if (genericindex == -1 && Regex.IsMatch(this.RoomNoTo.Remove(0, i), @"^[0-9]+$"))
                        {
                            genericindex = i;
                        }
                    }
                }
                // The range is rejected when RoomNoTo has no numeric tail, when RoomNo is shorter
                // than the prefix, or when the two numbers do not share the same text prefix. For
                // example, "A1201" and "A1205" share the prefix "A".
                if (genericindex == -1)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "批量增加房间格式有误" });
                    return false;
                }
                else if (RoomNo.Length < genericindex || !this.RoomNoTo.Substring(0, genericindex).Equals(RoomNo.Substring(0, genericindex)))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "起始房号格式与结束房号格式不符" });
                    return false;
                }
                int number = 0;
                try
                {
                    // number is the end value minus the start value, for example 1205 − 1201 = 4.
                    // A start tail that is not numeric or is empty, such as "A12B1" or a RoomNo
                    // equal to the prefix, throws during conversion and is caught below.
                    number = Convert.ToInt32(this.RoomNoTo.Substring(Convert.ToInt32(genericindex), this.RoomNoTo.Length - Convert.ToInt32(genericindex))) - Convert.ToInt32(RoomNo.Substring(genericindex, RoomNo.Length - Convert.ToInt32(genericindex)));
                }
                catch (Exception)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "增加房间时房号格式不一致" });
                    return false;
                }
                string exresult = string.Empty;
                // When number is 0 or less, no room is created and the batch is refused.
                if (number > 0)
                {
                    // The loop includes both ends, so number = 4 creates five rooms, A1201 through
                    // A1205.
                    for (int i = 0; i <= number; i++)
                    {
                        // Each room gets its own serial RoomCode and starts in state VC. Its
                        // number is the prefix plus the start value plus i, written as a plain
                        // integer, so "A0101" continues as "A102" and so on. TelExt and
                        // OutsideLine advance by i in the same way.
                        TRRoom _room = new TRRoom
                        {
                            RoomCode = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.RFJ),
                            Building = SelectBuildingItem.Code,
                            Floor = SelectFloorItem.Code,
                            RoomTypeCode = SelectRoomTypeItem.RoomTypeCode,
                            RoomNo = this.RoomNoTo.Substring(0, genericindex) + ((Convert.ToInt32(RoomNo.Substring(genericindex, RoomNo.Length - Convert.ToInt32(genericindex)))) + i).ToString(),
                            TelExt = OffsetNumber(TelExt, i),
                            OutsideLine = OffsetNumber(OutsideLine, i),
                            RoomStateCode = Constants.VC,
                            Toward = Toward,
                            Road = Road,
                            Window = Window,
                            Quiet = Quiet,
                            Smokeless = Smokeless,
                            Remark = Remark,
                            Publish = Publish == true ? (short?)1 : 0,
                            WesternExposure = WesternExposure,
                            TopFloor = TopFloor,
                            ClassCode = 1,
                        };
                        string result = ServiceConnect.RoomConnect.UpdateorAddRRoom(_room);
                        // Every room whose save is not SUCCESS is added to a list joined with "、".
                        // exresult records whether at least one of those failures was ERROR2.
                        if (!result.Equals(Constants.SUCCESS))
                        {
                             existroomno = existroomno + _room.RoomNo + "、";
                             if (result.Equals(Constants.ERROR2))
                             {
                                 exresult = Constants.ERROR2;
                             }
                        }
                    }
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "批量增加房间格式有误" });
                    return false;
                }
                // The trailing "、" is removed before display. If any failure was ERROR2, the batch
                // counts as saved and returns true; if all failures were of other kinds, it
                // returns false.
                if (!string.IsNullOrWhiteSpace(existroomno))
                {
                    if (exresult.Equals(Constants.ERROR2))
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = existroomno.Remove(existroomno.Length - 1, 1) + "房间已存在,其他房间保存成功" });
                        return true;
                    }
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = existroomno.Remove(existroomno.Length - 1, 1) + "以上房间保存失败" });
                    return false;
                }
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "批量保存成功" });
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Adds offset to value when the whole text parses as an int, for example "801" with offset
        /// 2 gives "803". Null or non-numeric text is returned unchanged, so every room in a batch
        /// then gets the same value.
        /// </summary>
        private static string OffsetNumber(string value, int offset)
        {
            int n;
            return int.TryParse(value, out n) ? (n + offset).ToString() : value;
        }

        #region 函数--检查输入数据是否通过--CheckAllInputData
        /// <summary>
        /// 检查输入数据是否通过
        /// </summary>
        public string CheckAllInputData()
        {
            // Each check overwrites msg, so only the last failing check is reported. With both
            // RoomNo and the floor empty, the message is the one for the floor.
            string msg = string.Empty;
            if (string.IsNullOrWhiteSpace(RoomNo))
            {
                msg = "房间号为空！";
            }
            // The selection getters create an empty item instead of returning null, so a missing
            // selection shows up here as a blank Code rather than an exception.
            if (string.IsNullOrWhiteSpace(SelectBuildingItem.Code))
            {
                msg = "楼栋不能为空！";
            }
            if (string.IsNullOrWhiteSpace(SelectRoomTypeItem.RoomTypeCode))
            {
                msg = "房型不能为空！";
            }
            if (string.IsNullOrWhiteSpace(SelectFloorItem.Code))
            {
                msg = "楼层不能为空！";
            }
            if (IsBatchAdd && string.IsNullOrWhiteSpace(RoomNoTo))
            {
                msg = "房间号为空！";
            }
            return msg;
        }
        #endregion

        #region 函数--初始化楼栋列表--InitializeBuildingList
        /// <summary>
        /// 初始化楼栋列表
        /// </summary>
        public void InitializeBuildingList()
        {
            // Only top-level entries, those with ParentCode "0", are buildings. Clearing the list
            // first lets the method be called again without duplicating entries.
            BuildingList.Clear();
            ObservableCollection<Model.BuildingCategory> templist = ServiceConnect.RoomConnect.SearchRBuilding(new TRBuilding { ParentCode = "0" });
            if (templist != null && templist.Count > 0)
            {
                foreach (var item in templist)
                {
                    BuildingList.Add(item);
                }
            }
            if (BuildingList.Count > 0)
            {
                if (IsAddFlag)
                {
                    SelectBuildingItem = BuildingList[0];
                }
                else
                {
                    SelectBuildingItem = BuildingList.FirstOrDefault(b => b.Code == Building);
                }
            }
        }
        #endregion

        #region 函数--初始化楼层列表--InitializeFloorList
        /// <summary>
        /// 初始化楼层列表
        /// </summary>
        /// <param name="buildcode">楼栋编码</param>
        public void InitializeFloorList(string buildcode)
        {
            // Floors are the children of buildcode. Any returned item whose ParentCode is "0" is
            // skipped, so only floors stay in the list.
            Floorlist.Clear();
            ObservableCollection<Model.BuildingCategory> templist = ServiceConnect.RoomConnect.SearchRBuilding(new TRBuilding { ParentCode = buildcode });
            if (templist != null && templist.Count > 0)
            {
                foreach (var item in templist)
                {
                    if (item.ParentCode != "0")
                    {
                        Floorlist.Add(item);
                    }
                }
            }
            // A floor is selected only while Iscan is false, as during construction. Once Iscan is
            // true, reloading the floors leaves the current selection untouched.
            if (Floorlist.Count > 0 && !Iscan)
            {
                if (IsAddFlag)
                {
                    SelectFloorItem = Floorlist[0];
                }
                else
                {
                    SelectFloorItem = Floorlist.FirstOrDefault(f => f.Code == Floor);
                }
            }
        }
        #endregion

        #region 函数--初始化房型列表--InitializeRoomTypeList
        /// <summary>
        /// 初始化房型列表
        /// </summary>
        public void InitializeRoomTypeList()
        {
            // Loads only room types with IsDisable 0 and ClassCode 1, the same class code that
            // Save writes on every room.
            RoomTypeList.Clear();
            TRRoomType[] templist = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType { IsDisable = 0, ClassCode = 1 });
            if (templist != null && templist.Count() > 0)
            {
                foreach (var item in templist)
                {
                    RoomTypeList.Add(item);
                }
            }
            if (RoomTypeList.Count > 0)
            {
                if (IsAddFlag)
                {
                    SelectRoomTypeItem = RoomTypeList[0];
                }
                else
                {
                    // When no type matches RoomTypeCode, the selection becomes null and the getter
                    // later returns an empty TRRoomType. CheckAllInputData then reports the
                    // missing room type.
                    SelectRoomTypeItem = RoomTypeList.FirstOrDefault(r => r.RoomTypeCode == RoomTypeCode);
                }
            }
        }
        #endregion
        #endregion

        #region 属性
        #region 属性--弹出框头部标题
        /// <summary>
        /// 弹出框头部标题
        /// </summary>
        public string Header
        {
            get { return _header; }
            set
            {
                _header = value;
                RaisePropertyChanged("Header");
            }
        }
        #endregion

        #region 属性--房间ID
        /// <summary>
        /// 房间ID
        /// </summary>
        public long? Id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChanged("Id");
            }
        }
        #endregion

        #region 属性--楼栋列表下拉框显示状态
        /// <summary>
        /// 楼栋列表下拉框显示状态
        /// </summary>
        public bool Iscan
        {
            // Besides reflecting the tree root case, this flag decides whether InitializeFloorList
            // changes the floor selection.
            get { return _iscan; }
            set
            {
                _iscan = value;
                RaisePropertyChanged("Iscan");
            }
        }
        #endregion

        #region 属性--是否是新增状态
        /// <summary>
        /// 是否是新增状态
        /// </summary>
        public bool IsAddFlag
        {
            get { return _isaddflag; }
            set
            {
                _isaddflag = value;
                RaisePropertyChanged("IsAddFlag");
            }
        }
        #endregion

        #region 属性--是否是批量新增状态
        /// <summary>
        /// 是否是批量新增状态
        /// </summary>
        public bool IsBatchAdd
        {
            get { return _isbatchadd; }
            set
            {
                _isbatchadd = value;
                RaisePropertyChanged("IsBatchAdd");
            }
        }
        #endregion

        #region 属性--楼栋列表
        /// <summary>
        /// 楼栋列表
        /// </summary>
        public ObservableCollection<TRBuilding> BuildingList
        {
            get 
            {
                // Created on first read, so the Initialize methods can call Clear and Add without
                // a null check.
                if (_buildinglist == null)
                {
                    _buildinglist = new ObservableCollection<TRBuilding>();
                }
                return _buildinglist; 
            }
            set
            {
                _buildinglist = value;
                RaisePropertyChanged("BuildingList");
            }
        }
        #endregion

        #region 属性--楼栋列表选中项
        /// <summary>
        /// 楼栋列表选中项
        /// </summary>
        public TRBuilding SelectBuildingItem
        {
            get 
            {
                // Never returns null. A null assignment is replaced by an empty TRBuilding on the
                // next read, which is what Save and CheckAllInputData rely on.
                if (_selectbuildingitem == null)
                {
                    _selectbuildingitem = new TRBuilding();
                }
                return _selectbuildingitem; 
            }
            set
            {
                _selectbuildingitem = value;
                RaisePropertyChanged("SelectBuildingItem");
            }
        }
        #endregion

        #region 属性--楼层列表
        /// <summary>
        /// 楼层列表
        /// </summary>
        public ObservableCollection<TRBuilding> Floorlist
        {
            get 
            {
                if (_floorlist == null)
                {
                    _floorlist = new ObservableCollection<TRBuilding>();
                }
                return _floorlist; 
            }
            set
            {
                _floorlist = value;
                RaisePropertyChanged("Floorlist");
            }
        }
        #endregion

        #region 属性--楼层列表选中项
        /// <summary>
        /// 楼层列表选中项
        /// </summary>
        public TRBuilding SelectFloorItem
        {
            get 
            {
                if (_selectflooritem == null)
                {
                    _selectflooritem = new TRBuilding();
                }
                return _selectflooritem; 
            }
            set
            {
                _selectflooritem = value;
                RaisePropertyChanged("SelectFloorItem");
            }
        }
        #endregion

        #region 属性--房型列表
        /// <summary>
        /// 房型列表
        /// </summary>
        public ObservableCollection<TRRoomType> RoomTypeList
        {
            get 
            {
                if (_roomtypelist == null)
                {
                    _roomtypelist = new ObservableCollection<TRRoomType>();
                }
                return _roomtypelist; 
            }
            set
            {
                _roomtypelist = value;
                RaisePropertyChanged("RoomTypeList");
            }
        }
        #endregion

        #region 属性--房型列表选中项
        /// <summary>
        /// 房型列表选中项
        /// </summary>
        public TRRoomType SelectRoomTypeItem
        {
            get 
            {
                if (_selectroomtypeitem == null)
                {
                    _selectroomtypeitem = new TRRoomType();
                }
                return _selectroomtypeitem; 
            }
            set
            {
                _selectroomtypeitem = value;
                RaisePropertyChanged("SelectRoomTypeItem");
            }
        }
        #endregion

        #region 属性--房间编码
        /// <summary>
        /// 房间编码
        /// </summary>
        public string RoomCode
        {
            // For an edit this is the key that Save sends back and uses to check reservations,
            // orders and owner records. For a new room Save ignores it and asks for a serial
            // number.
            get { return _room_code; }
            set
            {
                _room_code = value;
                RaisePropertyChanged("RoomCode");
            }
        }
        #endregion

        #region 属性--房间号
        /// <summary>
        /// 房间号
        /// </summary>
        public string RoomNo
        {
            get { return _room_no; }
            set
            {
                _room_no = value;
                RaisePropertyChanged("RoomNo");
            }
        }
        #endregion

        #region 属性--结束房间号(批量增加使用)
        /// <summary>
        /// 结束房间号(批量增加使用)
        /// </summary>
        public string RoomNoTo
        {
            // Used only when IsBatchAdd is true. Its all-digit tail sets the prefix length and the
            // last number of the range.
            get { return _room_no_to; }
            set
            {
                _room_no_to = value;
                RaisePropertyChanged("RoomNoTo");
            }
        }
        #endregion

        #region 属性--楼栋编码
        /// <summary>
        /// 楼栋编码
        /// </summary>
        public string Building
        {
            get { return _building; }
            set
            {
                _building = value;
                RaisePropertyChanged("Building");
            }
        }
        #endregion

        #region 属性--楼层编码
        /// <summary>
        /// 楼层编码
        /// </summary>
        public string Floor
        {
            get { return _floor; }
            set
            {
                _floor = value;
                RaisePropertyChanged("Floor");
            }
        }
        #endregion

        #region 属性--房型编码
        /// <summary>
        /// 房型编码
        /// </summary>
        public string RoomTypeCode
        {
            // Holds the room type loaded at construction and is never replaced by the selection,
            // so Save can tell whether the type changed.
            get { return _room_type_code; }
            set
            {
                _room_type_code = value;
                RaisePropertyChanged("RoomTypeCode");
            }
        }
        #endregion

        #region 属性--房间状态
        /// <summary>
        /// 房间状态
        /// </summary>
        public string RoomStateCode
        {
            get { return _room_state_code; }
            set
            {
                _room_state_code = value;
                RaisePropertyChanged("RoomStateCode");
            }
        }
        #endregion

        #region 属性--分机号
        /// <summary>
        /// 分机号
        /// </summary>
        public string TelExt
        {
            // In batch mode this value is the first room's extension and is advanced by one for
            // each following room when it is numeric.
            get { return _tel_ext; }
            set
            {
                _tel_ext = value;
                RaisePropertyChanged("TelExt");
            }
        }
        #endregion

        #region 属性--结束房间分机号
        /// <summary>
        /// 结束房间分机号
        /// </summary>
        public string TelExtTo
        {
            get { return _tel_ext_to; }
            set
            {
                _tel_ext_to = value;
                RaisePropertyChanged("TelExtTo");
            }
        }
        #endregion

        #region 属性--拨筹电话
        /// <summary>
        /// 拨筹电话
        /// </summary>
        public string OutsideLine
        {
            get { return _outside_line; }
            set
            {
                _outside_line = value;
                RaisePropertyChanged("OutsideLine");
            }
        }
        #endregion

        #region 属性--结束房间拨筹电话
        /// <summary>
        /// 结束房间拨筹电话
        /// </summary>
        public string OutsideLineTo
        {
            get { return _outside_line_to; }
            set
            {
                _outside_line_to = value;
                RaisePropertyChanged("OutsideLineTo");
            }
        }
        #endregion

        #region 属性--朝向(1:东 2:南 3:西 4:北 5:东南 6:东北 7:西南 8:西北)
        /// <summary>
        /// 朝向(1:东 2:南 3:西 4:北 5:东南 6:东北 7:西南 8:西北)
        /// </summary>
        public string Toward
        {
            get { return _toward; }
            set
            {
                _toward = value;
                RaisePropertyChanged("Toward");
            }
        }
        #endregion

        #region 属性--道路
        /// <summary>
        /// 道路
        /// </summary>
        public short? Road
        {
            get { return _road; }
            set
            {
                _road = value;
                RaisePropertyChanged("Road");
            }
        }
        #endregion

        #region 属性--窗
        /// <summary>
        /// 窗
        /// </summary>
        public short? Window
        {
            get { return _window; }
            set
            {
                _window = value;
                RaisePropertyChanged("Window");
            }
        }
        #endregion

        #region 属性--静
        /// <summary>
        /// 静
        /// </summary>
        public short? Quiet
        {
            get { return _quiet; }
            set
            {
                _quiet = value;
                RaisePropertyChanged("Quiet");
            }
        }
        #endregion

        #region 属性--无烟
        /// <summary>
        /// 无烟
        /// </summary>
        public short? Smokeless
        {
            get { return _smokeless; }
            set
            {
                _smokeless = value;
                RaisePropertyChanged("Smokeless");
            }
        }
        #endregion

        #region 属性--发布
        /// <summary>
        /// 发布
        /// </summary>
        public bool Publish
        {
            // Save writes this as 1 or 0. Edits to rooms in state "OC" or "OD" may not set it to
            // false.
            get { return _publish; }
            set
            {
                _publish = value;
                RaisePropertyChanged("Publish");
            }
        }
        #endregion

        #region 属性--备注
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set
            {
                _remark = value;
                RaisePropertyChanged("Remark");
            }
        }
        #endregion

        #region 属性--接口编码
        /// <summary>
        /// 接口编码
        /// </summary>
        public string InterfaceCode
        {
            get { return _interface_code; }
            set
            {
                _interface_code = value;
                RaisePropertyChanged("InterfaceCode");
            }
        }
        #endregion

        #region 属性--西向
        /// <summary>
        /// 西向
        /// </summary>
        public short? WesternExposure
        {
            get { return _western_exposure; }
            set
            {
                _western_exposure = value;
                RaisePropertyChanged("WesternExposure");
            }
        }
        #endregion

        #region 属性--顶层
        /// <summary>
        /// 顶层
        /// </summary>
        public short? TopFloor
        {
            get { return _top_floor; }
            set
            {
                _top_floor = value;
                RaisePropertyChanged("TopFloor");
            }
        }
        #endregion
        #endregion
    }
}

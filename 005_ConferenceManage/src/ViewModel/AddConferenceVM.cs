/*
 * Backs the add/edit meeting-room form. The constructor records the room and mode, then loads the
 * hotel's building tree from the room service. Entries with ParentCode "0" fill the building list,
 * and entries whose ParentCode equals a building's code fill its floor list. In edit mode the
 * building and floor are preselected from the stored room; in add mode the first of each is
 * chosen. Save validates the fields, builds a TRRoom and, for edits, re-reads the stored room. It
 * refuses to rename or unpublish a room in state OC or OD, then sends the record and maps the
 * result codes to messages.
 */
using Common;
using Common.Event;
using Common.ViewModelBase;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Collections.ObjectModel;
using MELREVIO.Client.Services.ServiceConnect;
using Model;

namespace ConferenceManage.ViewModel
{
    public class AddConferenceVm : BaseViewModel
    {
        /// <summary>
        /// The room being edited; in edit mode it supplies the initial building, floor and
        /// RoomCode.
        /// </summary>
        private TRRoom old;

        private bool IsAdd;
        public AddConferenceVm(TRRoom room, bool isAdd)
        {
            // old and IsAdd must be set before InitBuildingList, because that method and
            // InitFloorList read both to choose the preselected items.
            old = room;
            IsAdd = isAdd;
            //绑定建筑信息
            InitBuildingList();
            if (!isAdd)
            {
                //如果Add为False则说明为编辑状态
                RoomNo = room.RoomNo;
                // Any non-zero Publish value, or a null one treated as 0, maps to unchecked only
                // when it is 0; Save writes back 1 or 0.
                Publish = room.Publish.GetValueOrDefault() != 0;
                Remark = room.Remark;
            }
        }
        /// <summary>
        /// 绑定建筑信息
        /// </summary>
        private void InitBuildingList()
        {
            AllList = RoomConnect.SearchRBuilding(new TRBuilding() { HotelCode = ((THUser)User.GetUser()).HotelCode });
            if (AllList != null && AllList.Count > 0)
            {
                foreach (BuildingCategory _building in AllList)
                {
                    // Only top-level entries (ParentCode "0") are buildings; all other entries
                    // stay in AllList for the floor lookup.
                    if (!(((TRBuilding)_building).ParentCode == "0"))
                        continue;
                    BuildingList.Add((TRBuilding)_building);
                }
            }

            if (BuildingList.Count > 0)
            {
                if (IsAdd)
                    SelectBuildingItem = BuildingList[0];
                else
                {
                    // If no building matches the stored code, the selection is null and the getter
                    // then returns an empty TRBuilding, so the floor load runs with that empty
                    // building's code.
                    SelectBuildingItem = BuildingList.FirstOrDefault(b => b.Code == old.Building);
                }
                //加载楼层信息
                InitFloorList(SelectBuildingItem.Code);
            }

        }

        /// <summary>
        /// Holds the whole flat building-and-floor list from the service; InitFloorList filters it
        /// instead of calling the service again.
        /// </summary>
        ObservableCollection<BuildingCategory> AllList = new ObservableCollection<BuildingCategory>();

        /// <summary>
        /// 绑定楼层信息
        /// </summary>
        public void InitFloorList(string buildcode)
        {
            // Clearing first keeps floors from a previously selected building out of the list when
            // this is called again for another building.
            Floorlist.Clear();
            var FloorList = AllList.Where(x => ((TRBuilding)x).ParentCode == buildcode).ToList();
            if (FloorList != null && FloorList.Count > 0)
                foreach (BuildingCategory _building in FloorList)
                {
                    // Entries with ParentCode "0" are skipped, so only child entries are listed as
                    // floors.
                    if (!(((TRBuilding)_building).ParentCode != "0"))
                        continue;
                    Floorlist.Add((TRBuilding)_building);
                }
            if (Floorlist.Count > 0)
            {

                if (IsAdd)
                    SelectFloorItem = Floorlist[0];
                else
                {
                    SelectFloorItem = Floorlist.FirstOrDefault(f => f.Code == old.Floor);
                }
            }
        }
        #region  实体

        #region  名称

        private string _room_no;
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


        #region 发布启用

        private bool _publish;
        /// <summary>
        /// 发布启用
        /// </summary>
        public bool Publish
        {
            get { return _publish; }
            set
            {
                _publish = value;
                RaisePropertyChanged("Publish");
            }
        }

        #endregion

        #region 备注

        private string _remark;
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

        #region  当前楼栋

        private ObservableCollection<TRBuilding> _buildinglist;
        public ObservableCollection<TRBuilding> BuildingList
        {
            get { return _buildinglist ?? (_buildinglist = new ObservableCollection<TRBuilding>()); }
            set
            {
                _buildinglist = value;
                RaisePropertyChanged("BuildingList");
            }
        }

        private TRBuilding _selectbuildingitem;

        public TRBuilding SelectBuildingItem
        {
            // The getter never returns null: a null selection is replaced with a new TRBuilding,
            // so callers can read Code without a null check.
            get { return _selectbuildingitem ?? (_selectbuildingitem = new TRBuilding()); }
            set { _selectbuildingitem = value; RaisePropertyChanged("SelectBuildingItem"); }
        }

        #endregion

        #region  当前楼层

        private ObservableCollection<TRBuilding> _floorlist;

        public ObservableCollection<TRBuilding> Floorlist
        {
            get { return _floorlist ?? (_floorlist = new ObservableCollection<TRBuilding>()); }
            set
            {
                _floorlist = value;
                RaisePropertyChanged("Floorlist");
            }
        }

        private TRBuilding _selectflooritem;

        public TRBuilding SelectFloorItem
        {
            get { return _selectflooritem ?? (_selectflooritem = new TRBuilding()); }
            set { _selectflooritem = value; RaisePropertyChanged("SelectFloorItem"); }
        }


        #endregion
        #endregion

        public bool Save()
        {
            var _message = CheckAllInputData();
            if (!string.IsNullOrWhiteSpace(_message))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = _message });
                return false;
            }
            // The room type code is "HYS" followed by the current user's hotel code, and ClassCode
            // is fixed at 2.
            var doorLock = new TRRoom
            {
                Building = SelectBuildingItem != null ? SelectBuildingItem.Code : string.Empty,
                Floor = SelectFloorItem != null ? SelectFloorItem.Code : string.Empty,
                RoomTypeCode = "HYS" + ((THUser)User.GetUser()).HotelCode,
                RoomNo = RoomNo,
                Remark = Remark,
                Publish = Publish ? (short)1 : (short)0,
                ClassCode = 2,
            };
            if (IsAdd)
            {
                // New rooms get the VC state and a fresh serial number from the warehouse service
                // as their RoomCode.
                doorLock.RoomStateCode = Constants.VC;
                doorLock.RoomCode = WareHouseConnect.GetSerialNo(Constants.RFJ);
            }
            else
            {
                // Re-reads the stored room so the in-use check uses its current state, not the
                // copy passed in when the form opened.
                var pp = RoomConnect.SearchRRoom(new TRRoom { RoomCode = old.RoomCode }).First();
                if (pp.RoomStateCode == "OC" || pp.RoomStateCode == "OD")
                {
                    if (RoomNo != pp.RoomNo)
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "该会议室使用中不能修改名称" });
                        return false;
                    }
                    if (Publish.Equals(false))
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "该会议室使用中不能取消发布" });
                        return false;
                    }
                }
                // RoomCode and Id come from the stored record, so the service updates that room
                // instead of adding a new one.
                doorLock.RoomCode = pp.RoomCode;
                doorLock.Id = pp.Id;
            }
            var result = RoomConnect.UpdateorAddRRoom(doorLock);
            if (result.Equals(Constants.ERROR0))
            {
                //失败
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "保存失败" });
                return false;
            }
            if (result.Equals(Constants.ERROR2))
            {
                //已经存在
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "已存在" });
                return false;
            }
            if (result.Equals(Constants.EROOR30))
            {
                //使用中不能修改
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "使用中不能修改" });
                return false;
            }
            // Any result that is not one of the three error codes is shown as-is and counts as a
            // successful save.
            CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = result });
            return true;

        }

        /// <summary>
        /// Each failed check overwrites _Result, so when several fields are empty only the last
        /// failing message (floor, then building, then name) is returned.
        /// </summary>
        private string CheckAllInputData()
        {
            string _Result = string.Empty;
            if (string.IsNullOrWhiteSpace(RoomNo))
            {
                _Result = "名称不能为空！";
            }
            if (string.IsNullOrWhiteSpace(SelectBuildingItem.Code))
            {
                _Result = "楼栋不能为空！"; 
            }
            if (string.IsNullOrWhiteSpace(SelectFloorItem.Code))
            {
                _Result = "楼层不能为空！";
            }
            return _Result;
        }
    }
}

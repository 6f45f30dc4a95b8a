/*
 * Builds a building-and-floor picker of rooms for the current user's hotel, then merges the rooms
 * the user checks into a caller-supplied list. The constructor loads buildings, floors and
 * selectable rooms, wrapping each room in a RoomClient whose IsCheck changes are observed. Each
 * check or uncheck updates AddList, which groups copies of checked rooms per floor, along with the
 * per-floor SelectNum and the overall SumCount. AddNew2Old is the last step and writes those
 * copies into OldList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELREVIO.Shared.BaseModel;
using System.Collections.ObjectModel;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using Model;
using MELREVIO.Server.Models.Room;
using Microsoft.Practices.Prism.Commands;

namespace Common.CommonViewModel
{
    public class SelectRoomWinVm : BaseViewModel
    {
        private int sumCount = 0;
        private string HotelCode = string.Empty;
        private string Creater = string.Empty;
        /// <summary>
        /// The caller's collection; AddNew2Old adds to it in place.
        /// </summary>
        public ObservableCollection<TROwnerRelatedRoom> OldList = null;
        private ObservableCollection<RoomLayerModel> addList = new ObservableCollection<RoomLayerModel>();
        private ObservableCollection<RoomLayerModel> roomLayerObc;

        public SelectRoomWinVm(ObservableCollection<TROwnerRelatedRoom> roomList)
        {
            OldList = roomList;
            // Assumes the logged-in user is a THUser; otherwise the cast throws.
            THUser user = (THUser)(User.GetUser());
            HotelCode = user.HotelCode;
            Creater = user.UserId;
            GetCanSelectList();
        }

        /// <summary>
        /// Stamps the current user as Creater on every selected copy. It adds only rooms whose
        /// RoomCode is not already in OldList, so calling it twice adds no duplicates.
        /// </summary>
        public void AddNew2Old()
        {
            foreach (var build in AddList)
            {
                foreach (var roomClient in build.RoomList)
                {
                    roomClient.Room.Creater = Creater;
                    if (OldList.Where(x => x.RoomCode == roomClient.Room.RoomCode).Any() == false)
                    {
                        OldList.Add(roomClient.Room);
                    }
                }
            }
        }

        public int SumCount
        {
            get { return sumCount; }
            set
            {
                sumCount = value;
                this.RaisePropertyChanged("SumCount");
            }
        }

        /// <summary>
        /// A new command object is built on every read of the property.
        /// </summary>
        public DelegateCommand<Object> SelectAllCommand
        {
            get
            {
                return new DelegateCommand<Object>(
                    this.ExecSelectAll,
                    this.CanExecSelectAll);
            }
        }

        private void ExecSelectAll(Object o)
        {
            // Expects the row as the parameter; a null or non-RoomLayerModel argument throws on
            // RoomList.
            RoomLayerModel model = o as RoomLayerModel;
            // Each IsCheck change fires RoomClient_PropertyChanged, so checking a floor adds each
            // of its rooms to AddList. Only rooms whose flag differs are touched, because the
            // setter notifies even when the value is unchanged.
            foreach (var roomclient in model.RoomList)
            {
                if (model.IsSelectAll == true)
                {
                    if (roomclient.IsCheck == false) 
                    {
                        roomclient.IsCheck = true;
                    }
                }
                else if (model.IsSelectAll == false && roomclient.IsCheck == true) 
                {
                    roomclient.IsCheck = false;
                }
            }
        }

        private bool CanExecSelectAll(Object o)
        {
            return true;
        }

        private void GetCanSelectList()
        {
            ObservableCollection<BuildingCategory> bcobc = ServiceConnect.RoomConnect.SearchRBuilding(new TRBuilding { HotelCode = HotelCode});
            // Entries whose ParentCode is "0" are buildings; all others are floors, linked to a
            // building when their ParentCode equals its Code.
            List<BuildingCategory> buildOblc = bcobc.Where(x => x.ParentCode == "0").ToList();
            List<BuildingCategory> layerOblc = bcobc.Where(x => x.ParentCode != "0").ToList();
            List<TROwnerRelatedRoom> roomDistrututionList = ServiceConnect.RoomConnect.SearchRoomForOwnerSelect(new TROwnerRelatedRoom { HotelCode = HotelCode});
            RoomLayerObc = new ObservableCollection<RoomLayerModel>();
            foreach (var build in buildOblc)
            {
                string buildingCode = build.Code;
                foreach (var layer in layerOblc)
                {
                    string layerCode = layer.Code;
                    if (layer.ParentCode == build.Code)
                    {
                        RoomLayerModel model = new RoomLayerModel();
                        // Only the first listed floor of each building carries the building title.
                        // For building A with floors 1 (no rooms), 2 and 3, floor 2 gets the title
                        // and floor 3 does not. LayerCode is not set on these rows.
                        if (RoomLayerObc.Where(x => x.Buliding == build.Title).Count() <= 0)
                        {
                            model.Buliding = build.Title;
                        }

                        model.Layer = layer.Title;
                        var roomList = roomDistrututionList.Where(x => x.BuildingCode == buildingCode && x.FloorCode == layerCode).ToList();
                        model.RoomList = new ObservableCollection<RoomClient>();
                        foreach (var room in roomList)
                        {
                            RoomClient roomClient = new RoomClient();
                            // Subscribing before Room is assigned is harmless because only
                            // "IsCheck" is handled.
                            roomClient.PropertyChanged += RoomClient_PropertyChanged;
                            roomClient.Room = room;
                            model.RoomList.Add(roomClient);
                        }
                        // Floors with no selectable rooms are left out of the display.
                        if (model.RoomList.Any())
                        {
                            RoomLayerObc.Add(model);
                        }
                    }
                }
            }
        }

        private void RoomClient_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "IsCheck":
                    RoomClient obj = sender as RoomClient;
                    ChangeAddList(obj);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// AddList groups are keyed by FloorCode alone. The group holds Copy results, so lookups
        /// and removal match by RoomCode, not by instance. Example: checking rooms 101 and 102 on
        /// floor F1 makes one F1 group with SelectNum 2 and SumCount 2. Unchecking both brings
        /// SelectNum to 0 and removes the group.
        /// </summary>
        private void ChangeAddList(RoomClient roomClient)
        {
            bool check = roomClient.IsCheck;
            RoomLayerModel FirstModel = AddList.Where(x => x.LayerCode == roomClient.Room.FloorCode).FirstOrDefault();
            if (check)            //判断是否选中
            {
                if (FirstModel == null)           //判断该楼层是否已加入
                {
                    RoomClient room = roomClient.Copy<RoomClient>();  
                    RoomLayerModel newModel = new RoomLayerModel
                    {
                        Buliding = roomClient.Room.BuildingTitle,
                        LayerCode = roomClient.Room.FloorCode,
                        Layer = roomClient.Room.FloorTitle,
                        SelectNum = 1,
                        RoomList = new ObservableCollection<RoomClient>()
                    };
                    newModel.RoomList.Add(room);

                    AddList.Add(newModel);
                    SumCount++;
                    return;
                }
                else
                {
                    var firstroom = FirstModel.RoomList.Where(x => x.Room.RoomCode == roomClient.Room.RoomCode).FirstOrDefault();
                    // A room already present in the group is not added again, so SelectNum and
                    // SumCount are not incremented twice.
                    if (firstroom == null)
                    {
                        FirstModel.SelectNum++;
                        FirstModel.RoomList.Add(roomClient.Copy<RoomClient>());
                        SumCount++;
                        return;
                    }
                }
            }
            else
            {
                if (FirstModel != null)
                {
                    RoomClient room = FirstModel.RoomList.Where(x => x.Room.RoomCode == roomClient.Room.RoomCode).FirstOrDefault();
                    if (room != null)                      //当前选中的房间
                    {
                        FirstModel.SelectNum--;
                        SumCount--;
                        FirstModel.RoomList.Remove(room);
                    }
                    // This runs even when the room was not found, so an empty group is still
                    // dropped.
                    if (FirstModel.SelectNum == 0)
                    {
                        AddList.Remove(FirstModel);
                    }
                }
            }
        }

        public ObservableCollection<RoomLayerModel> RoomLayerObc
        {
            get { return roomLayerObc; }
            set { roomLayerObc = value; this.RaisePropertyChanged("RoomLayerObc"); }
        }

        public ObservableCollection<RoomLayerModel> AddList
        {
            get { return addList; }
            set { addList = value; this.RaisePropertyChanged("AddList"); }
        }
    }
}

/*
 * Keeps the list of meeting rooms for the settings screen. Each room is wrapped with its building
 * and floor titles and a published label. The room list is rebuilt from the service on startup and
 * after every add, edit or delete. Add and edit open a modal dialog, and delete asks for
 * confirmation before calling the service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ViewModelBase;
using MELREVIO.Server.Models.Room;
using System.Collections.ObjectModel;
using ConferenceManage.CommonBusiness;
using MELREVIO.Client.Services;
using Common.Command;
using System.Windows.Input;
using Common;
using ConferenceManage.ChildView;
using Common.ShowWindow;
using Common.Event;
using Model;

namespace ConferenceManage.ViewModel
{
    public class ConferenceSettingVm : BaseViewModel
    {
        private RelayCommand _addCommand;
        private RelayCommand _updateCommand;
        private RelayCommand _delCommand;

        private ObservableCollection<BuildingCategory> _buildcategorylist;
        private ObservableCollection<ConferenceModel> _trroomlist;
        private ConferenceModel _selectroomitem;

        public ConferenceSettingVm()
        {
            GetList();
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        private void GetList()
        {
            BuildingCategoryList.Clear();
            BuildingCategoryList = ServiceConnect.RoomConnect.SearchRBuilding(new TRBuilding());
            TRRoom[] hotelRooms = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom
            {
                ClassCode = 2
            });
            var roomsAll = hotelRooms.OrderBy(p => p.RoomNo);
            TrRoomList.Clear();
            if ((roomsAll != null) && (roomsAll.Count() > 0))
            {
                foreach (var tr in roomsAll)
                {
                    // Building and floor are both looked up by Code in the same category list. A
                    // code with no match gives an empty title instead of null.
                    var build = BuildingCategoryList.FirstOrDefault(o => o.Code == tr.Building);
                    var floor = BuildingCategoryList.FirstOrDefault(o => o.Code == tr.Floor);
                    ConferenceModel item = new ConferenceModel { Room = tr, BuildName = build!=null?build.Title:string.Empty,FloorName=floor!=null?floor.Title:string.Empty };
                    item.PublicDesc = tr.Publish == 1 ? "是" : "否";
                    TrRoomList.Add(item);
                }
            }
        }

        public ObservableCollection<BuildingCategory> BuildingCategoryList
        {
            get { return _buildcategorylist ?? (_buildcategorylist = new ObservableCollection<BuildingCategory>()); }
            set
            {
                _buildcategorylist = value;
                RaisePropertyChanged("BuildingCategoryList");
            }
        }
        public ObservableCollection<ConferenceModel> TrRoomList
        {
            get { return _trroomlist ?? (_trroomlist = new ObservableCollection<ConferenceModel>()); }
            set
            {
                _trroomlist = value;
                RaisePropertyChanged("TrRoomList");
            }
        }
        public ConferenceModel SelectRoomItem
        {
            get { return _selectroomitem; }
            set
            {
                _selectroomitem = value;
                RaisePropertyChanged("SelectRoomItem");
            }
        }


        /// <summary>
        /// 新增会议室
        /// </summary>
        public ICommand AddRoomCommand
        {
            get
            {
                // Each command is created once and cached. The command parameter is ignored.
                return _addCommand ?? (_addCommand = new RelayCommand(param => AddHandle()));
            }
        }
        /// <summary>
        /// 修改会议室
        /// </summary>
        public ICommand UpdateCommand
        {
            get
            {
                return _updateCommand ?? (_updateCommand = new RelayCommand(param => UpdateItemHandle()));
            }
        }

        /// <summary>
        /// 删除会议室
        /// </summary>
        public ICommand DelCommand
        {
            get
            {
                return _delCommand ?? (_delCommand = new RelayCommand(param => DelItemHandle()));
            }
        }



        /// <summary>
        /// 添加会议室
        /// </summary>
        public void AddHandle()
        {
            // ShowDialog blocks until the dialog closes, and the list is then reloaded whether or
            // not anything was saved.
            AddConferenceView view = new AddConferenceView(new TRRoom(), true) { Header = "新增会议室" };
            view.ShowDialog();
            GetList();
        }

        /// <summary>
        /// 修改会议室
        /// </summary>
        public void UpdateItemHandle()
        {
            if (SelectRoomItem == null) return;
            // The dialog receives the selected item's own TRRoom instance rather than a new one,
            // and the false flag marks it as an edit.
            AddConferenceView view = new AddConferenceView(SelectRoomItem.Room, false) { Header = "修改会议室" };
            view.ShowDialog();
            GetList();
        }

        /// <summary>
        /// 删除会议室
        /// </summary>
        public void DelItemHandle()
        {
            if (SelectRoomItem == null) return;
            if (UMessageBox.Show(Constants.TOOLTIPTITLE, Constants.TOOLTIPDEL) == true)
            {
                // Runs only after the user confirms. On success the fixed success text is shown;
                // otherwise the service's returned message is shown as is, and the list is
                // reloaded in both cases.
                string msg = ServiceConnect.RoomConnect.DeleteRRoom(SelectRoomItem.Room);
                if (msg.Equals(Constants.SUCCESS))
                {
                    TrRoomList.Remove(SelectRoomItem);
                    var eventArgs = new EventHandlerArgs { Message = Constants.SUCCESS };
                    CustomShowMessage.ShowMessage(null, eventArgs);
                }
                else
                {
                    var eventArgs = new EventHandlerArgs { Message = msg };
                    CustomShowMessage.ShowMessage(null, eventArgs);
                }
                GetList();
            }
        }
    }
}

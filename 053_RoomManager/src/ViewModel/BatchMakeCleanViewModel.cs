/*
 * Backs the batch "make clean" dialog for a set of rooms passed in by the caller. Init lists the
 * hotel's active room cleaners and preselects the current user. The OK command sends every room's
 * id and code, plus the chosen cleaner's name, to the room service in one call. On success it
 * refreshes those rooms' states and notifies the BatchMakeClean window. Cancel only sends a close
 * notification to the same window.
 */
using Common;
using Common.CommonView;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using MELREVIO.Shared.Utils;
using Microsoft.Practices.Prism.Commands;
using Model.HotelModels;
using Model.RoomModels;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;

namespace RoomManager.ViewModel
{
    public class BatchMakeCleanViewModel : Common.ViewModelBase.BaseViewModel
    {
        #region public ObservableCollection<RoomManageInfoModel> RoomList
        /// <summary>
        /// This keeps the caller's collection as passed in. Init then exposes that same instance as
        /// RoomList.
        /// </summary>
        private ObservableCollection<RoomManageInfoModel> _roomManageInfoList;
        private ObservableCollection<RoomManageInfoModel> _RoomList = new ObservableCollection<RoomManageInfoModel>();
        public ObservableCollection<RoomManageInfoModel> RoomList
        {
            get { return _RoomList; }
            set { this._RoomList = value; this.RaisePropertyChanged("RoomList"); }
        }
        #endregion

        #region private ObservableCollection<THUser> _CleanPersonList
        private ObservableCollection<THUser> _CleanPersonList;
        public ObservableCollection<THUser> CleanPersonList
        {
            get { return _CleanPersonList; }
            set { this._CleanPersonList = value; this.RaisePropertyChanged("CleanPersonList"); }
        }
        #endregion

        #region private THUser _SelectedCleanPerson
        private THUser _SelectedCleanPerson;
        public THUser SelectedCleanPerson
        {
            get { return _SelectedCleanPerson; }
            set { this._SelectedCleanPerson = value; this.RaisePropertyChanged("SelectedCleanPerson"); }
        }
        #endregion
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="roomManageInfoList"></param>
        public BatchMakeCleanViewModel(ObservableCollection<RoomManageInfoModel> roomManageInfoList)
        {
            _roomManageInfoList = roomManageInfoList;
            Init();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            THUser currentUser = (THUser)Common.User.GetUser();
            // Only users flagged as room cleaners who are not forbidden are offered.
            CleanPersonList = CommonFun.GetAllUserByHotel().Where(x => x.IsRoomCleaner == 1 && x.Forbidden == 0)
                .ToList().ToObservableCollection();

            // Only the first entry with UserId "ThirdUser" is removed. If there is none,
            // FirstOrDefault gives null and nothing changes.
            this.CleanPersonList.Remove(this.CleanPersonList.Where(x => x.UserId == "ThirdUser").FirstOrDefault());

            // Stays null when the current user is not in the cleaner list. ExecOk then sends an
            // empty name.
            this.SelectedCleanPerson = this.CleanPersonList.FirstOrDefault(x => x.UserId == currentUser.UserId);

            this.RoomList = _roomManageInfoList;

        }
        #region 按钮事件

        #region 确认
        /// <summary>
        /// 确认按钮
        /// </summary>
        public DelegateCommand OkCommand
        {
            get { return new DelegateCommand(this.ExecOk, this.CanExecOk); }
        }
        /// <summary>
        /// 确认实现
        /// </summary>
        private void ExecOk()
        {
            // Two lists are built in step: the id/code pairs go to the service, and the codes go
            // to the room-state refresh.
            List<TRRoom> roomLsit = new List<TRRoom>();
            List<string> roomList = new List<string>();
            foreach (var room in RoomList)
            {
                TRRoom intRoom = new TRRoom() { Id = room.RoomID, RoomCode = room.RoomCode };
                roomLsit.Add(intRoom);
                roomList.Add(room.RoomCode);
            }
            // Only a result equal to Constants.SUCCESS triggers the refresh and the notice. Any
            // other result returns without a message.
            if (ServiceConnect.RoomConnect.MakeCleanRoomByBath(roomLsit.ToArray(), SelectedCleanPerson == null ? "" : this.SelectedCleanPerson.Name) == Constants.SUCCESS)
            {
                Common.MessageEx.RefreshRoomStateEx(roomList);
                // The second type argument sends the notification only to recipients registered as
                // ChildWindow.BatchMakeClean.
                Messenger.Default.Send<NotificationMessage, ChildWindow.BatchMakeClean>(new NotificationMessage("选中房间全部置净成功"));
            }
        }
        /// <summary>
        /// 能否确认
        /// </summary>
        /// <returns></returns>
        private bool CanExecOk()
        {
            return true;
        }
        #endregion

        #region 取消
        /// <summary>
        /// 取消按钮
        /// </summary>
        public DelegateCommand CancelCommand
        {
            get { return new DelegateCommand(this.ExecCancel, this.CanExecCancel); }
        }
        /// <summary>
        /// 取消实现
        /// </summary>
        private void ExecCancel()
        {
            Messenger.Default.Send<NotificationMessage, ChildWindow.BatchMakeClean>(new NotificationMessage("关闭窗口"));
        }
        /// <summary>
        /// 能否取消
        /// </summary>
        /// <returns></returns>
        private bool CanExecCancel()
        {
            return true;
        }
        #endregion

        #endregion

        #region 状态转换
        /// <summary>
        /// Maps a two-letter room state code to its display name. Any other code, including null,
        /// gives an empty string.
        /// </summary>
        private string StateCode2Name(string p)
        {
            string tmpStateName = string.Empty;
            switch (p)
            {
                case "VC":
                    tmpStateName = "空净";
                    break;
                case "VD":
                    tmpStateName = "空脏";
                    break;
                case "OC":
                    tmpStateName = "住净";
                    break;
                case "OD":
                    tmpStateName = "住脏";
                    break;
                case "OO":
                    tmpStateName = "维修";
                    break;
                case "OS":
                    tmpStateName = "锁房";
                    break;
                default:
                    break;
            }
            return tmpStateName;
        }
        #endregion
    }
}

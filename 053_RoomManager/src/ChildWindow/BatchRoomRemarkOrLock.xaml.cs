/*
 * Collects either a remark, a lock reason or a repair result for a batch of rooms, depending on
 * the mode passed in. On save it builds TRRoom entries, and in repair mode also TRRepairPlan
 * entries. It exposes these through RoomList and RepairPlanList, sets DialogResult to true and
 * closes. The caller reads the lists after the dialog returns; this window sends nothing to the
 * server itself. For each room in repair mode it looks up the open repair plan through
 * ServiceConnect.RoomConnect.
 */
using Common;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using MELREVIO.Server.Models.Room;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;

namespace RoomManager.ChildWindow
{
    public partial class BatchRoomRemarkOrLock : RadWindow
    {
        /// <summary>
        /// This holds the same collection that is shown in the room list, so the rooms that are
        /// saved are the rooms that are displayed.
        /// </summary>
        private ObservableCollection<object> _roomInfor;
        /// <summary>
        /// Any mode other than 1, 2 or 4 keeps the default header and label, and on save it yields
        /// an empty RoomList.
        /// </summary>
        private short _model = 0; //设置模板 1:修改备注，2：批量锁，4：批量维修可用
        public BatchRoomRemarkOrLock(ObservableCollection<object> rooms, short mode)
        {
            InitializeComponent();
            this._rooms.ItemsSource = rooms;
            _roomInfor = rooms;
            _model = mode;
            SetUI();
        }

        /// <summary>
        /// Must run after InitializeComponent because it writes to the named controls. Only repair
        /// mode shows the cancel-repair check box, which SetRepairPlanList reads.
        /// </summary>
        private void SetUI()
        {
            if (_model == 1)
            {
                this.Header = "批量修改备注";
                this._remarkOrLock.Content = "备注原因：";
            }
            else if (_model == 2)
            {
                this.Header = "批量锁房";
                this._remarkOrLock.Content = "锁房原因：";
            }
            else if (_model == 4)
            {
                this.Header = "批量维修可用";
                this._remarkOrLock.Content = "维修结果：";
                this._cancelRepair.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// This is null until Save is clicked. After that it holds one entry for each room when the
        /// mode is 1, 2 or 4.
        /// </summary>
        public List<TRRoom> RoomList { get; private set; }

        /// <summary>
        /// This is only set in mode 4. In every other mode it stays null, even after saving.
        /// </summary>
        public List<TRRepairPlan> RepairPlanList { get; private set; }

        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            string lockWhy = string.Empty;
            // A null text box value becomes an empty string, so Remark, LockRoomWhy and
            // RepairResult are never null.
            if (this._remarkOrLockTxt.Text != null)
            {
                lockWhy = this._remarkOrLockTxt.Text;
            }
            else
            {
                lockWhy = string.Empty;
            }
            // When rooms is null, both lists stay null, but DialogResult is still set to true.
            if (_roomInfor != null)
            {
                this.RoomList = new List<TRRoom>();
                // The current user is cast to THUser, and its hotel code is stamped on every
                // TRRoom built below.
                string hotelCode = ((THUser)User.GetUser()).HotelCode;
                if (_model == 1)
                {
                    // Each item must be a RoomManageInfoModel; any other object in the collection
                    // throws InvalidCastException during the cast.
                    foreach (Model.RoomModels.RoomManageInfoModel item in _roomInfor)
                    {
                        TRRoom tRoom = new TRRoom()
                        {
                            Id = item.RoomID,
                            RoomCode = item.RoomCode,
                            HotelCode = hotelCode,
                            Remark = lockWhy
                        };
                        this.RoomList.Add(tRoom);
                    }
                }
                else if (_model == 2)
                {
                    // A lock entry marks LockRoom as 1 and keeps the room's current state code, so
                    // locking does not change the room state.
                    foreach (Model.RoomModels.RoomManageInfoModel item in _roomInfor)
                    {
                        TRRoom tRoom = new TRRoom()
                        {
                            Id = item.RoomID,
                            RoomNo = item.RoomNo,
                            RoomCode = item.RoomCode,
                            RoomStateCode = item.RoomState,
                            HotelCode = hotelCode,
                            LockRoom = (short)1,
                            LockRoomWhy = lockWhy
                        };
                        this.RoomList.Add(tRoom);
                    }
                }
                else if (_model == 4)
                {
                    // A new list is made on each save, so a second click replaces the plans that
                    // were built before.
                    this.RepairPlanList = new List<TRRepairPlan>();
                    foreach (Model.RoomModels.RoomManageInfoModel item in _roomInfor)
                    {
                        //设置维修计划
                        TRRepairPlan tRepairPlan = this.SetRepairPlanList(item.RoomCode, lockWhy);
                        string roomState = item.RoomState;
                        // Every found plan is kept for saving. A found plan that asks for a dirty
                        // state sends the room to VD. In every other case, including when no plan
                        // is found, the room goes to VC. Plans with IsSetDirty other than 1 are
                        // also added to RepairPlanList.
                        if (tRepairPlan != null)
                        {
                            RepairPlanList.Add(tRepairPlan);
                        }
                        if (tRepairPlan != null && tRepairPlan.IsSetDirty == 1)
                        {
                            roomState = Constants.VD;
                        }
                        else
                        {
                            roomState = Constants.VC;
                        }
                        TRRoom tRoom = new TRRoom()
                        {
                            Id = item.RoomID,
                            RoomNo = item.RoomNo,
                            RoomCode = item.RoomCode,
                            RoomStateCode = roomState,
                            HotelCode = hotelCode
                        };
                        this.RoomList.Add(tRoom);

                    }
                }
            }
            // DialogResult is true whenever Save is clicked, even if no list was built; closing
            // through Cancel leaves it unset.
            this.DialogResult = true;
            this.Close();
        }

        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Finds the first repair plan for the room whose state is not 3, then marks it as finished
        /// in memory only. The state is 2 when cancel-repair is checked and 1 otherwise. The method
        /// also sets the result text, the current user as EndOp and the current time as EndTime. It
        /// returns null when no such plan exists.
        /// </summary>
        private TRRepairPlan SetRepairPlanList(string roomCode,string repairResult)
        {
            bool? isCancelRepair = this._cancelRepair.IsChecked;
            // If several plans match, only the first one returned is used.
            TRRepairPlan tRepairPlan = ServiceConnect.RoomConnect.SearchRRepairPlan(new TRRepairPlan() {RoomCode = roomCode,NotState = 3 }).FirstOrDefault();
            if (tRepairPlan != null)
            {
                tRepairPlan.State = isCancelRepair == true ? 2 : 1;
                tRepairPlan.RepairResult = repairResult;
                tRepairPlan.EndOp = ((THUser)User.GetUser()).UserId;
                tRepairPlan.EndTime = DateTime.Now;
            }
            return tRepairPlan;
        }
    }
}

/*
 * Loads the room-management grid and runs the batch room-state operations for it. Init
 * synchronously loads the building, floor and room-type filter options. Each later reload goes
 * through IsBusyThis: setting it to true starts a BackgroundWorker that calls
 * GetRoomManageInfoPage. That method builds a TRRoom filter from the selected conditions, fetches
 * one page of rows for _currentPageIndex into RoomManageInfoList, and clears the busy flag when it
 * finishes. So every command sets _currentPageIndex first and only then raises the busy flag.
 * Export reuses the last filter, kept in trRoom, and passes no page argument.
 */
using Common;
using Common.Event;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Shared.Utils;
using Microsoft.Practices.Prism.Commands;
using Model;
using Model.Common;
using Model.RoomModels;
using RoomManager.ChildWindow;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace RoomManager.ViewModel
{
    public class RoomManageViewModel : BaseViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Holds the rows of the current page together with their PageUtil. Each reload replaces
        /// the whole object, and ExecSelectRoomState reads PageUtil.PageIndex from it so it can
        /// reload the same page.
        /// </summary>
        private DataPage<RoomManageInfoModel> _roomManageInfoList = new DataPage<RoomManageInfoModel>();

        //私有成员
        private int _currentPageIndex;
        /// <summary>
        /// This is the filter last built by GetRoomManageInfoPage, and CreateExportDataSoure sends
        /// it again. It stays null until one load has run, and an export always follows the last
        /// executed query, not condition fields edited since then.
        /// </summary>
        private TRRoom trRoom;

        public RoomManageViewModel()
        {
            // Init makes blocking service calls while the object is being built and then starts
            // the first background load.
            Init();
        }
        /// <summary>
        /// 房间信息集合
        /// </summary>
        public DataPage<RoomManageInfoModel> RoomManageInfoList
        {
            get { return _roomManageInfoList; }
            set
            {
                _roomManageInfoList = value;
                RaisePropertyChanged("RoomManageInfoList");
            }
        }

        private bool _isChecked;
        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                RaisePropertyChanged("IsChecked");
            }
        }

        private ObservableCollection<string> _roomStateList = new ObservableCollection<string>();

        /// <summary>
        /// 房态列表
        /// </summary>
        public ObservableCollection<string> RoomStateList
        {
            get { return _roomStateList; }
            set
            {
                _roomStateList = value;
                RaisePropertyChanged("RoomStateList");
            }
        }

        private string _roomNoConditon;
        /// <summary>
        /// 房间号查询条件
        /// </summary>
        public string RoomNoConditon
        {
            get { return _roomNoConditon; }
            set
            {
                _roomNoConditon = value;
                RaisePropertyChanged("RoomNoConditon");
            }
        }
        /// <summary>
        /// 房型查询条件
        /// </summary>
        private TRRoomType _roomTypeConditon = new TRRoomType();
        /// <summary>
        /// Init first sets this to null and then sets it to the first RoomTypeList entry, the "全部"
        /// item whose RoomTypeCode is null, so the first load has no room-type filter.
        /// </summary>
        public TRRoomType RoomTypeConditon
        {
            get { return _roomTypeConditon; }
            set
            {
                _roomTypeConditon = value;
                RaisePropertyChanged("RoomTypeConditon");
            }
        }

        private string _selectedRoomStateItem;
        /// <summary>
        /// GetRoomManageInfoPage compares this against the exact label text from RoomStateList. A
        /// null or unrecognised value adds no state filter, just like "全部".
        /// </summary>
        public string SelectedRoomStateItem
        {
            get { return _selectedRoomStateItem; }
            set
            {
                _selectedRoomStateItem = value;
                RaisePropertyChanged("SelectedRoomStateItem");
            }
        }
        /// <summary>
        /// 房型列表
        /// </summary>
        private ObservableCollection<TRRoomType> _roomTypeList = new ObservableCollection<TRRoomType>();
        public ObservableCollection<TRRoomType> RoomTypeList
        {
            get { return _roomTypeList; }
            set { _roomTypeList = value; RaisePropertyChanged("RoomTypeList"); }
        }
        /// <summary>
        /// 楼栋集合
        /// </summary>
        private List<BuildingCategory> _BuildList = new List<BuildingCategory>();
        /// <summary>
        /// This is a plain List, so calls such as Add or Clear raise no notification; only
        /// assigning a new list does. It also serves as the lookup table that turns a row's
        /// building code into its title.
        /// </summary>
        public List<BuildingCategory> BuildList
        {
            get { return _BuildList; }
            set { _BuildList = value; RaisePropertyChanged("BuildList"); }
        }
        /// <summary>
        /// 楼层集合
        /// </summary>
        private List<BuildingCategory> _FloordList = new List<BuildingCategory>();
        /// <summary>
        /// Floors are the building records whose ParentCode is not "0". Like BuildList, this is the
        /// lookup table for turning floor codes into titles, on screen and in the export.
        /// </summary>
        public List<BuildingCategory> FloorList
        {
            get { return _FloordList; }
            set { _FloordList = value; RaisePropertyChanged("FloorList"); }
        }
        /// <summary>
        /// 查询条件楼层
        /// </summary>

        private BuildingCategory _selectFloor;
        public BuildingCategory SelectFloor
        {
            get { return _selectFloor; }
            set { _selectFloor = value; RaisePropertyChanged("SelectFloor"); }
        }
        /// <summary>
        /// 查询条件楼栋
        /// </summary>
        private BuildingCategory _selectBuild;
        public BuildingCategory SelectBuild
        {
            get { return _selectBuild; }
            set { _selectBuild = value; RaisePropertyChanged("SelectBuild"); }
        }
        /// <summary>
        /// 清扫人员集合
        /// </summary>
        private ObservableCollection<string> _cleanPersonList = new ObservableCollection<string>();
        public ObservableCollection<string> CleanPersonList
        {
            get { return _cleanPersonList; }
            set { _cleanPersonList = value; RaisePropertyChanged("CleanPersonList"); }
        }

        private string _selectedCleanPerson;
        /// <summary>
        /// 选择清扫人员
        /// </summary>
        public string SelectedCleanPerson
        {
            get { return _selectedCleanPerson; }
            set
            {
                _selectedCleanPerson = value;
                RaisePropertyChanged("SelectedCleanPerson");
            }
        }


        /// <summary>
        /// Text meant for the busy indicator. It starts as Constants.TOOLTIPSLEEP and nothing in
        /// this class changes it.
        /// </summary>
        private string _BusyContent = Constants.TOOLTIPSLEEP;
        public string BusyContentThis
        {
            get { return _BusyContent; }
            set
            {
                _BusyContent = value;
                RaisePropertyChanged("BusyContentThis");
            }
        }
        private bool _IsBusy = false;


        /// <summary>
        /// The setter acts only when the value changes. Going from false to true starts a single
        /// reload worker; setting true while a load is already running does nothing. The running
        /// worker reads _currentPageIndex only when it reaches GetRoomManageInfoPage.
        /// </summary>
        public bool IsBusyThis
        {
            get { return _IsBusy; }
            set
            {
                if (_IsBusy != value)
                {
                    _IsBusy = value;
                    RaisePropertyChanged("IsBusyThis");


                    if (_IsBusy)
                    {
                        // A new worker is created for each load. Its handlers are removed again in
                        // the completion handler, so the view model holds no reference to finished
                        // workers.
                        BackgroundWorker worker = new BackgroundWorker();
                        worker.DoWork += OnBackgroundWorkerDoWork;
                        worker.RunWorkerCompleted += OnBackgroundWorkerRunWorkerCompleted;
                        worker.RunWorkerAsync();
                    }
                }
            }
        }
        /// <summary>
        /// BackgroundWorker raises this event on the synchronization context that was current when
        /// RunWorkerAsync was called. It clears the busy flag so that the next request can start a
        /// new load.
        /// </summary>
        private void OnBackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            (sender as BackgroundWorker).DoWork -= OnBackgroundWorkerDoWork;
            (sender as BackgroundWorker).RunWorkerCompleted -= OnBackgroundWorkerRunWorkerCompleted;

            // The busy flag is reset before the error is rethrown. Otherwise one failed load would
            // leave IsBusyThis true and block every later reload.
            IsBusyThis = false;

            // An exception thrown inside GetRoomManageInfoPage arrives here as e.Error and is
            // thrown again on the completion thread.
            if (e.Error != null)
            {
                throw e.Error;
            }
        }
        private void OnBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // The query and the title lookups run here on a thread-pool thread, and they assign
            // RoomManageInfoList from that thread.
            this.GetRoomManageInfoPage();
        }

        /// <summary>
        /// 批量置净的命令
        /// </summary>
        /// <returns></returns>
        public DelegateCommand<ObservableCollection<object>> BatchMakeCleanCommand
        {
            get
            {
                // Each read of the property builds a new DelegateCommand. CanExecBatchMakeClean
                // always returns true, so the command stays enabled and all checks happen inside
                // ExecBatchMakeClean.
                return new DelegateCommand<ObservableCollection<object>>(
                    ExecBatchMakeClean, CanExecBatchMakeClean);
            }
        }

        /// <summary>
        /// Before doing anything it fetches each selected room's current state code from the
        /// server, by room ID, rather than trusting the state shown in the grid. It opens the
        /// BatchMakeClean dialog only when no selected room is in state VC, OC or OO.
        /// </summary>
        private void ExecBatchMakeClean(ObservableCollection<object> oo)
        {
            // 检查权限
            if (User.VerifyAuthority(Constants.TSQX0011) == false)
            {
                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "当前用户没有权限修改房态！" });
                return;
            }
            if (oo.Count < 1)
            {
                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "请选择至少一条记录！" });
                return;
            }
            ObservableCollection<RoomManageInfoModel> roomManageInfoList = new ObservableCollection<RoomManageInfoModel>();
            // ForEach takes a lambda, and a return inside it only ends the current item. This flag
            // carries the rejection out of the loop. Every selected row is still visited, so one
            // message appears for each rejected room.
            bool isReturn = false;
            oo.ToList().ForEach(o =>
                {
                    RoomManageInfoModel roomManageInfo = o as RoomManageInfoModel;
                    // First() throws if SearchRRoom returns no room for that ID. The fetched code
                    // overwrites the row's RoomState in place.
                    roomManageInfo.RoomState = MELREVIO.Client.Services.ServiceConnect.RoomConnect.SearchRRoom(new TRRoom { Id = roomManageInfo.RoomID }).First().RoomStateCode;
                    if (roomManageInfo.RoomState == Constants.VC || roomManageInfo.RoomState == Constants.OC)
                    {
                        CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "置净操作不能选择净房！" });
                        isReturn = true;
                    }
                    else if (roomManageInfo.RoomState == Constants.OO)
                    {
                        CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "置净操作不能选择维修房！" });
                        isReturn = true;
                    }
                    // Rejected rows are added as well, but the list is thrown away whenever
                    // isReturn is set.
                    roomManageInfoList.Add(roomManageInfo);
                });
            if (isReturn)
            {
                // Reloads the page the user is on, so the grid shows the state codes just fetched
                // from the server.
                this.ExecSelectRoomState();
                return;
            }
            var bacth = new BatchMakeClean(roomManageInfoList) { Owner = Application.Current.MainWindow };
            bacth.ShowDialog();
            // A null PromptResult after the dialog closes means no message is shown and no reload
            // happens.
            if (bacth.PromptResult != null)
            {
                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = bacth.PromptResult });
                IsBusyThis = true;
            }
        }
        //检查是否可执行清扫
        private bool CanExecBatchMakeClean(ObservableCollection<object> oo)
        {
            return true;
        }

        /// <summary>
        /// 批量置脏的命令
        /// </summary>
        /// <returns></returns>
        public DelegateCommand<ObservableCollection<object>> BatchMakeDirtyCommand
        {
            get
            {
                return new DelegateCommand<ObservableCollection<object>>(
                    ExecBatchMakeDirty, CanExecBatchMakeDirty);
            }
        }

        /// <summary>
        /// Unlike making rooms clean, this path checks no states and opens no dialog. It sends only
        /// the room IDs, and it reloads only when the service returns Constants.SUCCESS. Any other
        /// result passes silently.
        /// </summary>
        private void ExecBatchMakeDirty(ObservableCollection<object> oo)
        {
            // 检查权限
            if (User.VerifyAuthority(Constants.TSQX0011) == false)
            {
                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "当前用户没有权限修改房态！" });
                return;
            }
            if (oo.Count < 1)
            {
                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "请选择至少一条记录！" });
                return;
            }
            var roomManageInfoList = new List<TRRoom>();
            foreach (var o in oo)
            {
                var roomManageInfo = o as RoomManageInfoModel;
                TRRoom room = new TRRoom { Id = roomManageInfo.RoomID };
                roomManageInfoList.Add(room);
            }

            var ret = MELREVIO.Client.Services.ServiceConnect.RoomConnect.UpdateRRoomByBath(roomManageInfoList.ToArray());
            if (ret == Constants.SUCCESS)
            {
                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "选中房间全部置脏成功！" });
                IsBusyThis = true;
            }

        }
        //检查是否可执行置脏
        private bool CanExecBatchMakeDirty(ObservableCollection<object> oo)
        {
            return true;
        }


        /// <summary>
        /// 批量置维修的命令
        /// </summary>
        /// <returns></returns>
        public DelegateCommand<ObservableCollection<object>> BatchRepairCommand
        {
            get
            {
                return new DelegateCommand<ObservableCollection<object>>(
                    ExecBatchRepair, CanExecBatchRepair);
            }
        }

        /// <summary>
        /// It re-reads each room's state from the server and stops at the first room that fails a
        /// check. The checks run in this order: occupied state OC or OD, state OO, then LockRoom ==
        /// 1. A rejection reloads the current page; otherwise all rows go to BatchRepairRoomWnd.
        /// </summary>
        private void ExecBatchRepair(ObservableCollection<object> oo)
        {
            // 检查权限
            if (User.VerifyAuthority(Constants.TSQX0011) == false)
            {
                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "当前用户没有权限修改房态！" });
                return;
            }
            if (oo.Count < 1)
            {
                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "请选择至少一条记录！" });
                return;
            }
            var roomManageInfoList = new ObservableCollection<RoomManageInfoModel>();

            foreach (var o in oo)
            {
                var roomManageInfo = o as RoomManageInfoModel;
                
                roomManageInfo.RoomState = MELREVIO.Client.Services.ServiceConnect.RoomConnect.SearchRRoom(new TRRoom { Id = roomManageInfo.RoomID }).First().RoomStateCode;
                // Equals is called on the freshly fetched state code, so a room whose
                // RoomStateCode comes back null throws here.
                if (roomManageInfo.RoomState.Equals(Constants.OC)
                    || roomManageInfo.RoomState.Equals(Constants.OD))
                {
                    CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "选中房间包含住人房间，住人房间不能置维修状态！" });
                    this.ExecSelectRoomState();
                    return;
                }
                else if (roomManageInfo.RoomState.Equals(Constants.OO))
                {
                    CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "选中房间包含维修房，已经是维修状态的房间不能置维修状态！" });
                    this.ExecSelectRoomState();
                    return;
                }
                else if (roomManageInfo.LockRoom == 1)
                {
                    CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "选中房间包含锁房，已经是锁房状态的房间不能置维修状态！" });
                    this.ExecSelectRoomState();
                    return;
                }

                roomManageInfoList.Add(roomManageInfo);
            }
            new BatchRepairRoomWnd(roomManageInfoList,false,0) { Owner = Application.Current.MainWindow }.ShowDialog();
            // The reload runs after the dialog closes, whatever the dialog's outcome was.
            IsBusyThis = true;
        }
        //检查是否可执行置维修
        private bool CanExecBatchRepair(ObservableCollection<object> oo)
        {
            return true;
        }


        //检查是否可执行选中操作
        private bool CheckData2Room(ObservableCollection<object> oo)
        {
            // 检查权限
            if (User.VerifyAuthority(Constants.TSQX0011) == false)
            {
                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "当前用户没有权限修改房态！" });
                return false;
            }
            if (oo.Count < 1)
            {
                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "请选择至少一条记录！" });
                return false;
            }
            // The cap of 50 equals the page size set in GetRoomManageInfoPage. Only the remark,
            // lock, unlock and end-repair commands call this check; make clean, make dirty and
            // repair do not limit the count.
            if (oo.Count > 50)
            {
                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "批量操作数量不能大于50！" });
                return false;
            }

            return true;
        }


        /// <summary>
        /// 批量修改备注命令
        /// </summary>
        /// <returns></returns>
        public DelegateCommand<ObservableCollection<object>> BatchModifyRemarkCommand
        {
            get
            {
                return new DelegateCommand<ObservableCollection<object>>(
                    ExecBatchModifyRemark, CanBatchModifyRemark);
            }
        }

        /// <summary>
        /// Mode 1 is passed both to the dialog and to UpdateBatchRoomRemark. The same dialog and
        /// service method are used with 2 for locking and 4 for ending repair, and the service
        /// alone with 3 for unlocking. A cancelled dialog still leads to a reload, while a failed
        /// update throws before the reload is reached.
        /// </summary>
        private void ExecBatchModifyRemark(ObservableCollection<object> oo)
        {
            //检查有效性
            if (!CheckData2Room(oo)) return;

            // The dialog and the service receive the same mode code, so the two must stay in
            // agreement.
            short add = 1;

            var batchRemark = new BatchRoomRemarkOrLock(oo, add) { Owner = Application.Current.MainWindow };
            batchRemark.ShowDialog();
            if (batchRemark.DialogResult == true && batchRemark.RoomList != null)
            {

                if (MELREVIO.Client.Services.ServiceConnect.RoomConnect.UpdateBatchRoomRemark(batchRemark.RoomList, add, null))
                {
                    CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "选中房间全部修改备注成功！" });
                }
                else
                {
                    throw new Exception("批量更新备注失败！");

                }
            }
            IsBusyThis = true;
        }
        //检查是否可修改备注
        private bool CanBatchModifyRemark(ObservableCollection<object> oo)
        {
            return true;
        }


        /// <summary>
        /// 批量锁房命令
        /// </summary>
        /// <returns></returns>
        public DelegateCommand<ObservableCollection<object>> BatchLockRoomCommand
        {
            get
            {
                return new DelegateCommand<ObservableCollection<object>>(
                    ExecBatchLockRoom, CanBatchLockRoom);
            }
        }

        /// <summary>
        /// Unlike make clean and repair, this checks the RoomState already cached in the grid row
        /// and does not re-query the server. Each selected room must be in VC or VD and must not
        /// have LockRoom == 1. The first room that fails stops the command with a message naming
        /// its room number.
        /// </summary>
        private void ExecBatchLockRoom(ObservableCollection<object> oo)
        {
            //检查有效性
            if (!CheckData2Room(oo)) return;

            string hotelCode = ((THUser)User.GetUser()).HotelCode;
            // The typed foreach variable casts every item, so an item that is not a
            // RoomManageInfoModel throws InvalidCastException.
            foreach (RoomManageInfoModel m in oo)
            {
                if (!(m.RoomState == Constants.VC || m.RoomState == Constants.VD))
                {
                    CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = m.RoomNo + "房间非空房，不能锁房！" });
                    return;
                }
                else if (m.LockRoom == 1)
                {
                    CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = m.RoomNo + "房间已锁！" });
                    return;
                }
            }
            short lockCode = 2;

            var batchRemark = new BatchRoomRemarkOrLock(oo, lockCode) { Owner = Application.Current.MainWindow };
            batchRemark.ShowDialog();
            if (batchRemark.DialogResult == true && batchRemark.RoomList != null)
            {
                if (MELREVIO.Client.Services.ServiceConnect.RoomConnect.UpdateBatchRoomRemark(batchRemark.RoomList, lockCode, null))
                {
                    // After a successful lock the codes of the affected rooms go to
                    // MessageEx.RefreshRoomStateEx. The unlock and end-repair paths do the same;
                    // the remark path does not.
                    MessageEx.RefreshRoomStateEx(
                        batchRemark.RoomList.Select(x => x.RoomCode).ToList()
                            );
                    CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "选中房间全部锁房成功！" });
                }
                else
                {
                    throw new Exception("选中房间全部锁房失败！");

                }
            }
            IsBusyThis = true;
        }
        //检查是否可批量锁房
        private bool CanBatchLockRoom(ObservableCollection<object> oo)
        {
            return true;
        }


        /// <summary>
        /// 批量取消锁房命令
        /// </summary>
        /// <returns></returns>
        public DelegateCommand<ObservableCollection<object>> BatchLockRoom2UseCommand
        {
            get
            {
                return new DelegateCommand<ObservableCollection<object>>(
                    ExecBatchLockRoom2Use, CanBatchLockRoom2Use);
            }
        }

        /// <summary>
        /// No dialog is used here. For each selected room it builds a TRRoom with LockRoom 0, an
        /// empty lock reason and the current user's hotel code, then sends all of them with mode 3.
        /// </summary>
        private void ExecBatchLockRoom2Use(ObservableCollection<object> oo)
        {
            //检查有效性
            if (!CheckData2Room(oo)) return;

            //赋值房间ID集合
            List<TRRoom> roomList = new List<TRRoom>();
            string hotelCode = ((THUser)User.GetUser()).HotelCode;

            foreach (RoomManageInfoModel m in oo)
            {
                // Whether a room is locked is judged from the display text RoomStateTitle, not
                // from the LockRoom field. For example, a row whose title does not contain "锁房"
                // stops the whole command.
                if (!m.RoomStateTitle.Contains("锁房"))
                {
                    CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = m.RoomNo + "房间没锁,无需进行该操作！" });
                    return;
                }
                TRRoom r = new TRRoom()
                {
                    Id = m.RoomID,
                    RoomNo = m.RoomNo,
                    RoomCode = m.RoomCode,
                    RoomStateCode = m.RoomState,
                    HotelCode = hotelCode,
                    LockRoom = 0,
                    LockRoomWhy = string.Empty
                };
                roomList.Add(r);
            }
            //更新备注
            if (MELREVIO.Client.Services.ServiceConnect.RoomConnect.UpdateBatchRoomRemark(roomList, 3, null))
            {
                MessageEx.RefreshRoomStateEx(
                        roomList.Select(x => x.RoomCode).ToList()
                            );
                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "选中房间全部锁房可用成功！" });
            }
            else
            {
                throw new Exception("选中房间全部锁房可用失败！");
            }

            IsBusyThis = true;
        }
        //检查是否可批量锁房可用
        private bool CanBatchLockRoom2Use(ObservableCollection<object> oo)
        {
            return true;
        }

        /// <summary>
        /// 批量置维修可用命令
        /// </summary>
        /// <returns></returns>
        public DelegateCommand<ObservableCollection<object>> BatchRepairRoom2UseCommand
        {
            get
            {
                return new DelegateCommand<ObservableCollection<object>>(
                    ExecBatchRepairRoom2Use, CanBatchRepairRoom2Use);
            }
        }
        /// <summary>
        /// Every selected room must have RoomState equal to Constants.OO; the first one that does
        /// not aborts the command. The dialog must also return a non-null RepairPlanList, which is
        /// sent as the third argument with mode 4.
        /// </summary>
        private void ExecBatchRepairRoom2Use(ObservableCollection<object> oo)
        {
            if (!CheckData2Room(oo)) return;
            foreach (RoomManageInfoModel m in oo)
            {
                if (m.RoomState != Constants.OO)
                {
                    CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = m.RoomNo + "房间没有维修,无需进行该操作！" });
                    return;
                }
            }
            var batchRemark = new BatchRoomRemarkOrLock(oo, 4) { Owner = Application.Current.MainWindow };
            batchRemark.ShowDialog();
            if (batchRemark.DialogResult == true && batchRemark.RoomList != null && batchRemark.RepairPlanList != null)
            {

                if (MELREVIO.Client.Services.ServiceConnect.RoomConnect.UpdateBatchRoomRemark(batchRemark.RoomList, 4, batchRemark.RepairPlanList))
                {
                    MessageEx.RefreshRoomStateEx(
                        batchRemark.RoomList.Select(x => x.RoomCode).ToList()
                            );
                    CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "选中房间全部维修可用成功！" });
                }
                else
                {
                    throw new Exception("选中房间全部维修可用失败！");

                }
            }
            IsBusyThis = true;
        }
        //检查是否可批量置维修可用
        private bool CanBatchRepairRoom2Use(ObservableCollection<object> oo)
        {
            return true;
        }

        /// <summary>
        /// 查询房间管理信息的命令
        /// </summary>
        public DelegateCommand QueryCommand
        {
            get { return new DelegateCommand(ExecQuery, CanExecQuery); }
        }

        private void ExecQuery()
        {
            // A new search starts from Constants.PageIndex instead of the page currently shown.
            this._currentPageIndex = Constants.PageIndex;
            IsBusyThis = true;
        }

        private bool CanExecQuery()
        {
            return true;
        }



        /// <summary>
        /// 修改备注命令
        /// </summary>
        public DelegateCommand<object> ModRoomCommentCommand
        {
            get { return new DelegateCommand<object>(ExecModRoomComment, CanExecModRoomComment); }
        }

        private void ExecModRoomComment(object oo)
        {
            // The parameter is cast with as, so a non-string argument reaches the RoomStateRemark
            // dialog as null.
            var roomStateRemark = new RoomStateRemark(oo as string);
            roomStateRemark.ShowDialog();

            // The page reloads after the dialog closes, even if nothing was changed.
            IsBusyThis = true;
        }

        private bool CanExecModRoomComment(object oo)
        {
            return true;
        }


        /// <summary>
        /// 选择房态的命令
        /// </summary>
        public DelegateCommand SelectRoomStateCommand
        {
            get { return new DelegateCommand(ExecSelectRoomStateNew, CanExecSelectRoomState); }
        }

        /// <summary>
        /// Changing the state filter goes back to Constants.PageIndex. The old page number may not
        /// exist under the new filter.
        /// </summary>
        private void ExecSelectRoomStateNew()
        {
            this._currentPageIndex = Constants.PageIndex;
            IsBusyThis = true;
        }

        /// <summary>
        /// Keeps the page index of the data already loaded. The batch commands use it to refresh
        /// the grid after rejecting a selection.
        /// </summary>
        private void ExecSelectRoomState()
        {
            this._currentPageIndex = RoomManageInfoList.PageUtil.PageIndex;
            IsBusyThis = true;
        }

        private bool CanExecSelectRoomState()
        {
            return true;
        }

        /// <summary>
        /// 查询房间管理信息的翻页命令
        /// </summary>
        public DelegateCommand<object> PageChangedCommand
        {
            get { return new DelegateCommand<object>(ExecPageChanged, CanExecPageChanged); }
        }

        private void ExecPageChanged(object o)
        {
            // The parameter must be a boxed int, the new page index; any other type makes the
            // unboxing cast throw.
            this._currentPageIndex = (int)o;
            IsBusyThis = true;
        }

        private bool CanExecPageChanged(object o)
        {
            return true;
        }

        /// <summary>
        /// Runs blocking service calls for the building and room-type lists, then queues the first
        /// background load. Building records with ParentCode "0" become buildings, and every other
        /// record becomes a floor. Each list begins with a "全部" entry whose code is null, so the
        /// default selections apply no filter.
        /// </summary>
        public void Init()
        {
            ObservableCollection<BuildingCategory> trAllBuildFloors = new ObservableCollection<BuildingCategory>();// 楼宇
            RoomTypeList.Clear();
            BuildList.Clear();
            // 查询楼栋数据
            trAllBuildFloors = MELREVIO.Client.Services.ServiceConnect.RoomConnect.SearchRBuilding(new TRBuilding { HotelCode = ((THUser)User.GetUser()).HotelCode });
            // These labels are the only values GetRoomManageInfoPage recognises, and "锁房" filters
            // on the lock flag rather than on a state code.
            RoomStateList = new ObservableCollection<string>() { "全部", "空净", "空脏", "住人净", "住人脏", "维修房", "锁房" };
            SelectedRoomStateItem = RoomStateList.FirstOrDefault(x => x == "全部");
            RoomNoConditon = null;
            RoomTypeConditon = null;
            //查询房型
            var RoomType = MELREVIO.Client.Services.ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType());
            // A null RoomTypeCode in the leading entry becomes a null filter in
            // GetRoomManageInfoPage.
            RoomTypeList.Add(new TRRoomType { RoomTypeCode = null, RoomTypeTitle = "全部" });
            BuildList.Add(new BuildingCategory { Code = null, Title = "全部" });
            FloorList.Add(new BuildingCategory { Code = null, Title = "全部" });
            // The "0" comparison is the only rule that separates buildings from floors.
            BuildList.AddRange(trAllBuildFloors.Where(p => p.ParentCode == "0").ToList());
            FloorList.AddRange(trAllBuildFloors.Where(p => p.ParentCode != "0").ToList());
            foreach (var item in RoomType)
            {
                RoomTypeList.Add(item);
            }
            //默认选中第一项
            SelectBuild = BuildList.First();
            SelectFloor = FloorList.First();
            RoomTypeConditon = RoomTypeList.First();
            this._currentPageIndex = Constants.PageIndex;
            IsBusyThis = true;
        }

        /// <summary>
        /// 按条件查询数据源
        /// </summary>
        private void GetRoomManageInfoPage()
        {
            TRRoom room = new TRRoom();
            MELREVIO.Server.Models.Utils.PageUtil page = new MELREVIO.Server.Models.Utils.PageUtil(1);
            // Each label sets one filter field. For example, "空脏" sets RoomStateCode to
            // Constants.VD, while "锁房" leaves RoomStateCode null and sets LockRoom to 1. "全部" and
            // unrecognised labels set neither field.
            switch (SelectedRoomStateItem)
            {
                case "空净":
                    {
                        room.RoomStateCode = Constants.VC;
                        break;
                    }
                case "空脏":
                    {
                        room.RoomStateCode = Constants.VD;
                        break;
                    }
                case "住人净":
                    {
                        room.RoomStateCode = Constants.OC;
                        break;
                    }
                case "住人脏":
                    {
                        room.RoomStateCode = Constants.OD;
                        break;
                    }
                case "维修房":
                    {
                        room.RoomStateCode = Constants.OO;
                        break;
                    }
                case "锁房":
                    {
                        room.LockRoom = 1;
                        break;
                    }
                case "全部":
                    {
                        break;
                    }
            }

            // A room number that is empty or only whitespace becomes null, meaning no room-number
            // filter.
            room.RoomNo = string.IsNullOrWhiteSpace(RoomNoConditon) ? null : RoomNoConditon;
            // The "全部" entries carry null codes, so choosing them gives null, which is the same as
            // not filtering.
            room.RoomTypeCode = RoomTypeConditon == null ? null : RoomTypeConditon.RoomTypeCode;
            room.Building = SelectBuild == null ? null : SelectBuild.Code;
            room.Floor = SelectFloor == null ? null : SelectFloor.Code;
            page.PageIndex = _currentPageIndex;
            // Every query asks for pages of 50 rows.
            page.Pagesize = 50;
            // The filter is stored before the query runs, so it is kept for export even if
            // QueryRoomManageInfoPage then throws.
            this.trRoom = room;
            // Assigning through the property raises RoomManageInfoList, so the grid rebinds to the
            // new page.
            this.RoomManageInfoList = MELREVIO.Client.Services.ServiceConnect.RoomConnect.QueryRoomManageInfoPage(room, page);
            foreach (var item in this.RoomManageInfoList.List)
            {
                // Building and floor codes are overwritten with titles in the returned rows. A
                // null code matches the "全部" entry and shows "全部". A code that is not in the list
                // makes First() throw, and the worker's completion handler then rethrows that
                // exception.
                item.Building = BuildList.Where(P => P.Code == item.Building).First().Title;
                item.Floor = FloorList.Where(P => P.Code == item.Floor).First().Title;
            }
            // The page size on the returned page info is overwritten with 50, the same size
            // requested above.
            this.RoomManageInfoList.PageUtil.Pagesize = 50;
        }
        /// <summary>
        /// 把房型代码变成房型名称
        /// </summary>
        /// <param name="p">房型Code</param>
        /// <returns>返回房型名称</returns>
        private string RoomType2Name(string p)
        {
            string roomTypeTitle = string.Empty;
            // Every call fetches the full room-type list from the server again. If no type has
            // code p, FirstOrDefault returns null and reading RoomTypeTitle throws
            // NullReferenceException.
            return MELREVIO.Client.Services.ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType()).FirstOrDefault(rt => rt.RoomTypeCode.Equals(p)).RoomTypeTitle;
        }

        /// <summary>
        /// 代码转名称
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        private string StateCode2Name(string p)
        {
            string RoomState = string.Empty;
            // It compares against literal codes rather than the Constants values used elsewhere.
            // "OS" maps to the lock label, and an unknown code or null returns an empty string.
            switch (p)
            {
                case "VC":
                    RoomState = "空净";
                    break;
                case "VD":
                    RoomState = "空脏";
                    break;
                case "OC":
                    RoomState = "住净";
                    break;
                case "OD":
                    RoomState = "住脏";
                    break;
                case "OO":
                    RoomState = "维修";
                    break;
                case "OS":
                    RoomState = "锁房";
                    break;
                default:
                    break;
            }
            return RoomState;
        }

        /// <summary>
        /// 导出的命令
        /// </summary>
        /// <returns></returns>
        public DelegateCommand<object> ExportCommand
        {
            get { return new DelegateCommand<object>(ExecExport, CanExecExport); }
        }

        private void ExecExport(object o)
        {
            this.ExportData();
        }

        /// <summary>
        /// 导出数据
        /// </summary>
        private void ExportData()
        {
            ExportToExcelByNPOI<RoomManageInfoModel, System.Collections.Generic.List<RoomManageInfoModel>> export = new ExportToExcelByNPOI<RoomManageInfoModel, System.Collections.Generic.List<RoomManageInfoModel>>();
            // When SetSavePath returns false, nothing is queried or written.
            if (export.SetSavePath("房间管理查询"))
            {
                // The export rows come from a new service call with trRoom, not from the page
                // shown in the grid.
                export.dataToExport = CreateExportDataSoure();
                //通过此字典指定：哪个属性序号，转为什么属性名称。
                export.customExportData = CreateDic_Guest();
                // The transform passed here returns each value unchanged, so cells hold the raw
                // property values, with building and floor already turned into titles.
                export.GenerateExcel(DataTransformFunc_Guest);
            }
        }

        /// <summary>
        /// 数据转换委托
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private object DataTransformFunc_Guest(string name, object value)
        {
            // This is an identity transform: every property value is exported exactly as it is.
            object result = null;
            result = value;
            return result;
        }
        /// <summary>
        /// 需要导出的列头字典
        /// </summary>
        /// <returns></returns>
        private System.Collections.Generic.Dictionary<string, string> CreateDic_Guest()
        {
            // Each key names a RoomManageInfoModel property and its value is that property's
            // column header.
            return new System.Collections.Generic.Dictionary<string, string>()
            {
                {"RoomNo","房号"},
                {"Building","楼栋"},
                {"Floor","楼层"},
                {"RoomTypeTitle","房型"},
                {"RoomStateTitle","房态"},
                {"RoomComment","房间备注"},
                {"RoomManageInfo","房管信息"}
            };
        }

        /// <summary>
        /// 生成DataGrid所需的数据集合
        /// </summary>
        /// <returns></returns>
        private System.Collections.Generic.List<RoomManageInfoModel> CreateExportDataSoure()
        {
            System.Collections.Generic.List<RoomManageInfoModel> listResult = new System.Collections.Generic.List<RoomManageInfoModel>();
            // The last query filter is passed with a null page instead of a PageUtil. If trRoom is
            // still null, null is sent as the filter too.
            Model.Common.DataPage<Model.RoomModels.RoomManageInfoModel> temp = MELREVIO.Client.Services.ServiceConnect.RoomConnect.QueryRoomManageInfoPage(trRoom, null);
            for (int i = 0; i < temp.List.Count(); i++)
            {
                RoomManageInfoModel tempTool = new RoomManageInfoModel();
                // This replaces the instance just created, so tempTool is the fetched row itself
                // and the title lookups below change the returned objects directly.
                tempTool = temp.List[i];
                // The lookup works like the one in GetRoomManageInfoPage: a null code gives the
                // "全部" title, and a code missing from BuildList or FloorList makes First() throw
                // and stops the export.
                tempTool.Building = BuildList.Where(p => p.Code == temp.List[i].Building).First().Title;
                tempTool.Floor = FloorList.Where(p => p.Code == temp.List[i].Floor).First().Title;
                listResult.Add(tempTool);
            }
            return listResult;
        }

        private bool CanExecExport(object o)
        {
            return true;
        }
    }
}

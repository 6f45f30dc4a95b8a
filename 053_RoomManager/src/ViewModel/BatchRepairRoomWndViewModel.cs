/*
 * Backs a window that puts a batch of rooms under repair. The constructor takes the selected rooms
 * and, in update mode, loads existing repair plans from the room service. It uses them to prefill
 * the dates, reason and dirty flag, and it records the counts and ids that the OK command later
 * branches on. OK checks the dates and builds one repair plan per room. It then either saves all
 * plans in one batch call or updates a single existing plan, shows the service's reply text,
 * refreshes room states when the repair starts today, and sends the close-window string that
 * Cancel also sends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ViewModelBase;
using System.Collections.ObjectModel;
using Model.RoomModels;
using Microsoft.Practices.Prism.Commands;
using MELREVIO.Server.Models.Room;
using MELREVIO.Client.Services;
using Common.Command;
using MELREVIO.Server.Models.Hotel;
using Common;
using GalaSoft.MvvmLight.Messaging;
using Common.Event;

namespace RoomManager.ViewModel
{
    class BatchRepairRoomWndViewModel : BaseViewModel
    {
        private bool _isupdate;
        private long? updateid = null;
        public string result;
        public int _begincount = 0;
        public TRRepairPlan _current = null;
        public int _currentcount = 0;
        public ObservableCollection<TRRepairPlan> haveroombegins;
        private DateTime _repairBeginDate = DateTime.Now;
        private DateTime _repairEndDate = DateTime.Now;

        /// <summary>
        /// In update mode the first room of modelList is read, so the list must not be empty. Plans
        /// matching id are fetched with NotState 0 and with NotState 3, and the first room's plans
        /// are fetched with NotState 3. _begincount counts the first room's plans, and
        /// _currentcount counts how many of them carry the id of the first id-matched NotState 3
        /// plan.
        /// </summary>
        public BatchRepairRoomWndViewModel(ObservableCollection<RoomManageInfoModel> modelList,bool isupdate, long id = 0)
        {
            RepairRoomList = modelList;
            _isupdate = isupdate;
            _id = id;
            if (isupdate)
            {
                //查询计划房，添加开始日期和结束日期 
                var haveroom = ServiceConnect.RoomConnect.SearchRRepairPlan(new TRRepairPlan() { Id=id,NotState=0 });
                var haveroombegin = ServiceConnect.RoomConnect.SearchRRepairPlan(new TRRepairPlan() { Id = id, NotState = 3 });
                var currentroom = ServiceConnect.RoomConnect.SearchRRepairPlan(new TRRepairPlan() { RoomCode = modelList.First().RoomCode, NotState=3 });
                if (currentroom.Count > 0)
                {
                    _current = currentroom.First();
                }

                if (haveroombegin.Count() > 0)
                {
                    _currentcount = currentroom.Where(p => p.Id == haveroombegin.First().Id).Count();
                }
                    _begincount = currentroom.Count();
                // With no id the two lookups are redone by the first room's code instead of by
                // plan id. _currentcount and _begincount keep the values computed above from the
                // id-based lookup.
                if (id == 0)
                {
                    haveroom = ServiceConnect.RoomConnect.SearchRRepairPlan(new TRRepairPlan() { RoomCode = modelList.First().RoomCode, NotState = 0 });
                    haveroombegin = ServiceConnect.RoomConnect.SearchRRepairPlan(new TRRepairPlan() { RoomCode = modelList.First().RoomCode, NotState=3  });
                }
                if (haveroom.Count > 0)
                {
                    updateid = haveroom.First().Id;
                    RepairBeginDate = Convert.ToDateTime(haveroom.First().StartTime);
                    IsSetDirty = haveroom.First().IsSetDirty == 1 ? true : false;
                    RepairReason = haveroom.First().Content;
                    RepairEndDate = Convert.ToDateTime(haveroom.First().EndTime);
                }
                // This runs after the NotState 0 copy, so when both lookups return plans, the
                // NotState 3 plan's id, reason, dirty flag and dates overwrite the earlier ones.
                if (haveroombegin.Count > 0)
                {
                    updateid = haveroombegin.First().Id;
                    IsSetDirty = haveroombegin.First().IsSetDirty == 1 ? true : false;
                    RepairReason = haveroombegin.First().Content;
                    RepairBeginDate = Convert.ToDateTime(haveroombegin.First().StartTime);
                    RepairEndDate = Convert.ToDateTime(haveroombegin.First().EndTime);
                }
               
            }
        }

        /// <summary>
        /// 维修的房间
        /// </summary>      
        ObservableCollection<RoomManageInfoModel> _repairRoomList;
        /// <summary>
        /// This is the plan id passed in. Zero selects the code-based lookups in the constructor
        /// and the "0" flag in the update call.
        /// </summary>
        long _id;
        public ObservableCollection<RoomManageInfoModel> RepairRoomList
        {
            get { return _repairRoomList; }
            set
            {
                _repairRoomList = value;
                this.RaisePropertyChanged("RepairRoomList");
            }
        }

        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime RepairBeginDate
        {
            get { return _repairBeginDate; }
            set
            {
                _repairBeginDate = value;
                this.RaisePropertyChanged("RepairBeginDate");
            }
        }

        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime RepairEndDate
        {
            get { return _repairEndDate; }
            set
            {
                _repairEndDate = value;
                this.RaisePropertyChanged("RepairEndDate");
            }
        }

        string _repairReason;
        /// <summary>
        /// 维修原因
        /// </summary>
        public string RepairReason
        {
            get { return _repairReason; }
            set
            {
                _repairReason = value;
                this.RaisePropertyChanged("RepairReason");
            }
        }

        /// <summary>
        /// This defaults to true and is stored on each built plan as 1 or 0.
        /// </summary>
        bool _isSetDirty = true;
        /// <summary>
        /// 是否清洁
        /// </summary>
        public bool IsSetDirty
        {
            get { return _isSetDirty; }
            set
            {
                _isSetDirty = value;
                this.RaisePropertyChanged("IsSetDirty");
            }
        }


        string _repairBeginDateError;
        /// <summary>
        /// 维修开始日期错误信息
        /// </summary>
        public string RepairBeginDateError
        {
            get { return _repairBeginDateError; }
            set
            {
                _repairBeginDateError = value;
                this.RaisePropertyChanged("RepairBeginDateError");
            }
        }

        string _repairEndDateError;
        /// <summary>
        /// 维修结束日期错误信息
        /// </summary>
        public string RepairEndDateError
        {
            get { return _repairEndDateError; }
            set
            {
                _repairEndDateError = value;
                this.RaisePropertyChanged("RepairEndDateError");
            }
        }



        #region 确定按钮命令

        /// <summary>
        /// Each read builds a new command, and its can-execute check always returns true.
        /// </summary>
        public DelegateCommand OkBtnCommand
        {
            get
            {
                return new DelegateCommand(ExecOkBtn, CanExecOkBtn);
            }
        }

        private void ExecOkBtn()
        {
            // Each check stops at the first failure and leaves the window open. Only the date
            // parts are compared, so any time on today passes.
            if (RepairBeginDate.Date.CompareTo(DateTime.Now.Date) < 0)
            {
                RepairBeginDateError = "不能早于今天！";
                return;
            }

            if (RepairEndDate.Date.CompareTo(RepairBeginDate.Date) < 0)
            {
                RepairEndDateError = "不能早于起始日期";
                return ;
            }

            // A start on a later day is moved to midnight, while a start on today keeps its time
            // of day.
            if (DateTime.Now.Date != RepairBeginDate.Date)
            {
                RepairBeginDate = RepairBeginDate.Date;
            }

            //将房间添加到维修计划中
            List<TRRepairPlan> AddRRepairPlanList = new List<TRRepairPlan>();
            // This collects the room codes for the room-state refresh after saving.
            var list=new List<string>();
            foreach (RoomManageInfoModel item in RepairRoomList)
            {
                // EndTime runs to the last second of the end day: an end date D becomes D plus one
                // day minus one second, that is D 23:59:59. A plan starting today gets 排队中, and a
                // plan starting later gets 等待排队.
                TRRepairPlan thr = new TRRepairPlan()
                {
                    RoomID = (int)item.RoomID,
                    RoomCode = item.RoomCode,
                    StartTime = RepairBeginDate,
                    EndTime = RepairEndDate.Date.AddDays(1).AddSeconds(-1),
                    Content = RepairReason,
                    Type = (short)EnumRoomRepairType.维修,
                    BeginOp = ((THUser)User.GetUser()).UserId,
                    State = RepairBeginDate.Date.CompareTo(DateTime.Now.Date) != 0 ? (int)EnumRoomRepair.等待排队 : (int)EnumRoomRepair.排队中
                    , IsSetDirty = IsSetDirty?1:0
                };
                AddRRepairPlanList.Add(thr);
                list.Add(item.RoomCode);
            }

            // An empty room list builds no plans, so nothing is saved, refreshed or closed.
            if (AddRRepairPlanList != null && AddRRepairPlanList.Count>0)
            {
                if (_isupdate)
                {
                    // Update mode sends only the first built plan, with updateid from the
                    // constructor as its Id. This branch needs a plan id and at least one NotState
                    // 3 plan for the first room.
                    if (_begincount >= 1 && _id != 0)
                    {
                        // A _currentcount of 1 means the room's NotState 3 plans include the one
                        // with this id. A count above 1 matches neither branch, so no update is
                        // sent, but the refresh and close below still run.
                        if (_currentcount==1)
                        {
                            AddRRepairPlanList.First().Id = updateid;
                            string resul = ServiceConnect.RoomConnect.UpdateRRepairPlanDtate(AddRRepairPlanList.First(), "1");
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = resul });
                        }
                        if (_currentcount==0)
                        {
                            // If the room already has a NotState 3 plan starting on the same day,
                            // no update is sent. The user is told, room states are refreshed for a
                            // start today, and the method returns after sending the close string.
                            if (_current != null && _current.StartTime.Value.Date == AddRRepairPlanList.First().StartTime.Value.Date)
                            {
                                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "已处于维修状态" });
                                if (DateTime.Now.Date == RepairBeginDate.Date)
                                {
                                    MessageEx.RefreshRoomStateEx(list);
                                }
                                Messenger.Default.Send<string>("关闭批量维修窗口");
                                return;
                            }
                            else
                            {
                                AddRRepairPlanList.First().Id = updateid;
                                string resul = ServiceConnect.RoomConnect.UpdateRRepairPlanDtate(AddRRepairPlanList.First(), "1");
                                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = resul });
                            }
                        }
                    }
                    else
                    {
                        AddRRepairPlanList.First().Id = updateid;
                        // The second argument is "0" when no plan id was passed and "1" otherwise.
                        if (_id==0)
                        {
                            string resul = ServiceConnect.RoomConnect.UpdateRRepairPlanDtate(AddRRepairPlanList.First(), "0");
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = resul });
                        }
                        else
                        {
                            string resul = ServiceConnect.RoomConnect.UpdateRRepairPlanDtate(AddRRepairPlanList.First(), "1");
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = resul });
                        }
                        
                    }
                }
                else
                {
                    // New plans for every selected room go out together in one call, and the
                    // returned text is shown unchanged.
                    string result = ServiceConnect.RoomConnect.SaveRRepairPlanByBath(AddRRepairPlanList.ToArray());
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = result });
                }
                // Only a repair starting today is refreshed here, so a future start skips the
                // refresh.
                if (RepairBeginDate.Date == DateTime.Now.Date)
                {
                     MessageEx.RefreshRoomStateEx(list);
                }
                
                // This is the same string sent by the early return above and by Cancel.
                Messenger.Default.Send<string>("关闭批量维修窗口");
            }
        }

        private bool CanExecOkBtn()
        {
            return true;
        }
        #endregion

        #region 取消按钮命
        public DelegateCommand CancelBtnCommand
        {
            get
            {
                return new DelegateCommand(ExecCancelBtn, CanExecCancelBtn);
            }
        }

        /// <summary>
        /// Sends the same close string as OK without saving anything.
        /// </summary>
        private void ExecCancelBtn()
        {
            Messenger.Default.Send<string>("关闭批量维修窗口");
        }

        private bool CanExecCancelBtn()
        {
            return true;
        }
        #endregion

    }
}

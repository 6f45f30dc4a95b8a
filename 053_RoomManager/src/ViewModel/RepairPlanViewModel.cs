/*
 * Loads a room's repair plans for editing and, when none exist, seeds one default plan so the view
 * has a row to edit. Save walks every plan: it sets the matching room's state code to
 * Common.Constants.OO, then saves the plan, and collects the room numbers of failed saves into one
 * message. The RoomMinStateModel passed in supplies the room code used for the lookup, and the
 * room number and type title for the seeded row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using Common.ViewModelBase;
using System.Collections.ObjectModel;
using MELREVIO.Server.Models.Room;
using Model.RoomModels;
using MELREVIO.Client.Services;

namespace RoomManager.ViewModel
{
    public class RepairPlanViewModel : BaseViewModel, INotifyPropertyChanged
    {
        private Model.RoomMinStateModel _MinState;
        private ObservableCollection<RepairPlanBusModel> reoairplans = null;
        /// <summary>
        /// The getter lazily creates an empty collection, so reading this property never returns
        /// null, even after null was assigned.
        /// </summary>
        public ObservableCollection<RepairPlanBusModel> _RepairPlans
        {
            get
            {
                if (reoairplans == null)
                {
                    reoairplans = new ObservableCollection<RepairPlanBusModel>();
                }
                return reoairplans;
            }
            set
            {
                reoairplans = value;
                RaisePropertyChanged("_RepairPlans");
            }
        }

        private RepairPlanBusModel selectrepairplanitem = null;
        /// <summary>
        /// Like _RepairPlans, the getter substitutes a fresh RepairPlanBusModel when nothing is
        /// selected, so bindings never read null.
        /// </summary>
        public RepairPlanBusModel _SelectRepairPlanItem
        {
            get
            {
                if (selectrepairplanitem == null)
                {
                    selectrepairplanitem = new RepairPlanBusModel();
                }
                return selectrepairplanitem;
            }
            set
            {
                selectrepairplanitem = value;
                RaisePropertyChanged("_SelectRepairPlanItem");
            }
        }
        public RepairPlanViewModel(Model.RoomMinStateModel _min)
        {
            _MinState = _min;
            //1.查找数据库中当前房间的维修计划
            this._RepairPlans = ServiceConnect.RoomConnect.QueryRRepairPlan(new TRRepairPlan() { RoomCode = _min._room_code });
            //3.如果数据库统计中没有维修计划，添加1条新维修计划
            if (_RepairPlans.Count == 0)
            {
                // The seeded plan starts now, ends one day later and has Type 1, the same type
                // RepairRecordViewModel queries. Because the lazy getter turns a null query result
                // into an empty collection, this branch also runs when the service returns null.
                Model.RoomModels.RepairPlanBusModel _model = new RepairPlanBusModel();
                _model._room_no = _min._room_no;
                _model._room_type_title = _min._room_type_title;
                _model._RepairPlan = new MELREVIO.Server.Models.Room.TRRepairPlan()
                {
                    RoomCode = _min._room_code,
                    StartTime = DateTime.Now,
                    EndTime = DateTime.Now.AddDays(1),
                    Type = 1,
                };
                _RepairPlans.Add(_model);
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        public bool Save()
        {
            // Collects failed room numbers as "101,102,"; the trailing comma is removed before
            // display.
            string _errormsg = string.Empty;

            //2.填入当前房间维修计划数据
            foreach (var item in _RepairPlans)
            {
                //改变房间状态
                var _rroom = ServiceConnect.RoomConnect.SearchRRoom(new MELREVIO.Server.Models.Room.TRRoom() { RoomCode = item._RepairPlan.RoomCode });
                // Plans whose room code finds no room are skipped entirely and are not reported as
                // failures. The room's state is updated before the plan is saved, so the state
                // changes even when the plan save then fails.
                if (_rroom.Count() >= 1)
                {
                    ServiceConnect.RoomConnect.UpdateorAddRRoom(new TRRoom
                    {
                        Id = _rroom.First().Id,
                        RoomStateCode = Common.Constants.OO,
                        RoomCode = item._RepairPlan.RoomCode
                    });

                    //保存维修计划
                    string errorText = ServiceConnect.RoomConnect.SaveRRepairPlan(item._RepairPlan);
                    // Any returned text other than Common.Constants.SUCCESS counts as a failure
                    // for this plan's room.
                    if (!errorText.Equals(Common.Constants.SUCCESS))
                    {
                        _errormsg = _errormsg + item._room_no + ",";
                    }
                    else
                    {
                        if ( item._RepairPlan.StartTime== DateTime.Now.Date)
                        {
                            TRRoomStateLog _log = new TRRoomStateLog();
                            _log.ChangeTime = DateTime.Now;
                            _log.RoomNum = item._room_no;
                            _log.OldState = _MinState._room_state_code;
                            _log.NewState = Common.Constants.OO;
                        }
                    }
                }
            }

            //5.直到所有维修计划保存为止
            if (!string.IsNullOrWhiteSpace(_errormsg))
            {
                // With failures "101,102,", the message becomes "101,102" followed by the fixed
                // failure text, and Save returns false.
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = _errormsg.Remove(_errormsg.Length - 1, 1) + "，以上房间维修计划保存失败" });

                return false;
            }
            return true;
        }
    }
}

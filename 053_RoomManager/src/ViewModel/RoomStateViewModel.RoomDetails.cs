/*
 * Pulls room status from the remote room, user and hotel services and writes it into the
 * RoomMinStateModel items that the room board shows, at three levels of detail. RefreshRoomList
 * swaps updated rooms into RoomStateList and LatestAllRoomStateList under lockObj and then reloads
 * conditions on a new thread. RefreshMin, RefreshMedium and RefreshMax fill one room's summary,
 * its MediumStateModel and its MaxStateModel, and set badges and button flags from state codes,
 * the isFw mode, hasLockPerm, canDirtyCheckIn and role permissions. The remaining methods fill the
 * nested models with future bookings, account data and logs, so RefreshMedium or RefreshMax must
 * have set MediumStateModel or MaxStateModel before their Medium or Max helpers run.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Media.Imaging;
using Common;
using Common.Control;
using Common.ViewModelBase;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using Model;

namespace RoomManager.ViewModel
{
    /// <summary>  
    /// 房态实体类ViewModel  
    /// </summary>
    public partial class RoomStateViewModel : BaseViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// 刷新列表
        /// </summary>
        public void RefreshRoomList(string roomCodeListStr)
        {
            // Any exception from the server calls or from the lookups below is caught at the end
            // and only logged, so a failed refresh leaves the lists as they were up to the failing
            // room.
            try
            {
                // A null, empty or whitespace list means nothing to refresh, so no server call is
                // made.
                if (string.IsNullOrWhiteSpace(roomCodeListStr)) { return; }

                List<RoomMinStateModel> roomModelListNew = new List<RoomMinStateModel>();

                // With several codes, for example "'101','102'", the whole string goes to the
                // server as InRoomCode. With a single code such as "'101'", the quotes are
                // stripped and "101" is sent as RoomCode.
                string[] s1 = roomCodeListStr.Split(',');
                if (s1.Count() > 1)
                {
                    roomModelListNew = MELREVIO.Client.Services.ServiceConnect.RoomConnect.QueryRoomOrder(new TRRoom { InRoomCode = roomCodeListStr }).ToList();
                }
                else if (s1.Count() == 1)
                {
                    string oneRoomCode = roomCodeListStr.Replace("\'", "");
                    roomModelListNew = MELREVIO.Client.Services.ServiceConnect.RoomConnect.QueryRoomOrder(new TRRoom { RoomCode = oneRoomCode }).ToList();
                }
                else
                    return;

                // The list updates and the building reload run under lockObj, so they are
                // serialized with any other code that locks the same object.
                lock (lockObj)
                {
                    // The building and floor lookup is reloaded on every refresh with an empty
                    // filter, so the rooms below are matched against current data.
                    BuildingCategoryList = MELREVIO.Client.Services.ServiceConnect.RoomConnect.SearchRBuilding(new TRBuilding());
                    foreach (RoomMinStateModel roomNew in roomModelListNew)
                    {
                        // A null entry ends the loop, so rooms after it in the server result are
                        // not applied in this pass.
                        if (roomNew == null)
                            break;

                        // Single needs exactly one entry with the floor code and one with the
                        // building code. None or several makes it throw, which the outer catch
                        // logs, and this aborts the rest of the refresh.
                        var floor = BuildingCategoryList.Single(x => x.Code == roomNew._floor);
                        var build = BuildingCategoryList.Single(x => x.Code == roomNew._building);

                        SetRoomMinStateModel(build, floor, roomNew, false);

                        // The same enriched instance is placed into both lists below, so the two
                        // lists share one object for this room after the refresh.
                        var _temp = roomNew;
                        SetKeepSercret2FW(_temp);

                        // Finds the floor group by floor code, then the room by room code, and
                        // replaces it in place. The outer break stops after the first group with
                        // that floor, whether or not the room was found there.
                        foreach (var _model in RoomStateList)
                        {
                            if (_model.FloorCode == _temp._floor)
                            {
                                for (int i = 0; i < _model.RModelList.Count; i++)
                                {
                                    if (_model.RModelList[i]._room_code == _temp._room_code)
                                    {
                                        // The list is replaced on the UI thread because it is
                                        // bound to the view. Invoke blocks until the delegate has
                                        // run, so the captured loop variable i still holds the
                                        // matched index.
                                        Application.Current.Dispatcher.Invoke(new Action(() =>
                                        {
                                            _model.RModelList[i] = _temp;
                                        }));

                                        break;
                                    }
                                }

                                break;
                            }
                        }


                        // Same replacement for LatestAllRoomStateList, which is kept in step with
                        // RoomStateList.
                        foreach (var model in LatestAllRoomStateList)
                        {
                            if (model.FloorCode == _temp._floor)
                            {
                                for (int i = 0; i < model.RModelList.Count; i++)
                                {
                                    if (model.RModelList[i]._room_code == _temp._room_code)
                                    {
                                        Application.Current.Dispatcher.Invoke(new Action(() =>
                                        {
                                            model.RModelList[i] = _temp;
                                        }));


                                        break;
                                    }
                                }
                                break;
                            }
                        }

                     

                    }

                    // InitializeCondition runs on its own thread so the caller does not wait for
                    // it. The thread is only started inside the lock and does not hold lockObj
                    // while it runs.
                    Thread getConditionInfo = new Thread(() =>
                    {
                        InitializeCondition();   
                    });
                    getConditionInfo.Start();
              
                }
            }
            catch (Exception ex)
            {
                this.log.Error("房态自动刷新错误：" + ex.Message, ex);
            }

        }

        /// <summary>
        /// 刷新简略信息
        /// </summary>
        public void RefreshMin(RoomMinStateModel _minstatemodel)
        {
            // Fields are copied onto the existing instance, not replaced, so views bound to it
            // keep their reference. Zero or several results leave the model unchanged.
            ObservableCollection<RoomMinStateModel> roomModelListNew = MELREVIO.Client.Services.ServiceConnect.RoomConnect.QueryRoomOrder(new TRRoom { RoomCode = _minstatemodel._room_code });
            if (roomModelListNew.Count() == 1)
            {
                _minstatemodel._room_state_code = roomModelListNew.First()._room_state_code;
                _minstatemodel._state = roomModelListNew.First()._state;
                _minstatemodel._name = roomModelListNew.First()._name;
                _minstatemodel._standard_type = roomModelListNew.First()._standard_type;
                _minstatemodel._market_type = roomModelListNew.First()._market_type;
                // This runs after _room_state_code and _state have been copied, so the colour is
                // set from the fresh state code.
                SetRoomStateColor(_minstatemodel);//颜色要单独设置
                _minstatemodel._yyd = roomModelListNew.First()._yyd;
                _minstatemodel._due_check_out_time = roomModelListNew.First()._due_check_out_time;
                _minstatemodel._Balance = roomModelListNew.First()._Balance;
                _minstatemodel._lease = roomModelListNew.First()._lease;
                _minstatemodel._lock_room = roomModelListNew.First()._lock_room;
                _minstatemodel._room_manage_state = roomModelListNew.First()._room_manage_state;
                _minstatemodel._group_mark = roomModelListNew.First()._group_mark;
                _minstatemodel._name = roomModelListNew.First()._name;
                _minstatemodel._sex = roomModelListNew.First()._sex;

                // A new badge list is created on every refresh so badges from an earlier state do
                // not pile up. Each check below adds a badge only when its field is non-null and
                // matches.
                _minstatemodel.ImageList = new ObservableCollection<ImageTemplateModel>();

                if (_minstatemodel._yyd != null)
                {
                    // Any _yyd value other than "0" counts, so "1" and "2" both add the same
                    // badge.
                    if (!_minstatemodel._yyd.Equals("0"))
                        _minstatemodel.ImageList.Add(new ImageTemplateModel { ImageSource = "预" });
                }

                if (_minstatemodel._due_check_out_time != null)
                {
                    if (_minstatemodel._due_check_out_time.Equals("1"))
                        _minstatemodel.ImageList.Add(new ImageTemplateModel { ImageSource = "预离" });
                }
                if (_minstatemodel._Balance != null)
                {

                    if (_minstatemodel._Balance.Equals(Common.Constants.YEZT2))
                    {
                        _minstatemodel.ImageList.Add(new ImageTemplateModel { ImageSource = "警告" });
                    }
                    else if (_minstatemodel._Balance.Equals(Common.Constants.YEZT3))
                    {
                        _minstatemodel.ImageList.Add(new ImageTemplateModel { ImageSource = "欠费" });
                    }
                }
                if (_minstatemodel._lock_room != null)
                {
                    if (_minstatemodel._lock_room.Equals("1"))
                        _minstatemodel.ImageList.Add(new ImageTemplateModel { ImageSource = "锁房" });
                }

                if (_minstatemodel._room_manage_state != null)
                {
                    if (_minstatemodel._room_manage_state.Equals("1"))
                        _minstatemodel.ImageList.Add(new ImageTemplateModel { ImageSource = "房管" });
                }


                // A cleaning badge is shown for both the OD and the VD state codes.
                if ( _minstatemodel._room_state_code!=null && (_minstatemodel._room_state_code.Equals(Common.Constants.OD) || _minstatemodel._room_state_code.Equals(Common.Constants.VD)))
                {
                    _minstatemodel.ImageList.Add(new ImageTemplateModel { ImageSource = "打扫" });
                }
                // These checks only turn actions off when a permission is missing. A flag that is
                // already false stays false even when the user has the permission. LockRoomEnable,
                // in contrast, is copied from hasLockPerm both ways.
                if (!User.VerifyRolePerm(Constants.TSQX0006))
                {
                    _minstatemodel.CheckInEnable = false;
                }

                if (!User.VerifyRolePerm(Constants.TSQX0011))
                {
                    _minstatemodel.ChangeRoomStausEnable = false;
                }

                _minstatemodel.LockRoomEnable = hasLockPerm;

                if (!User.VerifyRolePerm(Constants.TSQX0009))
                {
                    _minstatemodel.LfEnable = false;
                }

                if (!User.VerifyRolePerm(Constants.TSQX0007))
                {
                    _minstatemodel.ContinueLiveEnable = false;
                }

                if (!User.VerifyRolePerm(Constants.TSQX0008))
                {
                    _minstatemodel.ChangRoomEnable = false;
                }

                if (!User.VerifyRolePerm(Constants.TSQX0012))
                {
                    _minstatemodel.SetRoomManagerEnable = false;
                }
            }

        }

        /// <summary>
        /// 刷新详细信息
        /// </summary>
        public void RefreshMedium(RoomMinStateModel _minstatemodel)
        {
            // This runs before the switch. Nothing later in the method sets CheckInEnable back to
            // true.
            if (_minstatemodel._room_state_code.Equals(Common.Constants.OS))
            {
                _minstatemodel.CheckInEnable = false;
            }
            // Reserve data is fetched by room code. The guest block is visible when either the
            // name or the mobile is non-blank.
            RoomMediumStateModel roomMediumStateModel = MELREVIO.Client.Services.ServiceConnect.RoomConnect.QueryRoomReserveInfo(new TRRoom { RoomCode = _minstatemodel._room_code });

            if (!string.IsNullOrWhiteSpace(roomMediumStateModel._name) || !string.IsNullOrWhiteSpace(roomMediumStateModel._mobile))
            {
                roomMediumStateModel._yvisibility = true;
            }
            else
            {
                roomMediumStateModel._yvisibility = false;
            }

            // The orientation text is always the first info entry. Each feature label is added
            // only when its flag is exactly "1".
            roomMediumStateModel.RoomInfoList.Add(new RoomInfoTemplateModel { RoomInfo = roomMediumStateModel._toward });
            if (roomMediumStateModel._road == "1")
            {
                roomMediumStateModel.RoomInfoList.Add(new RoomInfoTemplateModel { RoomInfo = "靠马路" });
            }
            if (roomMediumStateModel._window == "1")
            {
                roomMediumStateModel.RoomInfoList.Add(new RoomInfoTemplateModel { RoomInfo = "有窗" });
            }
            if (roomMediumStateModel._quiet == "1")
            {
                roomMediumStateModel.RoomInfoList.Add(new RoomInfoTemplateModel { RoomInfo = "安静" });
            }
            if (roomMediumStateModel._smokeless == "1")
            {
                roomMediumStateModel.RoomInfoList.Add(new RoomInfoTemplateModel { RoomInfo = "无烟房" });
            }
            if (roomMediumStateModel.WesternExposure == "1")
            {
                roomMediumStateModel.RoomInfoList.Add(new RoomInfoTemplateModel { RoomInfo = "西晒" });
            }
            if (roomMediumStateModel.TopFloor == "1")
            {
                roomMediumStateModel.RoomInfoList.Add(new RoomInfoTemplateModel { RoomInfo = "顶楼" });
            }


            // From here roomMediumStateModelOne and _minstatemodel.MediumStateModel are the same
            // object, so flags set through either name reach the view.
            _minstatemodel.MediumStateModel = roomMediumStateModel;

            RoomMediumStateModel roomMediumStateModelOne = _minstatemodel.MediumStateModel;

            // Button flags depend on the state code and on isFw. Codes other than "VC", "VD" and
            // "OO" leave the flags as the server returned them. The checks after the switch run
            // last and can turn buttons off again.
            switch (_minstatemodel._room_state_code)
            {
                case "VC":

                    // For "VC", hasLockPerm governs the lock button, and reserve and card making
                    // start enabled. Later branches narrow this by mode and lock state.
                    roomMediumStateModelOne.IsLockBtn = hasLockPerm;
                    roomMediumStateModelOne.IsNeatBtn = false;
                    roomMediumStateModelOne.IsAvailableBtn = false;
                    roomMediumStateModelOne.IsLockBtn_Other = false;
                    roomMediumStateModelOne.IsReserveBtn = true;
                    roomMediumStateModelOne.IsMakeCard = true;
                    roomMediumStateModelOne.IsMaintainBtn_Other = true;
                    roomMediumStateModelOne.IsRemarkBtn_Other = true;
                    roomMediumStateModelOne.IsDirtyBtn_Other = true;
                    roomMediumStateModelOne.IsAvailableBtn_Other = false;
                    roomMediumStateModelOne.IsModifyableBtn = false;

                    if (isFw) //前台
                    {
                        if (_minstatemodel._lock_room == "1")
                        {
                            roomMediumStateModelOne.IsMaintainBtn = false;
                        }

                        roomMediumStateModelOne.IsCheckinBtn = false;
                        roomMediumStateModelOne.IsDirtyBtn = true;
                        roomMediumStateModelOne.IsMaintainBtn = true;
                        roomMediumStateModelOne.IsRemarkBtn = true;
                        roomMediumStateModelOne.IsOtherBtn = false;
                    }
                    else //客房
                    {
                        // In the non-front-desk mode, check-in is offered only when _yyd is
                        // exactly "0". A locked room then also loses reserve and check-in.
                        if (_minstatemodel._yyd != "0")
                        {
                            roomMediumStateModelOne.IsCheckinBtn = false;
                        }
                        else
                        {
                            roomMediumStateModelOne.IsCheckinBtn = true;
                        }

                        roomMediumStateModelOne.IsMaintainBtn = false;
                        roomMediumStateModelOne.IsRemarkBtn = false;
                        roomMediumStateModelOne.IsOtherBtn = true;
                        if (_minstatemodel._lock_room == "1")
                        {
                            roomMediumStateModelOne.IsReserveBtn = false;
                            roomMediumStateModelOne.IsCheckinBtn = false;
                        }
                    }

                    // For a locked room in either mode, the lock button hides, unlocking follows
                    // hasLockPerm and the lock reason label is shown. Otherwise the label is
                    // cleared.
                    if (_minstatemodel._lock_room == "1")
                    {
                        roomMediumStateModelOne.IsLockBtn = false;
                        roomMediumStateModelOne.IsAvailableBtn = hasLockPerm;
                        roomMediumStateModelOne.IsMaintainBtn_Other = false;
                        roomMediumStateModelOne.IsModifyableBtn = false;
                        _minstatemodel.MediumStateModel.Reason = "锁房原因：";
                    }
                    else
                        _minstatemodel.MediumStateModel.Reason = "";
                    break;
                case "VD":
                    if (isFw)
                    {
                        roomMediumStateModelOne.IsLockBtn = hasLockPerm;
                        roomMediumStateModelOne.IsRemarkBtn = true;
                        roomMediumStateModelOne.IsOtherBtn = false;
                    }
                    else
                    {
                        roomMediumStateModelOne.IsLockBtn = false;
                        roomMediumStateModelOne.IsRemarkBtn = false;
                        roomMediumStateModelOne.IsOtherBtn = true;
                    }
                    // For "VD", check-in follows canDirtyCheckIn in both modes, whatever the
                    // room's lock state.
                    roomMediumStateModelOne.IsCheckinBtn = canDirtyCheckIn;
                    roomMediumStateModelOne.IsNeatBtn = true;
                    roomMediumStateModelOne.IsMaintainBtn = true;
                    roomMediumStateModelOne.IsAvailableBtn = false;
                    roomMediumStateModelOne.IsLockBtn_Other = hasLockPerm;
                    roomMediumStateModelOne.IsReserveBtn = true;
                    roomMediumStateModelOne.IsMakeCard = false;
                    roomMediumStateModelOne.IsMaintainBtn_Other = false;
                    roomMediumStateModelOne.IsRemarkBtn_Other = true;
                    roomMediumStateModelOne.IsDirtyBtn_Other = false;
                    roomMediumStateModelOne.IsAvailableBtn_Other = true;

                    // When the room is locked, maintenance and modification are disabled. The
                    // front desk can unlock if hasLockPerm is true, and the other mode loses
                    // reservation.
                    if (_minstatemodel._lock_room == "1")
                    {
                        roomMediumStateModelOne.IsLockBtn_Other = false;
                        roomMediumStateModelOne.IsAvailableBtn_Other = true;
                        roomMediumStateModelOne.IsMaintainBtn_Other = false;
                        roomMediumStateModelOne.IsMaintainBtn = false;
                        roomMediumStateModelOne.IsModifyableBtn = false;
                        _minstatemodel.MediumStateModel.Reason = "锁房原因：";

                        if (isFw) //前台
                        {
                            roomMediumStateModelOne.IsAvailableBtn = hasLockPerm;
                            roomMediumStateModelOne.IsLockBtn = false;
                        }
                        else
                        {
                            roomMediumStateModelOne.IsReserveBtn = false;
                        }


                    }
                    else
                        _minstatemodel.MediumStateModel.Reason = "";
                    break;
                // For "OO", only unlocking, modifying and remarks stay enabled. The reason text is
                // the Content of the first repair plan for this room with State 3, or null if
                // there is none.
                case "OO":
                    roomMediumStateModelOne.IsCheckinBtn = false;
                    roomMediumStateModelOne.IsLockBtn = false;
                    roomMediumStateModelOne.IsNeatBtn = false;
                    roomMediumStateModelOne.IsMaintainBtn = false;
                    roomMediumStateModelOne.IsAvailableBtn = true;
                    roomMediumStateModelOne.IsModifyableBtn = true;
                    roomMediumStateModelOne.IsRemarkBtn = true;
                    roomMediumStateModelOne.IsOtherBtn = false;
                    if (isFw)
                    {
                        roomMediumStateModelOne.IsDirtyBtn = false;
                    }

                    _minstatemodel.MediumStateModel.Reason = "维修原因：";
                    _minstatemodel.MediumStateModel._lock_room_why = MELREVIO.Client.Services.ServiceConnect.RoomConnect.SearchRRepairPlan(new TRRepairPlan { RoomCode = _minstatemodel._room_code, State = 3 }).FirstOrDefault()?.Content;
                    break;
            }


            // Hotels for which IsFairRules2Way returns true lose hourly check-in, check-in and
            // reserve. This runs after the switch, so it wins over any state-based setting.
            if (MELREVIO.Client.Services.ServiceConnect.RoomConnect.IsFairRules2Way(roomMediumStateModelOne._hotel_code) == true)
            {
                _minstatemodel.CheckInHourEnable = false;
                roomMediumStateModelOne.IsCheckinBtn = false;
                roomMediumStateModelOne.IsReserveBtn = false;
            }

            // ClassCode 2 turns off hourly check-in and the check-in button but leaves reserve as
            // set above.
            if (roomMediumStateModelOne.ClassCode == 2)
            {
                _minstatemodel.CheckInHourEnable = false;
                roomMediumStateModelOne.IsCheckinBtn = false;
            }

        }
        /// <summary>
        /// 刷新具体信息
        /// </summary>
        public void RefreshMax(RoomMinStateModel _minstatemodel)
        {

            // Order details are fetched by room code and the room's current order number. The
            // model expects _minstatemodel.MaxStateModel to be non-null, because its ImageSource
            // is read next.
            RoomMaxStateModel roomMaxStateModel = MELREVIO.Client.Services.ServiceConnect.RoomConnect.QueryRoomOrderInfo(new TRRoom { RoomCode = _minstatemodel._room_code, OrderNo = _minstatemodel._order_no });

            roomMaxStateModel.IsKeepSercret2FW = IsKeepSercret2FW;
            // The photo is fetched only while the current MaxStateModel has none. ShowImage then
            // sets it on the new roomMaxStateModel, which becomes MaxStateModel below, so later
            // refreshes reuse the stored image.
            if (_minstatemodel.MaxStateModel.ImageSource == null)
            {


                // The blob lookup runs on a background thread so it does not block the caller. Its
                // errors are logged there because they cannot reach this method's caller.
                Thread thread = new Thread(() =>
                {
                    try
                    {
                        ShowImage(_minstatemodel._order_no, roomMaxStateModel);
                    }
                    catch (Exception e)
                    {
                        log.Error(e.Message, e);
                    }
                })
                {
                    IsBackground = true //后台执行线程，主程序退出即不再执行；
                };

                thread.Start();
            }
            else
                roomMaxStateModel.ImageSource = _minstatemodel.MaxStateModel.ImageSource;//监护图像只查询一次

            // The display text is the market type followed by a detail in brackets that depends on
            // the type. For example, a type matching RZSCFL4 with _name "abc" gives the type text
            // followed by "(abc)". A type matching none of the four constants leaves _display as
            // the server returned it.
            if (!string.IsNullOrWhiteSpace(roomMaxStateModel._market_type))
            {
                if (roomMaxStateModel._market_type == Common.Constants.RZSCFL1)
                {
                    roomMaxStateModel._display = roomMaxStateModel._market_type + "(" + roomMaxStateModel._member_acc_no + ")";
                }
                else if (roomMaxStateModel._market_type == Common.Constants.RZSCFL2)
                {
                    roomMaxStateModel._display = roomMaxStateModel._market_type + "(" + roomMaxStateModel._pu_name + ")";

                }
                else if (roomMaxStateModel._market_type == Common.Constants.RZSCFL3)
                {
                    roomMaxStateModel._display = roomMaxStateModel._market_type + "(" + roomMaxStateModel._medi_name + ")";

                }
                else if (roomMaxStateModel._market_type == Common.Constants.RZSCFL4)
                {
                    roomMaxStateModel._display = roomMaxStateModel._market_type + "(" + roomMaxStateModel._name + ")";
                }
            }

            roomMaxStateModel.RoomInfoList.Add(new RoomInfoTemplateModel { RoomInfo = roomMaxStateModel._toward });
            // Here the road label is added when _road is "0", unlike RefreshMedium, which adds its
            // road label on "1".
            if (roomMaxStateModel._road == "0")
            {
                roomMaxStateModel.RoomInfoList.Add(new RoomInfoTemplateModel { RoomInfo = "不靠马路" });
            }
            if (roomMaxStateModel._window == "1")
            {
                roomMaxStateModel.RoomInfoList.Add(new RoomInfoTemplateModel { RoomInfo = "有窗" });
            }
            if (roomMaxStateModel._quiet == "1")
            {
                roomMaxStateModel.RoomInfoList.Add(new RoomInfoTemplateModel { RoomInfo = "安静" });
            }
            if (roomMaxStateModel._smokeless == "1")
            {
                roomMaxStateModel.RoomInfoList.Add(new RoomInfoTemplateModel { RoomInfo = "无烟房" });
            }
            if (roomMaxStateModel.WesternExposure == "1")
            {
                roomMaxStateModel.RoomInfoList.Add(new RoomInfoTemplateModel { RoomInfo = "西晒" });
            }
            if (roomMaxStateModel.TopFloor == "1")
            {
                roomMaxStateModel.RoomInfoList.Add(new RoomInfoTemplateModel { RoomInfo = "顶楼" });
            }
            // Where the housekeeping setting is on, both inspection buttons show. The front desk
            // keeps the room-inspection visibility on the summary model, and the other mode keeps
            // it on the detail model.
            if (HousekeepSetControl.HousekeepingSet())
            {
                _minstatemodel.ChkOkBtnVisibility = Visibility.Visible;
                if (isFw)
                {
                    _minstatemodel.ChkRoomBtnVisibility = Visibility.Visible;
                }
                else
                {
                    roomMaxStateModel.ChkRoomBtnVisibility = Visibility.Visible;
                }


            }
            else
            {
                _minstatemodel.ChkOkBtnVisibility = Visibility.Collapsed;
                if (isFw)
                {
                    _minstatemodel.ChkRoomBtnVisibility = Visibility.Collapsed;
                }
                else
                {
                    roomMaxStateModel.ChkRoomBtnVisibility = Visibility.Collapsed;
                }
            }


            // Assigned before the tweaks below, so changes made through MaxStateModel and through
            // roomMaxStateModel hit the same object.
            _minstatemodel.MaxStateModel = roomMaxStateModel;//有数据的时候需要赋值 
            if (isFw)
            {
                // At the front desk, OC offers the dirty button and OD offers the tidy button.
                // Other state codes leave both flags untouched.
                if (_minstatemodel._room_state_code.Equals(Common.Constants.OC))
                {
                    _minstatemodel.MaxStateModel.IsDirtyBtn = true;
                    _minstatemodel.MaxStateModel.IsNeatBtn = false;
                }
                else if (_minstatemodel._room_state_code.Equals(Common.Constants.OD))
                {
                    _minstatemodel.MaxStateModel.IsDirtyBtn = false;
                    _minstatemodel.MaxStateModel.IsNeatBtn = true;
                }
            }
            else//客房中心操作
            {
                // In the other mode, the inspection-complete button needs TSQX0088 and is offered
                // only in the waiting and in-progress states. Starting a new inspection needs
                // TSQX0087 and is offered only when the room is in none of the three listed
                // states.
                if (_minstatemodel._room_service_state_code == "ROOM_CHK_WAIT_STATE")
                {
                    if (!User.VerifyRolePerm(Constants.TSQX0088))
                    {
                        _minstatemodel.IsChkOkBtnEnable = false;
                    }
                    else
                    {
                        _minstatemodel.IsChkOkBtnEnable = true;
                    }
                    roomMaxStateModel.IsChkRoomBtnEnable = false;
                }
                else if (_minstatemodel._room_service_state_code == "ROOM_CHKING_STATE")
                {
                    if (!User.VerifyRolePerm(Constants.TSQX0088))
                    {
                        _minstatemodel.IsChkOkBtnEnable = false;
                    }
                    else
                    {
                        _minstatemodel.IsChkOkBtnEnable = true;
                    }
                    roomMaxStateModel.IsChkRoomBtnEnable = false;

                }
                else if (_minstatemodel._room_service_state_code == "ROOM_CHK_OK")
                {
                    _minstatemodel.IsChkOkBtnEnable = false;
                    roomMaxStateModel.IsChkRoomBtnEnable = false;
                }
                else
                {
                    _minstatemodel.IsChkOkBtnEnable = false;
                    if (!User.VerifyRolePerm(Constants.TSQX0087))
                    {
                        roomMaxStateModel.IsChkRoomBtnEnable = false;
                    }
                    else
                    {
                        roomMaxStateModel.IsChkRoomBtnEnable = true;
                    }

                }

            }
            // A _is_handprice of "2" puts the event name into both the price tip and the bracketed
            // price info.
            if (roomMaxStateModel._is_handprice == "2")//手工价判断
            {
                _minstatemodel.MaxStateModel.RoomPriceTip = "房价活动【" + roomMaxStateModel.event_name + "】";
                _minstatemodel.MaxStateModel.RoomPriceInfo = "(" + roomMaxStateModel.event_name + ")";
            }

            // RoomPriceName is cleared first and ends up either as the price-code name or as the
            // standard name. Example: if the constant is missing, or its FirstValue is not "2",
            // flag stays false and _standard_name is used.
            RoomPriceName = "";

            var flag = false;
            MELREVIO.Server.Models.Hotel.THSysConstant constant = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHSysConstant(new MELREVIO.Server.Models.Hotel.THSysConstant { Code = "C_JGTX" }).FirstOrDefault();
            // When the constant's FirstValue is "2", the view switches to the price-code label and
            // visibility. The name is taken from the first price-code record matching the order's
            // RoomPriceCode. If no record is found, it falls back to the standard name.
            if (constant != null && constant.FirstValue == "2")
            {
                SysRoomPriceVis = Visibility.Visible;
                SysStandardVis = Visibility.Collapsed;
                StandardName = "价格码";
                if (!string.IsNullOrEmpty(roomMaxStateModel.RoomPriceCode))
                {
                    var roomPriceCode = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchTHRoomPriceCode(new MELREVIO.Server.Models.Hotel.THRoomPriceCode { RoomPriceCode = roomMaxStateModel.RoomPriceCode }).FirstOrDefault();
                    if (roomPriceCode != null)
                    {
                        flag = true;
                        RoomPriceName = roomPriceCode.PriceName;
                    }


                }
            }
            if (!flag)
            {
                RoomPriceName = _minstatemodel.MaxStateModel._standard_name;
            }
        }

        /// <summary>
        ///显示监护图像
        /// </summary>
        private void ShowImage(string orderNo, RoomMaxStateModel maxItem)
        {
            // Nothing is loaded when the detail model is marked IsKeepSercret2FW, so the photo
            // stays empty.
            if (maxItem.IsKeepSercret2FW)
                return;

            // The order is looked up by maxItem._order_no. The chain order, archive number, first
            // guest and its photo blob stops quietly at any missing link.
            var result_tuorder = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUOrder(new MELREVIO.Server.Models.User.TUOrder { OrderNo = maxItem._order_no }).FirstOrDefault();
            if (result_tuorder == null)
                return;

            if (!string.IsNullOrWhiteSpace(result_tuorder.ArchivesNo))//不为空，查询文档表相片定位
            {
                var result_temp = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUGuest(new MELREVIO.Server.Models.User.TUGuest { ArchivesNo = result_tuorder.ArchivesNo });
                if (result_temp.Count > 0)
                {
                    // The blob is read for the first guest's Id, which must have a value here.
                    var imageSource = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchBlobFile("t_u_guest", result_temp.First().Id.Value, "宾客相片");
                    if (imageSource != null)
                    {
                        // The stream is rewound so that BitmapImage decodes from the first byte.
                        MemoryStream memStream = new MemoryStream(imageSource);
                        memStream.Seek(0, SeekOrigin.Begin);

                        // The bitmap is built on the UI thread through Invoke, so the object
                        // assigned to the bound ImageSource belongs to that thread. The shared
                        // newBitmap field is cleared again once the image is assigned.
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            newBitmap = new BitmapImage();
                            newBitmap.BeginInit();
                            newBitmap.StreamSource = memStream;
                            newBitmap.EndInit();
                            maxItem.ImageSource = newBitmap;
                            newBitmap = null;
                        }));

                    }
                }
            }


        }

        /// <summary>
        /// 刷新中等信息查询宾客信息
        /// </summary>
        public void RefreshMediumFWardRoomState(RoomMinStateModel _minstatemodel)
        {
            // The list is cleared before the call, so a null result leaves the medium view with no
            // future bookings.
            _minstatemodel.MediumStateModel._WardRoomStates.Clear();
            // Entries run up to fourteen days from now. The first entry of the result is removed
            // before the rest are shown.
            ObservableCollection<FWardRoomState> _forwardContentList = MELREVIO.Client.Services.ServiceConnect.UserConnect.SelectFwardRoomStateByRoomCode(DateTime.Now.AddDays(14), new TRRoom { RoomCode = _minstatemodel._room_code });
            if (_forwardContentList == null)
            {
                return;
            }
            _forwardContentList.RemoveAt(0);
            foreach (FWardRoomState ModelItem in _forwardContentList)
            {

                Model.UserModels.ForWardRoomsModel _FW = new Model.UserModels.ForWardRoomsModel();
                foreach (var Left in ModelItem.Content)
                {
                    // Each content string of the form "text|order" is split into display text and
                    // order number, for example "abc|123" gives _Content "abc" and OrderNo "123".
                    // Strings with no bar, or with more than one, are kept whole with no order
                    // number.
                    string[] LeftRights = Left.Split('|');
                    if (LeftRights.Length == 2)
                    {
                        _FW._FwrRooms.Add(new Model.UserModels.FWRoomModel() { _Content = LeftRights[0], OrderNo = LeftRights[1] });
                    }
                    else
                    {
                        _FW._FwrRooms.Add(new Model.UserModels.FWRoomModel() { _Content = Left });
                    }
                }

                _minstatemodel.MediumStateModel._WardRoomStates.Add(_FW);
            }
        }


        /// <summary>
        /// 刷新详细信息查询宾客信息
        /// </summary>
        public void RefreshMaxFWardRoomState(RoomMinStateModel _minstatemodel)
        {
            // Same process as the medium version, but the result goes into MaxStateModel, which
            // RefreshMax must have set first.
            _minstatemodel.MaxStateModel._WardRoomStates.Clear();

            ObservableCollection<FWardRoomState> _forwardContentList = MELREVIO.Client.Services.ServiceConnect.UserConnect.SelectFwardRoomStateByRoomCode(DateTime.Now.AddDays(14), new TRRoom { RoomCode = _minstatemodel._room_code });//获取2周以内信息
            if (_forwardContentList == null)
            {
                return;
            }
            _forwardContentList.RemoveAt(0);

            foreach (FWardRoomState ModelItem in _forwardContentList)
            {
                Model.UserModels.ForWardRoomsModel _FW = new Model.UserModels.ForWardRoomsModel();
                foreach (var Left in ModelItem.Content)
                {
                    string[] LeftRights = Left.Split('|');
                    if (LeftRights.Length == 2)
                    {
                        _FW._FwrRooms.Add(new Model.UserModels.FWRoomModel() { _Content = LeftRights[0], OrderNo = LeftRights[1] });
                    }
                    else
                    {
                        _FW._FwrRooms.Add(new Model.UserModels.FWRoomModel() { _Content = Left });
                    }

                }

                _minstatemodel.MaxStateModel._WardRoomStates.Add(_FW);
            }
        }

        /// <summary>
        /// 查询账户信息
        /// </summary>
        public void QueryAccountOrder(RoomMaxStateModel _maxmodel)
        {
            try
            {
                AccountsOrdersList.Clear();
                this.AccountsOrdersList = new ObservableCollection<Model.UserModels.AccountsOrder>();

                // The list is replaced by the server result for this order. The null and count
                // check then guards the deposit lookup.
                AccountsOrdersList = MELREVIO.Client.Services.ServiceConnect.UserConnect.QueryUOrder(new MELREVIO.Server.Models.User.TUOrder { OrderNo = _maxmodel._order_no });

                if (AccountsOrdersList != null && AccountsOrdersList.Count > 0)
                {
                    try
                    {
                        //获取虚拟余额 存储过程
                        MELREVIO.Server.Models.Hotel.THAccounts accouts = new MELREVIO.Server.Models.Hotel.THAccounts() { No = AccountsOrdersList[0].OrderNo };

                        // The deposit figure from the first accounts row is copied onto the first
                        // order only.
                        ThAccountsList = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SelectHAccountsYuee(accouts);

                        if (ThAccountsList != null && ThAccountsList.Count > 0)
                        {
                            AccountsOrdersList[0].ExistDeposit = ThAccountsList[0].ExistDeposit;
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }

                // AccountsOrders becomes the order whose number matches the detail model, or null
                // when none matches. Exceptions are rethrown to the caller, not handled here.
                AccountsOrders = this.AccountsOrdersList.FirstOrDefault(x => x.OrderNo == _maxmodel._order_no);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 查询具体信息日志
        /// </summary>
        public void QueryRoomLog_Max(RoomMinStateModel _minstatemodel)
        {
            // Room-state log entries are looked up by room number with TopCount set to 10, and
            // replace the detail view's list.
            _minstatemodel.MaxStateModel.RoomLogList = MELREVIO.Client.Services.ServiceConnect.RoomConnect.SearchRRoomStateLog(new TRRoomStateLog { RoomNum = _minstatemodel._room_no, TopCount = 10 });
        }

        /// <summary>
        /// 查询中等信息日志
        /// </summary>
        public void QueryRoomLog_Medium(RoomMinStateModel _minstatemodel)
        {
            // Same query as the detail log, but the result goes into MediumStateModel.
            _minstatemodel.MediumStateModel.RoomLogList = MELREVIO.Client.Services.ServiceConnect.RoomConnect.SearchRRoomStateLog(new TRRoomStateLog { RoomNum = _minstatemodel._room_no, TopCount = 10 });
        }

        /// <summary>
        /// 查询订单日志
        /// </summary>
        public void QueryOrderLog(RoomMinStateModel _minstatemodel)
        {
            _minstatemodel.MaxStateModel.OrderLogList.Clear();
            // The list is replaced by the check-in log of the room's current order. The filter is
            // passed with null for the second argument.
            _minstatemodel.MaxStateModel.OrderLogList = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUCheckInLog(new TUCheckInLog { OrderNo = _minstatemodel._order_no }, null).List;
            #region 转换value为 key
            // Each entry's BusinessType is converted by GetBusinesstypeByChinesse, and the
            // converted value is written back onto that entry.
            _minstatemodel.MaxStateModel.OrderLogList.ToList().ForEach(cc =>
            {
                cc.BusinessType = MELREVIO.Server.Common.Logtype.GetBusinesstypeByChinesse(cc.BusinessType);
            });
            #endregion
        }
    }
}

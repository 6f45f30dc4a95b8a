/*
 * Filters the room-state board by taking every room from LatestAllRoomStateList and rebuilding
 * RoomStateList as building/floor groups that hold only the matching rooms. CheckConditionHandle
 * runs the multi-panel filter: SetChooseRes builds one room set per checked-condition collection,
 * SetTeamOrUnoinRes builds one set each for the team and meeting selections, and the sets are
 * intersected. CheckRoomStateHandle is a quick filter by room-state group, and it clears every
 * checked condition afterwards. Both handlers group rooms the same way and reset each shown room
 * to its small tile through RecoverRoomItem. RefreshByBuilding then trims the current
 * RoomStateList in place.
 */
using GalaSoft.MvvmLight.Command;
using MELREVIO.CommonBusiness;
using MELREVIO.Server.Models.Hotel;
using log4net;
using Microsoft.Practices.Prism.Commands;
using Model;
using RoomManager.Bussiness;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Telerik.Windows.Controls;

using MELREVIO.Server.Models.Member;
using MELREVIO.Server.Models.Room;
namespace RoomManager.ViewModel
{
    public partial class RoomStateViewModel : Common.ViewModelBase.BaseViewModel, System.ComponentModel.INotifyPropertyChanged
    {
        #region 查询条件集合

        /// <summary>
        /// Within one panel a room passes if it matches any checked condition, and across panels it
        /// must pass all of them. A panel with nothing checked, or with everything checked, lets
        /// every room through. The Condition argument is not read. The result always starts from
        /// LatestAllRoomStateList, not from the list currently shown, so filters never stack on one
        /// another.
        /// </summary>
        public void CheckConditionHandle(object Condition)
        {
            // Flattens every group's RModelList into one list of rooms, which is the input for
            // each panel below.
            ObservableCollection<RoomMinStateModel> allRoomList = new ObservableCollection<RoomMinStateModel>();
            LatestAllRoomStateList.ToList().ForEach(x => { x.RModelList.ToList().ForEach(y => { allRoomList.Add(y); }); });
            //房间列表逐级查询

            //栋座筛选
            ObservableCollection<RoomMinStateModel> buildingSelecteRes = new ObservableCollection<RoomMinStateModel>();
            //先获取条件集合
            List<ConditionsModel> buildingSelectConditions = _BuildingConditions.Where(x => x._IsChecked == true).ToList();
            // Each panel gets a fresh result collection, and SetChooseRes fills it.
            SetChooseRes("building", buildingSelecteRes, allRoomList, buildingSelectConditions, _BuildingConditions);

            //楼层筛选
            ObservableCollection<RoomMinStateModel> floorSelecteRes = new ObservableCollection<RoomMinStateModel>();
            List<ConditionsModel> floorSelectConditions = _FloorConditions.Where(x => x._IsChecked == true).ToList();
            SetChooseRes("floor", floorSelecteRes, allRoomList, floorSelectConditions, _FloorConditions);

            //房态筛选
            ObservableCollection<RoomMinStateModel> roomStateSelecteRes = new ObservableCollection<RoomMinStateModel>();
            List<ConditionsModel> roomStateSelectConditions = _RoomStateConditions.Where(x => x._IsChecked == true).ToList();
            SetChooseRes("roomState", roomStateSelecteRes, allRoomList, roomStateSelectConditions, _RoomStateConditions);

            //房间类型筛选
            ObservableCollection<RoomMinStateModel> roomTypeSelecteRes = new ObservableCollection<RoomMinStateModel>();
            List<ConditionsModel> roomTypeSelectConditions = _RoomTypeConditions.Where(x => x._IsChecked == true).ToList();
            SetChooseRes("roomType", roomTypeSelecteRes, allRoomList, roomTypeSelectConditions, _RoomTypeConditions);

            //标准类型筛选
            ObservableCollection<RoomMinStateModel> standardSelecteRes = new ObservableCollection<RoomMinStateModel>();
            List<ConditionsModel> standardSelectConditions = _StandardConditions.Where(x => x._IsChecked == true).ToList();
            SetChooseRes("standard", standardSelecteRes, allRoomList, standardSelectConditions, _StandardConditions);

            //客源类型筛选
            ObservableCollection<RoomMinStateModel> guestSourceSelecteRes = new ObservableCollection<RoomMinStateModel>();
            List<ConditionsModel> guestSourceSelectConditions = _GuestSourceConditions.Where(x => x._IsChecked == true).ToList();
            SetChooseRes("guestSource", guestSourceSelecteRes, allRoomList, guestSourceSelectConditions, _GuestSourceConditions);

            //渠道类型筛选
            ObservableCollection<RoomMinStateModel> ChannelSelecteRes = new ObservableCollection<RoomMinStateModel>();
            List<ConditionsModel> ChannelSelectConditions = _channelConditions.Where(x => x._IsChecked == true).ToList();
            SetChooseRes("channel", ChannelSelecteRes, allRoomList, ChannelSelectConditions, _ChannelConditions);

            //团队筛选
            ObservableCollection<RoomMinStateModel> teamSelecteRes = new ObservableCollection<RoomMinStateModel>();
            // The team and meeting filters use a single selected item rather than a set of
            // checkboxes, so they go through SetTeamOrUnoinRes.
            SetTeamOrUnoinRes(teamSelecteRes, allRoomList, _SelectTeam, _TeamObc);

            //会议筛选
            ObservableCollection<RoomMinStateModel> unionSelecteRes = new ObservableCollection<RoomMinStateModel>();
            SetTeamOrUnoinRes(unionSelecteRes, allRoomList, _SelectUnion, _UnionObc);



            //获取到筛选后的条件集合
            ObservableCollection<RoomMinStateModel> chooseRoomList = new ObservableCollection<RoomMinStateModel>();
            // Intersect keeps only rooms found in all nine sets, with no duplicates, and keeps
            // them in the order of buildingSelecteRes. Example: building gives {A,B,C}, floor
            // gives {B,C} and every other panel gives all rooms, so the result is {B,C}.
            buildingSelecteRes.Intersect(floorSelecteRes).Intersect(roomStateSelecteRes).Intersect(roomTypeSelecteRes).Intersect(standardSelecteRes).Intersect(guestSourceSelecteRes).Intersect(ChannelSelecteRes).Intersect(teamSelecteRes).Intersect(unionSelecteRes).ToList().ForEach(x =>
            {
                chooseRoomList.Add(x);
            });
            ObservableCollection<RoomStateModel> roomStateListList = new ObservableCollection<RoomStateModel>();
            // Top-level categories (ParentCode "0") are buildings, and their children are floors.
            // A filtered room whose _building/_floor pair matches no such building and floor is
            // not shown.
            foreach (BuildingCategory bitem in BuildingCategoryList.Where(b => b.ParentCode == "0"))//获取楼栋下楼层

            {
                if (bitem != null)
                    foreach (BuildingCategory fitem in BuildingCategoryList.Where(f => f.ParentCode == bitem.Code))
                        if (fitem != null)
                        {
                            //新增栋座楼层房间
                            RoomStateModel roomStateItem = new RoomStateModel() { BuildingTitle = bitem.Title, FloorTitle = fitem.Title, _ColumnCount = ColumnCountNow, BuildingCode = bitem.Code, FloorCode = fitem.Code };

                            //查找满足条件的房间
                            var li = chooseRoomList.Where(r => r._building.Equals(bitem.Code) && r._floor.Equals(fitem.Code)).ToList();
                            // Floors with no matching room are left out, so the board shows no
                            // empty rows.
                            if (li.Count() > 0)
                            {
                                foreach (RoomMinStateModel ritem in li)
                                {
                                    // Clears any enlarged or popup state a room had before it is
                                    // placed on the rebuilt board.
                                    RecoverRoomItem(ritem);
                                    roomStateItem.RModelList.Add(ritem);
                                }
                                roomStateListList.Add(roomStateItem);
                            }
                        }
            }
            // Replaces the whole collection in one assignment rather than changing the old one.
            RoomStateList = roomStateListList;
        }
        /// <summary>
        /// 把房间状态信息还原
        /// </summary>
        /// <param name="ritem"></param>
        private void RecoverRoomItem(RoomMinStateModel ritem)
        {
            // Sets the room back to the current small tile size and its minimal-state view, hides
            // both lived/not-lived views and sets _IsOpen to false. This changes the room object
            // that was passed in.
            double sw = SmallRoomItemWidth;
            double sh = SmallRoomItemHeight;

            ritem.RestoredWidth = sw;
            ritem.RestoredHeight = sh;

            ritem.Lived_Visibility = false;
            ritem.Not_Lived_Visibility = false;
            ritem.MinState_Visibility = true;
            ritem._IsOpen = false;

        }
        /// <summary>
        /// 对团队、会议的条件进行筛选
        /// </summary>
        /// <param name="selectRes"></param>
        /// <param name="allRoomList"></param>
        /// <param name="selectCondition"></param>
        /// <param name="allConditions"></param>
        private void SetTeamOrUnoinRes(ObservableCollection<RoomMinStateModel> selectRes, ObservableCollection<RoomMinStateModel> allRoomList, ConditionsModel selectCondition, ObservableCollection<ConditionsModel> allConditions)
        {
            // The first entry of allConditions stands for "everything" and is compared with
            // Equals, so allConditions must not be empty when a selection exists.
            if (selectCondition == null || selectCondition.Equals(allConditions[0]))//没有选择或全部
            {
                allRoomList.ToList().ForEach(x =>
                {
                    if (!selectRes.Contains(x))
                    {
                        selectRes.Add(x);
                    }
                });
            }
            else
            {
                // With a specific team or meeting chosen, only rooms whose _rela_code equals that
                // condition's code are kept. Contains stops the same room from being added twice.
                allRoomList.Where(x => x._rela_code == selectCondition._ConditionCode).ToList().ForEach(x =>
                 {
                     if (!selectRes.Contains(x))
                     {
                         selectRes.Add(x);
                     }

                 });
            }
        }
        /// <summary>
        /// 对选择条件的处理
        /// </summary>
        /// <param name="conditionType"></param>
        /// <param name="chooseRes"></param>
        /// <param name="allRoomList"></param>
        /// <param name="selectedConditions"></param>
        /// <param name="allConditions"></param>
        private void SetChooseRes(string conditionType, ObservableCollection<RoomMinStateModel> chooseRes, ObservableCollection<RoomMinStateModel> allRoomList, List<ConditionsModel> selectedConditions, ObservableCollection<ConditionsModel> allConditions)
        {
            // When no box is checked or every box is checked, the filter passes every room. So
            // "all checked" and "none checked" give the same result.
            if (selectedConditions.Count() == 0 || selectedConditions.Count() == allConditions.Count)
            {
                allRoomList.ToList().ForEach(x =>
                {
                    if (!chooseRes.Contains(x))
                    {
                        chooseRes.Add(x);
                    }
                });

            }
            else
            {
                // The rooms matched by each checked condition are merged into chooseRes, which
                // makes the panel an OR of its conditions.
                foreach (ConditionsModel citem in selectedConditions)
                {
                    List<RoomMinStateModel> tempStateList = new List<RoomMinStateModel>();
                    // A conditionType that no case matches leaves tempStateList empty, so that
                    // condition adds no rooms.
                    switch (conditionType)
                    {
                        case "building":
                            tempStateList = allRoomList.Where(x => x._building == citem._ConditionCode).ToList();
                            break;
                        case "floor":
                            tempStateList = allRoomList.Where(x => x._floor == citem._ConditionCode).ToList();
                            break;
                        case "roomState":
                            // Some room-state codes do not compare with _room_state_code. "YL"
                            // tests _due_check_out_time, "YEZT2" and "YEZT3" compare _Balance with
                            // constants, and "YEZT4" tests _yyd. Every other code is matched
                            // directly against _room_state_code.
                            if (citem._ConditionCode == "YL")
                            {
                                tempStateList = allRoomList.Where(x => x._due_check_out_time == "1").ToList();
                            }
                            else if (citem._ConditionCode == "YEZT2")
                            {
                                tempStateList = allRoomList.Where(x => x._Balance == Common.Constants.YEZT2).ToList();
                            }
                            else if (citem._ConditionCode == "YEZT3")
                            {
                                tempStateList = allRoomList.Where(x => x._Balance == Common.Constants.YEZT3).ToList();
                            }
                            else if (citem._ConditionCode == "YEZT4")
                            {
                                tempStateList = allRoomList.Where(x => x._yyd == "1").ToList();
                            }
                            else
                            {
                                tempStateList = allRoomList.Where(x => x._room_state_code == citem._ConditionCode).ToList();
                            }
                            break;
                        case "roomType":
                            tempStateList = allRoomList.Where(x => x._room_type_code == citem._ConditionCode).ToList();
                            break;
                        case "standard":
                            // The condition code is turned into the name stored on the room before
                            // comparing. A code outside "1" to "4" maps to null.
                            tempStateList = allRoomList.Where(x => x._standard_type == Convert2StdTypeName(citem._ConditionCode)).ToList();
                            break;
                        case "guestSource":
                            // Only the title text before the first '(' is compared. For example, a
                            // title "A(3)" matches rooms whose _market_type is exactly "A".
                            tempStateList = allRoomList.Where(x => x._market_type == citem._ConditionTitile.Split('(')[0]).ToList();
                            break;
                        case "channel":
                            // Channel matching uses a substring test: a room passes when its
                            // _order_type contains the title text before the first '('.
                            tempStateList = allRoomList.Where(x => x._order_type.Contains(citem._ConditionTitile.Split('(')[0])).ToList();
                            break;
                    }
                    tempStateList.ForEach(x =>
                    {
                        if (!chooseRes.Contains(x))
                        {
                            chooseRes.Add(x);
                        }
                    });
                }
            }
        }

        /// <summary>
        /// 标准码换标准类型名
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        private string Convert2StdTypeName(string p)
        {
            // Maps standard codes "1", "2" and "3" to the Chinese names stored on rooms, and "4"
            // to itself. Any other input returns null.
            switch (p)
            {
                case "1":
                    return "正常入住";
                case "2":
                    return "特殊入住";
                case "3":
                    return "钟点房";
                case "4":
                    return "4";
                default:
                    return null;
            }
        }



        #endregion

        #region 筛选已定义~

        /// <summary>
        /// 通过房态筛选
        /// </summary>
        public ICommand CheckRoomStateCommand
        {
            get
            {
                // A new DelegateCommand is created on every read of this property. Its parameter
                // is the THSysConstant chosen in the view.
                return new DelegateCommand<MELREVIO.Server.Models.Hotel.THSysConstant>(CheckRoomStateHandle);
            }
        }
        /// <summary>
        /// sys.SecondValue picks one room-state group, builds the board from it in the same way as
        /// CheckConditionHandle, and then unchecks every condition panel.
        /// </summary>
        public void CheckRoomStateHandle(THSysConstant sys)
        {

            ObservableCollection<RoomMinStateModel> allRoomList = new ObservableCollection<RoomMinStateModel>();
            LatestAllRoomStateList.ToList().ForEach(x => { x.RModelList.ToList().ForEach(y => { allRoomList.Add(y); }); });



            ObservableCollection<RoomMinStateModel> chooseRoomList = new ObservableCollection<RoomMinStateModel>();
            // A SecondValue that no case handles leaves chooseRoomList empty, so the board ends up
            // with no groups.
            switch (sys.SecondValue)
            {

                case "ALL":
                    {
                        // For "ALL" the flattened list itself is used, so nothing is copied.
                        chooseRoomList = allRoomList;
                    }
                    break;
                case "VC"://空净/空脏
                    {
                        allRoomList.Where(x => x._room_state_code == Common.Constants.VC || x._room_state_code == Common.Constants.VD).ToList().ForEach(y =>
                        {
                            chooseRoomList.Add(y);
                        });
                    }
                    break;
                case "OC"://已清理/待整理
                    {
                        allRoomList.Where(x => x._room_state_code == Common.Constants.OC || x._room_state_code == Common.Constants.OD).ToList().ForEach(y =>
                        {
                            chooseRoomList.Add(y);
                        });
                    }
                    break;
                case "OO"://维护
                    {
                        allRoomList.Where(x => x._room_state_code == Common.Constants.OO).ToList().ForEach(y =>
                        {
                            chooseRoomList.Add(y);
                        });
                    }
                    break;
            }
            //房间列表逐级查询

            ObservableCollection<RoomStateModel> roomStateListList = new ObservableCollection<RoomStateModel>();
            // Same building/floor grouping as in CheckConditionHandle: only floors that have at
            // least one chosen room get a group.
            foreach (BuildingCategory bitem in BuildingCategoryList.Where(b => b.ParentCode == "0"))//获取楼栋下楼层
            {
                if (bitem != null)
                    foreach (BuildingCategory fitem in BuildingCategoryList.Where(f => f.ParentCode == bitem.Code))
                        if (fitem != null)
                        {
                            //新增栋座楼层房间
                            RoomStateModel roomStateItem = new RoomStateModel() { BuildingTitle = bitem.Title, FloorTitle = fitem.Title, _ColumnCount = ColumnCountNow, BuildingCode = bitem.Code, FloorCode = fitem.Code };

                            //查找满足条件的房间
                            var li = chooseRoomList.Where(r => r._building.Equals(bitem.Code) && r._floor.Equals(fitem.Code)).ToList();
                            if (li.Count() > 0)
                            {
                                foreach (RoomMinStateModel ritem in li)
                                {
                                    RecoverRoomItem(ritem);
                                    roomStateItem.RModelList.Add(ritem);
                                }
                                roomStateListList.Add(roomStateItem);
                            }
                        }
            }
            RoomStateList = roomStateListList;
            // Unchecking the panels keeps the checkboxes from showing a filter that this quick
            // filter has replaced.
            RecoverConditionStaus();
        }

        /// <summary>
        /// Clears _IsChecked on the seven checkbox condition collections. The team and meeting
        /// selections (_SelectTeam, _SelectUnion) are not changed here.
        /// </summary>
        private void RecoverConditionStaus()
        {
            foreach (ConditionsModel item in _RoomStateConditions)
            {
                item._IsChecked = false;
            }
            foreach (ConditionsModel item in _RoomTypeConditions)
            {
                item._IsChecked = false;
            }
            foreach (ConditionsModel item in _BuildingConditions)
            {
                item._IsChecked = false;
            }
            foreach (ConditionsModel item in _FloorConditions)
            {
                item._IsChecked = false;
            }
            foreach (ConditionsModel item in _GuestSourceConditions)
            {
                item._IsChecked = false;
            }
            foreach (ConditionsModel item in _StandardConditions)
            {
                item._IsChecked = false;
            }
            foreach (ConditionsModel item in _ChannelConditions)
            {
                item._IsChecked = false;
            }
        }

        /// <summary>
        /// Narrows the current RoomStateList rather than rebuilding it from LatestAllRoomStateList.
        /// Groups removed here come back only when the board is rebuilt.
        /// </summary>
        public void RefreshByBuilding(string title)
        {
            // Enumerates a copy made by ToList, so removing items from RoomStateList inside the
            // loop does not break the enumeration. Every group whose Title is not equal to title
            // is removed.
            foreach (RoomStateModel item in RoomStateList.ToList())
            {
                if (item.Title != title)
                    RoomStateList.Remove(item);
            }
        }


        #endregion
    }
}

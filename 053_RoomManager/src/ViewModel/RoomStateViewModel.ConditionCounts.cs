/*
 * Counts the rooms on the room-state chart by state, type, building and floor, stay type, guest
 * source, booking channel, team and linked-room group. It turns those counts into filter options
 * whose titles carry the numbers, and it also fills several fields of receptionReport and the
 * Rents ratio. All figures come from one flattened snapshot of LatestAllRoomStateList, plus server
 * queries for reservations, room types, due-out rooms and teams. Each finished option collection
 * is built first and then assigned to its backing field through
 * Application.Current.Dispatcher.Invoke, so the UI thread sees only complete collections.
 */
using Common;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.CommonBusiness;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using log4net;
using Model;
using RoomManager.Bussiness;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace RoomManager.ViewModel
{
    //客房状态
    public partial class RoomStateViewModel: BaseViewModel, INotifyPropertyChanged
    {
        #region 房态图客房状态显示数量
        /// <summary>
        /// Rebuilds every filter-option collection and report figure from the current room
        /// snapshot. It runs top to bottom with no early exit. A failure anywhere stops the
        /// remaining steps, and the outer catch only logs it.
        /// </summary>
        public void InitializeCondition()
        {
            try
            {
                // Flattens the per-group RModelList lists into one list, so every later count runs
                // over all rooms at once.
                ObservableCollection<RoomMinStateModel> allRoomList = new ObservableCollection<RoomMinStateModel>();
                LatestAllRoomStateList.ToList().ForEach(x =>
                {
                    x.RModelList.ToList().ForEach(y =>
                    {
                        allRoomList.Add(y);
                    });
                });

                int vcRoomCount = 0;
                int vdRoomCount = 0;
                int ocRoomCount = 0;
                int odRoomCount = 0;
                int ooRoomCount = 0;
                int ylRoomCount = 0;
                int ydCount = 0;

                // Each state code is counted on its own here. Combined counts such as occupied or
                // vacant are derived further down.
                vcRoomCount = allRoomList.Where(x => x._room_state_code == Constants.VC).Count();
                vdRoomCount = allRoomList.Where(x => x._room_state_code == Constants.VD).Count();
                ocRoomCount = allRoomList.Where(x => x._room_state_code == Constants.OC).Count();
                odRoomCount = allRoomList.Where(x => x._room_state_code == Constants.OD).Count();
                ooRoomCount = allRoomList.Where(x => x._room_state_code == Constants.OO).Count();
                var resy = allRoomList.Where(x => x._due_check_out_time == "1");//1为预离
                ylRoomCount = resy.Count();
                // Rooms whose _yyd flag is "1" feed both the booking option title and the
                // meeting-room figure below.
                var resyd = allRoomList.Where(x => x._yyd == "1");
                ydCount = resyd.Count();

                int allCount = allRoomList.Count;
                // Occupied means OC or OD and vacant means VC or VD. OO rooms fall in neither
                // group, so allCount can be larger than occupyCount plus emptyCount.
                int occupyCount = allRoomList.Where(x => x._room_state_code == Constants.OC || x._room_state_code == Constants.OD).Count();
                int emptyCount = allRoomList.Where(x => x._room_state_code == Constants.VC || x._room_state_code == Constants.VD).Count();

                // The header constants are rebuilt each time. Code "010" and "008" entries are
                // dropped, four codes get a count appended to their Name, and every other entry is
                // added unchanged.
                this.HSysConstantCopy = new ObservableCollection<THSysConstant>();
                _hSysConstant.Copy().ToList().ForEach(sys =>
                {
                    if (sys.Code == "010")
                    {
                        // A return inside the ForEach lambda skips only the current entry, not the
                        // whole loop.
                        return;
                    }
                    if (sys.Code == "008")
                    {
                        return;
                    }

                    switch (sys.Code)
                    {
                        case "007"://全部
                            sys.Name = "全部("+allCount+")";
                            break;
                        case "009-VC"://空房
                            sys.Name = "空房(" + emptyCount + ")";
                            break;
                        case "011-OC"://住人
                            sys.Name = "住人(" + occupyCount + ")";
                            break;
                        case "013"://维修
                            sys.Name = "维修(" + ooRoomCount + ")";
                            break;

                        default:
                            break;
                    }
                    HSysConstantCopy.Add(sys);
                });

                // Counts occupied rooms (OC or OD) whose ClassCode is 1. The same ClassCode 1 set
                // is the base for Rents and for the KSCount and ZZZCount figures.
                int oousecount = allRoomList.Where(x=>(x._room_state_code == Constants.OC || x._room_state_code == Constants.OD)&&x.ClassCode == 1).Where(m => m.ClassCode == 1).Count();

                int roomcount = allRoomList.Where(m => m.ClassCode == 1).Count();

                int oocount = allRoomList.Where(x => x._room_state_code == Constants.OO).Count();


                // Both operands are cast to float, so this is a true ratio rather than integer
                // division. For example, 45 occupied out of 60 rooms gives 0.75.
                Rents = (float)oousecount / (float)roomcount;

                //根据饭店代码取今日预抵房间数量
                Hashtable h = new Hashtable();
                // The hotel code is passed in a Hashtable under the key "Hotelcode". Only the
                // Count of the returned reservations is used, as the denominator of the booking
                // option title.
                h.Add("Hotelcode", ((THUser)User.GetUser()).HotelCode);
                int allydCount = ServiceConnect.RoomConnect.GetTUReserveRoomToday(h).Count;

                receptionReport.ylRoomCount =  resy.Where(x=>x.ClassCode == 1).Count();

                // Subtracts the OO count, which covers every class, from the count of ClassCode 1
                // rooms. For example, 60 rooms with 3 under repair gives 57.
                receptionReport.KSCount = roomcount - oocount;
                receptionReport.ZZZCount = oousecount;
                // ClassCode 2 rooms are handled separately. The in-use figure counts occupied
                // ones, and the arriving figure counts ones carrying the _yyd flag.
                int oomeetingusecount = allRoomList.Where(x => (x._room_state_code == Constants.OC || x._room_state_code == Constants.OD) && x.ClassCode == 2).Count();
                int meetingcount = resyd.Where(x => x.ClassCode == 2).Count();

                // The total is the sum of both parts. For example, 3 in use and 2 arriving
                // produces the text "5 (进行中：3,预抵：2)".
                receptionReport.MeetingNumStr = string.Format("{0} (进行中：{1},预抵：{2})", oomeetingusecount + meetingcount, oomeetingusecount, meetingcount);
                
                ObservableCollection<ConditionsModel> roomStateConds = new ObservableCollection<ConditionsModel>();
                
                // Dispatcher.Invoke runs the delegate synchronously on the UI thread, so the
                // collection is complete before the next Invoke assigns it.
                Application.Current.Dispatcher.Invoke(new Action(()=> {
                    roomStateConds.Add(new ConditionsModel { _IsChecked = false, _ConditionCode = "VC", _ConditionTitile = "空净(" + vcRoomCount + ")" });
                    roomStateConds.Add(new ConditionsModel { _IsChecked = false, _ConditionCode = "VD", _ConditionTitile = "空脏(" + vdRoomCount + ")" });
                    roomStateConds.Add(new ConditionsModel { _IsChecked = false, _ConditionCode = "OC", _ConditionTitile = "住人净(" + ocRoomCount + ")" });
                    roomStateConds.Add(new ConditionsModel { _IsChecked = false, _ConditionCode = "OD", _ConditionTitile = "住人脏(" + odRoomCount + ")" });
                    roomStateConds.Add(new ConditionsModel { _IsChecked = false, _ConditionCode = "OO", _ConditionTitile = "维修(" + ooRoomCount + ")" });
                    roomStateConds.Add(new ConditionsModel { _IsChecked = false, _ConditionCode = "YL", _ConditionTitile = "预离(" + ylRoomCount + ")" });
                    // The booking title shows the rooms flagged by _yyd, then a slash, then
                    // today's reservation count from the server.
                    roomStateConds.Add(new ConditionsModel { _IsChecked = false, _ConditionCode = "YEZT4", _ConditionTitile =string.Format("预订({0}/{1})",ydCount,allydCount) });
                }));

                Application.Current.Dispatcher.Invoke(new Action(()=> {
                 _RoomStateConditions = roomStateConds;
                }));


                // Only room types with IsDisable equal to 0 are queried, so disabled types never
                // get an option.
                TRRoomType[] TypeList = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType() { IsDisable = 0 });
                ObservableCollection<ConditionsModel> roomTypeConds = new ObservableCollection<ConditionsModel>();

                // Rows in resType are read through the keys "roomtype_code" and "amount". Rows in
                // yljg are read through "room_type_code", and each row counts as one due-out room.
                IList<Hashtable> resType = ServiceConnect.UserConnect.GetTodayReserveRoomNum(User.GetHotel().HotelCode);//当前的预订情况
                List<Hashtable> yljg = ServiceConnect.UserConnect.SelectYLRoom(new TUOrder() { Hotelcode = User.GetHotel().HotelCode }).ToList<Hashtable>();//预离间数情况

                foreach (var type in TypeList)
                {
                    int typeCount = 0;
                    int yesCCount = 0;
                    int reserveCount = 0;
                    int dlydCount = 0;
                    // Adds up the reserved amounts of every reservation row that matches this room
                    // type.
                    resType.ToList<Hashtable>().Where(res => res["roomtype_code"].ToString() == type.RoomTypeCode).ToList().ForEach(x =>
                    {
                        reserveCount += Convert.ToInt32(x["amount"]);
                    });
                    typeCount = allRoomList.Where(x => x._room_type_code == type.RoomTypeCode).Count();

                    //预离调整房间数量增加
                    dlydCount = yljg.Where(cc => cc["room_type_code"].ToString() == type.RoomTypeCode).Count();


                    //空房数量调整
                    yesCCount = allRoomList.Where(x => x._room_type_code == type.RoomTypeCode && (x._room_state_code == Constants.VC || x._room_state_code == Constants.VD)).Count() - reserveCount + dlydCount;

                    // A type with no rooms in the snapshot gets no option at all, even if it has
                    // reservations.
                    if (typeCount > 0)
                    {
                        ConditionsModel tcondition = new ConditionsModel
                        {
                            _IsChecked = false,
                            _ConditionCode = type.RoomTypeCode,
                            _ConditionTitile = type.RoomTypeTitle + "(" + typeCount + "/" + yesCCount + ")"
                        };
                        roomTypeConds.Add(tcondition);
                    }
                }

                Application.Current.Dispatcher.Invoke(new Action(()=> {
                    _RoomTypeConditions = roomTypeConds;
                }));

                ObservableCollection<ConditionsModel> buildingConds = new ObservableCollection<ConditionsModel>();
                ObservableCollection<ConditionsModel> floorConds = new ObservableCollection<ConditionsModel>();

                // A ParentCode of "0" marks a building. Any other value marks a floor whose
                // ParentCode is the Code of its building.
                foreach (var bc in BuildingCategoryList)
                {

                    //楼栋
                    if (bc.ParentCode.Equals("0"))
                    {
                        // The flag turns true when an option with the same Code already exists, so
                        // a repeated category adds nothing.
                        bool add = false;
                        foreach (var cond in buildingConds)
                        {
                            if (cond._ConditionCode.Equals(bc.Code))
                            {
                                add = true;
                            }
                        }

                        if (!add)
                        {
                            int buildingRoomCount = 0;
                            int buildingEmptyCount = 0;
                            // Building titles show the total number of rooms, then a slash, then
                            // the vacant rooms (VC or VD).
                            buildingRoomCount = allRoomList.Where(x => x._building == bc.Code).Count();
                            buildingEmptyCount = allRoomList.Where(x => x._building == bc.Code && (x._room_state_code == Constants.VC || x._room_state_code == Constants.VD)).Count();

                            buildingConds.Add(new ConditionsModel { _ConditionCode = bc.Code, _ConditionTitile = bc.Title + "(" + buildingRoomCount + "/" + buildingEmptyCount + ")", _IsChecked = false });
                        }
                    }
                    else
                    {
                        bool add = false;
                        foreach (var cond in floorConds)
                        {
                            if (cond._ConditionCode.Equals(bc.Code))
                            {
                                add = true;
                            }
                        }
                        if (!add)
                        {

                            // Finds the parent building by Code. A floor whose ParentCode matches
                            // no building leaves build null, the Code access below throws, and the
                            // outer catch ends the whole method.
                            BuildingCategory build = BuildingCategoryList.Where(x => x.Code == bc.ParentCode).FirstOrDefault();
                            int floorRoomCount = 0;
                            int floorEmptyCount = 0;
                            // Matches on both floor code and building code, so floors that share a
                            // code in different buildings are counted apart.
                            floorRoomCount = allRoomList.Where(x => x._floor == bc.Code && x._building == build.Code).Count();
                            floorEmptyCount = allRoomList.Where(x => x._floor == bc.Code && x._building == build.Code && (x._room_state_code == Constants.VC || x._room_state_code == Constants.VD)).Count();
                            floorConds.Add(new ConditionsModel { _ConditionCode = bc.Code, _ConditionTitile = build.Title + bc.Title + "(" + floorRoomCount + "/" + floorEmptyCount + ")", _IsChecked = false });
                        }

                        //将楼层排序用
                        ObservableCollection<ConditionsModel> floorTemp = new ObservableCollection<ConditionsModel>();
                        // The floor list is re-sorted after each floor category. The sort uses the
                        // title string, which starts with the building title, so floors group by
                        // building but order as text: "10" sorts before "2".
                        floorConds.OrderBy(x => x._ConditionTitile).ToList().ForEach(x =>
                        {
                            floorTemp.Add(x);
                        });
                        floorConds = floorTemp;

                    }
                }

                Application.Current.Dispatcher.Invoke(new Action(()=> {
                    _BuildingConditions = buildingConds;
                    _FloorConditions = floorConds;
                }));
                int allStandardCount = 0;//正常
                int specalCount = 0;//特殊
                int hourCount = 0;//钟点
                int fronteCount = 0;//免费

                // Stay types are matched by their label text, except the free-room count, which
                // compares against the literal "4".
                var nor = allRoomList.Where(x => x._standard_type == "正常入住");
                allStandardCount = nor.Count();
                specalCount = allRoomList.Where(x => x._standard_type == "特殊入住").Count();
                hourCount = allRoomList.Where(x => x._standard_type == "钟点房").Count();
                fronteCount = allRoomList.Where(x => x._standard_type == "4").Count();
                // Only the normal count is limited to ClassCode 1. The special, hourly and free
                // counts include every class.
                receptionReport.normalCount = nor.Where(x=>x.ClassCode == 1).Count();
                receptionReport.specialCount = specalCount;
                // Hourly rooms count as half a room in the report. For example, 3 hourly rooms
                // becomes 1.5.
                receptionReport.hourCount =Convert.ToDecimal(hourCount/2.00);
                receptionReport.freeCount = fronteCount;

                ObservableCollection<ConditionsModel> standardConds = new ObservableCollection<ConditionsModel>();
                // Option codes "1" through "4" map to full-day, special, hourly and free in that
                // order.
                standardConds.Add(new ConditionsModel { _IsChecked = false, _ConditionCode = "1", _ConditionTitile = "全天房(" + allStandardCount + ")" });
                standardConds.Add(new ConditionsModel { _IsChecked = false, _ConditionCode = "2", _ConditionTitile = "特殊房(" + specalCount + ")" });
                standardConds.Add(new ConditionsModel { _IsChecked = false, _ConditionCode = "3", _ConditionTitile = "钟点房(" + hourCount + ")" });
                standardConds.Add(new ConditionsModel { _IsChecked = false, _ConditionCode = "4", _ConditionTitile = "免费房(" + fronteCount + ")" });

                Application.Current.Dispatcher.Invoke(new Action(() => {
                  _StandardConditions = standardConds;
                }));

                int kyskCount = 0;
                int kyhyCount = 0;
                int kydwCount = 0;
                int kyzjCount = 0;

                // Each query is kept so the report counts below can narrow the same set to
                // ClassCode 1.
                var q1 = allRoomList.Where(x => x._market_type == Constants.KYSK);
                kyskCount = q1.Count();
                var q2 = allRoomList.Where(x => x._market_type == Constants.KYHY);
                kyhyCount = q2.Count();
                var q3 = allRoomList.Where(x => x._market_type == Constants.KYDW);
                kydwCount = q3.Count();
                var q4 = allRoomList.Where(x => x._market_type == Constants.KYZJ);
                kyzjCount = q4.Count();

                receptionReport.skCount = q1.Where(x => x.ClassCode == 1).Count();
                receptionReport.vipCount = q2.Where(x => x.ClassCode == 1).Count();
                receptionReport.unitCount = q3.Where(x => x.ClassCode == 1).Count();
                receptionReport.mediCount = q4.Where(x => x.ClassCode == 1).Count();

                ObservableCollection<ConditionsModel> guestSourceConds = new ObservableCollection<ConditionsModel>();
                guestSourceConds.Add(new ConditionsModel { _IsChecked = false, _ConditionCode = "FIT", _ConditionTitile = "散客(" + kyskCount + ")" });
                guestSourceConds.Add(new ConditionsModel { _IsChecked = false, _ConditionCode = "MEMBER", _ConditionTitile = "会员(" + kyhyCount + ")" });
                guestSourceConds.Add(new ConditionsModel { _IsChecked = false, _ConditionCode = "UNIT", _ConditionTitile = "单位(" + kydwCount + ")" });
                guestSourceConds.Add(new ConditionsModel { _IsChecked = false, _ConditionCode = "AGENT", _ConditionTitile = "中介(" + kyzjCount + ")" });
                Application.Current.Dispatcher.Invoke(new Action(()=> {
                    _GuestSourceConditions = guestSourceConds;
                }));

                int creditCount = 0;
                int qnrCount = 0;
                int mtCount = 0;
                int cplistCount = 0;
                int cpltssCount = 0;
                int elongCount = 0;

                // Matching is by substring. A room whose order type contains "携程闪住" is counted
                // under both the 携程 option and the 闪住 option.
                creditCount = allRoomList.Where(x => x._order_type.Contains("信用住")).Count();
                qnrCount = allRoomList.Where(x => x._order_type.Contains("去哪儿")).Count();
                mtCount = allRoomList.Where(x => x._order_type.Contains("美团")).Count();
                cplistCount = allRoomList.Where(x => x._order_type.Contains("携程")).Count();
                cpltssCount = allRoomList.Where(x => x._order_type.Contains("携程闪住")).Count();
                elongCount = allRoomList.Where(x => x._order_type.Contains("艺龙")).Count();
                ObservableCollection<ConditionsModel> channelConds = new ObservableCollection<ConditionsModel>();
                channelConds.Add(new ConditionsModel { _IsChecked = false, _ConditionCode = "XYZ", _ConditionTitile = "信用住(" + creditCount + ")" });
                channelConds.Add(new ConditionsModel { _IsChecked = false, _ConditionCode = "QNR", _ConditionTitile = "去哪儿(" + qnrCount + ")" });
                channelConds.Add(new ConditionsModel { _IsChecked = false, _ConditionCode = "MT", _ConditionTitile = "美团(" + mtCount + ")" });

                channelConds.Add(new ConditionsModel { _IsChecked = false, _ConditionCode = "Cript", _ConditionTitile = "携程(" + cplistCount + ")" });
                channelConds.Add(new ConditionsModel { _IsChecked = false, _ConditionCode = "Elong", _ConditionTitile = "艺龙(" + elongCount + ")" });
                channelConds.Add(new ConditionsModel { _IsChecked = false, _ConditionCode = "CriptSz", _ConditionTitile = "闪住(" + cpltssCount + ")" });

                Application.Current.Dispatcher.Invoke(new Action(() => {
                    _ChannelConditions = channelConds;
                }));

                int teamCount = 0;
                int unionCount = 0;

                // Rooms with _group_mark "2" belong to teams. A team is one distinct _rela_code,
                // so teamCount counts teams, not rooms.
                var roomminstatelist1 = allRoomList.Where(x => x._group_mark == "2").ToList().Select(y => y._rela_code);

                teamCount = roomminstatelist1.ToList().Distinct<string>().Count();

                receptionReport.tdCount = allRoomList.Where(x => x._group_mark == "2" && x.ClassCode == 1).Count();

                ObservableCollection<ConditionsModel> teamObc = new ObservableCollection<ConditionsModel>();
                // The first entry has an empty code and shows the total number of teams. It is
                // selected by default further down.
                teamObc.Add(new ConditionsModel { _ConditionCode = "", _ConditionTitile = "全部(" + teamCount + "个)" });

                var teamlist = roomminstatelist1.ToList().Distinct<string>().ToList();

                foreach (var team in teamlist)
                {
                    try
                    {
                        // First throws when the search returns nothing. The catch below logs it
                        // and skips that team, and the remaining teams are still processed.
                        TUTeam t = ServiceConnect.UserConnect.SearchUTeam(new TUTeam { RelaCode = team }).First();

                        if (t != null)
                        {
                            // Counts every room that shares this relation code, whatever its group
                            // mark.
                            int count = allRoomList.Where(cc => cc._rela_code == team).Count();

                            teamObc.Add(new ConditionsModel { _ConditionCode = t.RelaCode, _ConditionTitile = t.TeamName + "(" + count + "间)" });
                        }
                    }
                    catch(Exception ex)
                    {
                        log.Info("团队："+ex.Message,ex);
                    }
                }
                
                //联房
                var roomminstatelist = allRoomList.Where(x => x._group_mark == "1").ToList();

                var unionlist = roomminstatelist.Select(y => y._rela_code).ToList().Distinct<string>().ToList();

                unionCount = unionlist.Count;

                ObservableCollection<ConditionsModel> unionObc = new ObservableCollection<ConditionsModel>();
                unionObc.Add(new ConditionsModel { _ConditionCode = "", _ConditionTitile = "全部(" + unionCount + "个)" });

                foreach (var u in unionlist)
                {
                    try
                    {
                        // The code u was taken from this same list, so First always finds a room.
                        // That room supplies the guest name and room number shown in the title.
                        var un = roomminstatelist.Where(x => x._rela_code == u).First();
                        if (un != null)
                        {
                            unionObc.Add(new ConditionsModel { _ConditionCode = un._rela_code, _ConditionTitile = un._name + " " + un._room_no + "(" + allRoomList.Where(cc => cc._rela_code == u).Count() + "间)" });
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Info("联房" + ex.Message, ex);
                    }
                }

                Application.Current.Dispatcher.Invoke(new Action(()=> {
                    this._TeamObc = teamObc;
                
                    // Index 0 is always the "all" entry added before the loops, so both selections
                    // reset to "all" on every refresh.
                    this._SelectTeam = this._TeamObc[0];

                    this._UnionObc = unionObc;
                    this._SelectUnion = this._UnionObc[0];
                }));
               
            }
            catch (Exception ex)
            {
                // Any exception not caught by the inner loops lands here. Collections already
                // assigned keep their new values, and the ones after the failing step keep their
                // previous values.
                log.Info(ex.Message,ex);
            }
        }
        #endregion
    }
}

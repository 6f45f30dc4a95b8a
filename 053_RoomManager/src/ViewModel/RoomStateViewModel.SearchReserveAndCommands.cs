/*
 * Builds the room-state grid for the front-desk view and opens a reservation's detail dialog.
 * SearchRoomResult flattens every room from LatestAllRoomStateList and filters it by the search
 * text. In group mode it widens each hit to all rooms sharing its _rela_code, then regroups the
 * result into one row per building and floor and publishes it through RoomStateList.
 * GetReserveInfo loads an order and its room rows, turns the rows into models with
 * SelectDestineRoom, and sets the dialog's button flags with Buttonconstraint. It then reloads
 * customer, standard and price-plan data with GetReserveRoomListNew before showing
 * ReservDetail2Comm. The rest exposes dialog-opening commands and bindable filter, display and
 * layout properties.
 */
namespace RoomManager.ViewModel
{
    #region Namespaces

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Common.Event;
    using Common.ViewModelBase;
    using MELREVIO.Client.Services;
    using MELREVIO.Client.Services.ServiceConnect;
    using MELREVIO.Server.Models;
    using MELREVIO.Server.NewCommon;
    using MELREVIO.Server.Models.Room;
    using MELREVIO.Server.Models.User;
    using MELREVIO.Server.Models.Utils;
    using Microsoft.Practices.Prism.Commands;
    using DelegateCommand = Microsoft.Practices.Prism.Commands.DelegateCommand;
    using Microsoft.Practices.Unity;
    using RoomManager.Bussiness;
    using RoomManager.ChildWindow;
    using Telerik.Windows.Controls;
    using MELREVIO.Server.Models.Hotel;
    using System.Windows.Threading;
    using System.Xml.Serialization;
    using Common;
    using Telerik.Windows.Controls.GridView;
    using Model;
    using System.Windows.Markup;
    using Constants = Common.Constants;
    using GuestInformation.OrderDetails;
    using MELREVIO.Server.Common;
    using Model.UserModels;
    using MELREVIO.Server.NewModel;
    using log4net;
    using MELREVIO.CommonBusiness.PrintDocument;



    #endregion

    public partial class RoomStateViewModel : BaseViewModel, INotifyPropertyChanged
    {

        #region 显示房态的统一方法
        /// <summary>
        /// 查询房态
        /// </summary>
        /// <param name="searchStr">需要模糊查询的某个属性字段</param>
        /// <returns></returns>
        public ObservableCollection<RoomStateModel> SearchRoomResult(string searchStr)
        {
            // Collects every room of every row in LatestAllRoomStateList into one flat list, so
            // the search and the regrouping below work on individual rooms rather than on
            // building/floor rows.
            ObservableCollection<RoomMinStateModel> all_roomList = new ObservableCollection<RoomMinStateModel>();
            ObservableCollection<RoomMinStateModel> choose_roomList = new ObservableCollection<RoomMinStateModel>();
            LatestAllRoomStateList.ToList().ForEach(x =>
            {
                x.RModelList.ToList().ForEach(y =>
                {
                    all_roomList.Add(y);
                });
            });
            // Empty or whitespace search text keeps every room; otherwise a room matches when its
            // name or room number starts with the text, or when its _togethers text contains it
            // anywhere.
            if (!string.IsNullOrWhiteSpace(searchStr))
            {
                // Group mode turns each match into its _rela_code and adds every room with that
                // code. Example: searching "80" matches only room 801 with code A, yet 801, 802
                // and 803, all coded A, are shown. Distinct on the codes keeps a code that several
                // rooms match from adding its rooms more than once.
                if (IsShowGroup)
                {
                    foreach (var str in all_roomList.Where(
                    x => x._name.StartsWith(searchStr) || x._room_no.StartsWith(searchStr)
                    || x._togethers.Contains(searchStr)
                    ).Select(y => y._rela_code).Distinct().ToList())
                    {
                        all_roomList.Where(x => x._rela_code == str).ToList().ForEach(y =>
                        {
                            choose_roomList.Add(y);
                        });
                    };
                }
                else
                {
                    // Without group mode only the rooms that match the text themselves are kept.
                    all_roomList.Where(
                        x => x._name.StartsWith(searchStr) || x._room_no.StartsWith(searchStr)
                    || x._togethers.Contains(searchStr)
                        ).ToList().ForEach(c =>
                        {
                            choose_roomList.Add(c);
                        });
                }
            }
            else
            {
                // No filter: the chosen list is the same collection object as the flattened list,
                // not a copy.
                choose_roomList = all_roomList;
            }

            var receptionStateList = new ObservableCollection<RoomStateModel>();

            // Entries whose ParentCode is "0" are treated as buildings; entries whose ParentCode
            // equals a building's Code are that building's floors. Rows come out in the order
            // these entries appear in BuildingCategoryList.
            foreach (var bitem in BuildingCategoryList.Where(b => b.ParentCode == "0"))
            {
                if (bitem != null)
                {
                    var buildingList = BuildingCategoryList.Where(f => f.ParentCode == bitem.Code);
                    if (buildingList != null)
                    {
                        foreach (var fitem in buildingList)
                        {
                            // One row model per building/floor pair, carrying both titles and
                            // codes plus the current column count for layout.
                            var roomManipModel = new RoomStateModel
                            {
                                BuildingTitle = bitem.Title,
                                FloorTitle = fitem.Title,
                                _ColumnCount = ColumnCountNow,
                                BuildingCode = bitem.Code,
                                FloorCode = fitem.Code
                            };
                            // A room goes into a row only when both its building code and its
                            // floor code match that pair; a room whose codes match no category
                            // pair appears in no row.
                            var list = choose_roomList.Where(r => r._building.Equals(bitem.Code) && r._floor.Equals(fitem.Code)).ToList();
                            // A floor with no remaining rooms gets no row, so a search shows only
                            // floors that contain hits.
                            if (list.Count() > 0)
                            {
                                foreach (var roomItem in list)
                                {
                                    //恢复房间其他属性
                                    RecoverRoomItem(roomItem);
                                    roomManipModel.RModelList.Add(roomItem);
                                }
                                receptionStateList.Add(roomManipModel);
                            }
                        }
                    }
                }
            }

            // The new collection replaces RoomStateList and is also returned, so callers and
            // bindings see the same instance.
            RoomStateList = receptionStateList;
            return receptionStateList;
        }

        #endregion

        #region 获取预订信息
        /// <summary>
        ///  获取预订信息
        /// </summary>
        public void GetReserveInfo(string main_order_no, string order_no)
        {
            // Filled by the query as an out parameter with one hashtable per reserved-room row;
            // only the first order returned for the given main order number is used.
            List<System.Collections.Hashtable> list = null;
            DestineManagementBusModel u_ReserveBusList = ServiceConnect.UserConnect.QueryUReservePage(new TUReserve { IsMeeting = null,OrderNo =main_order_no }, null, out list).List.FirstOrDefault();
          
            if (u_ReserveBusList != null)
            {
                DestineManagementBusModel destine = new DestineManagementBusModel();
                int u_totalcount = 0;
                int MulitUsedNumber = 0;
                // Keeps only the room rows whose main_order_no column equals the found order's
                // OrderNo.
                var dest_select = list.Where(p => p["main_order_no"].ToString() == u_ReserveBusList._Reserve.OrderNo);
                ObservableCollection<ResserveRoomModel> u_ReserveRoomBusList = SelectDestineRoom(dest_select);
                destine._Reserve = u_ReserveBusList._Reserve;
                // The displayed order number defaults to OrderNo, but a non-empty ThirdOrderNo
                // takes its place.
                destine._Reserve.Displayorder = u_ReserveBusList._Reserve.OrderNo;
                if (!string.IsNullOrEmpty(u_ReserveBusList._Reserve.ThirdOrderNo))
                {
                    destine._Reserve.Displayorder = u_ReserveBusList._Reserve.ThirdOrderNo;
                }
                //获取预订对应的销售员
                string salesman = destine._Reserve.Salesman;
                if (!string.IsNullOrEmpty(salesman))
                {
                    // Salesman holds a user id; the first matching user's Name is shown, and when
                    // no user matches, destine.Salesman is left unset.
                    var list1 = ServiceConnect.WareHouseConnect.SearchHUser(new THUser() { UserId = salesman });
                    if (list1.Count > 0)
                    {
                        destine.Salesman = list1[0].Name;
                    }
                }
                // Total rooms booked is the sum of Amount over all rows, a null Amount counting as
                // 0. Example: amounts 2, null and 1 give 3.
                u_ReserveRoomBusList.ToList().ForEach(p => { u_totalcount += p._ReserveRoom.Amount == null ? 0 : (int)p._ReserveRoom.Amount; });

                // Set to TRUE whenever the order has at least one room row, otherwise FALSE.
                destine._IsTownHouse = u_ReserveRoomBusList.Count > 0 ? Constants.TRUE : Constants.FALSE;
                destine._ReserveRoomList = u_ReserveRoomBusList;
                destine.Reservation = u_ReserveBusList.Reservation;
                // Rows that already have a RoomCode count as assigned. The text is
                // "assigned/total"; two rows with room codes and a total Amount of 3 give "2/3".
                MulitUsedNumber = destine._ReserveRoomList.Where(p => !string.IsNullOrEmpty(p._ReserveRoom.RoomCode)).Count();
                destine._StrDestineRoomCount = MulitUsedNumber.ToString() + "/" + u_totalcount.ToString();
                // Order matters: the button flags are computed from the hashtable-derived room
                // list, and GetReserveRoomListNew then replaces _ReserveRoomList with the
                // service's list before the dialog opens.
                Buttonconstraint(destine);
                GetReserveRoomListNew(destine);
                ReservDetail2Comm details = new ReservDetail2Comm(destine);
                // Modal; GetReserveInfo returns only after the detail dialog closes. Nothing is
                // shown when no order matches.
                details.ShowDialog();

            }

        }

        /// <summary>
        /// 预订弹框按钮约束
        /// </summary>
        /// <param name="destine"></param>
        public void Buttonconstraint(DestineManagementBusModel destine)
        {
            // An empty group name is displayed as the fixed individual-guest label.
            if (string.IsNullOrEmpty(destine._Reserve.Groupname))
            {
                destine._Reserve.Groupname = "个人";
            }
            else
            {
                destine._Reserve.Groupname = destine._Reserve.Groupname;
            }


            // The checks run in sequence and later blocks overwrite earlier ones, so a flag's
            // final value depends on the last block that touches it. State "1" disables alter, DJ,
            // no-show and confirm.
            if (destine._Reserve.State == "1")
            {
                destine.IsAlter = false;
                destine.IsDJ = false;
                destine.IsNoShow = false;
                destine.IsConfirm = false;
            }

            // State "0" enables alter, DJ and no-show but leaves IsConfirm and IsCancelRecoverBtn
            // at whatever values they held before.
            if (destine._Reserve.State == "0")
            {
                destine.IsAlter = true;
                destine.IsDJ = true;
                destine.IsNoShow = true;
            }

            // State "3" disables all five buttons.
            if (destine._Reserve.State == "3")
            {
                destine.IsAlter = false;
                destine.IsDJ = false;
                destine.IsNoShow = false;
                destine.IsCancelRecoverBtn = false;
                destine.IsConfirm = false;
            }

            // Order types "6" and "7", or any non-zero Reservation, disable cancel/recover and
            // confirm. For types 6 and 7 in state "0", DJ is also turned off while no-show stays
            // enabled.
            if (destine._Reserve.OrderType == "6" || destine.Reservation != 0 || destine._Reserve.OrderType == "7")
            {
                destine.IsCancelRecoverBtn = false;
                destine.IsConfirm = false;
                if (destine._Reserve.OrderType == "6" || destine._Reserve.OrderType == "7")
                {
                    if (destine._Reserve.State == "0")
                    {
                        destine.IsDJ = false;

                        if (!destine.IsNoShow)
                        {
                            destine.IsNoShow = true;
                        }
                    }
                }
            }

            // Order source "4" disables no-show and cancel/recover whatever the state.
            if (destine._Reserve.OrderSource == "4")
            {
                destine.IsNoShow = false;
                destine.IsCancelRecoverBtn = false;
            }

            // State "4" leaves confirm as the only enabled button; this runs after the order-type
            // block, so confirm ends up true even for types 6 and 7.
            if (destine._Reserve.State == "4")
            {
                destine.IsAlter = false;
                destine.IsDJ = false;
                destine.IsNoShow = false;
                destine.IsCancelRecoverBtn = false;
                destine.IsConfirm = true;
            }

            // State "5" disables all five buttons.
            if (destine._Reserve.State == "5")
            {
                destine.IsAlter = false;
                destine.IsDJ = false;
                destine.IsNoShow = false;
                destine.IsCancelRecoverBtn = false;
                destine.IsConfirm = false;
            }

            // Order sources "2" and "3" in state "1" also lose cancel/recover.
            if (destine._Reserve.OrderSource == "2" || destine._Reserve.OrderSource == "3")
            {
                if (destine._Reserve.State == "1")
                {
                    destine.IsCancelRecoverBtn = false;
                }
            }

            //已退房
            if (destine._ReserveRoomList.Where(p => p._ReserveRoom.State == "2").Count() == destine._ReserveRoomList.Count)
            {
                if (destine._Reserve.State == "0")
                {
                    destine.IsAlter = false;
                    destine.IsConfirm = false;
                }
            }

            // A single room row in state "2" is enough, in state "0", to disable no-show, DJ,
            // confirm and cancel/recover.
            if (destine._ReserveRoomList.Where(p => p._ReserveRoom.State == "2").Count() > 0)
            {
                if (destine._Reserve.State == "0")
                {
                    destine.IsNoShow = false;
                    destine.IsDJ = false;
                    destine.IsConfirm = false;
                    destine.IsCancelRecoverBtn = false;
                }
            }

            //已离店
            if (destine._ReserveRoomList.Where(p => p._ReserveRoom.State == "3").Count() == destine._ReserveRoomList.Count)
            {
                if (destine._Reserve.State == "0")
                {
                    destine.IsAlter = false;
                    destine.IsConfirm = false;
                }
            }

            if (destine._ReserveRoomList.Where(p => p._ReserveRoom.State == "3").Count() > 0)
            {
                if (destine._Reserve.State == "0")
                {
                    destine.IsNoShow = false;
                    destine.IsDJ = false;
                    destine.IsConfirm = false;
                    destine.IsCancelRecoverBtn = false;
                }
            }

            // DJ stays enabled only for order source "0". Example: state "0", source "1" and one
            // room in state "2" end with alter, DJ, no-show, confirm and cancel/recover all false.
            if (destine._Reserve.OrderSource != "0")
            {
                destine.IsDJ = false;
            }
        }

        /// <summary>
        /// 预定房间的LIST
        /// </summary>
        /// <param name="u_hastable"></param>
        public ObservableCollection<ResserveRoomModel> SelectDestineRoom(IEnumerable<Hashtable> u_hastable)
        {
            // Maps each hashtable row to a ResserveRoomModel by column name; keys not listed are
            // ignored, and a missing column leaves the model's default. An empty input gives an
            // empty collection, and output order follows input order.
            ObservableCollection<ResserveRoomModel> resserveRoomModel = new ObservableCollection<ResserveRoomModel>();
            try
            {
                foreach (Hashtable dt in u_hastable)
                {
                    ResserveRoomModel item = new ResserveRoomModel();

                    foreach (DictionaryEntry pair in dt)
                    {
                        if (pair.Key.ToString() == "id")
                        {
                            // Unboxing cast: a null or a value not boxed as long throws here.
                            // amount, price, create_time and is_handprice accept null but throw
                            // when the boxed type differs.
                            item._ReserveRoom.Id = (long)pair.Value;
                        }
                        else if (pair.Key.ToString() == "order_no")
                        {
                            // Text columns turn null into an empty string rather than null.
                            item._ReserveRoom.OrderNo = (pair.Value == null ? "" : pair.Value.ToString());
                        }
                        else if (pair.Key.ToString() == "room_no")
                        {
                            item._RoomNumber = (pair.Value == null ? "" : pair.Value.ToString());
                        }
                        else if (pair.Key.ToString() == "room_type_title")
                        {
                            item._RoomTypeTitle = (pair.Value == null ? "" : pair.Value.ToString());
                        }
                        else if (pair.Key.ToString() == "roomtype_code")
                        {
                            item._ReserveRoom.RoomtypeCode = (pair.Value == null ? "" : pair.Value.ToString());
                            // The room type code is copied into the selected room type as well, so
                            // that selection matches the row.
                            item._SelectrRoomType.RoomTypeCode = item._ReserveRoom.RoomtypeCode;
                        }
                        else if (pair.Key.ToString() == "amount")
                        {
                            item._ReserveRoom.Amount = (int?)pair.Value;
                        }
                        else if (pair.Key.ToString() == "unit_acc_no")
                        {
                            item._ReserveRoom.UnitAccNo = (pair.Value == null ? "" : pair.Value.ToString());
                        }
                        else if (pair.Key.ToString() == "price")
                        {
                            item._ReserveRoom.Price = (decimal?)pair.Value;
                        }
                        else if (pair.Key.ToString() == "room_code")
                        {
                            item._ReserveRoom.RoomCode = (pair.Value == null ? "" : pair.Value.ToString());
                        }
                        else if (pair.Key.ToString() == "remark")
                        {
                            item._ReserveRoom.Remark = (pair.Value == null ? "" : pair.Value.ToString());
                        }
                        else if (pair.Key.ToString() == "create_time")
                        {
                            item._ReserveRoom.CreateTime = (DateTime?)pair.Value;
                        }
                        else if (pair.Key.ToString() == "state")
                        {
                            item._ReserveRoom.State = (pair.Value == null ? "" : pair.Value.ToString());
                        }
                        else if (pair.Key.ToString() == "hotelcode")
                        {
                            item._ReserveRoom.Hotelcode = (pair.Value == null ? "" : pair.Value.ToString());
                        }

                        else if (pair.Key.ToString() == "in_time")
                        {
                            // Times stay null when the column is null, unlike the text columns.
                            item._in_time = (pair.Value == null ? (DateTime?)null : (DateTime)pair.Value);
                        }
                        else if (pair.Key.ToString() == "out_time")
                        {
                            item._out_time = (pair.Value == null ? (DateTime?)null : (DateTime)pair.Value);
                        }
                        else if (pair.Key.ToString() == "main_order_no")
                        {
                            // The main order number fills both _rela_code and MainOrderNo.
                            item._rela_code = (pair.Value == null ? "" : pair.Value.ToString());
                            item._ReserveRoom.MainOrderNo = (pair.Value == null ? "" : pair.Value.ToString());
                        }
                        else if (pair.Key.ToString() == "is_handprice")
                        {
                            item._ReserveRoom.IsHandPrice = (int?)pair.Value;
                        }
                        else if (pair.Key.ToString() == "activity_code")
                        {
                            item._ReserveRoom.ActivityCode = (pair.Value == null ? "" : pair.Value.ToString());
                        }
                        else if (pair.Key.ToString() == "event_name")
                        {
                            item._ReserveRoom.EventName = (pair.Value == null ? "" : pair.Value.ToString());
                        }
                        else if (pair.Key.ToString() == "event_type")
                        {
                            item._ReserveRoom.EventType = (pair.Value == null ? "" : pair.Value.ToString());
                        }
                    }

                    resserveRoomModel.Add(item);
                }
            }
            catch (Exception)
            {
                // Any exception is rethrown to the caller unchanged; no partial list is returned.
                throw;
            }
            return resserveRoomModel;
        }
        
        /// <summary>
        /// 获取预订的房间
        /// </summary>
        public void GetReserveRoomListNew(DestineManagementBusModel item)
        {
            //获取客户信息以及房间规格信息
            SelectReserveRoom SelRer = ServiceConnect.UserConnect.GetRerserveRoomInfo(item._Reserve);
            //客户信息
            item._SelectCustomer.CustomerType = SelRer.CustomerCode;
            item._SelectCustomer.CustormerName = SelRer.CustormerName;
            item._SelectCustomer.CustomerCode = SelRer.CustomerCode;
            //当前预订的住房规格
            item.CheckInStandardObc.Clear();
            // Each standard row sets the matching method flag; flags are only ever set to true
            // here, never reset. _SelectStandard ends as the last row's standard, while
            // CheckInStandardObc keeps all of them.
            foreach (Hashtable dt in SelRer.StandRoomlist)
            {
                if (dt["method"].ToString() == Constants.RZBZLX1)
                {
                    item.NormalStandard = true;
                }
                if (dt["method"].ToString() == Constants.RZBZLX2)
                {
                    item.HourStandard = true;
                }
                if (dt["method"].ToString() == Constants.RZBZLX3)
                {
                    item.PreferentialStandard = true;
                }
                //规格
                item._SelectStandard.StandardCode = dt["standard_code"].ToString();
                item._SelectStandard.StandardName = dt["standard_name"].ToString();

                // Convert.ToDateTime turns a null out_time into DateTime.MinValue instead of
                // throwing.
                CheckInStandard checkInStandard = new CheckInStandard() { StandardCode = dt["standard_code"].ToString(), StandardName = dt["standard_name"].ToString(), OutTime = Convert.ToDateTime(dt["out_time"]) };
                item._SelectStandard = checkInStandard;
                item.CheckInStandardObc.Add(checkInStandard);
            }
            //预订信息
            item._ReserveRoomList = ServiceConnect.UserConnect.SelectDestineRoom(new TUReserve { OrderNo = item._Reserve.OrderNo });

            //当前预订房间的房价方案
            foreach (ResserveRoomModel room in item._ReserveRoomList)
            {
                // IsHandPrice 1 selects the FJFASGFJ plan with the event name set to the "none"
                // text; 2 selects FJFAHDFJ and copies the activity code and event name; any other
                // value, null included, only sets the "none" event name and leaves the plan as it
                // was.
                if (room._ReserveRoom.IsHandPrice == 1)
                {
                    room._SelectHousePlan = Constants.FJFASGFJ;

                    room.SelectActivitytype.Event_name = "无";
                }
                else if (room._ReserveRoom.IsHandPrice == 2)
                {
                    room._SelectHousePlan = Constants.FJFAHDFJ;
                    room.SelectActivitytype.Event_code = room._ReserveRoom.ActivityCode;
                    room.SelectActivitytype.Event_name = room._ReserveRoom.EventName;

                }
                else
                {
                    room.SelectActivitytype.Event_name = "无";
                }
            }
        }
        #endregion




        /// <summary>
        /// 刷新
        /// </summary>
        public DelegateCommand RefreshComm
        {
            get
            {
                // Each read of the property builds a new command object; the can-execute check
                // always returns true.
                return new DelegateCommand(new Action(ExecRefreshComm), new Func<bool>(CanExecRefreshComm));
            }
        }
        private void ExecRefreshComm()
        {
            // Group mode is switched off before reloading, so a refresh always returns to the
            // per-room view.
            IsShowGroup = false;
            Refresh();
        }
        private bool CanExecRefreshComm()
        {
            return true;
        }

        /// <summary>
        /// 生日提示
        /// </summary>
        public DelegateCommand GetTodayBirthGuestComm
        {
            get
            {
                return new DelegateCommand(new Action(ExecGetBirthComm), new Func<bool>(CanExecGetBirthComm));
            }
        }
        private void ExecGetBirthComm()
        {
            // Opened modally with the main window as owner, so the call blocks until the window
            // closes; the three commands below work the same way.
            TodayBirthGuestWindow window = new TodayBirthGuestWindow();

            window.Owner = Application.Current.MainWindow;
            window.ShowDialog();
        }
        private bool CanExecGetBirthComm()
        {
            return true;
        }

        /// <summary>
        /// 今日到指统计
        /// </summary>
        public DelegateCommand GetTodayArriveComm
        {
            get
            {
                return new DelegateCommand(new Action(ExecGetArriveComm), new Func<bool>(CanExecGetArriveComm));
            }
        }
        private void ExecGetArriveComm()
        {
            TodayArriveWindow window = new TodayArriveWindow();

            window.Owner = Application.Current.MainWindow;
            window.ShowDialog();
        }
        private bool CanExecGetArriveComm()
        {
            return true;
        }

        /// <summary>
        /// 前台报表
        /// </summary>
        public DelegateCommand ReceptionReportComm
        {
            get
            {
                return new DelegateCommand(new Action(ExecReceptionReportCommComm), new Func<bool>(CanExecReceptionReportComm));
            }
        }
        private void ExecReceptionReportCommComm()
        {
            // The report window is given the receptionReport field.
            ReceptionReport window = new ReceptionReport(receptionReport);

            window.Owner = Application.Current.MainWindow;
            window.ShowDialog();
        }
        private bool CanExecReceptionReportComm()
        {
            return true;
        }

        /// <summary>
        /// 在住挂账查询
        /// </summary>
        public DelegateCommand GetPressedMoneyComm
        {
            get
            {
                return new DelegateCommand(new Action(ExecGetPressedComm), new Func<bool>(CanExecGetPressedComm));
            }
        }
        private void ExecGetPressedComm()
        {
            CurrentPressedPayWindow window = new CurrentPressedPayWindow();

            window.Owner = Application.Current.MainWindow;
            window.ShowDialog();
        }
        private bool CanExecGetPressedComm()
        {
            return true;
        }


        #region 房态情况右边栏
        /// <summary>
        /// Raises change notification on every set, even when the value is unchanged; the other
        /// notifying properties below behave the same.
        /// </summary>
        public string Reason
        {
            get { return _reason; }
            set { _reason = value; RaisePropertyChanged("Reason"); }
        }

        #endregion    
        #region 前端设置门牌保密
        /// <summary>
        /// 保密状态
        /// </summary>
        public bool IsKeepSercret2FW
        {
            // Readable by bindings but settable only inside the view model.
            get;
            private set;
        }
        #endregion
        #region 135功能按钮的方法
        #region 文字大小
        /// <summary>
        /// 设置文字大小
        /// </summary>
        public int FontSize2FT
        {
            get { return _fontsize; }
            set { _fontsize = value; RaisePropertyChanged("FontSize2FT"); }
        }
        #endregion

        #region 房间规格
        public string StandardName
        {
            get { return _StandardName; }
            set { _StandardName = value; RaisePropertyChanged("StandardName"); }
        }
        #endregion
        #region 房间房价方案
        public string RoomPriceName
        {
            get { return _RoomPriceName; }
            set { _RoomPriceName = value; RaisePropertyChanged("RoomPriceName"); }
        }
        #endregion
        #region 是否显示房价方案
        public Visibility SysRoomPriceVis
        {
            get { return _SysRoomPriceVis; }
            set { _SysRoomPriceVis = value; RaisePropertyChanged("SysRoomPriceVis"); }
        }
        #endregion
        #region 是否显示房间规格
        public Visibility SysStandardVis
        {
            get { return _SysStandardVis; }
            set { _SysStandardVis = value; RaisePropertyChanged("SysStandardVis"); }
        }
        #endregion
        #endregion
        #region 房态查询条件
        #region RoomStateCommandsComm
        /// <summary>
        /// 状态
        /// </summary>
        public ObservableCollection<ConditionsModel> _RoomStateConditions
        {
            // Created on first read, so bindings never receive null; assigning a new collection
            // replaces it and notifies. The other condition collections and the two selected-item
            // properties below follow the same pattern.
            get { if (_roomstateconditions == null) { _roomstateconditions = new ObservableCollection<ConditionsModel>(); } return _roomstateconditions; }
            set { _roomstateconditions = value; this.RaisePropertyChanged("_RoomStateConditions"); }
        }
        /// <summary>
        /// 房间类型
        /// </summary>
        public ObservableCollection<ConditionsModel> _RoomTypeConditions
        {
            get { if (_roomtypeconditions == null) { _roomtypeconditions = new ObservableCollection<ConditionsModel>(); } return _roomtypeconditions; }
            set { _roomtypeconditions = value; this.RaisePropertyChanged("_RoomTypeConditions"); }
        }
        /// <summary>
        /// 楼号
        /// </summary>
        public ObservableCollection<ConditionsModel> _BuildingConditions
        {
            get { if (_buildingconditions == null) { _buildingconditions = new ObservableCollection<ConditionsModel>(); } return _buildingconditions; }
            set { _buildingconditions = value; this.RaisePropertyChanged("_BuildingConditions"); }
        }
        /// <summary>
        /// 楼层
        /// </summary>
        public ObservableCollection<ConditionsModel> _FloorConditions
        {
            get { if (_floorconditions == null) { _floorconditions = new ObservableCollection<ConditionsModel>(); } return _floorconditions; }
            set { _floorconditions = value; this.RaisePropertyChanged("_FloorConditions"); }
        }
        /// <summary>
        /// 住房规格
        /// </summary>
        public ObservableCollection<ConditionsModel> _StandardConditions
        {
            get { if (_standardconditions == null) { _standardconditions = new ObservableCollection<ConditionsModel>(); } return _standardconditions; }
            set { _standardconditions = value; this.RaisePropertyChanged("_StandardConditions"); }
        }
        /// <summary>
        /// 客户来源
        /// </summary>
        public ObservableCollection<ConditionsModel> _GuestSourceConditions
        {
            get { if (_guestSourceConditions == null) { _guestSourceConditions = new ObservableCollection<ConditionsModel>(); } return _guestSourceConditions; }
            set { _guestSourceConditions = value; this.RaisePropertyChanged("_GuestSourceConditions"); }
        }

        /// <summary>
        /// 预订渠道
        /// </summary>
        public ObservableCollection<ConditionsModel> _ChannelConditions
        {
            get { if (_channelConditions == null) { _channelConditions = new ObservableCollection<ConditionsModel>(); } return _channelConditions; }
            set { _channelConditions = value; this.RaisePropertyChanged("_ChannelConditions"); }
        }

        /// <summary>
        /// 团队
        /// </summary>
        public ObservableCollection<ConditionsModel> _TeamObc
        {
            get { if (_teamObc == null) { _teamObc = new ObservableCollection<ConditionsModel>(); } return _teamObc; }
            set { _teamObc = value; this.RaisePropertyChanged("_TeamObc"); }
        }

        /// <summary>
        /// 团队
        /// </summary>
        public ConditionsModel _SelectTeam
        {
            // The selected team defaults to an empty ConditionsModel instead of null.
            get { if (_selectTeam == null) { _selectTeam = new ConditionsModel(); } return _selectTeam; }
            set { _selectTeam = value; this.RaisePropertyChanged("_SelectTeam"); }
        }

        /// <summary>
        /// 合约
        /// </summary>
        public ObservableCollection<ConditionsModel> _UnionObc
        {
            get { if (_unionObc == null) { _unionObc = new ObservableCollection<ConditionsModel>(); } return _unionObc; }
            set { _unionObc = value; this.RaisePropertyChanged("_UnionObc"); }
        }

        /// <summary>
        /// 合约
        /// </summary>
        public ConditionsModel _SelectUnion
        {
            get { if (_selectUnion == null) { _selectUnion = new ConditionsModel(); } return _selectUnion; }
            set { _selectUnion = value; this.RaisePropertyChanged("_SelectUnion"); }
        }

        /// <summary>
        /// 其他
        /// </summary>
        public ObservableCollection<ConditionsModel> _OtherConditions
        {
            get { if (_otherConditions == null) { _otherConditions = new ObservableCollection<ConditionsModel>(); } return _otherConditions; }
            set { _otherConditions = value; this.RaisePropertyChanged("_TodayReserveConditions"); }
        }
        #endregion



        #region 邮箱
        protected virtual void OnNotfityStoreManagerEvent(CustomEventArgs args)
        {
            // The event is raised only when at least one handler is attached; with none, the call
            // does nothing.
            if (NotfityStoreManagerEvent != null)
            {
                NotfityStoreManagerEvent(this, args);
            }
        }
        #endregion

        #region 初始化操作
        private void init()
        {
        }
        #endregion
        #region 查看权限
        private void permissiong()
        {
        }
        #endregion


        #region 前端气泡右边框的高度
        /// <summary>
        /// Height used for the right-hand side of the front-desk popup; every set raises change
        /// notification.
        /// </summary>
        public double FwPopup_medi_Height
        {
            get { return _FwPopup_medi_Height; }
            set { _FwPopup_medi_Height = value; this.RaisePropertyChanged("FwPopup_medi_Height"); }
        }
        #endregion
        #endregion


    }



}

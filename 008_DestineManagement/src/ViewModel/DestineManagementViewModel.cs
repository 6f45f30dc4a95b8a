/*
 * Builds the reservation management screen from two views. One is a 16-day grid of booked rooms
 * against published rooms. The other is a paged list of reservations, each wrapped in a
 * DestineManagementBusModel row whose action flags come from the order state, its room states, its
 * source and its account entries. Refresh fills both the grid and the list. CheckTimeRefresh
 * reuses the grid built by Refresh and lists reservations for the days the user has checked, while
 * QueryReserveList lists reservations for a date range given by the caller. GetReserveRoomList
 * fills customer, rate and room details for one row, and CanCelDestine writes a new state to an
 * order and then to its rooms.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Customization;
using DestineManagement.Bussiness;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Model.Common;
using Model.RoomModels;
using Model.UserModels;
using Common;
using Common.ViewModelBase;
using System.Collections.ObjectModel;
using CheckIn;
using Customization;
using Telerik.Windows.Controls;
using Reception;
using Reception.Bussiness;

namespace DestineManagement.ViewModel
{
    /// <summary>
    /// View model behind the page; it raises change notifications through RaisePropertyChanged with
    /// property-name strings, so renaming a property also means updating its string.
    /// </summary>
    public class DestineManagementViewModel : BaseViewModel, INotifyPropertyChanged
    {
        #region 字段
        /// <summary>
        /// Container and region manager passed to the constructor and kept for the lifetime of the
        /// view model.
        /// </summary>
        private IUnityContainer _unity;
        private IRegionManager _region;
        /// <summary>
        /// Reservation-room rows loaded by Refresh and reloaded by CheckTimeRefresh; the per-day
        /// booked counts in the grid are computed from this list in memory.
        /// </summary>
        private ObservableCollection<ResserveRoomModel> _distinelist;
        private DataPage<DestineManagementBusModel> _page;
        private DataPage<TUReserve> _checkpage;
        private ObservableCollection<StandardModel> _allStandardObc;
        private ObservableCollection<DestineManagementBusModel> _reservebuslist;
        private DestineManagementBusModel _selectreservebusitem;
        private ObservableCollection<DestineTimeBusModel> _destinetimelist;
        private DestineTimeBusModel _selectdestinetimeitem;
        
        /// <summary>
        /// Backing store for _RoomCount; only Refresh sets it, so CheckTimeRefresh shows the total
        /// from the last Refresh.
        /// </summary>
        private int _roomcount;
        /// <summary>
        /// Options of the date range selector and the currently chosen one.
        /// </summary>
        private ObservableCollection<OrderInquiryDate> _orderdateList;
        private OrderInquiryDate _selectOrderDate;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public DestineManagementViewModel(IUnityContainer unity, IRegionManager region)
        {
           
            // Title of the view, held by BaseViewModel.
            DisPlayName = "预定管理";
            _unity = unity;
            _region = region;
            // Fills the three range options before any binding reads them and selects the first.
            InitializeDateList();
            // Any NotificationMessage whose text matches this string exactly triggers a full
            // Refresh with the default paging constants, so other screens can make this one reload
            // after they change reservations.
            Messenger.Default.Register<NotificationMessage>(this, nm =>
            {
                if (nm.Notification == "刷新预订管理")
                {
                    Refresh(Constants.PageIndex, Constants.Pagesize);
                }
            });
        }

        /// <summary>
        /// Rebuilds the range options on each call; the Clear keeps repeated calls from adding
        /// duplicates.
        /// </summary>
        private void InitializeDateList()
        {
            OrderDateList.Clear();
            OrderDateList.Add(new OrderInquiryDate { OrderDate = "最近15天" });
            OrderDateList.Add(new OrderInquiryDate { OrderDate = "前15天" });
            OrderDateList.Add(new OrderInquiryDate { OrderDate = "15天后" });
            // The selection is found by its text, so it is the same object the list holds. If the
            // text differed between the Add and this lookup, FirstOrDefault would give null, and
            // the SelectOrderDate getter would then hand out a new empty item instead.
            SelectOrderDate = OrderDateList.FirstOrDefault(x => x.OrderDate == "最近15天");
        }

        #endregion

        #region 方法

        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh(int pageindex, int pagesize)
        {
            // Clearing first means each call leaves exactly the 16 day entries built below;
            // without it, every refresh would append another 16.
            _DestineTimeList.Clear();
            // Server time, used only as the start of the page query below; the day grid itself
            // uses the local clock through DateTime.Now.
            var now = ServiceConnect.HotelConnect.GetDateTime();

            // Only rooms with Publish = 1 are counted, and that count is the denominator shown for
            // every day.
            var roomlist = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom
            {
                Publish = 1
            });
            _RoomCount = roomlist.Count();
            // The server filter only sets InTime to local now plus 15 days; the date and state
            // filtering for each day happens in memory below.
            _distinelist = ServiceConnect.UserConnect.SelectDestineRoom(new TUReserve()
            {
                InTime = DateTime.Now.AddDays(15)
            });
            // i runs from 0 through 15 inclusive, giving 16 days: today and the next 15.
            for (var i = 0; i <= 15; i++)
            {
                var distime = DateTime.Now.AddDays(i).Date;
                // A room row counts for a day when it starts on or before that day, ends after it
                // and is in state "0". A stay in on the 3rd and out on the 5th counts for the 3rd
                // and 4th but not the 5th. A missing date becomes DateTime.MinValue through
                // GetValueOrDefault, so a row without an out time never counts.
                var _discount = _distinelist.Where(d => d._in_time.GetValueOrDefault().Date <= distime &&
                    d._out_time.GetValueOrDefault().Date > distime &&
                    d._ReserveRoom.State == "0").ToList();
                int roomdestine = 0;
                if (_discount.Count > 0)
                {
                    foreach (var item in _discount)
                    {
                        // Amount.Value throws if a matching row has no amount.
                        roomdestine += item._ReserveRoom.Amount.Value;
                    }
                }
                // _RoomDestine is display text, e.g. 4 booked out of 120 published gives "4 /
                // 120". Every entry starts unchecked, and CheckTimeRefresh later reads _IsChecked
                // to pick which days to list.
                var destineitem = new DestineTimeBusModel
                {
                    _IsChecked = false,
                    _DestineTime = distime,
                    _RoomDestine = System.Convert.ToString(roomdestine + " / " + _RoomCount)
                };
                _DestineTimeList.Add(destineitem);
            }
            _ReserveBusList.Clear();
            // Lists one page of reservations from server now to the 16th grid day and replaces
            // Page, so the pager binds to this query's PageUtil.
            Page = ServiceConnect.UserConnect.QueryUReservePage(new TUReserve
            {
                InTime = now, InTime1 = _DestineTimeList.Last()._DestineTime
            }, new PageUtil(1)
            {
                PageIndex = pageindex, Pagesize = pagesize
            });
            // Each page row is labelled and then wrapped in a new DestineManagementBusModel
            // sharing its _Reserve; only the new objects go into _ReserveBusList.
            foreach (var item in Page.List)
            {
                // Default enablement before the rules below; _Isenable is switched on later only
                // for orders whose rooms are not all in state "2".
                item._Reserve._Isenable = false;
                item._Reserve._Isenablepf = true;

                // Label precedence: OrderType "6" wins over OrderSource "4", which wins over the
                // group or individual split, so an order with both OrderType "6" and source "4"
                // gets the credit-stay label.
                if (item._Reserve.OrderType == "6")
                {
                    item._Reserve._ReserverMode = "线上信用住";
                }
                else if (item._Reserve.OrderSource == "4")
                {
                    // Source "4" gets its source label with a prepaid suffix when OrderType is "1"
                    // and a pay-on-site suffix for any other type.
                    item._Reserve._ReserverMode = "去哪儿" + (item._Reserve.OrderType == "1" ? "(预付)" : "(现付)");
                }
                else
                {
                    // A null or empty Groupname means an individual booking; otherwise the label
                    // carries the group name.
                    if (string.IsNullOrEmpty(item._Reserve.Groupname))
                    {
                        item._Reserve._ReserverMode = "个人";
                    }
                    else
                    {
                        item._Reserve._ReserverMode = "团队：" + item._Reserve.Groupname;
                    }
                }
                // One room query per row, plus the account searches below, so each page costs
                // several server calls per row.
                var chek_roomlist = ServiceConnect.UserConnect.SelectDestineRoom(new TUReserve
                {
                    OrderNo = item._Reserve.OrderNo
                });
                // A null Amount counts as 0 here; _IsTownHouse starts as Constants.TRUE when the
                // order has any room rows.
                DestineManagementBusModel destineitem = new DestineManagementBusModel()
                {
                    _Reserve = item._Reserve,
                    _DestineRoomCount = chek_roomlist.Sum(cc => System.Convert.ToInt32(cc._ReserveRoom.Amount??0)),
                    _IsTownHouse = chek_roomlist.Count > 0 ? Constants.TRUE : Constants.FALSE,
                    _ReserveRoomList = chek_roomlist
                };
                // Deposit total sums Money of entries matching either business-type pattern, with
                // null as 0. Unlike the other two list methods, it keeps negative entries and adds
                // the second pattern: 500 and -200 under the first and 100 under the second give
                // 400.
                var exchangedetail = ServiceConnect.HotelConnect.SearchHAccounts(new THAccounts
                {
                    No = item._Reserve.OrderNo,
                    BusinessTypeLike = "YW-JS-DJ"
                }).ToList();
                var exchangedetail_otaydj = ServiceConnect.HotelConnect.SearchHAccounts(new THAccounts
                {
                    No = item._Reserve.OrderNo,
                    BusinessTypeLike = "OTA-YDJ"
                }).ToList();
                destineitem.Reservation = exchangedetail.Sum(cc => Convert.ToDecimal(cc.Money ?? 0)) + exchangedetail_otaydj.Sum(cc => Convert.ToDecimal(cc.Money ?? 0));
                // This test reads _IsTownHouse of the row returned by the page query, not of the
                // one just built. When some room row is not in state "2", the order becomes
                // editable through _Isenable and confirm is hidden.
                if (item._IsTownHouse.Equals("是"))
                {
                    if (destineitem._ReserveRoomList.Where(p => p._ReserveRoom.State == "2").Count() < destineitem._ReserveRoomList.Count)
                    {
                        destineitem._Reserve._Isenable = true;
                        destineitem.IsConfirm = false;
                    }
                }
                // The flag rules run in sequence and later ones overwrite earlier ones, so their
                // order decides the final buttons. Here every room in state "2" on an order still
                // in "0" hides alter and confirm; with an empty room list both counts are 0, so
                // this applies as well.
                if (destineitem._ReserveRoomList.Where(p => p._ReserveRoom.State == "2").Count() == destineitem._ReserveRoomList.Count && destineitem._Reserve.State == "0")
                {
                    destineitem.IsAlter = false;
                    destineitem.IsConfirm = false;
                }
                // Any room in state "2" on an order in state "0" hides no-show, IsDJ and confirm.
                if (destineitem._ReserveRoomList.Where(p => p._ReserveRoom.State == "2").Count() > 0 && destineitem._Reserve.State == "0")
                {
                    destineitem.IsNoShow = false;
                    destineitem.IsDJ = false;
                    destineitem.IsConfirm = false;
                }
                // States "1", "3", "4" and "5" each hide alter, IsDJ and no-show; "3", "4" and "5"
                // also hide cancel/recover. Only "4" sets IsConfirm to true, and the account check
                // below can still turn it back to false.
                if (destineitem._Reserve.State == "1")
                {
                    destineitem.IsAlter  = false;
                    destineitem.IsDJ = false;
                    destineitem.IsNoShow = false;
                    destineitem.IsConfirm = false;
                }
                if (destineitem._Reserve.State == "3")
                {
                    destineitem.IsAlter = false;
                    destineitem.IsDJ = false;
                    destineitem.IsNoShow = false;
                    destineitem.IsCancelRecoverBtn = false;
                    destineitem.IsConfirm = false;
                }
                if (destineitem._Reserve.State == "4")
                {
                    destineitem.IsAlter = false;
                    destineitem.IsDJ = false;
                    destineitem.IsNoShow = false;
                    destineitem.IsCancelRecoverBtn = false;
                    destineitem.IsConfirm = true;
                }
                if (destineitem._Reserve.State == "5")
                {
                    destineitem.IsAlter = false;
                    destineitem.IsDJ = false;
                    destineitem.IsNoShow = false;
                    destineitem.IsCancelRecoverBtn = false;
                }
                // Orders from source "4" lose cancel/recover and no-show whatever their state.
                if (destineitem._Reserve.OrderSource=="4")
                {
                    destineitem.IsCancelRecoverBtn = false;
                    destineitem.IsNoShow = false;
                }
                // This search has no business-type filter, so any account entry at all, or
                // OrderType "6", hides cancel/recover and confirm. For example, state "4" with one
                // entry ends with IsConfirm false despite the true set above.
                var checklist = ServiceConnect.HotelConnect.SearchHAccounts(new THAccounts { No= destineitem._Reserve.OrderNo });
                if (item._Reserve.OrderType == "6" || checklist.Count() > 0)
                {
                    destineitem.IsCancelRecoverBtn = false;
                    destineitem.IsConfirm = false;
                }
                // Once any room has left state "0" and the order is not in "1", cancel, IsDJ and
                // no-show are hidden.
                if (destineitem._ReserveRoomList.Where(p => p._ReserveRoom.State != "0").Count() > 0 && destineitem._Reserve.State != "1")
                {
                    destineitem.IsCancel = false;
                    destineitem.IsDJ = false;
                    destineitem.IsNoShow = false;
                }
                // Runs last, so it overrides the Constants.TRUE set above: one room row without a
                // RoomCode is enough to mark the order "否". An order with no room rows keeps
                // Constants.FALSE.
                if (destineitem._ReserveRoomList.Where(p => string.IsNullOrEmpty(p._ReserveRoom.RoomCode)).Count() >= 1)
                {
                    destineitem._IsTownHouse = "否";
                }
                _ReserveBusList.Add(destineitem);
            }
        }

        /// <summary>
        /// 预订时间筛选日历刷新
        /// </summary>
        /// <param name="pageindex"></param>
        /// <param name="pagesize"></param>
        public void CheckTimeRefresh(int pageindex, int pagesize)
        {
            // Clearing comes first, so if no day is checked the list ends empty while Page keeps
            // its previous PageUtil.
            _ReserveBusList.Clear();
            // Reloads the room rows so the per-day text reflects current bookings.
            _distinelist = ServiceConnect.UserConnect.SelectDestineRoom(new TUReserve()
            {
                InTime = DateTime.Now.AddDays(15)
            });
            // Works only on the grid entries built by Refresh, so with an empty grid nothing is
            // loaded. _RoomCount is not reread, so the denominator stays the one from the last
            // Refresh.
            if (_DestineTimeList.Count > 0)
            {
                foreach (var Destineitem in _DestineTimeList)
                {
                    // Same counting rule as in Refresh; _DestineTime already holds a bare date, so
                    // comparing against it directly matches Refresh's use of distime.
                    var _discount = _distinelist.Where(d => d._in_time.GetValueOrDefault().Date <= Destineitem._DestineTime &&
                        d._out_time.GetValueOrDefault().Date > Destineitem._DestineTime &&
                        d._ReserveRoom.State == "0").ToList();
                    int roomdestine = 0;
                    if (_discount.Count > 0)
                    {
                        foreach (var item in _discount)
                        {
                            roomdestine += item._ReserveRoom.Amount.Value;
                        }
                    }
                    Destineitem._RoomDestine = System.Convert.ToString(roomdestine + " / " + _RoomCount);
                    // Each checked day runs its own paged query with only InTime set to that date
                    // and appends its rows to the same list. With two days checked, the list holds
                    // the current page of both, while the PageUtil stored below comes from the
                    // later day's query.
                    if (Destineitem._IsChecked)
                    {
                        CheckPage = ServiceConnect.UserConnect.SearchUReservePage(new TUReserve
                        {
                            InTime = Destineitem._DestineTime.Date
                        }, new PageUtil(1)
                        {
                            PageIndex = pageindex, Pagesize = pagesize
                        });
                        // These rows are TUReserve objects, so labels go directly on the item,
                        // with the same precedence as in Refresh.
                        foreach (var item in CheckPage.List)
                        {
                            if (item.OrderType == "6")
                            {
                                item._ReserverMode = "线上信用住";
                            }
                            else if (item.OrderSource =="4")
                            {
                                item._ReserverMode = "去哪儿" + (item.OrderType == "1" ?"(预付)":"(现付)");
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(item.Groupname))
                                {
                                    item._ReserverMode = "个人";
                                }
                                else
                                {
                                    item._ReserverMode = "团队：" + item.Groupname;
                                }
                            }
                            var chek_roomlist = ServiceConnect.UserConnect.SelectDestineRoom(new TUReserve
                            {
                                OrderNo = item.OrderNo
                            });
                            // The deposit here counts only positive money of the first business
                            // type; zero, negative and null entries add nothing, so 500, -200 and
                            // null give 500.
                            decimal reservation = 0m;
                            var exchangedetail = ServiceConnect.HotelConnect.SearchHAccounts(new THAccounts
                            {
                                No = item.OrderNo,
                                BusinessTypeLike = "YW-JS-DJ"
                            }).ToList();
                            exchangedetail.ForEach(x => reservation += (x.Money > 0 ? x.Money ?? 0 : 0));
                            DestineManagementBusModel destineitem = new DestineManagementBusModel()
                            {
                                _Reserve = item,
                                _DestineRoomCount = chek_roomlist.Sum(cc => System.Convert.ToInt32(cc._ReserveRoom.Amount ?? 0)),
                                _IsTownHouse = chek_roomlist.Count > 0 ? Constants.TRUE : Constants.FALSE,
                                _ReserveRoomList = chek_roomlist,
                                Reservation = reservation
                            };
                            // Here the test reads the newly built row and only sets _Isenable,
                            // which is not reset to false beforehand as Refresh does.
                            if (destineitem._IsTownHouse.Equals("是"))
                            {
                                if (destineitem._ReserveRoomList.Where(p => p._ReserveRoom.State == "2").Count() < destineitem._ReserveRoomList.Count)
                                {
                                    destineitem._Reserve._Isenable = true;
                                }
                            }
                            // Same ordered flag rules as in Refresh, with one difference: the
                            // room-state rule near the end also hides confirm.
                            if (destineitem._ReserveRoomList.Where(p => p._ReserveRoom.State == "2").Count() == destineitem._ReserveRoomList.Count && destineitem._Reserve.State == "0")
                            {
                                destineitem.IsAlter = false;
                                destineitem.IsConfirm = false;
                            }
                            if (destineitem._ReserveRoomList.Where(p => p._ReserveRoom.State == "2").Count() > 0 && destineitem._Reserve.State == "0")
                            {
                                destineitem.IsNoShow = false;
                                destineitem.IsDJ = false;
                                destineitem.IsConfirm = false;
                            }
                            // item.State and destineitem._Reserve.State read the same TUReserve
                            // object, because _Reserve was set to item.
                            if (item.State == "1")
                            {
                                destineitem.IsAlter = false;
                                destineitem.IsDJ = false;
                                destineitem.IsNoShow = false;
                                destineitem.IsConfirm = false;
                            }
                            if (item.State == "3")
                            {
                                destineitem.IsAlter = false;
                                destineitem.IsDJ = false;
                                destineitem.IsNoShow = false;
                                destineitem.IsCancelRecoverBtn = false;
                                destineitem.IsConfirm = false;
                            }
                            if (destineitem._Reserve.State == "4")
                            {
                                destineitem.IsAlter = false;
                                destineitem.IsDJ = false;
                                destineitem.IsNoShow = false;
                                destineitem.IsCancelRecoverBtn = false;
                                destineitem.IsConfirm = true;
                            }
                            if (destineitem._Reserve.State == "5")
                            {
                                destineitem.IsAlter = false;
                                destineitem.IsDJ = false;
                                destineitem.IsNoShow = false;
                                destineitem.IsCancelRecoverBtn = false;
                            }
                            if (destineitem._Reserve.OrderSource == "4")
                            {
                                destineitem.IsCancelRecoverBtn = false;
                                destineitem.IsNoShow = false;
                            }
                            var checklist = ServiceConnect.HotelConnect.SearchHAccounts(new THAccounts { No = destineitem._Reserve.OrderNo });
                            if (item.OrderType == "6" || checklist.Count() > 0)
                            {
                                destineitem.IsCancelRecoverBtn = false;
                                destineitem.IsConfirm = false;
                            }
                            if (destineitem._ReserveRoomList.Where(p => p._ReserveRoom.State != "0").Count() > 0 && destineitem._Reserve.State != "1")
                            {
                                destineitem.IsCancel = false;
                                destineitem.IsDJ = false;
                                destineitem.IsNoShow = false;
                                destineitem.IsConfirm = false;
                            }
                            if (destineitem._ReserveRoomList.Where(p => string.IsNullOrEmpty(p._ReserveRoom.RoomCode)).Count() >= 1)
                            {
                                destineitem._IsTownHouse = "否";
                            }
                            _ReserveBusList.Add(destineitem);
                        }
                        // After each checked day, Page takes the whole accumulated list and that
                        // day's paging data, so the pager reflects the last checked day.
                        Page.List = _ReserveBusList;
                        Page.PageUtil = CheckPage.PageUtil;
                    }
                }
            }
        }

        /// <summary>
        /// 点击最近15天、前15天、15天后
        /// </summary>
        public void QueryReserveList(DateTime start, DateTime end, int pageindex, int pagesize)
        {
            // Loads one page of reservations for the given start and end, passed as InTime and
            // InTime1, and rebuilds _ReserveBusList; the day grid and _RoomCount are left alone.
            _ReserveBusList.Clear();
            Page = ServiceConnect.UserConnect.QueryUReservePage(new TUReserve { InTime = start, InTime1 = end },
                                                                new PageUtil(1) { PageIndex = pageindex, Pagesize = pagesize });
            foreach (var item in Page.List)
            {
                item._Reserve._Isenable = false;
                item._Reserve._Isenablepf = true;

                if (item._Reserve.OrderType == "6")
                {
                    item._Reserve._ReserverMode = "线上信用住";
                }
                else if (item._Reserve.OrderSource == "4")
                {
                    item._Reserve._ReserverMode = "去哪儿" + (item._Reserve.OrderType == "1" ? "(预付)" : "(现付)");
                }
                else
                {
                    if (string.IsNullOrEmpty(item._Reserve.Groupname))
                    {
                        item._Reserve._ReserverMode = "个人";
                    }
                    else
                    {
                        item._Reserve._ReserverMode = "团队：" + item._Reserve.Groupname;
                    }
                }
                var chek_roomlist = ServiceConnect.UserConnect.SelectDestineRoom(new TUReserve
                {
                    OrderNo = item._Reserve.OrderNo
                });
                // _DestineRoomCount starts at 0 and is filled by the loop below, which uses
                // Amount.Value and so throws on a room row without an amount, unlike the ?? 0 used
                // in Refresh.
                DestineManagementBusModel destineitem = new DestineManagementBusModel()
                {
                    _Reserve = item._Reserve,
                    _DestineRoomCount = 0,
                    _IsTownHouse = chek_roomlist.Count > 0 ? Constants.TRUE : Constants.FALSE,
                    _ReserveRoomList = chek_roomlist
                };
                int roomcount = 0;
                if (destineitem._ReserveRoomList.Count > 0)
                {
                    foreach (var item2 in destineitem._ReserveRoomList)
                    {
                        roomcount += item2._ReserveRoom.Amount.Value;
                    }
                }
                destineitem._DestineRoomCount = roomcount;
                // Positive-only deposit over the first business type, the same as in
                // CheckTimeRefresh.
                decimal reservation = 0m;
                var exchangedetail = ServiceConnect.HotelConnect.SearchHAccounts(new THAccounts
                {
                    No = item._Reserve.OrderNo, BusinessTypeLike = "YW-JS-DJ"
                }).ToList();
                exchangedetail.ForEach(x => reservation += (x.Money > 0 ? x.Money ?? 0 : 0));
                destineitem.Reservation = reservation;
                // Like Refresh, this reads the page row's _IsTownHouse, but here it does not hide
                // confirm.
                if (item._IsTownHouse.Equals("是"))
                {
                    if (destineitem._ReserveRoomList.Where(p => p._ReserveRoom.State == "2").Count() < destineitem._ReserveRoomList.Count)
                    {
                        destineitem._Reserve._Isenable = true;
                    }
                }
                // This variant never sets IsConfirm to false: the state "0", state "1", account
                // and room-state rules leave it alone, and only state "4" sets it to true. In
                // every other case IsConfirm keeps whatever value the new
                // DestineManagementBusModel starts with.
                if (destineitem._ReserveRoomList.Where(p => p._ReserveRoom.State == "2").Count() == destineitem._ReserveRoomList.Count && destineitem._Reserve.State == "0")
                {
                    destineitem.IsAlter = false;
                }
                if (destineitem._ReserveRoomList.Where(p => p._ReserveRoom.State == "2").Count() > 0 && destineitem._Reserve.State == "0")
                {
                    destineitem.IsNoShow = false;
                    destineitem.IsDJ = false;
                }
                if (destineitem._Reserve.State == "1")
                {
                    destineitem.IsAlter  = false;
                    destineitem.IsDJ = false;
                    destineitem.IsNoShow = false;
                }
                if (destineitem._Reserve.State == "3")
                {
                    destineitem.IsAlter = false;
                    destineitem.IsDJ = false;
                    destineitem.IsNoShow = false;
                    destineitem.IsCancelRecoverBtn = false;
                }
                if (destineitem._Reserve.State == "4")
                {
                    destineitem.IsAlter = false;
                    destineitem.IsDJ = false;
                    destineitem.IsNoShow = false;
                    destineitem.IsCancelRecoverBtn = false;
                    destineitem.IsConfirm = true;
                }
                if (destineitem._Reserve.State == "5")
                {
                    destineitem.IsAlter = false;
                    destineitem.IsDJ = false;
                    destineitem.IsNoShow = false;
                    destineitem.IsCancelRecoverBtn = false;
                }
                if (destineitem._Reserve.OrderSource == "4")
                {
                    destineitem.IsCancelRecoverBtn = false;
                    destineitem.IsNoShow = false;
                }
                // Here account entries or OrderType "6" hide only cancel/recover.
                var checklist = ServiceConnect.HotelConnect.SearchHAccounts(new THAccounts { No = destineitem._Reserve.OrderNo });
                if (item._Reserve.OrderType =="6" || checklist.Count() > 0)
                {
                    destineitem.IsCancelRecoverBtn = false;
                }
                if (destineitem._ReserveRoomList.Where(p => p._ReserveRoom.State != "0").Count() > 0 && destineitem._Reserve.State != "1")
                {
                    destineitem.IsCancel = false;
                    destineitem.IsDJ = false;
                    destineitem.IsNoShow = false;
                }
                if (destineitem._ReserveRoomList.Where(p => string.IsNullOrEmpty(p._ReserveRoom.RoomCode)).Count() >= 1)
                {
                    destineitem._IsTownHouse = "否";
                }
                _ReserveBusList.Add(destineitem);
            }
        }

        /// <summary>
        /// 获取预定房间信息及客户信息
        /// </summary>
        /// <param name="item"></param>
        public void GetReserveRoomList(DestineManagementBusModel item)
        {

            // Customer sources are checked in order: member number first, then unit account, then
            // media code. Only the first non-empty one is used. The unit and media lookups take
            // First(), so a code with no matching record throws; a member number with no active
            // member leaves the name unset.
            if (!string.IsNullOrWhiteSpace(item._Reserve.MenberNo))
            {
                // The type code is "1" in the member branch, "2" in the unit-account branch and
                // "3" in the media-code branch.
                item._SelectCustomer.CustomerType = "1";
                item._SelectCustomer.CustomerCode = item._Reserve.MenberNo;
                // Only members with MemberState 1 are found, and the first match is used.
                TUMember _selectmember = ServiceConnect.UserConnect.QueryUMember(new TUMember { AccNo = item._Reserve.MenberNo, MemberState = 1 }).FirstOrDefault();
                if (_selectmember != null)
                {
                    var _selectmembertype = ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType
                    {
                        TypeCode = _selectmember.MemberType
                    }).FirstOrDefault();
                    // The type name and card number go inside brackets with no separator, so a
                    // guest named "Guest" with type "Gold" and card "88" shows "Guest(Gold88)", or
                    // "Guest(88)" when there is no type name.
                    string cardno = string.Empty;
                    if (_selectmembertype != null && !string.IsNullOrWhiteSpace(_selectmembertype.TypeName))
                    {
                        cardno = "(" + _selectmembertype.TypeName + _selectmember.CardNo + ")";
                    }
                    else
                    {
                        cardno = "(" + _selectmember.CardNo + ")";
                    }
                    item._SelectCustomer.CustormerName = _selectmember.Name + cardno;
                }
            }
            else if (!string.IsNullOrWhiteSpace(item._Reserve.UnitAccNo))
            {
                item._SelectCustomer.CustomerType = "2";
                item._SelectCustomer.CustomerCode = item._Reserve.UnitAccNo;
                item._SelectCustomer.CustormerName = ServiceConnect.UserConnect.SearchUProtocolUnit(new TUProtocolUnit
                {
                    ArchivesNo = item._Reserve.UnitAccNo
                }).First().Name;
            }
            else if (!string.IsNullOrWhiteSpace(item._Reserve.MediCode))
            {
                item._SelectCustomer.CustomerType = "3";
                item._SelectCustomer.CustomerCode = item._Reserve.MediCode;
                item._SelectCustomer.CustormerName = ServiceConnect.UserConnect.SearchUMedi(new TUMedi
                {
                    MediCode = item._Reserve.MediCode
                }).First().MediName;
            }
            #region 房价标准
            // StandardType selects the rate source. "1" uses the hotel standard, "3" sets
            // PreferentialStandard and reads the special-room plans, and "2" sets HourStandard and
            // reads the hour-room plans. StandardType must not be null, because Equals is called
            // on it.
            if (item._Reserve.StandardType.Equals("1"))
            {
                // The NormalStandard, PreferentialStandard and HourStandard flags are only ever
                // set to true here, never reset; a StandardType outside "1", "2" and "3" sets no
                // flag and leaves CheckInStandardObc as it was.
                item.NormalStandard = true;
                var standardinfolist = ServiceConnect.HotelConnect.SearchHStandard(new THStandard { StandardCode = item._Reserve.Standard });
                if (standardinfolist.Any())
                {
                    // The first match becomes the selected standard; an empty result leaves the
                    // previous selection in place.
                    item._SelectStandard.StandardCode = standardinfolist.First().StandardCode;
                    item._SelectStandard.StandardName = standardinfolist.First().StandardName;
                }
                // Cleared before the refill so the list holds only entries for this standard code.
                item.CheckInStandardObc.Clear();
                foreach (var standarditem in standardinfolist)
                {
                    CheckInStandard checkinitem = new CheckInStandard
                    {
                        StandardCode = standarditem.StandardCode,
                        StandardName = standarditem.StandardName,
                        OutTime = standarditem.OutTime

                    };
                    item.CheckInStandardObc.Add(checkinitem);
                }
            }
            else if (item._Reserve.StandardType.Equals("3"))
            {
                item.PreferentialStandard = true;
                var standardinfolist2 = ServiceConnect.RoomConnect.SearchRSpecialRoom(new TRSpecialRoom { PlanCode = item._Reserve.Standard });
                if (standardinfolist2.Any())
                {
                    item._SelectStandard.StandardCode = standardinfolist2.First().PlanCode;
                    item._SelectStandard.StandardName = standardinfolist2.First().Planname;
                }
                item.CheckInStandardObc.Clear();
                foreach (var standarditem in standardinfolist2)
                {
                    CheckInStandard checkinitem = new CheckInStandard
                    {
                        StandardCode = standarditem.PlanCode,
                        StandardName = standarditem.Planname,
                        OutTime = standarditem.OutTime

                    };
                    item.CheckInStandardObc.Add(checkinitem);
                }
            }
            else if (item._Reserve.StandardType.Equals("2"))
            {
                item.HourStandard = true;
                // Hour plans supply EndTime as the OutTime of each check-in entry.
                var standardinfolist3 = ServiceConnect.RoomConnect.SearchRHourRoom(new TRHourRoom { ZCode = item._Reserve.Standard });
                if (standardinfolist3.Any())
                {
                    item._SelectStandard.StandardCode = standardinfolist3.First().ZCode;
                    item._SelectStandard.StandardName = standardinfolist3.First().ZName;
                }
                item.CheckInStandardObc.Clear();
                foreach (var standarditem in standardinfolist3)
                {
                    CheckInStandard checkinitem = new CheckInStandard
                    {
                        StandardCode = standarditem.ZCode,
                        StandardName = standarditem.ZName,
                        OutTime = standarditem.EndTime

                    };
                    item.CheckInStandardObc.Add(checkinitem);
                }
            }
            #endregion
            // Reloads the room rows from the server and replaces the list object the row was built
            // with.
            item._ReserveRoomList = ServiceConnect.UserConnect.SelectDestineRoom(new TUReserve
            {
                OrderNo = item._Reserve.OrderNo
            });
            foreach (var roomitem in item._ReserveRoomList)
            {
                // IsHandPrice 1 selects Constants.FJFASGFJ; any other value selects
                // Constants.FJFASK.
                roomitem._SelectHousePlan = roomitem._ReserveRoom.IsHandPrice == 1 ? Constants.FJFASGFJ : Constants.FJFASK;
            }
        }

        /// <summary>
        /// 预定撤销、恢复
        /// </summary>
        /// <param name="destine"></param>
        /// <param name="RZZT"></param>
        public void CanCelDestine(DestineManagementBusModel destine,string RZZT)
        {
            // The new state is written to the local object before the update, so if the server
            // update fails the in-memory order still shows RZZT while its rooms keep their old
            // state.
            destine._Reserve.State = RZZT;
            if (ServiceConnect.UserConnect.UpdateUReserve(destine._Reserve).Equals(Constants.SUCCESS))
            {
                // Rooms are updated only after the order update returns Constants.SUCCESS, each
                // with the same state code. A room-state refresh for its RoomCode is sent only
                // when that room's own update succeeds, and a failing room does not stop the loop.
                foreach (var roomitem in destine._ReserveRoomList)
                {
                    roomitem._ReserveRoom.State = RZZT;
                    if (ServiceConnect.UserConnect.UpdateUReserveRoom(roomitem._ReserveRoom).Equals(Constants.SUCCESS))
                    {
                        MessageEx.RefreshRoomStateEx(roomitem._ReserveRoom.RoomCode);
                    }
                }
            }
        }

        /// <summary>
        /// 弹出未到确认框
        /// </summary>
        public void ChangedStateNoShow(DestineManagementBusModel destine)
        {
            // Shows the NoShow window for this row as a dialog; any change to the order is made
            // from that window.
            RadWindow newnoshow = new NoShow(destine);
            newnoshow.ShowDialog();
        }

        /// <summary>
        /// 删除预定房间
        /// </summary>
        public void DeleteReserveRoom(ResserveRoomModel item)
        {
        }
        /// <summary>
        /// 保存修改
        /// </summary>
        /// <param name="destine"></param>
        public void SaveReservation(DestineManagementBusModel destine)
        {

        }
        #endregion

        #region 属性
        /// <summary>
        /// Created on first read so bindings never see null; Refresh and QueryReserveList replace
        /// it, while CheckTimeRefresh sets its List and PageUtil.
        /// </summary>
        public DataPage<DestineManagementBusModel> Page{
            get => _page ?? (_page = new DataPage<DestineManagementBusModel>());
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }

        /// <summary>
        /// Holds the last per-day query of CheckTimeRefresh, whose PageUtil is copied into Page.
        /// </summary>
        public DataPage<TUReserve> CheckPage
        {
            get => _checkpage ?? (_checkpage = new DataPage<TUReserve>());
            set
            {
                _checkpage = value;
                RaisePropertyChanged("CheckPage");
            }
        }

        /// <summary>
        /// 所有标准
        /// </summary>
        public ObservableCollection<StandardModel> AllStandardObc
        {
            // The first read loads the standards from the room connector with an empty room-type
            // filter and keeps them; this load raises no change notification, and later reads
            // reuse the result until the setter replaces it.
            get
            {
                if (_allStandardObc == null)
                {
                    _allStandardObc = new ObservableCollection<StandardModel>();
                    _allStandardObc = ServiceConnect.RoomConnect.SelectAllStandardByRoomType(new TRRoomType());
                }
                return _allStandardObc;
            }
            set
            {
                _allStandardObc = value;
                RaisePropertyChanged("AllStandardObc");
            }
        }

        /// <summary>
        /// 预订单集合
        /// </summary>
        public ObservableCollection<DestineManagementBusModel> _ReserveBusList
        {
            // Created on first read; the list methods Clear and Add on this one instance instead
            // of assigning a new collection, so bound views see the item changes.
            get
            {
                if (_reservebuslist == null)
                {
                    _reservebuslist = new ObservableCollection<DestineManagementBusModel>();
                }

                return _reservebuslist;
            }
            set
            {
                _reservebuslist = value;
                RaisePropertyChanged("_ReserveBusList");
            }
        }

        /// <summary>
        /// 选中预订单
        /// </summary>
        public DestineManagementBusModel _SelectReserveBusItem
        {
            get => _selectreservebusitem;
            set
            {
                _selectreservebusitem = value;
                RaisePropertyChanged("_SelectReserveBusItem");
            }
        }

        /// <summary>
        /// 预定时间段集合
        /// </summary>
        public ObservableCollection<DestineTimeBusModel> _DestineTimeList
        {
            // Same lazy pattern; Refresh fills it with 16 entries and CheckTimeRefresh rewrites
            // their text in place.
            get
            {
                if (_destinetimelist == null)
                {
                    _destinetimelist = new ObservableCollection<DestineTimeBusModel>();
                }

                return _destinetimelist;
            }
            set
            {
                _destinetimelist = value;
                RaisePropertyChanged("_DestineTimeList");
            }
        }

        /// <summary>
        /// 选中预定时间段
        /// </summary>
        public DestineTimeBusModel _SelectDestineTimeItem
        {
            get => _selectdestinetimeitem;
            set
            {
                _selectdestinetimeitem = value;
                RaisePropertyChanged("_SelectDestineTimeItem");
            }
        }

        /// <summary>
        /// 房间总数
        /// </summary>
        public int _RoomCount
        {
            // Refresh assigns through this property, so a new total raises a change notification.
            get => _roomcount;
            set
            {
                _roomcount = value;
                RaisePropertyChanged("_RoomCount");
            }
        }
        public ObservableCollection<OrderInquiryDate> OrderDateList
        {
            get => _orderdateList ?? (_orderdateList = new ObservableCollection<OrderInquiryDate>());
            set
            {
                _orderdateList = value;
                RaisePropertyChanged("OrderDateList");
            }
        }

        public OrderInquiryDate SelectOrderDate
        {
            // Never returns null: with no selection it creates and keeps an empty
            // OrderInquiryDate.
            get => _selectOrderDate ?? (_selectOrderDate = new OrderInquiryDate());
            set
            {
                _selectOrderDate = value;
                RaisePropertyChanged("SelectOrderDate");
            }
        }
        #endregion
    }
}

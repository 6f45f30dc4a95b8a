/*
 * Backs the order inquiry screen. It fills the choice lists for order category, date range and
 * room standard, and turns the selected choices into a TUOrderRela filter. It then asks the server
 * for one page of matching orders and, when the role allows, for count and money totals. The
 * filter from the last query is kept in the uo field, and the export reuses it to pull further
 * pages through CreateExportDataSoure. The constructor sets the permission-driven visibility first
 * and then runs Refresh, which resets the selections and starts the first query. RoolBackCheckOut
 * is a separate action: it checks an order against room, shift, related-order and group state,
 * asks for confirmation, sends a copy of the order to the server and logs the outcome.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Collections;
using System.Windows;
using System.Windows.Input;
using Common.ShowWindow;
using Common.ViewModelBase;
using GalaSoft.MvvmLight.Messaging;
using GuestInformation;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using MELREVIO.Shared;
using MELREVIO.Shared.Utils;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Model.UserModels;
using Model.Common;
using Model.RoomModels;
using System.Windows.Forms;
using Common;
using Common.Event;
using Model;
using Customization;
using UHotel = MELREVIO.Server.Models.User.TUOrder;
using Common.Command;
using Telerik.Windows.Controls;

namespace Reception.ViewModel
{
    public class OrderInquiryVm : BaseViewModel
    {
        //声明一个私有属性容器
        private IUnityContainer _unity;

        //声明一个私有属性域容器
        private IRegionManager _region;

        /// <summary>
        /// Both bounds are captured once, when the view model is built, including the time of day.
        /// They are used only as fixed bounds by the Ordertype2 and Ordertype3 branches of the
        /// query.
        /// </summary>
        private readonly DateTime _wherebegintime = DateTime.Now;
        private readonly DateTime _whereendtime = DateTime.Now;
        /// <summary>
        /// Starts as the construction time and is cut to midnight at the start of each query.
        /// TryGetDateRange treats it as "today", so every preset range is counted from the day this
        /// view model was created.
        /// </summary>
        private DateTime _whereouttime = DateTime.Now;


        /// <summary>
        /// Filter of the most recent query. QueryBySelectOrderList replaces it on every run, and
        /// OrderQuerySum and the export read it afterwards. An export therefore repeats the last
        /// query that ran, not the choices currently shown on screen.
        /// </summary>
        private TUOrderRela uo;

        /// <summary>
        /// TotalFF holds the formatted sum of Price and TotalXF the formatted sum of
        /// ConsumeTotalMoney. totalCount holds the matching order count. All three are written only
        /// while IsShowTotalInfor is Visible.
        /// </summary>
        private string totalFF;
        private string totalXF;
        private string totalCount;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="unity">整个系统的容器</param>
        /// <param name="region">区域容器</param>
        public OrderInquiryVm(IUnityContainer unity, IRegionManager region)
        {
            base.DisPlayName = "订单查询";
            _unity = unity;
            _region = region;
          
           
            // Must run before Refresh. The query started by Refresh reads IsShowTotalInfor to
            // decide whether to compute totals, and without this call the flag would still hold
            // its default Visibility value.
            CheckVerifyRolePerm();
            Refresh();
        }
        /// <summary>
        /// 权限检查
        /// </summary>
        void CheckVerifyRolePerm()
        {
            // Each flag is Visible when the current user's role passes the given permission check
            // and Collapsed otherwise. Both are plain auto-properties set only here, so a bound
            // view does not learn of later changes.
            IsShowExport = Common.User.VerifyRolePerm(Common.Constants.TSQX00DDDC) ? Visibility.Visible : Visibility.Collapsed;
            IsShowTotalInfor = Common.User.VerifyRolePerm(Common.Constants.TSQX00DDTJ) ? Visibility.Visible : Visibility.Collapsed;

        }

       
        /// <summary>
        /// 初始化数据
        /// </summary>
        public void Refresh()
        {
            // Rebuilds every choice list, resets the selections to their defaults and starts a
            // query for the page given by Constants. An exception while setting up shows the
            // generic exception message instead of propagating. Failures inside the query work are
            // caught separately in QueryBySelectOrderList.
            try
            {
                // The entries appear in this order on screen, which is not the numbering order of
                // the Orderdate constants. The final 自定义 entry means the range comes from the
                // custom pickers: OutStartTime/OutEndTime or InStartTime/InEndTime.
                OrderDateList.Clear();
                OrderDateList.Add(new OrderInquiryDate { OrderDate = Constants.Orderdate1 });
                OrderDateList.Add(new OrderInquiryDate { OrderDate = Constants.Orderdate2 });
                OrderDateList.Add(new OrderInquiryDate { OrderDate = Constants.Orderdate17 });
                OrderDateList.Add(new OrderInquiryDate { OrderDate = Constants.Orderdate18 });
                OrderDateList.Add(new OrderInquiryDate { OrderDate = Constants.Orderdate3 });
                OrderDateList.Add(new OrderInquiryDate { OrderDate = Constants.Orderdate4 });
                OrderDateList.Add(new OrderInquiryDate { OrderDate = Constants.Orderdate5 });
                OrderDateList.Add(new OrderInquiryDate { OrderDate = Constants.Orderdate6 });
                OrderDateList.Add(new OrderInquiryDate { OrderDate = Constants.Orderdate7 });
                OrderDateList.Add(new OrderInquiryDate { OrderDate = "自定义" });

                // Orderdate7 is not one of the options TryGetDateRange recognises, so this default
                // adds no checkout date range to the first query.
                SelectOrderDate = OrderDateList.FirstOrDefault(x => x.OrderDate == Constants.Orderdate7);


                // Both selectors share one collection instance, so any change to OrderDateList
                // also changes the check-in choices.
                CheckInTimeList = OrderDateList;
                SelectCheckInTime = CheckInTimeList.FirstOrDefault(x => x.OrderDate == Constants.Orderdate7);

                // Hidden rather than Collapsed, so the custom pickers keep their layout space
                // while not shown.
                CustomOutTimeVis = Visibility.Hidden;
                CustomInTimeVis = Visibility.Hidden;

                // Each OrderType string is matched against the Constants values in the if chain of
                // QueryBySelectOrderList. An entry that matches no branch there adds no state
                // filter.
                OrderTypeList.Clear();
                OrderTypeList.Add(new OrderInquiryType { OrderType = Constants.Ordertype1 });
                OrderTypeList.Add(new OrderInquiryType { OrderType = Constants.Ordertype2 });
                OrderTypeList.Add(new OrderInquiryType { OrderType = Constants.Ordertype3 });
                OrderTypeList.Add(new OrderInquiryType { OrderType = Constants.Ordertype4 });
                OrderTypeList.Add(new OrderInquiryType { OrderType = Constants.Ordertype5 });
                OrderTypeList.Add(new OrderInquiryType { OrderType = Constants.Ordertype6 });
                OrderTypeList.Add(new OrderInquiryType { OrderType = Constants.OrdertypeFJ });
                OrderTypeList.Add(new OrderInquiryType { OrderType = Constants.Ordertype8});
                OrderTypeList.Add(new OrderInquiryType { OrderType = Constants.Ordertype9 });
                OrderTypeList.Add(new OrderInquiryType { OrderType = Constants.Ordertype7 });
                SelectOrderType = OrderTypeList.FirstOrDefault(x => x.OrderType == Constants.Ordertype1);

                // Codes "1" to "4" are sent as StandardType. The 全部 entry has an empty code, which
                // the query skips, so it adds no standard filter.
                StandardTypeList.Clear();
                StandardTypeList.Add(new OrderInquiryStandardType { StandardCode = "1", StandardName = "全天房" });
                StandardTypeList.Add(new OrderInquiryStandardType { StandardCode = "2", StandardName = "钟点房" });
                StandardTypeList.Add(new OrderInquiryStandardType { StandardCode = "3", StandardName = "特殊房" });
                StandardTypeList.Add(new OrderInquiryStandardType { StandardCode = "4", StandardName = "免费房" });
                StandardTypeList.Add(new OrderInquiryStandardType { StandardCode = "", StandardName = "全部" });
                SelectStandardType = StandardTypeList.FirstOrDefault(cc => cc.StandardName == "全部");

                OrderDateContent = "预离时间：";


                // Reads page index and size from Constants, so every Refresh returns to that page
                // regardless of the page previously shown.
                QueryBySelectOrderList(SelectOrderType, SelectOrderDate, SelectStandardType,
                    SelectCheckInTime, Constants.PageIndex, Constants.Pagesize, IsInquiry);
            }
            catch (Exception)
            {
                // Only the generic message is shown; the exception itself is discarded.
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs {Message = Constants.EXCEPTION});
            }
        }

        /// <summary>
        /// 根据类型来查询在店的订单信息
        /// </summary>
        /// <param name="itemtype">订单类型</param>
        /// <param name="itemdate">预离时间</param>
        /// <param name="itemStandardType">房间标准</param>
        /// <param name="itemcheckindate">入住时间</param>
        /// <param name="pageindex">页码</param>
        /// <param name="pagesize">每页条数</param>
        public void QueryBySelectOrderList(OrderInquiryType itemtype, OrderInquiryDate itemdate,
            OrderInquiryStandardType itemStandardType, OrderInquiryDate itemcheckindate, int pageindex, int pagesize,
            bool isAdvanceSearch = false)
        {
            // Writes the given choices back as the current selections, builds a fresh filter from
            // them and stores the server's page in Page and OrdersList. When allowed it also fills
            // the totals. IsBusy is raised here and reset by the second delegate passed to
            // LoadData.
            IsBusy = true;

            AsyncLoadData load = new AsyncLoadData();
            load.LoadData(() =>
            {
                // A new filter on every run, so no condition from the previously chosen category
                // carries over.
                uo = new TUOrderRela();
                // Writing the arguments back means a caller passing other choices also updates
                // what the selectors show.
                SelectOrderType = itemtype;
                SelectOrderDate = itemdate;
                SelectStandardType = itemStandardType;
                try
                {
                    // Reset before the request, so the list is empty while the request runs and
                    // stays empty if it fails.
                    OrdersList = new ObservableCollection<OrderQueryModel>();
                    // Cut to midnight so every range computed from it starts and ends on a day
                    // boundary.
                    _whereouttime = _whereouttime.Date;

                    // Each category chooses an in-state or invoice-state filter and sets
                    // IsEnabled, which decides whether the date choices apply. A category matching
                    // no branch keeps IsEnabled at its previous value and adds no state filter.
                    if (itemtype.OrderType == Constants.Ordertype1)
                    {
                        IsEnabled = true;
                        uo.InState = Constants.RZZT3;
                    }
                    else if (itemtype.OrderType == Constants.Ordertype2)
                    {
                        // Date choices are ignored here; only the end bound captured at
                        // construction time applies.
                        IsEnabled = false;
                        uo.InState = Constants.RZZT3;
                        uo.WhereEndTime = _whereendtime;
                    }
                    else if (itemtype.OrderType == Constants.Ordertype3)
                    {
                        // Fixed window: WhereBeginTime is the construction instant, and checkout
                        // falls between today's midnight and tomorrow's midnight. The date
                        // selectors have no effect for this category.
                        IsEnabled = false;
                        uo.InState = Constants.RZZT4;
                        uo.WhereBeginTime = _wherebegintime;
                        uo.WhereOutTime = _whereouttime;
                        uo.WhereOutTime2 = _whereouttime.AddDays(1);
                    }
                    else if (itemtype.OrderType == Constants.Ordertype4)
                    {
                        IsEnabled = true;
                        uo.InState = Constants.RZZT4;
                    }
                    else if (itemtype.OrderType == Constants.Ordertype5)
                    {
                        IsEnabled = true;
                        uo.InState = Constants.RZZT5;
                    }
                    else if (itemtype.OrderType == Constants.Ordertype6)
                    {
                        IsEnabled = true;
                        // Filters on invoice state instead of in-state.
                        uo.InvoicState = Constants.JZZT0;
                    }
                    else if (itemtype.OrderType == Constants.OrdertypeFJ)
                    {
                        IsEnabled = false;
                        uo.InState = Constants.RZZTFZ;
                    }
                    else if (itemtype.OrderType == Constants.Ordertype7)
                    {
                        // No state filter at all, so only dates, standard and advanced conditions
                        // narrow the result.
                        IsEnabled = true;
                    }
                    else if (itemtype.OrderType == Constants.Ordertype8)
                    {
                        // Ordertype8 and Ordertype9 both request order type "6". They differ only
                        // in whether ThirdOrderNo or WhereCondition carries "1"; the other is set
                        // to null.
                        IsEnabled = true;
                        uo.OrderType = "6";
                        uo.ThirdOrderNo = "1";
                        uo.WhereCondition = null;
                    }
                    else if (itemtype.OrderType == Constants.Ordertype9)
                    {
                        IsEnabled = true;
                        uo.OrderType = "6";
                        uo.WhereCondition = "1";
                        uo.ThirdOrderNo = null;
                    }

                    // Ranges apply only when the chosen category set IsEnabled. If TryGetDateRange
                    // returns false, as for the Orderdate7 default, the corresponding bounds stay
                    // null.
                    if (IsEnabled)
                    {
                        DateTime? begin;
                        DateTime? end;
                        //在店订单按预离时间查询，其余按离店时间查询
                        if (itemtype.OrderType == Constants.Ordertype1)
                        {
                            // Example: with Orderdate1 chosen, the due-checkout bounds become
                            // today's midnight and tomorrow's midnight. With 自定义 they become
                            // OutStartTime and OutEndTime as entered.
                            if (TryGetDateRange(itemdate.OrderDate, OutStartTime, OutEndTime, out begin, out end))
                            {
                                uo.WhereDueCheckOutTime = begin;
                                uo.WhereDueCheckOutTime2 = end;
                            }
                        }
                        else if (TryGetDateRange(itemdate.OrderDate, OutStartTime, OutEndTime, out begin, out end))
                        {
                            uo.WhereOutTime = begin;
                            uo.WhereOutTime2 = end;
                        }

                        // The check-in choice is independent of the checkout choice and uses its
                        // own pickers, InStartTime and InEndTime, for 自定义.
                        if (TryGetDateRange(itemcheckindate.OrderDate, InStartTime, InEndTime, out begin, out end))
                        {
                            uo.WhereCheckInTime = begin;
                            uo.WhereCheckInTime2 = end;
                        }
                    }

                    // The 全部 entry has an empty code and skips this step, so no StandardType is
                    // sent.
                    if (!string.IsNullOrEmpty(itemStandardType.StandardCode))
                    {
                        uo.StandardType = itemStandardType.StandardCode;
                    }

                    // Advanced conditions come from the bound properties, not from method
                    // arguments. 全部 in the channel or market list becomes null.
                    // SelectCheckInStandard is never null because its getter creates an empty
                    // entry on first read.
                    if (IsInquiry)
                    {
                        uo.OTANo = OTAOrderNo;
                        uo.Name = Name;
                        uo.Roomn = Roomn;
                        uo.MarketType = "全部".Equals(SelectMarketType) ? null : SelectMarketType;
                        uo.GuestSource = "全部".Equals(SelectChannel) ? null : SelectChannel;
                        uo.Standard = SelectCheckInStandard.StandardCode;
                        uo.SalesMan = SalesMan;
                        uo.Customer = CostomerName;
                    }

                    // Fetches one page ordered by check-in time. The returned paging info is
                    // compared below to decide how totals are obtained.
                    Page = ServiceConnect.UserConnect.QueryAllTUOrderRelaOrderByCheckInTime(uo, new PageUtil(1)
                    {
                        PageIndex = pageindex,
                        Pagesize = pagesize
                    });
                    OrdersList = Page.List;

                    // Totals are refreshed only when the user may see them; otherwise the previous
                    // strings remain.
                    if (IsShowTotalInfor == Visibility.Visible)
                    {
                        // If the server's total count equals the rows received, the whole result
                        // is on this page and is summed locally, with a null Price or
                        // ConsumeTotalMoney counted as 0. Example: prices 100, null and 250.5 give
                        // 350.5, which {0:N} formats with the current culture's group separator
                        // and two decimals.
                        if (Page.PageUtil.TotalCount == Page.List.Count)
                        {
                            TotalCount = Page.List.Count.ToString();
                            TotalFF = string.Format("{0:N}", Page.List.Sum(x => x.UOrder.Price ?? 0));
                            TotalXF = string.Format("{0:N}", Page.List.Sum(x => x.UOrder.ConsumeTotalMoney ?? 0));
                        }
                        else
                        {
                            // Otherwise the server sums the full result for the same filter.
                            // Values are read under the keys totalcount, totalff and totalxf. A
                            // null reply leaves the previously displayed totals in place.
                            Hashtable sum = ServiceConnect.UserConnect.OrderQuerySum(uo);
                            if (sum != null)
                            {
                                TotalCount = Convert.ToInt32(sum["totalcount"]).ToString();
                                TotalFF = string.Format("{0:N}", Convert.ToDecimal(sum["totalff"]));
                                TotalXF = string.Format("{0:N}", Convert.ToDecimal(sum["totalxf"]));
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // Any failure in the work shows the generic message, and OrdersList keeps the
                    // empty collection set at the start.
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = Constants.EXCEPTION });
                }
            }, () =>
            {
                IsBusy = false;
            });
        }

        /// <summary>
        /// 根据时间选项计算查询区间
        /// </summary>
        /// <param name="orderDate">时间选项</param>
        /// <param name="customBegin">自定义起始时间</param>
        /// <param name="customEnd">自定义结束时间</param>
        /// <param name="begin">区间起始</param>
        /// <param name="end">区间结束</param>
        /// <returns>是否为可识别的时间选项</returns>
        private bool TryGetDateRange(string orderDate, DateTime? customBegin, DateTime? customEnd,
            out DateTime? begin, out DateTime? end)
        {
            // today is the midnight set by QueryBySelectOrderList, so every preset bound lands on
            // a midnight.
            var today = _whereouttime;
            // Stepping back Day-1 days reaches the first of the month: on day 15, AddDays(-14)
            // gives day 1.
            var monthStart = today.AddDays(-today.Day + 1);
            begin = null;
            end = null;

            // Example with today as day 15: Orderdate1 gives 15 to 16, Orderdate2 gives 14 to 15,
            // Orderdate3 gives 13 to 16 and Orderdate4 gives 9 to 16. Orderdate17 gives 16 to 17
            // and Orderdate18 gives 16 to 19.
            if (orderDate == Constants.Orderdate1)
            {
                begin = today;
                end = today.AddDays(1);
            }
            else if (orderDate == Constants.Orderdate2)
            {
                begin = today.AddDays(-1);
                end = today;
            }
            else if (orderDate == Constants.Orderdate3)
            {
                begin = today.AddDays(-2);
                end = today.AddDays(1);
            }
            else if (orderDate == Constants.Orderdate4)
            {
                begin = today.AddDays(-6);
                end = today.AddDays(1);
            }
            else if (orderDate == Constants.Orderdate5)
            {
                // Runs from the first of this month to tomorrow's midnight.
                begin = monthStart;
                end = today.AddDays(1);
            }
            else if (orderDate == Constants.Orderdate6)
            {
                // Runs from the first of last month to the first of this month. AddMonths also
                // handles the step back across a year boundary.
                begin = monthStart.AddMonths(-1);
                end = monthStart;
            }
            else if (orderDate == Constants.Orderdate17)
            {
                begin = today.AddDays(1);
                end = today.AddDays(2);
            }
            else if (orderDate == Constants.Orderdate18)
            {
                begin = today.AddDays(1);
                end = today.AddDays(4);
            }
            else if (orderDate == "自定义")
            {
                // Custom bounds pass through unchanged and either may be null; OutEndTime and
                // InEndTime start as null.
                begin = customBegin;
                end = customEnd;
            }
            else
            {
                // Any other option, Orderdate7 included, reports false and leaves both bounds
                // null, so the caller adds no range.
                return false;
            }
            return true;
        }
      

        /// <summary>
        /// Bound display string, written only by the totals step of the query.
        /// </summary>
        public string TotalFF
        {
            get
            {
                return totalFF;
            }
            set
            {
                totalFF = value;
                RaisePropertyChanged("TotalFF");
            }
        }

        public string TotalXF
        {
            get
            {
                return totalXF;
            }
            set
            {
                totalXF = value;
                RaisePropertyChanged("TotalXF");
            }
        }
        public string TotalCount
        {
            get
            {
                return totalCount;
            }
            set
            {
                totalCount = value;
                RaisePropertyChanged("TotalCount");
            }
        }

        #region 清除处理

        /// <summary>
        /// Created on the first read of CleanCommand and reused afterwards.
        /// </summary>
        private Common.Command.RelayCommand _cleanCommand;

        /// <summary>
        /// 清除处理
        /// </summary>
        public ICommand CleanCommand
        {
            get
            {
                return _cleanCommand ??
                       (_cleanCommand =
                        new Common.Command.RelayCommand(param => CleanCom()));
            }
        }

        /// <summary>
        /// 清除处理
        /// </summary>
        void CleanCom()
        {
            // Resets only the advanced conditions; category, date selections and results stay as
            // they are, and no new query runs. Index 0 of Channel and MarketType is 全部, and
            // CheckInStandardObc[0] is whichever entry is first after its IsDisable sort. Reading
            // these lists here builds them if needed, which for CheckInStandardObc means three
            // server lookups.
            OTAOrderNo = null;

            BeginDateTime = null;
            EndDateTime = null;

            Name = null;
            Roomn = null;
            SalesMan = null;
            CostomerName = null;
            SelectChannel = Channel[0];
            SelectMarketType = MarketType[0];
            SelectCheckInStandard = CheckInStandardObc[0];
        }

        #endregion

        #region 撤销退房操作
        /// <summary>
        /// 撤销退房
        /// </summary>
        /// <param name="obj"></param>
        public void RoolBackCheckOut(OrderRelaModel obj)
        {
            #region 先检验可行性

            // Runs a chain of checks, each of which shows a message and returns on failure, and
            // then asks the user to confirm. Nothing is sent to the server for the rollback until
            // every check has passed and the user agreed.
            if (string.IsNullOrWhiteSpace(obj.RoomNumber))
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs
                {
                    Message = "该房间号为空,不能撤销退房"
                });
                return;
            }

            // Any order returned by SearchUOrder for the same room number blocks the rollback.
            if (ServiceConnect.UserConnect.SearchUOrder(new TUOrder {RoomNo = obj.RoomNumber}).Count > 0)
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs
                {
                    Message = "该房间已住人"
                });
                return;
            }

            //检验房间是否可用---房态检验
            var tRRoomResult =ServiceConnect.RoomConnect.SearchRRoom(new TRRoom { RoomNo = obj.RoomNumber }).ToList();

            if (tRRoomResult.Count>0)//有该房间信息才检验（假如房间库删除了该房间，但是客房还在使用，则可以撤销退房）
            {
                // Only the first matching room record is examined.
                var tRRoom = tRRoomResult.First();
                //维修不允许选该房
                if (tRRoom.RoomStateCode == "OO")
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs
                    {
                        Message = "该房是维修房"
                    });
                    return;
                }
                //锁房不允许选该房
                if (tRRoom.LockRoom == 1)
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs
                    {
                        Message = "该房是锁房"
                    });
                    return;
                }
            }
            //检查订单是否已跨班次
            var hShifts = ServiceConnect.HotelConnect.SearchHShift(new THShift { Whether = 0 });
            // Only the first shift returned for Whether = 0 is compared, and the order's Outorder
            // must equal its No. If no shift is returned, this check is skipped.
            if (hShifts.Count > 0)
            {
                var curshiftno = hShifts.First().No;
                if (obj.Outorder != curshiftno)
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "该订单已跨班次" });
                    return;
                }
            }

            //存在反结未结订单(不包括反结已结和反结已完成)
            var uorderrela = ServiceConnect.UserConnect.SearchUOrderRela(new TUOrderRela
            {
                RelatedOrderNo = obj.OrderNo,
                InState = "6",
                InvoicState = "1",
            });

            // Any related order with InState "6" and InvoicState "1" blocks the rollback.
            if (uorderrela.Count > 0)
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs
                {
                    Message = "该订单存在反结未结订单,不能撤销退房"
                });
                return;
            }

            //检查订单团队是否已撤销退团
            if (obj.GroupMark == "2")//指定主账户的订单不一定是团队，普通订单转团体订单后，会指定主账户为该订单
            {
                // Looks up the group's main record as the one whose OrderNo equals the order's
                // RelaCode; only the first match is examined below.
                var orderrela = ServiceConnect.UserConnect.SearchUOrderRela(new TUOrderRela
                {
                    RelaCode = obj.RelaCode,
                    OrderNo = obj.RelaCode
                });
                if (orderrela.Count > 0 && orderrela.First().InState == "4")//团队主账户入住状态为退房，则不可以撤销该订单。
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs
                    {
                        Message = "该订单所在团队已退团"
                    });
                    return;
                }
            }

            //取消闪住的订单分类不应该退房，所以也不应该有撤销退房
            var uorder = obj.UOrder;
            //闪住订单不让撤销退房
            if (uorder.OrderSource == "2" && uorder.OrderType == "7")
            {
                // Orders with OrderSource "2" and OrderType "7" are refused before the
                // confirmation dialog.
                CustomShowMessage.ShowMessage.Invoke(null,new EventHandlerArgs{Message = "该订单是携程闪住订单,不能撤销退房"});
                return;
            }

            // Any result other than true cancels without further action.
            var getresult = Common.ShowWindow.UMessageBox.Show(Common.Constants.TOOLTIPTITLE, "确认要撤销退房吗?");
            if (getresult != true)
                return;

            #endregion

            // Builds a new TUOrder from the displayed order's fields. Hotelcode is taken from obj
            // rather than from obj.UOrder. Fields not listed here keep their defaults in the
            // object sent.
            var uOrder = new TUOrder
                {
                    Id = uorder.Id,
                    OrderNo = uorder.OrderNo,
                    Hotelcode = obj.Hotelcode,
                    Name = uorder.Name,
                    Spell = uorder.Spell,
                    CredTypeCode = uorder.CredTypeCode,
                    CredNo = uorder.CredNo,
                    Email = uorder.Email,
                    RoomNo = uorder.RoomNo,
                    RoomTypeCode = uorder.RoomTypeCode,
                    StandardType = uorder.StandardType,
                    Standard = uorder.Standard,
                    IsHandPrice = uorder.IsHandPrice,
                    Price = uorder.Price,
                    MarketType = uorder.MarketType,
                    Channel = uorder.Channel,
                    CheckInTime = uorder.CheckInTime,
                    DueCheckOutTime = uorder.DueCheckOutTime,
                    Days = uorder.Days,
                    Secrecy = uorder.Secrecy,
                    Address = uorder.Address,
                    Others = uorder.Others,
                    CallLevel = uorder.CallLevel,
                    AccountTo = uorder.AccountTo,
                    FreeTalk = uorder.FreeTalk,
                    CreateTime = uorder.CreateTime,
                    MemberAccNo = uorder.MemberAccNo,
                    UnitAccNo = uorder.UnitAccNo,
                    InClassNo = uorder.InClassNo,
                    InCreater = uorder.InCreater,
                    Salesman = uorder.Salesman,
                    InvoiceNo = uorder.InvoiceNo,
                    ParkNo = uorder.ParkNo,
                    NeedBreakfast = uorder.NeedBreakfast,
                    Breakfast = uorder.Breakfast,
                    Remark = uorder.Remark,
                    ActivityCode = uorder.ActivityCode,
                    GuaranteeNo = uorder.GuaranteeNo,
                    ArchivesNo = uorder.ArchivesNo,
                    MediCode = uorder.MediCode,
                    RoomManageState = uorder.RoomManageState,
                    RoomManageRemark = uorder.RoomManageRemark,
                    RoomCode = uorder.RoomCode,
                    OrderType = uorder.OrderType,
                    OrderSource = uorder.OrderSource,
                    ThirdOrderNo = uorder.ThirdOrderNo,
                    CreditLimit = uorder.CreditLimit,
                    RoomCreditLimit = uorder.RoomCreditLimit,
                    Receptionist = uorder.Receptionist,
                    RoompriceSecrecy = uorder.RoompriceSecrecy,
                    RoomPriceCode = uorder.RoomPriceCode
                };
          
            string region = "";
            // region is "1" when the flag returned for the first hotel's version type is set,
            // otherwise "0". HHotels must hold at least one entry for this lookup.
            if (MELREVIO.Shared.UserCommon.StockUsers.VerifyByVersiontype(Common.User.GetUser().HHotels[0].VersionType).ZwzqInterFace)
            {
                region = "1";
            }
            else
            {
                region = "0";
            }

            if (ServiceConnect.HotelConnect.RoolBackCheckOutService(obj.RelaCode, uOrder, obj.GroupMark,region))
            {
                // Room state refresh and logging happen only after the service reports success;
                // the result of SaveUCheckInLog is not checked.
                Common.MessageEx.RefreshRoomStateEx(uOrder.RoomCode);//修改该房间的 房态表（房态=脏房）

                //写入操作日志
                var uCheckInLog = new TUCheckInLog
                {
                    HotelCode = Common.User.GetUser().HotelCode,//订单的hotelCode可能不是当前登录的hotelcode
                    Ip = Common.User.GetUser().Ip,
                    RoomNo = obj.UOrder.RoomNo,
                    OrderNo = obj.UOrder.OrderNo,
                    Creater = Common.User.GetUser().Name,
                    Name = obj.UOrder.Name,
                    BusinessType = "Y8-2", //其中Y一般要大写
                    BusinessDetail = "离店日志(撤销退房成功:/房间号:" + obj.UOrder.RoomNo + "/操作时间：" + DateTime.Now + ")",
                    Bigbusinesstype = "Y8",
                    CreateTime = System.DateTime.Now
                };
                ServiceConnect.UserConnect.SaveUCheckInLog(uCheckInLog);
            }
            else
            {
                // The server refused the rollback, so no room refresh and no log entry happen.
                CustomShowMessage.ShowMessage.Invoke(null,new EventHandlerArgs{Message = "撤销退房失败"});
                return;
            }
        }
        #endregion

        private string _SalesMan;

        /// <summary>
        /// Sent as SalesMan in advanced queries and cleared by CleanCom.
        /// </summary>
        public string SalesMan
        {
            get { return _SalesMan; }
            set { _SalesMan = value; RaisePropertyChanged("SalesMan"); }
        }
        private string _CostomerName;

        public string CostomerName
        {
            get { return _CostomerName; }
            set { _CostomerName = value; RaisePropertyChanged("CostomerName"); }
        }

        private int _SelectCheckInType;

        public int SelectCheckInType
        {
            get { return _SelectCheckInType; }
            set { _SelectCheckInType = value; RaisePropertyChanged("SelectCheckInType"); }
        }

        private decimal? _consumeTotalCost;
        /// <summary>
        /// 消费总额
        /// </summary>
        public decimal? ConsumeTotalCost
        {
            get
            {
                return _consumeTotalCost;
            }
            set
            {
                _consumeTotalCost = value; RaisePropertyChanged("ConsumeTotalCost");
            }
        }

        private decimal? _receivableTotalCost;
        /// <summary>
        /// 应收总额
        /// </summary>
        public decimal? ReceivableTotalCost
        {
            get
            {
                return _receivableTotalCost;
            }
            set
            {
                _receivableTotalCost = value; RaisePropertyChanged("ReceivableTotalCost");
            }
        }
        #region 订单查询开始

        /// <summary>
        /// Set by the query according to the chosen category, not by the user; it tells the view
        /// whether the date choices take effect.
        /// </summary>
        private bool _isenabled;
        /// <summary>
        /// 是否可选择预离时间
        /// </summary>
        public bool IsEnabled
        {
            get { return _isenabled; }
            set { _isenabled = value; RaisePropertyChanged("IsEnabled"); }
        }

        /// <summary>
        /// When true, QueryBySelectOrderList adds the advanced conditions from the bound properties
        /// to the filter.
        /// </summary>
        private bool _isInquiry;
        /// <summary>
        /// 是否高级查询
        /// </summary>
        public bool IsInquiry
        {
            get { return _isInquiry; }
            set { _isInquiry = value; RaisePropertyChanged("IsInquiry"); }
        }

        private string _isremark = "更多>>";
        /// <summary>
        /// 鼠标悬停
        /// </summary>
        public string IsRemark
        {
            get { return _isremark; }
            set { _isremark = value; RaisePropertyChanged("IsRemark"); }
        }

        private DateTime? _begindatetime;
        /// <summary>
        /// 起始结账时间
        /// </summary>
        public DateTime? BeginDateTime
        {
            get { return _begindatetime; }
            set { _begindatetime = value; RaisePropertyChanged("BeginDateTime"); }
        }

        private DateTime? _enddatetime;
        /// <summary>
        /// 结束结账时间
        /// </summary>
        public DateTime? EndDateTime
        {
            get { return _enddatetime; }
            set { _enddatetime = value; RaisePropertyChanged("EndDateTime"); }
        }

        private string _name;
        /// <summary>
        /// 客户姓名
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; RaisePropertyChanged("Name"); }
        }

        private string _roomn;
        /// <summary>
        /// 房号
        /// </summary>
        public string Roomn
        {
            get { return _roomn; }
            set { _roomn = value; RaisePropertyChanged("Roomn"); }
        }

        private string _otaNo;
        /// <summary>
        /// OTA订单号
        /// </summary>
        public string OTAOrderNo
        {
            get { return _otaNo; }
            set { _otaNo = value; RaisePropertyChanged("OTAOrderNo"); }
        }

        private string _selectChannel;
        /// <summary>
        /// 渠道
        /// </summary>
        public string SelectChannel
        {
            get { return _selectChannel; }
            set { _selectChannel = value; RaisePropertyChanged("SelectChannel"); }
        }

        private ObservableCollection<string> _channelObc;
        public ObservableCollection<string> Channel
        {
            get
            {

                // Built on first read. That read also sets the selection to 全部 directly, without
                // change notification, so SelectChannel stays null until Channel has been read
                // once.
                if (_channelObc == null)
                {
                    _channelObc = new ObservableCollection<string>()
                    {
                        "全部",
                        Common.Constants.BRSK,
                        MarkType.Agent.ToString(),
                        MarkType.WalkIn.ToString(),
                        MarkType.Direct.ToString(),
                        MarkType.Travel.ToString(),
                        MarkType.Self.ToString(),
                        MarkType.Other.ToString(),
                        MarkType.Hour.ToString(),
                        MarkType.Member.ToString()
                    };
                    _selectChannel = _channelObc[0];
                }
                return _channelObc;
            }
            set
            {
                _channelObc = value;
                RaisePropertyChanged("Channel");
            }
        }

        private string _selectMarketType;
        /// <summary>
        /// 市场分类
        /// </summary>
        public string SelectMarketType
        {
            get { return _selectMarketType; }
            set { _selectMarketType = value; RaisePropertyChanged("SelectMarketType"); }
        }

        private ObservableCollection<string> _marketType;
        public ObservableCollection<string> MarketType
        {
            get
            {

                // Same lazy build as Channel: the first read sets SelectMarketType to 全部 without
                // raising change notification.
                if (_marketType == null)
                {
                    _marketType = new ObservableCollection<string>()
                    {
                        "全部",
                        Common.Constants.KYSK,
                        Common.Constants.KYHY,
                        Common.Constants.KYDW,
                        Common.Constants.KYZJ
                    };
                    _selectMarketType = _marketType[0];
                }
                return _marketType;
            }
            set
            {
                _marketType = value;
                RaisePropertyChanged("MarketType");
            }
        }
        private ObservableCollection<OrderInquiryStandardType> _StandardTypeList;

        public ObservableCollection<OrderInquiryStandardType> StandardTypeList
        {
            get
            {
                return _StandardTypeList ??
                       (_StandardTypeList = new ObservableCollection<OrderInquiryStandardType>());
            }
            set
            {
                _StandardTypeList = value;
                RaisePropertyChanged("StandardTypeList");
            }
        }

        private OrderInquiryStandardType _selectstandardtype;

        public OrderInquiryStandardType SelectStandardType
        {
            // Never returns null; an empty entry is created if nothing has been selected yet.
            get { return _selectstandardtype ?? (_selectstandardtype = new OrderInquiryStandardType()); }
            set
            {
                _selectstandardtype = value;
                RaisePropertyChanged("SelectStandardType");
            }
        }
        /// <summary>
        /// 房间标准
        /// </summary>
        private ObservableCollection<CheckInStandard> _checkInStandardObc;
        public ObservableCollection<CheckInStandard> CheckInStandardObc
        {
            // First read triggers GetCheckInStandardObc and its server lookups; later reads reuse
            // the list.
            get { return _checkInStandardObc ?? (_checkInStandardObc = GetCheckInStandardObc()); }
            set
            {
                _checkInStandardObc = value;
                RaisePropertyChanged("CheckInStandardObc");
            }
        }

        /// <summary>
        /// 构造入住房间标准
        /// </summary>
        /// <returns></returns>
        private ObservableCollection<CheckInStandard> GetCheckInStandardObc()
        {
            // Combines 全部 with full-day standards, special-room plans and hour-room plans. Codes
            // come from StandardCode, PlanCode and ZCode respectively. Names of entries with
            // IsDisable 1 get a (禁用) prefix.
            ObservableCollection<CheckInStandard> result = new ObservableCollection<CheckInStandard>();
            result.Add(new CheckInStandard { StandardName = ("全部") });
            //1:构造全天房列表 
            var hstandards = ServiceConnect.HotelConnect.SearchHStandard(new THStandard()).ToList();
            //特殊房
            var tSpecialRooms = ServiceConnect.RoomConnect.SearchRSpecialRoom(new TRSpecialRoom()).ToList();
            //钟点房
            var tHourRooms = ServiceConnect.RoomConnect.SearchRHourRoom(new TRHourRoom()).ToList();

            hstandards.ForEach(x => result.Add(new CheckInStandard
            {
                StandardCode = x.StandardCode,
                StandardName = x.IsDisable == 1 ? "(禁用)" + x.StandardName : x.StandardName,
                IsDisable = x.IsDisable
            }));
            tSpecialRooms.ForEach(x => result.Add(new CheckInStandard
            {
                StandardCode = x.PlanCode,
                StandardName = x.IsDisable == 1 ? "(禁用)" + x.Planname : x.Planname,
                IsDisable = x.IsDisable
            }));
            tHourRooms.ToList().ForEach(x => result.Add(new CheckInStandard
            {
                StandardCode = x.ZCode,
                StandardName = x.IsDisable == 1 ? "(禁用)" + x.ZName : x.ZName,
                IsDisable = x.IsDisable
            }));
            // OrderBy is stable, so entries with equal IsDisable keep the order they were added
            // in, and those with IsDisable 1 come after those with 0.
            result = result.OrderBy(s=>s.IsDisable).ToObservableCollection();
            // Selects the first entry directly, without change notification, as the default for
            // advanced queries.
            _selectCheckInStandard = result[0];

            return result;
        }
        /// <summary>
        /// 房间标准
        /// </summary>
        private CheckInStandard _selectCheckInStandard;
        public CheckInStandard SelectCheckInStandard
        {
            get { return _selectCheckInStandard ?? (_selectCheckInStandard = new CheckInStandard()); }
            set
            {
                _selectCheckInStandard = value;
                RaisePropertyChanged("SelectCheckInStandard");
            }
        }

        #endregion 订单查询结束

        #region 查询结果

        private DataPage<OrderQueryModel> _page;
        /// <summary>
        /// 分页 
        /// </summary>
        public DataPage<OrderQueryModel> Page
        {
            // Lazily creates an empty page, so bindings see a non-null object before the first
            // query finishes.
            get { return _page ?? (_page = new DataPage<OrderQueryModel>()); }
            set { _page = value; RaisePropertyChanged("Page"); }
        }

        private ObservableCollection<OrderQueryModel> _ordersList;
        /// <summary>
        /// 订单列表查询结果
        /// </summary>
        public ObservableCollection<OrderQueryModel> OrdersList
        {
            get { return _ordersList ?? (_ordersList = new ObservableCollection<OrderQueryModel>()); }
            set { _ordersList = value; RaisePropertyChanged("OrdersList"); }
        }


        private OrderQueryModel _selectOrders;
        /// <summary>
        /// 订单列表查询选定订单
        /// </summary>
        public OrderQueryModel SelectOrders
        {
            // Never null; an empty model stands in until a row is selected.
            get { return _selectOrders ?? (_selectOrders = new OrderQueryModel()); }
            set { _selectOrders = value; RaisePropertyChanged("SelectOrders"); }
        }

        private Visibility _CustomOutTimeVis;
        /// <summary>
        /// 自定义预离选择时间visible
        /// </summary>
        public Visibility CustomOutTimeVis
        {
            get { return _CustomOutTimeVis; }
            set { _CustomOutTimeVis = value; RaisePropertyChanged("CustomOutTimeVis"); }
        }

        private Visibility _CustomInTimeVis;
        /// <summary>
        /// 自定义入住选择时间visible
        /// </summary>
        public Visibility CustomInTimeVis
        {
            get { return _CustomInTimeVis; }
            set { _CustomInTimeVis = value; RaisePropertyChanged("CustomInTimeVis"); }
        }

        /// <summary>
        /// Custom start pickers default to today's midnight at construction time; the end pickers
        /// start as null.
        /// </summary>
        private DateTime? _OutStartTime = DateTime.Now.Date;
        /// <summary>
        /// 自定义预离起始一
        /// </summary>
        public DateTime? OutStartTime
        {
            get { return _OutStartTime; }
            set { _OutStartTime = value; RaisePropertyChanged("OutStartTime"); }
        }

        private DateTime? _OutEndTime;
        /// <summary>
        /// 自定义预离结束时间
        /// </summary>
        public DateTime? OutEndTime
        {
            get { return _OutEndTime; }
            set { _OutEndTime = value; RaisePropertyChanged("OutEndTime"); }
        }

        private DateTime? _InStartTime = DateTime.Now.Date;
        /// <summary>
        /// 自定义入住起始一
        /// </summary>
        public DateTime? InStartTime
        {
            get { return _InStartTime; }
            set { _InStartTime = value; RaisePropertyChanged("InStartTime"); }
        }

        private DateTime? _InEndTime;
        /// <summary>
        /// 自定义入住结束时间
        /// </summary>
        public DateTime? InEndTime
        {
            get { return _InEndTime; }
            set { _InEndTime = value; RaisePropertyChanged("InEndTime"); }
        }

        private OrderInquiryDate
            _SelectCheckInTime;
        /// <summary>
        /// 选择时间
        /// </summary>
        public OrderInquiryDate
            SelectCheckInTime
        {
            // Never null; the check-in choice passed to the query always has an object to read
            // OrderDate from.
            get { return _SelectCheckInTime ?? (_SelectCheckInTime = new OrderInquiryDate()); }
            set { _SelectCheckInTime = value; RaisePropertyChanged("SelectCheckInTime"); }
        }

        private ObservableCollection<OrderInquiryDate> _CheckInTimeList;
        /// <summary>
        /// 入住时间集合
        /// </summary>
        public ObservableCollection<OrderInquiryDate> CheckInTimeList
        {
            get
            {
                return _CheckInTimeList ??
                       (_CheckInTimeList = new ObservableCollection<OrderInquiryDate>());
            }
            set
            {
                _CheckInTimeList = value;
                RaisePropertyChanged("CheckInTimeList");
            }
        }


        private ObservableCollection<OrderInquiryType> _ordertypeList;
        /// <summary>
        /// 订单类别
        /// </summary>
        public ObservableCollection<OrderInquiryType> OrderTypeList
        {
            get { return _ordertypeList ?? (_ordertypeList = new ObservableCollection<OrderInquiryType>()); }
            set { _ordertypeList = value; RaisePropertyChanged("OrderTypeList"); }
        }

        private OrderInquiryType _selectOrderType;

        public OrderInquiryType SelectOrderType
        {
            // Never null, so the query's itemtype.OrderType read does not fail when nothing was
            // chosen; an empty entry simply matches no category branch.
            get { return _selectOrderType ?? (_selectOrderType = new OrderInquiryType()); }
            set { _selectOrderType = value; RaisePropertyChanged("SelectOrderType"); }
        }

        private ObservableCollection<OrderInquiryDate> _orderdateList;
        /// <summary>
        /// 预离时间集合
        /// </summary>
        public ObservableCollection<OrderInquiryDate> OrderDateList
        {
            get { return _orderdateList ?? (_orderdateList = new ObservableCollection<OrderInquiryDate>()); }
            set { _orderdateList = value; RaisePropertyChanged("OrderDateList"); }
        }

        private OrderInquiryDate _selectOrderDate;
        /// <summary>
        /// 选择预离时间
        /// </summary>
        public OrderInquiryDate SelectOrderDate
        {
            // Never null; an empty entry's OrderDate matches no option in TryGetDateRange and
            // yields no range.
            get { return _selectOrderDate ?? (_selectOrderDate = new OrderInquiryDate()); }
            set { _selectOrderDate = value; RaisePropertyChanged("SelectOrderDate"); }
        }

        private ObservableCollection<OrderInquiryDate> _ylorderdateList;
        /// <summary>
        /// 预离时间集合(已离集合)
        /// </summary>
        public ObservableCollection<OrderInquiryDate> YLOrderDateList
        {
            get { return _ylorderdateList ?? (_ylorderdateList = new ObservableCollection<OrderInquiryDate>()); }
            set { _ylorderdateList = value; RaisePropertyChanged("YLOrderDateList"); }
        }

        private OrderInquiryDate _ylselectOrderDate;
        /// <summary>
        /// 选择预离时间(已离预离时间)
        /// </summary>
        public OrderInquiryDate YLSelectOrderDate
        {
            get { return _ylselectOrderDate ?? (_ylselectOrderDate = new OrderInquiryDate()); }
            set { _ylselectOrderDate = value; RaisePropertyChanged("YLSelectOrderDate"); }
        }


        /// <summary>
        /// Label text for the date selector, set by Refresh.
        /// </summary>
        private string _OrderDateContent;
        /// <summary>
        /// 订单查询预离时间和离店时间转换
        /// </summary>
        public string OrderDateContent
        {
            get { return _OrderDateContent; }
            set { _OrderDateContent = value; RaisePropertyChanged("OrderDateContent"); }
        }


        public Visibility _Visible;
        /// <summary>
        /// 中间5个主要条件控制STACKPANEL
        /// </summary>
        public Visibility Visible
        {
            get { return _Visible; }
            set { _Visible = value; RaisePropertyChanged("Visible"); }
        }

        public Visibility _YLVisible;
        /// <summary>
        /// 已离控制STACKPANEL
        /// </summary>
        public Visibility YLVisible
        {
            get { return _YLVisible; }
            set { _YLVisible = value; RaisePropertyChanged("YLVisible"); }
        }

        #endregion 查询结果


        #region 导出

        /// <summary>
        /// 导出
        /// </summary>
        public Visibility IsShowExport { get; set; }

        /// <summary>
        /// Decides whether the query computes totals; see CheckVerifyRolePerm.
        /// </summary>
        public Visibility IsShowTotalInfor { get; set; }

        /// <summary>
        /// Fixed caption text for bindings.
        /// </summary>
        public string Detials
        {
            get { return "详情"; }
        }

        /// <summary>
        /// 导出命令
        /// </summary>
        public DelegateCommand<object> ExportCommand
        {
            get
            {
                // A new command instance is created on every read; CanExecExport always allows
                // execution.
                return new Microsoft.Practices.Prism.Commands.DelegateCommand<object>(ExecExport, CanExecExport);
            }
        }

        private bool CanExecExport(object o)
        {
            return true;
        }

        private void ExecExport(object o)
        {
            // Passes the sheet title, column map, page source and per-value transform to
            // ExcelPartial. The callback tells the user the export continues in the background.
            // CreateExportDataSoure requests pages of 1000 rows, the same figure passed here.
            ExportToExcel.ExcelPartial<OrderQueryModel, List<OrderQueryModel>>("订单查询", CreateDic(), CreateExportDataSoure, DataTransformFunc,
                () => CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "正在后台导出中，请稍后" }),
                null, 1000, 10000);
        }

        private object DataTransformFunc(string name, object value)
        {
            // Returns each value unchanged, so cells receive the raw property values.
            object result = null;           
            result = value;
            return result;
        }

        private Dictionary<string, string> CreateDic()
        {
            // Keys are property paths on OrderQueryModel, including nested UOrder members; values
            // are the column headers written to the sheet.
            Dictionary<string, string> columnDic = new Dictionary<string, string>();
            columnDic.Add("UOrder.CheckInTime", "入住");
            columnDic.Add("ShowOutTime", "离店");
            columnDic.Add("UOrder.RoomNo", "房号");
            columnDic.Add("UOrder.RoomTypeTitle", "房型");
            columnDic.Add("UOrder.Name", "姓名");
            columnDic.Add("UOrder.CredNo", "证件号");
            columnDic.Add("Tele", "电话");
            columnDic.Add("UOrder.Address", "地址");
            columnDic.Add("UOrder.GuestSource", "客户");
            columnDic.Add("SalesMan", "销售员");
            columnDic.Add("UOrder.StandardName", "入住标准");
            columnDic.Add("UOrder.Price", "房价");
            columnDic.Add("UOrder.ConsumeTotalMoney", "总消费");
            columnDic.Add("UOrder.ThirdOrderNo", "OTA订单号");
            columnDic.Add("Invoicname", "结账状态");
            columnDic.Add("UOrder.Remark", "订单备注");
            return columnDic;
        }

        private List<OrderQueryModel> CreateExportDataSoure(int exeCount)
        {
            // Reuses uo from the last query and takes page exeCount. It calls
            // QueryAllTUOrderRelaPage, not the check-in-time query used for the screen.
            var list = ServiceConnect.UserConnect.QueryAllTUOrderRelaPage(uo, new PageUtil(1)
            {
                PageIndex = exeCount,
                Pagesize = 1000
            }).List.ToList();
            return list;
        }

        #endregion
    }
}

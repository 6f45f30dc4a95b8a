/*
 * Backs a reservation lookup window. It builds a TUReserve filter from the chosen date range, the
 * name and batch-number fields and an optional summary order number, then queries reservations
 * with their rooms one page at a time and marks which rows may go on to check-in. Both
 * constructors call Refresh, which only selects the default date range; the query itself runs when
 * QueryCheckBook is called with a range and paging values. GetReserveRoomList fills one chosen
 * reservation with its customer, its price standard and its rooms through further service lookups,
 * and also publishes those rooms on this view model. The remaining members are change-notifying
 * properties that the window binds to.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Common.Command;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.User;
using Model;
using Common;
using System.Collections.ObjectModel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Utils;
using Model.Common;
using Model.UserModels;


namespace DestineManagement.ViewModel
{
    /// <summary>
    /// 用于定义预订查看的ViewModel
    /// </summary>
    public class CheckBookWindowViewModel : BaseViewModel
    {
        /// <summary>
        /// When non-empty, QueryCheckBook puts this summary order number into the filter; it is a
        /// public field, so assigning it raises no change notification.
        /// </summary>
        public string MainOrderNo = string.Empty;
        /// <summary>
        /// Starting text of IsRemark, shown until another value is assigned.
        /// </summary>
        private string _isremark = "更多>>";
        /// <summary>
        /// Backs isEnabled; it starts true, so bound controls are enabled until set otherwise.
        /// </summary>
        private bool _isEnabled = true;
        /// <summary>
        /// Both constructors only preselect the default date range; no reservations are loaded
        /// until QueryCheckBook is called.
        /// </summary>
        public CheckBookWindowViewModel(DestineManagementBusModel Destine)
        {
            Refresh(Constants.PageIndex, Constants.Pagesize);
        }

        public CheckBookWindowViewModel()
        {
            Refresh(Constants.PageIndex, Constants.Pagesize);
        }

        public void Refresh(int pageindex, int pagesize)
        {
            // Reading OrderDateList builds the list if needed, and the Bookdate1 entry is
            // selected; if no entry matched, SelectOrderDate's getter would later hand back an
            // empty OrderInquiryDate instead.
            SelectOrderDate =
                OrderDateList.FirstOrDefault(x => x.OrderDate == Constants.Bookdate1);
        }


        /// <summary>
        /// Runs one paged query for the given date range, then rewrites each returned row's state
        /// text and check-in button flag; pageindex and pagesize go straight into the PageUtil sent
        /// to the service.
        /// </summary>
        public void QueryCheckBook(OrderInquiryDate itemdate, int pageindex, int pagesize)
        {
            SelectOrderDate = itemdate;
            // Empties the currently bound collection at once; the collection itself is replaced by
            // the page result further down.
            ReserveList.Clear();
            // Date bounds are taken from the hotel server's clock rather than the local machine's.
            DateTime dateTime = ServiceConnect.HotelConnect.GetDateTime();
            // State "0" and the current Name and BatchNo always go into the filter; only the date
            // bounds depend on the chosen range.
            var tureserve = new TUReserve { State = "0", Name = Name, BatchNo = BatchNo };
            //一旦汇总号有数据，则通过汇总号进行查询
            if (!string.IsNullOrEmpty(MainOrderNo))
                tureserve.OrderNo = MainOrderNo;
            // Each range is a pair of midnights around server date D: Bookdate1 gives D to D+1,
            // Bookdate2 gives D-1 to D, Bookdate3 gives D+1 to two months after D plus one day,
            // and Bookdate4 gives D-1 to that same far end.
            if (itemdate.OrderDate == Constants.Bookdate1)
            {
                tureserve.InTime = dateTime.Date;
                tureserve.InTime1 = dateTime.Date.AddDays(1);
            }
            else if (itemdate.OrderDate == Constants.Bookdate2)
            {
                tureserve.InTime = dateTime.AddDays(-1).Date;
                tureserve.InTime1 = dateTime.Date;
            }
            else if (itemdate.OrderDate == Constants.Bookdate3)
            {
                tureserve.InTime = dateTime.AddDays(1).Date;
                // AddMonths(2) runs before AddDays(1), so any month-end clamping happens first and
                // the time of day is dropped only at the end.
                tureserve.InTime1 = dateTime.AddMonths(2).AddDays(1).Date; ;
            }
            else if (itemdate.OrderDate == Constants.Bookdate4)
            {
                tureserve.InTime = dateTime.AddDays(-1).Date;
                tureserve.InTime1 = dateTime.AddMonths(2).AddDays(1).Date; ;
            }
            tureserve.IsMeeting = 0;
            
            // The service result replaces Page, and ReserveList is then set to that page's List,
            // so the loop below edits the rows the window shows.
            Page = ServiceConnect.UserConnect.QueryUReserveAndRoom(tureserve, new PageUtil(1) { PageIndex = pageindex, Pagesize = pagesize }, "0");            
                    ReserveList = Page.List;
                    //设置跳转按钮
                    foreach (var item in ReserveList)
                    {
                        // State text is rewritten from _IsTownHouse: "是" and "部分排房" turn the
                        // check-in button (Rzbtn) on, "否" turns it off, and any other value leaves
                        // both State and Rzbtn as the service returned them.
                        if (item._IsTownHouse.Equals("是"))
                        {
                            item._Reserve.State = "已排房";
                            item.Rzbtn = true;
                        }
                        else if (item._IsTownHouse.Equals("否"))
                        {
                            item._Reserve.State = "未排房";
                            item.Rzbtn = false;
                        }
                        else if (item._IsTownHouse.Equals("部分排房"))
                        {
                            item._Reserve.State = "部分排房";
                            item.Rzbtn = true;
                        }

                    }
                    // When the range does not start on the local machine's current date, rows
                    // whose OrderSource is 2, 3, 4 or 6 and whose OrderType is set lose the
                    // check-in button even if rooms are assigned. Example: with Bookdate2 the
                    // start is D-1, so such a row marked "是" ends with Rzbtn false, assuming the
                    // server and local dates agree.
                    if (tureserve.InTime.Value.Date != DateTime.Now.Date)
                    {
                        var res = ReserveList.Where(p => ((p._Reserve.OrderSource.Equals("2") ||
                              p._Reserve.OrderSource.Equals("3") || p._Reserve.OrderSource.Equals("4") ||
                              p._Reserve.OrderSource.Equals("6")) && p._Reserve.OrderType != null));
                        // ToList takes a snapshot of the matching rows before their flags are
                        // changed.
                        foreach (var item in res.ToList())
                        {
                            item.Rzbtn = false;
                        }
                    }
              // The page index is overwritten with the requested one after the call, so the pager
              // shows the index that was asked for whatever the service put there.
              Page.PageUtil.PageIndex = pageindex;
        }

        //获取预订房信息信息
        public void GetReserveRoomList(DestineManagementBusModel item)
        {
            //获取客户信息
            if (!string.IsNullOrWhiteSpace(item._Reserve.MenberNo))
            {
                // The customer comes from the first non-blank source in this order: member number,
                // then unit account, then MediCode, giving CustomerType "1", "2" or "3".
                item._SelectCustomer.CustomerType = "1";
                item._SelectCustomer.CustomerCode = item._Reserve.MenberNo;
                // The member record supplies the display name; when no member matches,
                // CustomerType and CustomerCode are still set but CustormerName keeps its earlier
                // value.
                var member =
                    ServiceConnect.UserConnect.QueryUMember(new TUMember { AccNo = item._Reserve.MenberNo }).FirstOrDefault();
                if (member != null)
                {
                    var membertype =
                        ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType {TypeCode = member.MemberType}).FirstOrDefault();
                    // Example: TypeName "VIP" with CardNo "8001" gives "Name(VIP8001)"; a blank
                    // TypeName or no type record gives "Name(8001)".
                    string caro = string.Empty;
                    if (membertype != null && !string.IsNullOrWhiteSpace(membertype.TypeName))
                    {
                        caro = "(" + membertype.TypeName + member.CardNo + ")";
                    }
                    else
                    {
                        caro = "(" + member.CardNo + ")";
                    }
                    item._SelectCustomer.CustormerName = member.Name + caro;
                }
            }
            else if (!string.IsNullOrWhiteSpace(item._Reserve.UnitAccNo))
            {
                item._SelectCustomer.CustomerType = "2";
                item._SelectCustomer.CustomerCode = item._Reserve.UnitAccNo;
                // The unit search must return at least one record here, since First() throws on an
                // empty sequence.
                item._SelectCustomer.CustormerName =
                    ServiceConnect.UserConnect.SearchUProtocolUnit(new TUProtocolUnit {ArchivesNo = item._Reserve.UnitAccNo}).First().Name;
            }
            else if (!string.IsNullOrWhiteSpace(item._Reserve.MediCode))
            {
                item._SelectCustomer.CustomerType = "3";
                item._SelectCustomer.CustomerCode = item._Reserve.MediCode;
                // As with units, the MediCode search must return at least one record or First()
                // throws.
                item._SelectCustomer.CustormerName =
                    ServiceConnect.UserConnect.SearchUMedi(new TUMedi {MediCode = item._Reserve.MediCode}).First().MediName;
            }

            //获取标准
            if (item._Reserve.StandardType.Equals("1"))
            {
                // StandardType "1", "3" and "2" choose the standard, special-room plan or
                // hour-room lookup; each sets its own flag, copies the first match into
                // _SelectStandard and rebuilds CheckInStandardObc from every match, while other
                // values touch none of them.
                item.NormalStandard = true;
                var hstandard =
                    ServiceConnect.HotelConnect.SearchHStandard(new THStandard {StandardCode = item._Reserve.Standard});
                // With no match, _SelectStandard keeps its previous code and name while
                // CheckInStandardObc is still emptied.
                if (hstandard.Any())
                {
                    item._SelectStandard.StandardCode = hstandard.First().StandardCode;
                    item._SelectStandard.StandardName = hstandard.First().StandardName;
                }
                item.CheckInStandardObc.Clear();
                foreach (var it in hstandard)
                {
                    var checkstandard = new CheckInStandard
                    {
                        StandardCode = it.StandardCode,
                        StandardName = it.StandardName,
                        OutTime = it.OutTime
                        
                    };
                    item.CheckInStandardObc.Add(checkstandard);
                }
            }
            else if (item._Reserve.StandardType.Equals("3"))
            {
                item.PreferentialStandard = true;
                var specialroom =
                    ServiceConnect.RoomConnect.SearchRSpecialRoom(new TRSpecialRoom {PlanCode = item._Reserve.Standard});
                if (specialroom.Any())
                {
                    item._SelectStandard.StandardCode = specialroom.First().PlanCode;
                    item._SelectStandard.StandardName = specialroom.First().Planname;
                }
                item.CheckInStandardObc.Clear();
                foreach (var it in specialroom)
                {
                    var checkstandard = new CheckInStandard
                    {
                        StandardCode = it.PlanCode,
                        StandardName = it.Planname,
                        OutTime = it.OutTime
                    };
                    item.CheckInStandardObc.Add(checkstandard);
                }
            }
            else if (item._Reserve.StandardType.Equals("2"))
            {
                item.HourStandard = true;
                var hourroom =
                    ServiceConnect.RoomConnect.SearchRHourRoom(new TRHourRoom {ZCode = item._Reserve.Standard});
                if (hourroom.Any())
                {
                    item._SelectStandard.StandardCode = hourroom.First().ZCode;
                    item._SelectStandard.StandardName = hourroom.First().ZName;
                }
                item.CheckInStandardObc.Clear();
                foreach (var it in hourroom)
                {
                    // Hour-room entries take EndTime as their OutTime.
                    var checkstandard = new CheckInStandard
                    {
                        StandardCode = it.ZCode,
                        StandardName = it.ZName,
                        OutTime = it.EndTime
                    };
                    item.CheckInStandardObc.Add(checkstandard);
                }
            }
            // Rooms are fetched using the reservation's order number alone.
            item._ReserveRoomList = ServiceConnect.UserConnect.SelectDestineRoom(new TUReserve{OrderNo = item._Reserve.OrderNo});
            // The same collection is also exposed on this view model, so the room grid shows the
            // rooms of whichever reservation was loaded last.
            _ReserveRoomList = item._ReserveRoomList;
            foreach (var it in item._ReserveRoomList)
            {
                // IsHandPrice picks each room's price plan: 1 selects FJFASGFJ with event name
                // "无", 2 selects FJFAHDFJ and looks up the event by ActivityCode, and any other
                // value selects FJFASK with "无".
                if (it._ReserveRoom.IsHandPrice == 1)
                {
                    it._SelectHousePlan = Constants.FJFASGFJ;
                    it.SelectActivitytype.Event_name = "无";
                }
                else if (it._ReserveRoom.IsHandPrice == 2)
                {
                    it._SelectHousePlan = Constants.FJFAHDFJ;
                    //设置活动
                    var themain=ServiceConnect.HotelConnect.SearchTHEventMain(new MELREVIO.Server.NewModel.Hotel.THEventMain {EventCode = it._ReserveRoom.ActivityCode}).FirstOrDefault();
                    // If no event matches ActivityCode, the room's existing event name is left
                    // unchanged.
                    if (themain != null) it.SelectActivitytype.Event_name = themain.EventName;
                }
                else
                {
                    it._SelectHousePlan = Constants.FJFASK;
                    it.SelectActivitytype.Event_name = "无";
                }
            }
        }

        /// <summary>
        /// 清除
        /// </summary>
        public ICommand CleanCommand
        {
            get
            {
                // The command is created on first read and the same instance is returned
                // afterwards.
                return _cleanCommand ?? (_cleanCommand = new RelayCommand(param=>{
                     CleanCom();
                }));
            }
        }
        RelayCommand _cleanCommand;

        /// <summary>
        /// Clears only the name and batch-number filters; MainOrderNo, the chosen date range and
        /// the loaded rows stay as they are.
        /// </summary>
        void CleanCom()
        {
            Name = null;
            BatchNo = null;
        }


        public ObservableCollection<OrderInquiryDate> OrderDateList
        {
            get
            {
                // Built on first read with Bookdate4 first, then Bookdate1, Bookdate2 and
                // Bookdate3; the default chosen in Refresh is the Bookdate1 entry, not the first
                // one in the list.
                if (_orderdateList != null)
                    return _orderdateList;
                _orderdateList = new ObservableCollection<OrderInquiryDate>
                {
                    new OrderInquiryDate{OrderDate = Constants.Bookdate4},
                    new OrderInquiryDate{OrderDate = Constants.Bookdate1},
                    new OrderInquiryDate{OrderDate = Constants.Bookdate2},
                    new OrderInquiryDate{OrderDate = Constants.Bookdate3}
                };
                return _orderdateList;
            }
            set
            {
                _orderdateList = value;
                RaisePropertyChanged("OrderDateList");
            }
        }
        ObservableCollection<OrderInquiryDate> _orderdateList;

        public OrderInquiryDate SelectOrderDate
        {
            get
            {
                // Never returns null; an empty OrderInquiryDate is created when nothing is
                // selected, without raising a change notification.
                if (_selectOrderDate == null)
                    _selectOrderDate = new OrderInquiryDate();
                return _selectOrderDate;
            }
            set
            {
                _selectOrderDate = value;
                RaisePropertyChanged("SelectOrderDate");
            }
        }
        OrderInquiryDate _selectOrderDate;


        /// <summary>
        /// 是否查询
        /// </summary>
        public bool IsInquiry
        {
            get { return _isInquiry; }
            set
            {
                _isInquiry = value;
                this.RaisePropertyChanged("IsInquiry");
            }
        }
        bool _isInquiry;

        public string IsRemark
        {
            get { return _isremark; }
            set
            {
                _isremark = value;
                RaisePropertyChanged("IsRemark");
            }
        }

        /// <summary>
        /// 客户姓名
        /// </summary>
        public string Name 
        {
            get { return _name; }
            set
            {
                _name = value;
                this.RaisePropertyChanged("Name");
            }
        }
        string _name;

        /// <summary>
        /// 批单号
        /// </summary>
        public string BatchNo
        {
            get { return _batchNo; }
            set
            {
                _batchNo = value;
                this.RaisePropertyChanged("BatchNo");
            }
        }     
        string _batchNo;

        /// <summary>
        /// 预订信息的列表
        /// </summary>
        public DataPage<DestineManagementBusModel> Page
        {
            get
            {
                // Never returns null; an empty DataPage stands in until the first query assigns
                // one.
                if (_page == null)
                    _page = new DataPage<DestineManagementBusModel>();
                return _page;
            }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }
        DataPage<DestineManagementBusModel> _page;

        /// <summary>
        /// 查询出的预订信息
        /// </summary>
        public ObservableCollection<DestineManagementBusModel> ReserveList
        {
            get
            {
                // Created empty on first read so bindings have a collection before any query runs.
                if (_reservelist == null)
                    _reservelist = new ObservableCollection<DestineManagementBusModel>();
                return _reservelist;
            }
            set
            {
                _reservelist = value;
                this.RaisePropertyChanged("ReserveList");
            }
        }
        ObservableCollection<DestineManagementBusModel> _reservelist;

        /// <summary>
        /// 所选择的预订信息的项
        /// </summary>
        public DestineManagementBusModel ReserveItem
        {
            get { return _reserveitem; }
            set
            {
                _reserveitem = value;
                this.RaisePropertyChanged("ReserveItem");
            }
        }
        DestineManagementBusModel _reserveitem;

        /// <summary>
        /// 获取订单的状态
        /// </summary>
        /// <param name="states">目前的状态：0预定 1取消 其他入住</param>
        /// <returns></returns>
        string GetSateByrerseve(string states)
        {
            string result = string.Empty;
            // "0" maps to 预订 and "1" to 取消; every other value, null included, falls to the default
            // and gives 入住.
            switch (states)
            {
                case "0":
                    result = "预订";
                    break;
                case "1":
                    result = "取消";
                    break;
                default:
                    result = "入住";
                    break;

            }
            return result;
        }

        /// <summary>
        /// 获取所有预订的房信息
        /// </summary>
        public ObservableCollection<ResserveRoomModel> _ReserveRoomList
        {
            get 
            {
                // Created empty on first read so bindings have a collection before any
                // reservation's rooms are loaded.
                if (_reserveroomlist == null)
                {
                    _reserveroomlist = new ObservableCollection<ResserveRoomModel>();
                }
                return _reserveroomlist;
            } 
            set
            {
                _reserveroomlist = value;
                // The change notification uses the property's own underscored name, which bindings
                // must match.
                this.RaisePropertyChanged("_ReserveRoomList");
            }
        }
        ObservableCollection<ResserveRoomModel> _reserveroomlist;

        public bool isEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; this.RaisePropertyChanged("isEnabled"); }
        }
    }
}

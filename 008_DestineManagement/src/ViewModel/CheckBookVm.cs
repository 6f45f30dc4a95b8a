/*
 * View model for the booking check-in screen: it holds the query inputs, the current page of
 * uncancelled reservations and the details of a chosen reservation. Refresh calls QueryCheckBook
 * with the Bookdate1 option. QueryCheckBook builds a TUReserve filter from Name and a date range
 * relative to the server date, then replaces Page and ReserveList with the service result.
 * GetReserveRoomList fills one DestineManagementBusModel in place with its customer, its standard
 * and its rooms, using several service lookups. The constructor registers this view model with the
 * "CheckBookView" region through the container.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Common;
using Common.Command;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Model.Common;
using Model.UserModels;

namespace DestineManagement.ViewModel
{
    /// <summary>
    /// DisPlayName and RaisePropertyChanged are inherited from the BaseViewModel chain, since this
    /// class does not declare them.
    /// </summary>
    public class CheckBookVm : BaseViewModel
    {
        #region 字段
        /// <summary>
        /// Used only inside the region registration, to resolve the instance registered under the
        /// name "CheckBookVm".
        /// </summary>
        private readonly IUnityContainer _unity;

        private readonly IRegionManager _region;
        #endregion

        #region 命令
        /// <summary>
        /// 清除
        /// </summary>
       
        private RelayCommand _cleanCommand;
        #endregion

        #region 属性
        /// <summary>
        /// On first read the getter builds four options in the order Bookdate4, Bookdate1,
        /// Bookdate2, Bookdate3, without raising a change notification.
        /// </summary>
        private ObservableCollection<OrderInquiryDate> _orderdateList;
        /// <summary>
        /// 预订日期List
        /// </summary>
        public ObservableCollection<OrderInquiryDate> OrderDateList
        {
            get
            {
                if (_orderdateList != null) return _orderdateList;
                _orderdateList = new ObservableCollection<OrderInquiryDate>
                {
                    new OrderInquiryDate{OrderDate=Constants.Bookdate4},
                    new OrderInquiryDate(){OrderDate = Constants.Bookdate1},
                    new OrderInquiryDate(){OrderDate = Constants.Bookdate2},
                    new OrderInquiryDate(){OrderDate = Constants.Bookdate3}
                };
                return _orderdateList;
            }
            set
            {
                _orderdateList = value;
                RaisePropertyChanged("OrderDateList");
            }        
        }
        private OrderInquiryDate _selectOrderDate;
        /// <summary>
        /// 当前选中的预订日期对象
        /// </summary>
        public OrderInquiryDate SelectOrderDate
        {
            // Never returns null: the first read creates and stores an empty OrderInquiryDate,
            // which matches none of the date branches in QueryCheckBook.
            get { return _selectOrderDate ?? (_selectOrderDate = new OrderInquiryDate()); }
            set
            {
                _selectOrderDate = value;
                this.RaisePropertyChanged("SelectOrderDate");
            }
        }


        private bool _isInquiry;
        /// <summary>
        /// 预留房查询  是否可见（true 显示 false 不显示）
        /// </summary>
        public bool IsInquiry
        {
            get { return _isInquiry; }
            set
            {
                _isInquiry = value;
                RaisePropertyChanged("IsInquiry");
            }
        }

        private string _isremark = "更多>>";
        /// <summary>
        /// 更多
        /// </summary>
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
        /// Guest name filter, copied into TUReserve.Name on each query and set to null by
        /// CleanCommand.
        /// </summary>
        private string _name;
        /// <summary>
        /// 客人姓名
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        private DataPage<DestineManagementBusModel> _page;
        /// <summary>
        /// 分页对象
        /// </summary>
        public DataPage<DestineManagementBusModel> Page
        {
            // Created lazily so bindings see a non-null object before the first query;
            // QueryCheckBook then replaces it with the service result.
            get { return _page??(_page=new DataPage<DestineManagementBusModel>()); }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }

        private ObservableCollection<DestineManagementBusModel> _reservelist;
        /// <summary>
        /// 订房集合
        /// </summary>
        public ObservableCollection<DestineManagementBusModel> ReserveList
        {
            // Created lazily so QueryCheckBook can call Clear before any query has ever run.
            get { return _reservelist ?? (_reservelist = new ObservableCollection<DestineManagementBusModel>()); }
            set
            {
                _reservelist = value;
                RaisePropertyChanged("ReserveList");
            }
        }

        private DestineManagementBusModel _reserveitem;
        /// <summary>
        /// 订房对象
        /// </summary>
        public DestineManagementBusModel ReserveItem
        {
            get
            {
                
                    // No lazy creation here, so this stays null until something assigns it.
                    return _reserveitem;
                
            }
            set
            {
                _reserveitem = value;
                RaisePropertyChanged("ReserveItem");
            }
        }
        #endregion

        #region 构造方法
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="unity"></param>
        /// <param name="region"></param>
        public CheckBookVm(IUnityContainer unity, IRegionManager region)
        {
            DisPlayName = "预订入住";
            _unity = unity;
            _region = region;
            // The region obtains its content by resolving the named registration from the
            // container. It is not handed this instance directly.
            _region.RegisterViewWithRegion("CheckBookView", () => _unity.Resolve<CheckBookVm>("CheckBookVm"));
        }
        #endregion

        #region 方法
        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="pageindex"></param>
        /// <param name="pagesize"></param>
        public void Refresh(int pageindex, int pagesize)
        {
            // Each refresh applies the Bookdate1 (today) option, whatever SelectOrderDate held
            // before, so it also resets the date filter.
            QueryCheckBook(new OrderInquiryDate(){OrderDate = Constants.Bookdate1}, pageindex, pagesize);
        }
        /// <summary>
        /// 查询预约集合
        /// </summary>
        public void QueryCheckBook(OrderInquiryDate itemdate, int pageindex, int pagesize)
        {
            // Stored first, so the bound selection shows the option being queried.
            SelectOrderDate = itemdate;     
            // Old rows are removed before the remote calls; if a call throws, the list stays
            // empty.
            ReserveList.Clear();

            // The server's date, not the local clock, anchors every range below, including its
            // time of day, which AddDays and AddMonths keep.
            DateTime Day = ServiceConnect.HotelConnect.GetDateTime();

          
            #region //查询条件
            // Name may be null after CleanCommand, so the filter then carries no guest name.
            var model = new TUReserve()
            {
                State = "0",
                Name = Name,
            };

            // Bookdate1 sets both bounds to Day. Bookdate2 runs from two months before Day to one
            // day before it. Bookdate3 runs from one day after Day to two months after it. Any
            // other option, such as Bookdate4 or the empty default, leaves InTime and InTime1
            // unset.
            if (itemdate.OrderDate == Constants.Bookdate1)//今天
            {
                model.InTime = Day;
                model.InTime1 = Day;
            }
            else if (itemdate.OrderDate == Constants.Bookdate2)//近期（前）
            {
                model.InTime = Day.AddMonths(-2);
                model.InTime1 = Day.AddDays(-1);
            }
            else if (itemdate.OrderDate == Constants.Bookdate3)//近期（后）
            {
                model.InTime = Day.AddDays(1);
                model.InTime1 = Day.AddMonths(2);
            }
            model.State = "0";//未取消的订房对象
            #endregion

            // The caller's pageindex and pagesize pass straight into PageUtil.
            Page = ServiceConnect.UserConnect.QueryUReservePage(model, new PageUtil(1) { PageIndex = pageindex, Pagesize = pagesize });
            // ReserveList now refers to the same collection as Page.List, and setting it raises
            // its own change notification.
            ReserveList = Page.List;
        }

        /// <summary>
        /// 设置选中预约对象的详细信息
        /// </summary>
        /// <param name="item"></param>
        public void GetReserveRoomList(DestineManagementBusModel item)
        {
            #region 用户信息显示
            // Only the first non-blank source is used, in the order member number ("1"), unit
            // account ("2") and MediCode ("3"). If all are blank, _SelectCustomer is left as it
            // was.
            if (!string.IsNullOrWhiteSpace(item._Reserve.MenberNo))
            {
                item._SelectCustomer.CustomerType = "1";
                item._SelectCustomer.CustomerCode = item._Reserve.MenberNo;
                // Only members with MemberState 1 and a matching account number are returned.
                var member = ServiceConnect.UserConnect.QueryUMember(new TUMember { AccNo = item._Reserve.MenberNo, MemberState = 1 });
                // Uses the first member found; the name is left unset when no active member is
                // found.
                if (member.Any())
                {
                    var membertype = ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType { TypeCode = member.First().MemberType });
                    var cardtype = "";
                    // With TypeName "Gold" and CardNo "A01", cardtype becomes "(GoldA01)". With no
                    // member type or a blank name it becomes "(A01)". The member's name is then
                    // placed before it.
                    if (membertype.Any() && !string.IsNullOrWhiteSpace(membertype.First().TypeName))
                    {
                        cardtype = "(" + membertype.First().TypeName + member.First().CardNo + ")";
                    }
                    else
                    {
                        cardtype = "(" + member.First().CardNo + ")";
                    }
                    item._SelectCustomer.CustormerName = member.First().Name + cardtype;
                }
            }
            else if (!string.IsNullOrWhiteSpace(item._Reserve.UnitAccNo))
            {
                item._SelectCustomer.CustomerType = "2";
                item._SelectCustomer.CustomerCode = item._Reserve.UnitAccNo;
                // First() throws when the search finds no unit, so a unit account with no archive
                // record stops the whole method.
                item._SelectCustomer.CustormerName = ServiceConnect.UserConnect.SearchUProtocolUnit(new TUProtocolUnit { ArchivesNo = item._Reserve.UnitAccNo }).First().Name;
            }
            else if (!string.IsNullOrWhiteSpace(item._Reserve.MediCode))
            {
                item._SelectCustomer.CustomerType = "3";
                item._SelectCustomer.CustomerCode = item._Reserve.MediCode;
                // Like the unit branch, First() throws when no MediCode record matches.
                item._SelectCustomer.CustormerName = ServiceConnect.UserConnect.SearchUMedi(new TUMedi { MediCode = item._Reserve.MediCode }).First().MediName;
            }
            #endregion
          
            #region 标准显示
            // StandardType decides which source is read and which flag is set: "1" is a normal
            // standard, "3" a special-room plan with PreferentialStandard set, and "2" an hour-room
            // plan with HourStandard set.
            if (item._Reserve.StandardType.Equals("1"))
            {
                item.NormalStandard = true;
                var standard = ServiceConnect.HotelConnect.SearchHStandard(new THStandard() { StandardCode = item._Reserve.Standard });
                if (standard.Any())
                {
                    item._SelectStandard.StandardCode = standard.First().StandardCode;
                    item._SelectStandard.StandardName = standard.First().StandardName;
                }

                // The list is cleared and refilled with every match, so a search with no results
                // empties it. _SelectStandard keeps its earlier values because only the first
                // match is copied into it.
                item.CheckInStandardObc.Clear();
                foreach (var href in standard)
                {
                    var checkin = new CheckInStandard()
                    {
                        StandardCode = href.StandardCode,
                        StandardName = href.StandardName,
                        OutTime = href.OutTime
                    };
                    item.CheckInStandardObc.Add(checkin);
                }
            }
            else if (item._Reserve.StandardType.Equals("3"))
            {
                item.PreferentialStandard = true;
                var plan = ServiceConnect.RoomConnect.SearchRSpecialRoom(new TRSpecialRoom { PlanCode = item._Reserve.Standard });
                if (plan.Any())
                {
                    item._SelectStandard.StandardCode = plan.First().PlanCode;
                    item._SelectStandard.StandardName = plan.First().Planname;
                    
                }

                // The same refill as for normal standards, taking the plan code, name and OutTime
                // from each special-room plan.
                item.CheckInStandardObc.Clear();
                foreach (var rspecistanderroom in plan)
                {
                    var checkin = new CheckInStandard()
                    {
                        StandardCode = rspecistanderroom.PlanCode,
                        StandardName = rspecistanderroom.Planname,
                        OutTime = rspecistanderroom.OutTime
                    };
                    item.CheckInStandardObc.Add(checkin);
                }
            }
            else if (item._Reserve.StandardType.Equals("2"))
            {
                item.HourStandard = true;
                var hourrooms = ServiceConnect.RoomConnect.SearchRHourRoom(new TRHourRoom { ZCode = item._Reserve.Standard });
                if (hourrooms.Any())
                {
                    item._SelectStandard.StandardCode = hourrooms.First().ZCode;
                    item._SelectStandard.StandardName = hourrooms.First().ZName;
                }

                item.CheckInStandardObc.Clear();
                foreach (var thourroom in hourrooms)
                {
                    // Hour rooms supply EndTime as the OutTime of each check-in option.
                    var checkin = new CheckInStandard()
                    {
                        StandardCode = thourroom.ZCode,
                        StandardName = thourroom.ZName,
                        OutTime = thourroom.EndTime
                    };
                    item.CheckInStandardObc.Add(checkin);
                }
            }
            #endregion
          
            // The room list is replaced, not merged, with the rooms that share this reservation's
            // OrderNo and Hotelcode.
            item._ReserveRoomList = ServiceConnect.UserConnect.SelectDestineRoom(new TUReserve
            {
                OrderNo = item._Reserve.OrderNo,
                Hotelcode = item._Reserve.Hotelcode
            });

            foreach (var resserveRoomModel in item._ReserveRoomList)
            {
                // IsHandPrice 1 selects Constants.FJFASGFJ as the house plan, and any other value
                // selects Constants.FJFASK.
                resserveRoomModel._SelectHousePlan = resserveRoomModel._ReserveRoom.IsHandPrice == 1 ? Constants.FJFASGFJ : Constants.FJFASK;
            }
        }
        #endregion


        #region 命令

        /// <summary>
        /// 清除
        /// </summary>
        public ICommand CleanCommand
        {
            get
            {
                // Created once and cached. The command parameter is ignored.
                return _cleanCommand ??( _cleanCommand= new RelayCommand(delegate(object param) { CleanCom(); }));
            }
        }

        private void CleanCom()
        {
            // Only the name filter is reset; no query runs until Refresh or QueryCheckBook is
            // called.
            Name = null;
        }
   
        #endregion

    }
}

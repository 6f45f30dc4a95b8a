/*
 * Screen logic for listing hotel or meeting-room reservations with filter drop-downs, per-row
 * actions and Excel export. Refresh fills the filter lists and runs the first query.
 * SelectReseveOrderList records the chosen filters, has GetQueryCondition build U_Reserve, fetches
 * one page plus its room rows, and rebuilds ReserveBusList, with Buttonconstraint setting each
 * row's buttons. Row actions reload the order with GetReserveRoomListNew, check AtuoCancle, open a
 * modal window or call the service, then re-query. The selection setters and change handlers share
 * _flag and the _select* fields so that a null pushed by the view restores the last queried filter
 * without a reload.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Common.Command;
using Common.ViewModelBase;
using DestineManagement.ChildWindow;
using MELREVIO.Server.Models.Hotel;
using Model.UserModels;
using System.Windows;
using System.Windows.Input;
using Model.Common;
using Common;
using Common.ShowWindow;
using Customization;
using Reception.Bussiness;
using Model;
using GalaSoft.MvvmLight.Messaging;
using Common.Event;
using MELREVIO.Server.Models.Utils;
using GuestInformation.OrderDetails;
using Reception.AccountsProcessView;
using System.Windows.Controls;
using MELREVIO.Shared.Utils;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.AlneRia;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Room;
using Microsoft.Practices.Prism.Commands;

namespace DestineManagement.ViewModel
{
    public class DestineOrderManagementVM : BaseViewModel, INotifyPropertyChanged
    {
        #region 属性
        /// <summary>
        /// True when the logged-in user has no hotel code, which this screen treats as the chain
        /// view. In that view the Hotel setter drives CanAdd and FxVis, each row gets a HotelName,
        /// and export swaps the group-name column for a hotel column. It is computed once per
        /// instance, from User.GetUser(), when the field initialisers run.
        /// </summary>
        public bool IsFromLink = string.IsNullOrWhiteSpace(User.GetUser().HotelCode) ? true : false;
        /// <summary>
        /// _selectintime, _selectstate and _selectmethod hold the filters last passed to
        /// SelectReseveOrderList. When the view pushes null into a selection property, for example
        /// while its list is cleared and refilled, the setter falls back to these. The combo box
        /// then shows the filter the current list was queried with. Before the first query they are
        /// null, so the setter stores null and the getter then creates an empty object.
        /// </summary>
        private ReserveIntime _selectintime;

        /// <summary>
        /// 选中的预订单状态对象保存
        /// </summary>
        private ReserveState _selectstate;

        /// <summary>
        /// 选中的预订方式对象保存
        /// </summary>
        private ReserveMethod _selectmethod;

        /// <summary>
        /// A selection setter that receives null sets this. A non-null assignment clears it, and so
        /// does the start of each query. While it is set, the three change handlers return without
        /// querying, so a transient null selection does not trigger a reload.
        /// </summary>
        private bool _flag;//标记是否有异常选择

        /// <summary>
        /// 当前查询条件
        /// </summary>
        private TUReserve U_Reserve;

        /// <summary>
        /// 是否为会议预订
        /// </summary>
        private bool IsMeeting;

        /// <summary>
        /// Both start filters default to today at midnight, and the end values start null. They are
        /// read only when the matching drop-down is on the custom entry. StartTime and EndTime
        /// serve the expected-arrival filter, and the creation pair serves the creation filter (see
        /// SetYDTimes).
        /// </summary>
        private DateTime? _StartTime = DateTime.Now.Date;
        private DateTime? _StartCreateTime = DateTime.Now.Date;

        private bool _IsLinkWindow;
        /// <summary>
        /// 连锁的简单功能页面显示的打开方式是本页打开，还是弹窗
        /// </summary>
        public bool IsLinkWindow
        {
            get { return _IsLinkWindow; }
            set { _IsLinkWindow = value; RaisePropertyChanged("IsLinkWindow"); }
        }
        /// <summary>
        /// 预计入住的起始时间
        /// </summary>
        public DateTime? StartTime
        {
            get { return _StartTime; }
            set { _StartTime = value; RaisePropertyChanged("StartTime"); }
        }

        /// <summary>
        /// 预计入住的结束时间
        /// </summary>
        private DateTime? _EndTime;
        public DateTime? EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; RaisePropertyChanged("EndTime"); }
        }

        //创建时间
        public DateTime? StartCreateTime
        {
            get { return _StartCreateTime; }
            set { _StartCreateTime = value; RaisePropertyChanged("StartCreateTime"); }
        }
        public DateTime? EndCreateTime
        {
            get { return _EndCreateTime; }
            set { _EndCreateTime = value; RaisePropertyChanged("EndCreateTime"); }
        }

        private DateTime? _EndCreateTime;

        /// <summary>
        /// 创建时间列表  存储查询时间条件下拉列表，包括本周，上周，下周....
        /// </summary>
        private ObservableCollection<ReserveIntime> _reserveCtimeList;
        public ObservableCollection<ReserveIntime> ReserveCtimeList
        {
            // The list getters create an empty collection on first read, so Refresh can call Clear
            // and Add before any list is assigned.
            get { return _reserveCtimeList ?? (_reserveCtimeList = new ObservableCollection<ReserveIntime>()); }
            set { _reserveCtimeList = value; RaisePropertyChanged("ReserveCtimeList"); }
        }

        private ReserveIntime _selectedReserveCtime;
        public ReserveIntime SelectedReserveCtime
        {
            // This getter does not return null: the first read stores an empty ReserveIntime.
            // GetQueryCondition passes it to SetYDTimes, and SelectDestineTypeChange reads its
            // ReserveDate.
            get { return _selectedReserveCtime ?? (_selectedReserveCtime = new ReserveIntime()); }
            set { _selectedReserveCtime = value; RaisePropertyChanged("SelectedReserveCtime"); }
        }

        /// <summary>
        /// 预计到店时间列表  存储查询时间条件下拉列表，包括本周，上周，下周....
        /// </summary>
        private ObservableCollection<ReserveIntime> _reserveIntimeList;
        public ObservableCollection<ReserveIntime> ReserveIntimeList
        {
            get { return _reserveIntimeList ?? (_reserveIntimeList = new ObservableCollection<ReserveIntime>()); }
            set { _reserveIntimeList = value; RaisePropertyChanged("ReserveIntimeList"); }
        }

        private ReserveIntime _selectedReserveIntime;
        /// <summary>
        /// 选中的预计到店时间对象保存
        /// </summary>
        public ReserveIntime SelectedReserveIntime
        {
            get { return _selectedReserveIntime ?? (_selectedReserveIntime = new ReserveIntime()); }
            set
            {
                // A null from the view is replaced by the filter of the last query and flagged, so
                // SelectReserveIntimeChange ignores this change. Any real selection clears the
                // flag.
                if (value == null)
                {
                    _flag = true;
                    value = _selectintime;
                }
                else
                {
                    _flag = false;
                }
                _selectedReserveIntime = value;
                RaisePropertyChanged("SelectedReserveIntime");
            }
        }

        /// <summary>
        /// 订单状态列表  存储查询状态条件下拉列表，包括全部，预订，取消 等等..
        /// </summary>
        private ObservableCollection<ReserveState> _checkStateList;
        public ObservableCollection<ReserveState> CheckStateList
        {
            get { return _checkStateList ?? (_checkStateList = new ObservableCollection<ReserveState>()); }
            set { _checkStateList = value; RaisePropertyChanged("CheckStateList"); }
        }

        private ReserveState _selectedCheckState;
        public ReserveState SelectedCheckState
        {
            get { return _selectedCheckState ?? (_selectedCheckState = new ReserveState()); }
            set
            {
                // Same null handling as SelectedReserveIntime: the last queried state is restored
                // and _flag is raised, so SelectCheckStateChange skips this change.
                if (value == null)
                {
                    _flag = true;
                    value = _selectstate;
                }
                else
                {
                    _flag = false;
                }

                _selectedCheckState = value;
                RaisePropertyChanged("SelectedCheckState");
            }
        }

        /// <summary>
        /// 预订方式列表  存储查询方式条件下拉列表
        /// </summary>
        private ObservableCollection<ReserveMethod> _destineTypeList;
        public ObservableCollection<ReserveMethod> DestineTypeList
        {
            get { return _destineTypeList ?? (_destineTypeList = new ObservableCollection<ReserveMethod>()); }
            set { _destineTypeList = value; RaisePropertyChanged("DestineTypeList"); }
        }

        private ReserveMethod _selectedDestineType;
        public ReserveMethod SelectedDestineType
        {
            get { return _selectedDestineType ?? (_selectedDestineType = new ReserveMethod()); }
            set
            {
                // Same null handling: the last queried method is restored, and
                // SelectDestineTypeChange returns early while _flag is set.
                if (value == null)
                {
                    _flag = true;
                    value = _selectmethod;
                }
                else
                {
                    _flag = false;
                }
                _selectedDestineType = value;
                RaisePropertyChanged("SelectedDestineType");
            }
        }

        private THHotel hotel = new THHotel();
        public THHotel Hotel
        {
            get { return hotel; }
            set
            {
                hotel = value;
                // Outside the chain view the setter only stores the value. In the chain view, a
                // null hotel (set by ExecCustormerClearCommand) turns CanAdd off and collapses
                // FxVis, and any non-null hotel turns both back on. With a null hotel,
                // GetQueryCondition sends a null hotel code, and row hotel names are looked up
                // from the full hotel list.
                if (IsFromLink)
                {
                    CanAdd = ((hotel == null) ? false : true);
                    FxVis = ((hotel == null) ? Visibility.Collapsed : Visibility.Visible);
                }
                base.RaisePropertyChanged("Hotel");
            }
        }

        private string userName;
        public string UserName
        {
            get { return userName; }
            set { userName = value; RaisePropertyChanged("UserName"); }
        }

        private string isShowHotel = "Hidden";
        /// <summary>
        /// 酒店查询是否可见
        /// </summary>
        public string IsShowHotel
        {
            get { return isShowHotel; }
            set { isShowHotel = value; base.RaisePropertyChanged("IsShowHotel"); }
        }
        private string _CostomerName;
        /// <summary>
        /// 客户名称
        /// </summary>
        public string CostomerName
        {
            get { return _CostomerName; }
            set { _CostomerName = value; RaisePropertyChanged("CostomerName"); }
        }
        private string _isremark = "更多>>";
        public string IsRemark
        {
            get { return _isremark; }
            set { _isremark = value; RaisePropertyChanged("IsRemark"); }
        }

        private bool _isDestine;

        /// <summary>
        /// 筛选条件有没有被点开
        /// </summary>
        public bool IsDestine
        {
            get { return _isDestine; }
            set { _isDestine = value; RaisePropertyChanged("IsDestine"); }
        }

        /// <summary>
        /// 筛选条件预计到店时间
        /// </summary>
        private DateTime? _InBeginTime;
        public DateTime? InBeginTime
        {
            get { return _InBeginTime; }
            set { _InBeginTime = value; RaisePropertyChanged("InBeginTime"); }
        }
        private DateTime? _InEndTime;
        public DateTime? InEndTime
        {
            get { return _InEndTime; }
            set { _InEndTime = value; RaisePropertyChanged("InEndTime"); }
        }
        private string _DestinePerson;

        /// <summary>
        /// 预订人
        /// </summary>
        public string DestinePerson
        {
            get { return _DestinePerson; }
            set { _DestinePerson = value; RaisePropertyChanged("DestinePerson"); }
        }

        private string _SalePerson;

        /// <summary>
        /// 销售员
        /// </summary>
        public string SalePerson
        {
            get { return _SalePerson; }
            set { _SalePerson = value; RaisePropertyChanged("SalePerson"); }
        }

        /// <summary>
        /// 自定义预计到店时间是否可见
        /// </summary>
        private Visibility _CustomTimeVis = Visibility.Hidden;
        public Visibility CustomTimeVis
        {
            get { return _CustomTimeVis; }
            set { _CustomTimeVis = value; RaisePropertyChanged("CustomTimeVis"); }
        }

        private string _Mobile;
        /// <summary>
        /// 联系方式
        /// </summary>
        public string Mobile
        {
            get { return _Mobile; }
            set { _Mobile = value; RaisePropertyChanged("Mobile"); }
        }

        private Int16? _isGroup;
        /// <summary>
        /// 属性
        /// </summary>
        public Int16? IsGroup
        {
            get { return _isGroup; }
            set { _isGroup = value; RaisePropertyChanged("IsGroup"); }
        }

        private string _GropName;
        /// <summary>
        /// 团名
        /// </summary>
        public string GropName
        {
            get { return _GropName; }
            set { _GropName = value; RaisePropertyChanged("GropName"); }
        }

        private string _BatchNum;
        /// <summary>
        /// 批次号
        /// </summary>
        public string BatchNum
        {
            get { return _BatchNum; }
            set { _BatchNum = value; RaisePropertyChanged("BatchNum"); }
        }

        private string _Roomno;
        public string Roomno
        {
            get { return _Roomno; }
            set { _Roomno = value; RaisePropertyChanged("Roomno"); }
        }

        /// <summary>
        /// Room-type filter options. Refresh and ExecSelectHotelCommand put an entry with a null
        /// code first, and RoomTypeConditon starts on it. Choosing it sends a null StandardType.
        /// </summary>
        private ObservableCollection<TRRoomType> _roomTypeList = new ObservableCollection<TRRoomType>();
        public ObservableCollection<TRRoomType> RoomTypeList
        {
            get { return _roomTypeList; }
            set { _roomTypeList = value; RaisePropertyChanged("RoomTypeList"); }
        }

        private TRRoomType _roomTypeConditon = new TRRoomType();
        public TRRoomType RoomTypeConditon
        {
            get { return _roomTypeConditon; }
            set { _roomTypeConditon = value; RaisePropertyChanged("RoomTypeConditon"); }
        }

        private Visibility _CTimeVis = Visibility.Hidden;
        /// <summary>
        /// Shows the custom creation-time pickers. Only SelectDestineTypeChange updates it, from
        /// whether SelectedReserveCtime is the custom entry.
        /// </summary>
        public Visibility CTimeVis
        {
            get { return _CTimeVis; }
            set { _CTimeVis = value; RaisePropertyChanged("CTimeVis"); }
        }
        private ObservableCollection<DestineManagementBusModel> _reservebuslist;

        public ObservableCollection<DestineManagementBusModel> ReserveBusList
        {
            // Holds the grid rows. SelectReseveOrderList builds a new collection and assigns it in
            // one step, so one property change carries the whole page.
            get { if (_reservebuslist == null) { _reservebuslist = new ObservableCollection<DestineManagementBusModel>(); } return _reservebuslist; }
            set { _reservebuslist = value; RaisePropertyChanged("ReserveBusList"); }
        }
        private ObservableCollection<ResserveRoomModel> _reserveroomlist;

        public ObservableCollection<ResserveRoomModel> ReserveRoomList
        {
            get { if (_reserveroomlist == null) { _reserveroomlist = new ObservableCollection<ResserveRoomModel>(); } return _reserveroomlist; }
            set { _reserveroomlist = value; RaisePropertyChanged("ReserveRoomList"); }
        }

        private DestineManagementBusModel _selectreservebusitem;

        public DestineManagementBusModel _SelectReserveBusItem
        {
            get { return _selectreservebusitem; }
            set { _selectreservebusitem = value; RaisePropertyChanged("_SelectReserveBusItem"); }
        }

        private DataPage<DestineManagementBusModel> _page;
        /// <summary>
        /// The last page returned by QueryUReservePage, replaced on each query. Data-changing row
        /// actions reload Page.PageUtil.PageIndex so the user stays on the same page. Filter
        /// changes, the hotel picker and meeting actions go back to Constants.PageIndex.
        /// </summary>
        public DataPage<DestineManagementBusModel> Page
        {
            get { return _page ?? (_page = new DataPage<DestineManagementBusModel>()); }
            set { _page = value; RaisePropertyChanged("Page"); }
        }

        private DataPage<TUReserve> _checkpage;
        public DataPage<TUReserve> CheckPage
        {
            get { return _checkpage ?? (_checkpage = new DataPage<TUReserve>()); }
            set { _checkpage = value; RaisePropertyChanged("CheckPage"); }
        }
        #endregion

        #region 构造
        /// <summary>
        /// isCenter only sets IsLinkWindow. isMeeting switches the screen to meeting reservations:
        /// room class 2, fewer states, no role checks and meeting export columns. It is stored
        /// before Refresh runs, because Refresh reads it. When the current hotel has no code, the
        /// first hotel the service returns is taken, filtered by the user's hotel code when there
        /// is one. Assigning it through Hotel also updates CanAdd and FxVis.
        /// </summary>
        public DestineOrderManagementVM(bool isCenter = false, bool isMeeting = false)
        {
            IsLinkWindow = isCenter;
            IsMeeting = isMeeting;
            if (string.IsNullOrWhiteSpace(Hotel.HotelCode))
            {
                THHotel searchhotel = new THHotel();
                string hotelcode = User.GetUser().HotelCode;
                if (!string.IsNullOrWhiteSpace(hotelcode))
                {
                    searchhotel.HotelCode = hotelcode;
                }
                THHotel firsthotel = ServiceConnect.HotelConnect.SearchHHotelList(searchhotel).FirstOrDefault();
                if (firsthotel != null)
                {
                    Hotel = firsthotel;
                }
            }
            Refresh();
            // A NotificationMessage with exactly this text re-queries page one with the current
            // filters; other notifications are ignored. The registration is keyed on this
            // instance.
            Messenger.Default.Register<NotificationMessage>(this, pm =>
            {
                if (pm.Notification == "刷新订单管理")
                {
                    SelectReseveOrderList(SelectedReserveIntime, SelectedCheckState, SelectedDestineType, true, Constants.PageIndex, Constants.Pagesize);
                }
            });
        }
        #endregion

        #region 命令

        private RelayCommand _emptyCommand;
        /// <summary>
        /// 清空
        /// </summary>
        public System.Windows.Input.ICommand EmptyCommand
        {
            get { return _emptyCommand ?? (_emptyCommand = new RelayCommand(param => EmptyCom())); }
        }
        /// <summary>
        /// Clears the advanced text filters, IsGroup and MeetingName, then re-queries page one. The
        /// drop-down selections, the room type and the custom dates keep their values.
        /// </summary>
        private void EmptyCom()
        {
            InBeginTime = null;
            InEndTime = null;
            DestinePerson = null;
            Mobile = null;
            GropName = null;
            BatchNum = null;
            Roomno = null;
            SalePerson = null;
            IsGroup = null;
            CostomerName = null;
            MeetingName = null;
            SelectReseveOrderList(SelectedReserveIntime, SelectedCheckState, SelectedDestineType, false, Constants.PageIndex, Constants.Pagesize);
        }

        private RelayCommand _searchCommand;
        /// <summary>
        /// 简单查询
        /// </summary>
        public System.Windows.Input.ICommand SearchCommand
        {
            get { return _searchCommand ?? (_searchCommand = new RelayCommand(p => SearchRerserve())); }
        }
        /// <summary>
        /// Runs the current filters from page one. The advanced fields take part only when
        /// IsDestine is true (see GetQueryCondition).
        /// </summary>
        public void SearchRerserve()
        {
            SelectReseveOrderList(SelectedReserveIntime, SelectedCheckState, SelectedDestineType, true, Constants.PageIndex, Constants.Pagesize);

        }
        public void SelectDestineTypeChange()
        {
            // Returns while the selection has no OrderSource, such as the empty object the getter
            // creates, or while _flag marks a restored null. Before querying page one, it also
            // resyncs both custom-date panels from the current arrival and creation drop-downs.
            if (SelectedDestineType.OrderSource == null || _flag) return;

            if (SelectedReserveIntime.ReserveDate == "自定义")
                CustomTimeVis = Visibility.Visible;
            else CustomTimeVis = Visibility.Hidden;

            CTimeVis = SelectedReserveCtime.ReserveDate == "自定义" ? Visibility.Visible : Visibility.Hidden;

            SelectReseveOrderList(SelectedReserveIntime, SelectedCheckState, SelectedDestineType, false, Constants.PageIndex, Constants.Pagesize);
        }

        private RelayCommand _selectCheckStateCommand;
        /// <summary>
        /// 订单状态选择更改命令
        /// </summary>
        public System.Windows.Input.ICommand SelectCheckStateCommand
        {
            get { return _selectCheckStateCommand ?? (_selectCheckStateCommand = new RelayCommand(p => SelectCheckStateChange())); }
        }
        public void SelectCheckStateChange()
        {
            // Skips the empty placeholder state and restored nulls. A real state change reloads
            // page one with all current filters.
            if (SelectedCheckState.State == null || _flag) return;
            SelectReseveOrderList(SelectedReserveIntime, SelectedCheckState, SelectedDestineType, false, Constants.PageIndex, Constants.Pagesize);
        }

        private RelayCommand _selectReserveIntimeCommand;
        /// <summary>
        /// 预计到店时间选择更改命令
        /// </summary>
        public System.Windows.Input.ICommand SelectReserveIntimeCommand
        {
            get { return _selectReserveIntimeCommand ?? (_selectReserveIntimeCommand = new RelayCommand(p => SelectReserveIntimeChange())); }
        }
        public void SelectReserveIntimeChange()
        {
            // Skips placeholders and restored nulls. Picking the custom entry shows the arrival
            // date pickers before page one is queried with whatever StartTime and EndTime hold.
            if (SelectedReserveIntime.ReserveDate == null || _flag) return;
            CustomTimeVis = SelectedReserveIntime.ReserveDate == "自定义" ? Visibility.Visible : Visibility.Hidden;
            SelectReseveOrderList(SelectedReserveIntime, SelectedCheckState, SelectedDestineType, false, Constants.PageIndex, Constants.Pagesize);
        }

        private RelayCommand _addCommand;
        public System.Windows.Input.ICommand AddCommand
        {
            get { return _addCommand ?? (_addCommand = new RelayCommand(param => AddCom())); }
        }
        private void AddCom()
        {
            // The selected row is cleared, so the booking window opens with no order for the
            // current hotel. The window is modal, so the page-one re-query runs only after it
            // closes.
            this._SelectReserveBusItem = null;
            DestineBussinessWindow destineWindow = new DestineBussinessWindow(_SelectReserveBusItem, Hotel.HotelCode, null) { Owner = Application.Current.MainWindow };
            destineWindow.Header = "预订";
            destineWindow.ShowDialog();

            SelectReseveOrderList(SelectedReserveIntime, SelectedCheckState, SelectedDestineType, false, Constants.PageIndex, Constants.Pagesize);
        }

        #region 订列表中，存在预定管理页面和布局
        /// <summary>
        /// 收定金
        /// </summary>
        public System.Windows.Input.ICommand CreditLimitCommand
        {
            // Each read of these row-action command properties returns a new DelegateCommand. The
            // command passes the clicked row model to its method.
            get { return new DelegateCommand<DestineManagementBusModel>(p => ShowCridit(p)); }
        }
        /// <summary>
        ///显示收定金窗口    定金页面跳转
        /// </summary>
        /// <param name="model"></param>
        public void ShowCridit(DestineManagementBusModel model)
        {
            // Meeting screens skip the role check. Other screens need TSQXYD04, one of the role
            // codes listed near the end of the class.
            if (!IsMeeting && !User.VerifyRolePerm("TSQXYD04"))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "您没有收定金的权限" });
                return;
            }

            #region 刷新该订单的数据
            // Reloads the row model in place before any check, so the deposit window gets the
            // server's current customer, price-plan and room data, not what the grid query
            // returned.
            GetReserveRoomListNew(model);
            #endregion

            #region 执行前自动刷新判断是否已经自动取消

            // AtuoCancle asks the server whether this order number is already cancelled. If it is,
            // the action stops and the current page is reloaded so the grid shows the
            // cancellation.
            if (AtuoCancle(model))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "操作失败,该订单已经自动取消" });
                SelectReseveOrderList(SelectedReserveIntime, SelectedCheckState, SelectedDestineType, true, Page.PageUtil.PageIndex, Constants.Pagesize);
                return;
            }
            #endregion

            #region 弹窗
            DepositManagement _DepositManagement = new DepositManagement(model);
            _DepositManagement.ShowDialog();
            #endregion
        
            #region 刷新
            SelectReseveOrderList(SelectedReserveIntime, SelectedCheckState, SelectedDestineType, true, Page.PageUtil.PageIndex, Constants.Pagesize);
            #endregion
        }

        /// <summary>
        /// 查看订单详情
        /// </summary>
        public System.Windows.Input.ICommand ReservDetailCommand
        {
            get { return new DelegateCommand<DestineManagementBusModel>(p => ReservDetail(p)); }
        }
        /// <summary>
        /// 显示订单详情   查看窗口
        /// </summary>
        /// <param name="model"></param>
        public void ReservDetail(DestineManagementBusModel model)
        {
            #region 刷新该订单的数据
            // Only reloads the row and shows the details. No role check, auto-cancel check or
            // re-query follows the dialog.
            GetReserveRoomListNew(model);
            #endregion

            ReservDetail2Comm _ReservDetail2Comm = new ReservDetail2Comm(model);
            _ReservDetail2Comm.ShowDialog();
        }

        /// <summary>
        /// 修改订单
        /// </summary>
        public System.Windows.Input.ICommand ModifyCommand
        {
            get { return new DelegateCommand<DestineManagementBusModel>(p => ShowModifyCommand(p)); }
        }
        /// <summary>
        /// 显示修改页面   显示预订窗口
        /// </summary>
        /// <param name="modle"></param>
        public void ShowModifyCommand(DestineManagementBusModel modle)
        {
            // Role TSQXYD02 is required except on meeting screens. The reload, auto-cancel check
            // and page reload follow the same order as the deposit action.
            if (!IsMeeting && !User.VerifyRolePerm("TSQXYD02"))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "您没有修改预定的权限" });
                return;
            }

            #region 刷新该订单的数据
            GetReserveRoomListNew(modle);
            #endregion

            #region 执行前自动刷新判断是否已经自动取消
            if (AtuoCancle(modle))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "操作失败,该订单已经自动取消" });
                SelectReseveOrderList(SelectedReserveIntime, SelectedCheckState, SelectedDestineType, true, Page.PageUtil.PageIndex, Constants.Pagesize);
                return;
            }
            #endregion

            // Groupname is read from the row, but it is blanked on destineitem, the object handed
            // to the window, when it equals the literal "个人".
            DestineManagementBusModel destineitem = modle.Copy();

            //转到预定页面
            if (modle._Reserve.Groupname.Equals("个人")) destineitem._Reserve.Groupname = null;

            // isChange opens the booking window for modifying an order. It uses the order's own
            // hotel code, not the screen's Hotel.
            DestineBussinessWindow destineWindow = new DestineBussinessWindow(destineitem, destineitem._Reserve.Hotelcode, null, isChange: true) { Owner = Application.Current.MainWindow };
            destineWindow.Header = "预订";
            destineWindow.ShowDialog();
            
            #region 刷新界面
            SelectReseveOrderList(SelectedReserveIntime, SelectedCheckState, SelectedDestineType, true, Page.PageUtil.PageIndex, Constants.Pagesize);
            #endregion
        }
        /// <summary>
        /// 确认
        /// </summary>
        public System.Windows.Input.ICommand ConfirmCommand
        {
            get { return new DelegateCommand<DestineManagementBusModel>(p => ShowConfirmCommand(p)); }
        }
        /// <summary>
        /// 确认订单
        /// </summary>
        /// <param name="model"></param>
        public void ShowConfirmCommand(DestineManagementBusModel model)
        {
            #region 刷新该订单的数据
            GetReserveRoomListNew(model);
            #endregion

            #region 执行前自动刷新判断是否已经自动取消
            if (AtuoCancle(model))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "操作失败,该订单已经自动取消" });
                SelectReseveOrderList(SelectedReserveIntime, SelectedCheckState, SelectedDestineType, true, Page.PageUtil.PageIndex, Constants.Pagesize);
                return;
            }
            #endregion

            #region 打开确认信息页面

            // Confirmation depends on OrderSource. Source "4" opens its own confirmation window
            // with the copy. Sources "2" and "3" ask first, then send every room row of the order
            // to AlneRiaOrderAuditing with an empty TUOrder list. Any other source does nothing
            // here, and the page is simply reloaded.
            DestineManagementBusModel destineitem = model.Copy();

            if (model._Reserve.Groupname.Equals("个人")) destineitem._Reserve.Groupname = null;

            #region 去哪儿确认预订
            if (model._Reserve.OrderSource == "4")
            {
                ConfirmQunarOrder w1 = new ConfirmQunarOrder(destineitem);
                w1.ShowDialog();
            }
            #endregion

            #region 携程艺龙预定
            else if (model._Reserve.OrderSource == "2" || model._Reserve.OrderSource == "3")
            {
                string str ="";
                // Source "3" and every other value reaching this branch ("2") only choose the
                // channel label in the prompt text; both go through the same service call.
                if (model._Reserve.OrderSource == "3")
                {
                    str = "艺龙";
                }
                else
                {
                    str = "携程";
                }
                bool? IsModifyWindow = UMessageBox.Show(Constants.TOOLTIPTITLE, "该订单为" + str + "订单,确定要接单吗?");
                if (IsModifyWindow != true) return;
                List<TUReserveRoom> updateorderroomlist = new List<TUReserveRoom>();
                foreach (ResserveRoomModel item in model._ReserveRoomList)
                {
                    updateorderroomlist.Add(item._ReserveRoom);
                }
                string m = ServiceConnect.UserConnect.AlneRiaOrderAuditing(new List<TUOrder>(), model._Reserve, updateorderroomlist, "14", default(Orderstatus));
                // The call succeeds only when it returns the exact text "Success". Any other reply
                // is shown after the failure prefix, and the method returns without reloading the
                // list.
                if (m.Equals("Success"))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "订单操作成功" });
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "订单操作失败," + m });
                    return;
                }
            }
            #endregion
            #endregion

            #region 刷新界面
            SelectReseveOrderList(SelectedReserveIntime, SelectedCheckState, SelectedDestineType, true, Page.PageUtil.PageIndex, Constants.Pagesize);
            #endregion
        }

        /// <summary>
        /// NoShow
        /// </summary>
        public System.Windows.Input.ICommand NoShowCommand
        {
            get { return new DelegateCommand<DestineManagementBusModel>(p => ShowNowShowCommand(p)); }
        }
        /// <summary>
        /// 显示NoShow窗口   修改预订单房间状态
        /// </summary>
        /// <param name="model"></param>
        public void ShowNowShowCommand(DestineManagementBusModel model)
        {
            // NoShow needs role TSQXYD05 except on meeting screens, then follows the usual reload
            // and auto-cancel check.
            if (!IsMeeting && !User.VerifyRolePerm("TSQXYD05"))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "您没有NoShow的权限" });
                return;
            }

            #region 刷新该订单的数据
            GetReserveRoomListNew(model);
            #endregion

            #region 执行前自动刷新判断是否已经自动取消
            if (AtuoCancle(model))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "操作失败,该订单已经自动取消" });
                SelectReseveOrderList(SelectedReserveIntime, SelectedCheckState, SelectedDestineType, true, Page.PageUtil.PageIndex, Constants.Pagesize);
                return;
            }
            #endregion

            #region 需要刷新房态的房间集合
            // Collects the room codes whose room state must be refreshed once the NoShow branch
            // has run.
            List<string> ordernos = new List<string>();
            #endregion           

            #region NoShow担保处理
            DestineManagementBusModel destineitem = model;
            if (destineitem._Reserve.OrderType == "6")
            {
                // Online credit orders (type "6") with a null or zero GuaranteeAmount are refused
                // before any prompt.
                if (destineitem._Reserve.GuaranteeAmount == null || destineitem._Reserve.GuaranteeAmount == 0)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "该线上信用住订单为无担保订单,不允许NoShow!" });
                    return;
                }
            }
            // For type "6" with a last-arrival time, the server NoShow runs only once that date is
            // strictly before today and the prompt showing the guarantee fee is accepted. When the
            // date is today or later, this branch does nothing and the method goes on to the
            // room-state and list refresh. A type "6" order without a last-arrival time falls
            // through to the branches below.
            if (destineitem._Reserve.OrderType == "6" && destineitem._Reserve.LastArrivalDatetime != null && destineitem._Reserve.GuaranteeAmount != null)
            {
                if (Convert.ToDateTime(destineitem._Reserve.LastArrivalDatetime).Date < DateTime.Now.Date)
                {
                    bool? IsModifyWindow = UMessageBox.Show(Constants.TOOLTIPTITLE, "该订单为线上信用住订单,担保费:" + destineitem._Reserve.GuaranteeAmount + "元,确定要NoShow吗?");
                    if (IsModifyWindow != true) return;
                    string strresult = ServiceConnect.HotelConnect.SaveNoShowAliCreditOrder(destineitem._Reserve.OrderNo);
                    if (strresult == Constants.SUCCESS)
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "线上信用住订单NoShow操作成功" });
                    }
                    else
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "操作失败,请检查" });
                        return;
                    }
                }
            }
            //携程艺龙
            else if (model._Reserve.OrderSource == "2" || model._Reserve.OrderSource == "3")
            {
                string str ;
                if (model._Reserve.OrderSource == "3")
                {
                    str = "艺龙";
                }
                else
                {
                    str = "携程";
                }
                bool? IsModifyWindow = UMessageBox.Show(Constants.TOOLTIPTITLE, "该订单为"+str+"订单,确定要NoShow吗?");
                if (IsModifyWindow != true) return;
                List<TUReserveRoom> updateorderroomlist = new List<TUReserveRoom>();
                foreach (ResserveRoomModel item in model._ReserveRoomList)
                {
                    updateorderroomlist.Add(item._ReserveRoom);
                }
                string m = string.Empty;
                // Channel orders of type "7" go to AlneRiaOrderAuditing with "4" and no status
                // argument. Other channel orders use "14" with Orderstatus.NoShow. Every room row
                // of the order is sent.
                if (model._Reserve.OrderType == "7")
                {
                    m = ServiceConnect.UserConnect.AlneRiaOrderAuditing(new List<TUOrder>(), model._Reserve, updateorderroomlist, "4");
                }
                else
                {
                    m = ServiceConnect.UserConnect.AlneRiaOrderAuditing(new List<TUOrder>(), model._Reserve, updateorderroomlist, "14", Orderstatus.NoShow);
                }
                if (m.Equals("Success"))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "订单操作成功" });
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "订单操作失败," + m });
                    return;
                }
            }
            else
            {
                // Other orders open the NoShow window on a copy, with a group name of "个人"
                // blanked.
                DestineManagementBusModel destineitem2 = model.Copy();
                if (model._Reserve.Groupname.Equals("个人")) destineitem2._Reserve.Groupname = null;
                NoShow _NoShow = new NoShow(destineitem2);
                _NoShow.ShowDialog();
            }
            #endregion

            #region 刷新房态
            // Only room rows with a non-empty RoomCode are collected, so the room-state refresh
            // covers just the assigned rooms, in one RefreshRoomStateEx call.
            foreach (ResserveRoomModel i in model._ReserveRoomList.Where(x => !string.IsNullOrEmpty(x._ReserveRoom.RoomCode)))
            {
                ordernos.Add(i._ReserveRoom.RoomCode);
            }
            MessageEx.RefreshRoomStateEx(ordernos);
            #endregion

            #region 刷新
            SelectReseveOrderList(SelectedReserveIntime, SelectedCheckState, SelectedDestineType, true, Page.PageUtil.PageIndex, Constants.Pagesize);
            #endregion
        }

        /// <summary>
        /// 取消
        /// </summary>
        public System.Windows.Input.ICommand CancelCommand
        {
            get
            {
                return new DelegateCommand<DestineManagementBusModel>(p =>
                {
                    // A row whose state equals Constants.YDZT0 is sent with YDZT1, and any other
                    // state with YDZT0. CanCelDestine tells cancel from restore by comparing RZZT
                    // with the literal "1".
                    if (p._Reserve.State.Equals(Constants.YDZT0)) CanCelDestine(p, Constants.YDZT1);
                    else CanCelDestine(p, Constants.YDZT0);
                });
            }
        }
        /// <summary>
        /// 取消或者恢复订单
        /// </summary>
        /// <param name="destine"></param>
        /// <param name="RZZT"></param>
        public void CanCelDestine(DestineManagementBusModel destine, string RZZT)
        {
            // Meeting screens skip both role checks. Otherwise RZZT "1" (cancel) needs TSQXYD03,
            // and any other value (restore) needs TSQXYD06.
            if (!IsMeeting)
            {
                if (RZZT == "1")
                {
                    if (!User.VerifyRolePerm("TSQXYD03"))
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "您没有取消预定的权限" });
                        return;
                    }
                }
                else
                {
                    if (!User.VerifyRolePerm("TSQXYD06"))
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "您没有恢复预定的权限" });
                        return;
                    }
                }
            }

            #region 执行前自动刷新判断是否已经自动取消
            // The auto-cancel check stops only a cancel. A restore of an order the server already
            // cancelled goes ahead. This action does not reload the row with GetReserveRoomListNew
            // first, so the room rows used below are those from the last grid query.
            if (AtuoCancle(destine) && RZZT == "1")
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "操作失败,该订单已经自动取消" });
                SelectReseveOrderList(SelectedReserveIntime, SelectedCheckState, SelectedDestineType, true, Page.PageUtil.PageIndex, Constants.Pagesize);
                return;
            }
            #endregion

            #region 取消
            string cancelreason = string.Empty;

            if (RZZT == "1")
            {
                #region 携程艺龙
                // Channel sources "2" and "3" are cancelled through AlneRiaOrderAuditing after a
                // prompt, with an empty reason. When that succeeds, UpdateCancelReserve below
                // still runs. Other sources must give a reason in CancelWhyWindow, and a
                // DialogResult other than true aborts.
                if (destine._Reserve.OrderSource == "2" || destine._Reserve.OrderSource == "3")
                {
                    string str ;
                    if (destine._Reserve.OrderSource == "3")
                    {
                        str = "艺龙";
                    }
                    else
                    {
                        str = "携程";
                    }
                    bool? IsModifyWindow = UMessageBox.Show(Constants.TOOLTIPTITLE, "该订单为" + str + "订单,确定要取消吗?");
                    if (IsModifyWindow != true) return;
                    List<TUReserveRoom> updateorderroomlist = new List<TUReserveRoom>();
                    foreach (ResserveRoomModel item in destine._ReserveRoomList)
                    {
                        updateorderroomlist.Add(item._ReserveRoom);
                    }
                    string m = string.Empty;                    
                    m = ServiceConnect.UserConnect.AlneRiaOrderAuditing(new List<TUOrder>(), destine._Reserve, updateorderroomlist, "14", Orderstatus.Cancel);
                    if (m.Equals("Success"))
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "订单操作成功" });
                    }
                    else
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "订单操作失败," + m });
                        return;
                    }
                }
                #endregion 携程艺龙
                else
                {
                    #region 取消原因
                    CancelWhyWindow win = new CancelWhyWindow { };
                    win.ShowDialog();
                    if (win.DialogResult == true)
                    {
                        cancelreason = win.TxtWhy;
                    }
                    else
                    {
                        return;
                    }
                    #endregion
                }
            }
            #endregion

            #region 取消或恢复订单
            // The button is disabled only around the server call. Whatever text the server returns
            // is shown unchanged, and the flag is restored after it. An exception from the call
            // leaves the button disabled.
            IsBtnCancelEnable = false;
            string messagestr = ServiceConnect.UserConnect.UpdateCancelReserve(destine._Reserve.OrderNo, RZZT, cancelreason);
            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = messagestr });
            IsBtnCancelEnable = true;
            #endregion
            
            #region 刷新界面
            SelectReseveOrderList(SelectedReserveIntime, SelectedCheckState, SelectedDestineType, true, Page.PageUtil.PageIndex, Constants.Pagesize);
            #endregion

            #region 根据订单状态刷新该订单红蓝色
            // Recomputes the button flags of the clicked row object from its current state fields.
            Buttonconstraint(destine);
            #endregion

            // Unlike the NoShow action, this sends every room row's RoomCode as stored, empty ones
            // included, one RefreshRoomStateEx call per row.
            foreach (ResserveRoomModel i in destine._ReserveRoomList)
            {
                //刷新房态
                MessageEx.RefreshRoomStateEx(i._ReserveRoom.RoomCode);
            }
        }
        #endregion

        #region 查询预订订单列表
        /// <summary>
        /// Turns a drop-down entry into a start/end pair written through the ref parameters. Type 2
        /// takes StartTime/EndTime for the custom entry, and any other type takes the creation-time
        /// pair. Week ranges are built from this week's Monday 00:00 and Sunday 00:00. Example on a
        /// Wednesday: Orderdate15 gives last Monday to this Monday, Orderdate13 this Monday to next
        /// Monday, and Orderdate14 next Monday to the Monday after.
        /// </summary>
        private void SetYDTimes(ReserveIntime intime, ref DateTime? u_starttime, ref DateTime? u_endtime, short type)
        {
            try
            {
                string ydsj = intime.ReserveDate;
                if (ydsj == Constants.Orderdate15)
                {
                    u_starttime = GetThisWeekStartTime().AddDays(-7);
                    u_endtime = GetThisWeekStartTime();
                }
                else if (ydsj == Constants.Orderdate13)
                {
                    u_starttime = GetThisWeekStartTime();
                    u_endtime = GetThisWeekEndTime().AddDays(1);
                }
                else if (ydsj == Constants.Orderdate14)
                {
                    u_starttime = GetThisWeekEndTime().AddDays(1);
                    u_endtime = GetThisWeekEndTime().AddDays(8);
                }
                else if (ydsj == "自定义")
                {
                    u_starttime = type == 2 ? this.StartTime : StartCreateTime;
                    u_endtime = type == 2 ? this.EndTime : EndCreateTime;
                }
                else if (ydsj == Constants.Orderdate17)
                {
                    // Single-day windows start one millisecond before midnight. Orderdate17 spans
                    // today 23:59:59.999 to tomorrow 23:59:59.999, and Orderdate21 the same span
                    // shifted one day later.
                    u_starttime = DateTime.Today.AddDays(1).AddMilliseconds(-1);
                    u_endtime = u_starttime.Value.AddDays(1);
                }
                else if (ydsj == Constants.Orderdate21)
                {
                    u_starttime = DateTime.Today.AddDays(2).AddMilliseconds(-1);
                    u_endtime = u_starttime.Value.AddDays(1);
                }
                else if (ydsj == Constants.Orderdate7)
                {
                    // Orderdate7 clears both bounds, so no date range is set for this filter.
                    u_starttime = null;
                    u_endtime = null;
                }
                else
                {
                    // Fallback for any entry without a branch, such as Orderdate16, which Refresh
                    // selects by default for arrival. The window runs from yesterday 23:59:59.999
                    // to today 23:59:59.999, 24 hours.
                    u_starttime = DateTime.Now.Date.AddMilliseconds(-1);
                    u_endtime = u_starttime.Value.AddHours(24);
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 获取本周的周日
        /// </summary>
        /// <returns></returns>
        private DateTime GetThisWeekEndTime()
        {
            // DayOfWeek puts Sunday at 0, and remapping it to 7 numbers Monday to Sunday as 1 to
            // 7. The result is the coming Sunday at midnight, or today when today is Sunday.
            // Example: Wednesday is 3, so the result is 7 - 3 = 4 days ahead.
            DateTime fistdayofweek = DateTime.Now.Date;
            int weeknow = Convert.ToInt32(fistdayofweek.DayOfWeek);
            if (weeknow == 0)
                weeknow = 7;
            return fistdayofweek.AddDays(7 - weeknow);
        }

        /// <summary>
        /// 获取本周的周一  所需参数
        /// </summary>
        private DateTime GetThisWeekStartTime()
        {
            // Same remapping. Going back weeknow - 1 days gives this week's Monday at midnight.
            // Example: on a Sunday weeknow is 7, so it goes back 6 days; on a Monday it returns
            // today.
            DateTime fistdayofweek = DateTime.Now.Date;
            int weeknow = Convert.ToInt32(fistdayofweek.DayOfWeek);
            if (weeknow == 0)
                weeknow = 7;
            return fistdayofweek.AddDays(1 - weeknow);
        }

        /// <summary>
        /// 获取预订单当前状态
        /// </summary>
        private string GetReserveState(ReserveState state)
        {
            // Maps a display state to the stored state code: ZSXN1 to "0", ZSXN0 to "1", ZSXN6 to
            // "3", ZSXN7 to "4" and ZSXN8 to "5". These are the codes Buttonconstraint and the
            // export read. Anything else, including the Orderdate7 entry Refresh puts first in the
            // list, yields an empty string.
            string rev_state = string.Empty;
            if (Constants.ZSXN1 == state.State)//预订
            {
                rev_state = "0";
            }
            else if (Constants.ZSXN0 == state.State)//取消
            {
                rev_state = "1";
            }
            else if (Constants.ZSXN6 == state.State)//NoShow
            {
                rev_state = "3";
            }
            else if (Constants.ZSXN7 == state.State)
            {
                rev_state = "4";
            }
            else if (Constants.ZSXN8 == state.State)
            {
                rev_state = "5";
            }
            return rev_state;
        }

        /// <summary>
        /// 获取预订类型
        /// </summary>
        private Hashtable GetReserveType(ReserveMethod methods, string ordertype)
        {
            // Maps a drop-down method to an order source and order type, returned under
            // "ordersource" and "ordertype". Entries that only name a channel pass ordertype
            // through; GetQueryCondition passes an empty string. Combined channel-and-payment
            // entries fix both: YDXCSZ gives source "2" with type "7". YDJFHF sets only type "8".
            // An unmatched method, including Orderdate7, leaves both empty.
            Hashtable ht = new Hashtable();
            string rev_order_source = string.Empty;
            string rev_ordertype = string.Empty;

            #region 订单来源与订单类型对应
            if (methods.OrderSource == Constants.YDBD)//本地预订
            {
                rev_order_source = "0";
                rev_ordertype = ordertype;
            }
            else if (methods.OrderSource == Constants.YDWX)//微信
            {
                rev_order_source = "1";
                rev_ordertype = ordertype;
            }
            else if (methods.OrderSource == Constants.YDAL)//支付宝
            {
                rev_order_source = "6";
                rev_ordertype = "6";
            }
            else if (methods.OrderSource == Constants.YDQNEYF)//去哪儿+预付
            {
                rev_order_source = "4";
                rev_ordertype = "1";
            }
            else if (methods.OrderSource == Constants.YDQNEXF)//去哪儿+现付
            {
                rev_order_source = "4";
                rev_ordertype = "5";
            }
            else if (methods.OrderSource == Constants.YDYNXF)//艺龙+现付
            {
                rev_order_source = "3";
                rev_ordertype = "5";
            }
            else if (methods.OrderSource == Constants.YDYNYF)//艺龙+预付
            {
                rev_order_source = "3";
                rev_ordertype = "1";
            }
            else if (methods.OrderSource == Constants.YDXCXF)//携程+现付
            {
                rev_order_source = "2";
                rev_ordertype = "5";
            }
            else if (methods.OrderSource == Constants.YDXCYF)//携程+预付
            {
                rev_order_source = "2";
                rev_ordertype = "1";
            }
            else if (methods.OrderSource == Constants.YDXCSZ)//携程双子
            {
                rev_order_source = "2";
                rev_ordertype = "7";
            }
            else if (methods.OrderSource == Constants.YDGW)//官网
            {
                rev_order_source = "7";
                rev_ordertype = ordertype;
            }
            else if (methods.OrderSource == Constants.YDZY)//专员
            {
                rev_order_source = "8";
                rev_ordertype = ordertype;
            }
            else if (methods.OrderSource == Constants.YDJFHF)//积分换房
            {
                rev_ordertype = "8";
            }
            else if (methods.OrderSource == Constants.YDMTYF)//美团预付
            {
                rev_order_source = "9";
                rev_ordertype = "1";
            }
            #endregion

            // Both keys are always added, and their values start as non-null strings, so the
            // reader always finds a string under each key.
            ht.Add("ordersource", rev_order_source);
            ht.Add("ordertype", rev_ordertype);

            return ht;
        }

        /// <summary>
        /// 查询预订列表
        /// </summary>
        /// <param name="intime"></param>
        /// <param name="state"></param>
        /// <param name="mothod"></param>
        /// <param name="ishighseach"></param>
        /// <param name="pageindex"></param>
        /// <param name="pagesize"></param>
        public void SelectReseveOrderList(ReserveIntime intime, ReserveState state, ReserveMethod mothod, bool ishighseach, int pageindex, int pagesize)
        {
            // IsBusy stays true until AsyncLoadData invokes the second callback. The first
            // callback records the filters for the selection setters, clears _flag and rebuilds
            // U_Reserve. It then fetches one page of orders together with a flat list of that
            // page's room rows.
            base.IsBusy = true;
            new AsyncLoadData().LoadData(() =>
            {
                this._flag = false;

                _selectintime = intime;
                _selectstate = state;
                _selectmethod = mothod;

                #region 获取查询条件
                GetQueryCondition(intime, state, mothod, ishighseach);
                #endregion

                List<Hashtable> roomlist = null;
                // roomlist comes back as one Hashtable per room row. Each row's "main_order_no"
                // links it to its order.
                Page = ServiceConnect.UserConnect.QueryUReservePage(U_Reserve, new PageUtil { PageIndex = pageindex, Pagesize = pagesize }, out roomlist);

                ObservableCollection<DestineManagementBusModel> u_ReserveBusList = Page.List;
                this.ReserveBusList.Clear();
                ObservableCollection<DestineManagementBusModel> datas = new ObservableCollection<DestineManagementBusModel>();
                // The hotel list is loaded once per query. Only the chain view with no selected
                // hotel uses it, to name each row's hotel.
                ObservableCollection<THHotel> hotellist = ServiceConnect.HotelConnect.SearchHHotelList(new THHotel());
                foreach (DestineManagementBusModel item in u_ReserveBusList)
                {
                    DestineManagementBusModel u_model = new DestineManagementBusModel();
                    int u_totalcount = 0;

                    // Each order becomes a new row model. The room rows whose main_order_no equals
                    // this OrderNo are converted into its _ReserveRoomList.
                    IEnumerable<Hashtable> count = from Hashtable p in roomlist where p["main_order_no"].ToString() == item._Reserve.OrderNo select p;
                    var u_reserveroomlist = SelectDestineRoom(count);


                    u_model._Reserve = item._Reserve;
                    u_model._Reserve.Displayorder = item._Reserve.OrderNo;
                    // Orders from a source other than "0" show their ThirdOrderNo when it is
                    // non-empty. Source "0" keeps the internal OrderNo.
                    if (!string.IsNullOrEmpty(item._Reserve.ThirdOrderNo) && item._Reserve.OrderSource != "0")
                    {
                        u_model._Reserve.Displayorder = item._Reserve.ThirdOrderNo;
                    }
                    GetSaleOrRecptionist(u_model);

                    // Worked example: two room rows with Amount 2 and 1, only one with a RoomCode,
                    // give the count text "1/3", assigned rooms over booked rooms. A null Amount
                    // counts as 0.
                    u_reserveroomlist.ToList().ForEach(m => { u_totalcount += m._ReserveRoom.Amount ?? 0; });
                    u_model._Reserve.MeetingNameGroup = GetMeetingGroup(u_reserveroomlist);//会议室名称group
                    // _IsTownHouse is TRUE exactly when at least one room row belongs to the
                    // order.
                    u_model._IsTownHouse = u_reserveroomlist.Count > 0 ? Constants.TRUE : Constants.FALSE;
                    u_model._ReserveRoomList = u_reserveroomlist;
                    u_model.Reservation = item.Reservation;//预订金    
                    int resercount = u_model._ReserveRoomList.Where(p => !string.IsNullOrEmpty(p._ReserveRoom.RoomCode)).Count();
                    u_model._StrDestineRoomCount = resercount.ToString() + "/" + u_totalcount.ToString();


                    // Runs after _ReserveRoomList is set, because its room-state rules count those
                    // rows.
                    Buttonconstraint(u_model);

                    //查询来源连锁酒店
                    if (IsFromLink)
                    {
                        if (Hotel == null)
                        {
                            u_model.HotelName = hotellist.FirstOrDefault(x => x.HotelCode == u_model._Reserve.Hotelcode)?.Name;
                        }
                        else
                        {
                            u_model.HotelName = Hotel.Name;
                        }
                    }
                    datas.Add(u_model);
                }
                // The new collection replaces ReserveBusList in one assignment, after the earlier
                // Clear emptied the old one.
                ReserveBusList = datas;
            }, () =>
            {
                IsBusy = false;
            });
        }

        /// <summary>
        /// 获取预订单查询条件
        /// </summary>
        /// <param name="intime"></param>
        /// <param name="state"></param>
        /// <param name="mothod"></param>
        /// <param name="ishighseach"></param>
        private void GetQueryCondition(ReserveIntime intime, ReserveState state, ReserveMethod mothod, bool ishighseach)
        {
            //筛选条件   预计到店的条件
            DateTime? starttime = null; DateTime? endtime = null;
            // The arrival window uses type 2, so the custom entry reads StartTime/EndTime. The
            // creation window always comes from the SelectedReserveCtime property with type 1,
            // reading StartCreateTime/EndCreateTime.
            SetYDTimes(intime, ref starttime, ref endtime, 2);

            DateTime? createstarttime = null; DateTime? createendtime = null;
            SetYDTimes(SelectedReserveCtime, ref createstarttime, ref createendtime, 1);

            TUReserve t_Reserve = new TUReserve() { InTime = starttime, InTime1 = endtime, CreateTime1 = createstarttime, CreateTime2 = createendtime };
            Hashtable ht = GetReserveType(mothod, string.Empty);
            string ordersource = (ht["ordersource"] != null) ? ht["ordersource"].ToString() : null;
            string ordertype = (ht["ordertype"] != null) ? ht["ordertype"].ToString() : null;

            string state_res = GetReserveState(state);

            t_Reserve.OrderSource = ordersource;
            t_Reserve.OrderType = ordertype;
            t_Reserve.State = state_res;
            // A null Hotel, as after clearing in the chain view, sends a null hotel code.
            t_Reserve.Hotelcode = this.Hotel == null ? null : this.Hotel.HotelCode;
            t_Reserve.IsMeeting = IsMeeting ? (short)1 : (short)0;
            // The advanced fields are copied only while IsDestine is true; otherwise they are left
            // unset, even when filled. Roomno goes into ThirdOrderNo, and the room type is sent
            // only when a hotel is chosen. On meeting screens, MeetingName replaces GropName as
            // the group name.
            if (IsDestine)
            {
                t_Reserve.Name = this.DestinePerson;
                t_Reserve.Mobile = this.Mobile;
                t_Reserve.Groupname = this.GropName;
                t_Reserve.BatchNo = this.BatchNum;
                t_Reserve.ThirdOrderNo = this.Roomno;
                t_Reserve.StandardType = this.Hotel == null ? null : this.RoomTypeConditon.RoomTypeCode;
                t_Reserve.Salesman = this.SalePerson;
                t_Reserve.Customer = this.CostomerName;
                t_Reserve.Isgroup = IsGroup;
                if (IsMeeting)
                {
                    t_Reserve.Groupname = this.MeetingName;
                }
            }
            // U_Reserve is shared with CreateExportDataSoure, which rebuilds it the same way
            // before each export page.
            this.U_Reserve = t_Reserve;
        }

        /// <summary>
        /// 将查询出来的房间集合的酒店赋值给预订单  查
        /// </summary>
        /// <param name="roomlist"></param>
        /// <param name="u_ReserveBusList"></param>
        private void NewMethod(List<Hashtable> roomlist, ObservableCollection<DestineManagementBusModel> u_ReserveBusList)
        {
            foreach (DestineManagementBusModel item in u_ReserveBusList)
            {
                DestineManagementBusModel u_model = new DestineManagementBusModel();

                IEnumerable<Hashtable> count = from Hashtable p in roomlist where p["main_order_no"].ToString() == item._Reserve.OrderNo select p;

                var u_reserveroomlist = SelectDestineRoom(count);
                u_model._Reserve = item._Reserve;
                u_model._Reserve.Displayorder = item._Reserve.OrderNo;
                if (!string.IsNullOrEmpty(item._Reserve.ThirdOrderNo))
                {
                    u_model._Reserve.Displayorder = item._Reserve.ThirdOrderNo;
                }
                u_model._IsTownHouse = u_reserveroomlist.Count > 0 ? Constants.TRUE : Constants.FALSE;
                u_model._ReserveRoomList = u_reserveroomlist;
                u_model.Reservation = item.Reservation;//预订金     
                item._StrDestineRoomCount = item._RoomokCount + "/" + item._DestineRoomCount;

                Buttonconstraint(u_model);
            }
        }



        /// <summary>
        /// 将查询出来的房间集合的酒店赋值给预订单
        /// </summary>
        public ObservableCollection<ResserveRoomModel> SelectDestineRoom(IEnumerable<Hashtable> u_hastable)
        {
            // Converts raw room rows into ResserveRoomModel by column name, ignoring unknown keys.
            // Text columns turn null into an empty string. The other columns are unboxed directly,
            // so a boxed value of another type throws and the exception propagates. id must be a
            // non-null long. A null meeting_number becomes 0, while a null is_meeting, in_time or
            // out_time stays null.
            ObservableCollection<ResserveRoomModel> u_listsource = new ObservableCollection<ResserveRoomModel>();
            try
            {
                foreach (Hashtable item in u_hastable)
                {
                    ResserveRoomModel u_destineRvPlus = new ResserveRoomModel();

                    foreach (DictionaryEntry item2 in item)
                    {
                        if (item2.Key.ToString() == "id")
                        {
                            u_destineRvPlus._ReserveRoom.Id = (long)item2.Value;
                        }
                        else if (item2.Key.ToString() == "order_no")
                        {
                            u_destineRvPlus._ReserveRoom.OrderNo = item2.Value == null ? "" : item2.Value.ToString();

                        }
                        else if (item2.Key.ToString() == "room_no")
                        {
                            u_destineRvPlus._RoomNumber = item2.Value == null ? "" : item2.Value.ToString();

                        }
                        else if (item2.Key.ToString() == "room_type_title")
                        {
                            u_destineRvPlus._RoomTypeTitle = item2.Value == null ? "" : item2.Value.ToString();

                        }
                        else if (item2.Key.ToString() == "roomtype_code")
                        {
                            u_destineRvPlus._ReserveRoom.RoomtypeCode = item2.Value == null ? "" : item2.Value.ToString();
                            // The room type code is mirrored into _SelectrRoomType, so the
                            // selected room type matches the stored one.
                            u_destineRvPlus._SelectrRoomType.RoomTypeCode = u_destineRvPlus._ReserveRoom.RoomtypeCode;
                        }
                        else if (item2.Key.ToString() == "amount")
                        {
                            u_destineRvPlus._ReserveRoom.Amount = (int?)item2.Value;

                        }
                        else if (item2.Key.ToString() == "unit_acc_no")
                        {
                            u_destineRvPlus._ReserveRoom.UnitAccNo = item2.Value == null ? "" : item2.Value.ToString();
                        }
                        else if (item2.Key.ToString() == "price")
                        {
                            u_destineRvPlus._ReserveRoom.Price = (decimal?)item2.Value;

                        }
                        else if (item2.Key.ToString() == "room_code")
                        {
                            u_destineRvPlus._ReserveRoom.RoomCode = item2.Value == null ? "" : item2.Value.ToString();

                        }
                        else if (item2.Key.ToString() == "remark")
                        {
                            u_destineRvPlus._ReserveRoom.Remark = item2.Value == null ? "" : item2.Value.ToString();

                        }
                        else if (item2.Key.ToString() == "create_time")
                        {
                            u_destineRvPlus._ReserveRoom.CreateTime = (DateTime?)item2.Value;
                        }
                        else if (item2.Key.ToString() == "state")
                        {
                            u_destineRvPlus._ReserveRoom.State = item2.Value == null ? "" : item2.Value.ToString();

                        }
                        else if (item2.Key.ToString() == "hotelcode")
                        {
                            u_destineRvPlus._ReserveRoom.Hotelcode = item2.Value == null ? "" : item2.Value.ToString();
                        }
                        else if (item2.Key.ToString() == "in_time")
                        {
                            u_destineRvPlus._in_time = item2.Value != null ? (DateTime?)item2.Value : default(DateTime?);
                        }
                        else if (item2.Key.ToString() == "out_time")
                        {
                            u_destineRvPlus._out_time = item2.Value != null ? (DateTime?)item2.Value : default(DateTime?);

                        }
                        else if (item2.Key.ToString() == "main_order_no")
                        {
                            // main_order_no fills both the relation code and MainOrderNo, the same
                            // link SelectReseveOrderList used to group the rows.
                            u_destineRvPlus._rela_code = item2.Value == null ? "" : item2.Value.ToString();   
                            u_destineRvPlus._ReserveRoom.MainOrderNo = item2.Value == null ? "" : item2.Value.ToString();
                        }
                        else if (item2.Key.ToString() == "is_handprice")
                        {
                            u_destineRvPlus._ReserveRoom.IsHandPrice = (int?)item2.Value;

                        }
                        else if (item2.Key.ToString() == "activity_code")
                        {
                            u_destineRvPlus._ReserveRoom.ActivityCode = item2.Value == null ? "" : item2.Value.ToString();

                        }
                        else if (item2.Key.ToString() == "event_name")
                        {
                            u_destineRvPlus._ReserveRoom.EventName = item2.Value == null ? "" : item2.Value.ToString();

                        }
                        else if (item2.Key.ToString() == "event_type")
                        {
                            u_destineRvPlus._ReserveRoom.EventType = item2.Value == null ? "" : item2.Value.ToString();

                        }
                        else if (item2.Key.ToString() == "is_meeting")
                        {
                            u_destineRvPlus._ReserveRoom.IsMeeting = item2.Value != null ? (short?)item2.Value : default(short?);
                        }
                        else if (item2.Key.ToString() == "meeting_number")
                        {
                            u_destineRvPlus._ReserveRoom.MeetingNumber = item2.Value != null ? (int?)item2.Value : 0;
                        }
                    }
                    u_listsource.Add(u_destineRvPlus);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return u_listsource;
        }
        #endregion

        #region 预订单查询时间下拉框数据

        public void Refresh()
        {
            // Clears and refills every filter list, and the selection setters' _flag handling
            // covers any null the view pushes meanwhile. Defaults: arrival Orderdate16, creation
            // the first entry (Orderdate7, no date range), state ZSXN1 and method Orderdate7.
            // Meeting screens omit states ZSXN6, ZSXN7 and ZSXN8. Setting a selection does not
            // query; the one query runs at the end, after the room types load.
            ReserveIntimeList.Clear();
            ReserveIntimeList.Add(new ReserveIntime { ReserveDate = Constants.Orderdate7 });
            ReserveIntimeList.Add(new ReserveIntime { ReserveDate = Constants.Orderdate15 });
            ReserveIntimeList.Add(new ReserveIntime { ReserveDate = Constants.Orderdate16 });
            ReserveIntimeList.Add(new ReserveIntime { ReserveDate = Constants.Orderdate17 });
            ReserveIntimeList.Add(new ReserveIntime { ReserveDate = Constants.Orderdate21 });
            ReserveIntimeList.Add(new ReserveIntime { ReserveDate = Constants.Orderdate13 });
            ReserveIntimeList.Add(new ReserveIntime { ReserveDate = Constants.Orderdate14 });
            ReserveIntimeList.Add(new ReserveIntime { ReserveDate = "自定义" });
            SelectedReserveIntime = ReserveIntimeList.FirstOrDefault(p => p.ReserveDate == Constants.Orderdate16);

            ReserveCtimeList.Clear();
            ReserveCtimeList.Add(new ReserveIntime { ReserveDate = Constants.Orderdate7 });
            ReserveCtimeList.Add(new ReserveIntime { ReserveDate = Constants.Orderdate15 });
            ReserveCtimeList.Add(new ReserveIntime { ReserveDate = Constants.Orderdate16 });
            ReserveCtimeList.Add(new ReserveIntime { ReserveDate = Constants.Orderdate13 });
            ReserveCtimeList.Add(new ReserveIntime { ReserveDate = "自定义" });
            SelectedReserveCtime = ReserveCtimeList[0];

            CheckStateList.Clear();
            CheckStateList.Add(new ReserveState { State = Constants.Orderdate7 });
            CheckStateList.Add(new ReserveState { State = Constants.ZSXN1 });
            CheckStateList.Add(new ReserveState { State = Constants.ZSXN0 });
            if (!IsMeeting)
            {
                CheckStateList.Add(new ReserveState { State = Constants.ZSXN6 });
                CheckStateList.Add(new ReserveState { State = Constants.ZSXN7 });
                CheckStateList.Add(new ReserveState { State = Constants.ZSXN8 });
            }

            SelectedCheckState = CheckStateList.FirstOrDefault(p => p.State == Constants.ZSXN1);

            DestineTypeList.Clear();
            DestineTypeList.Add(new ReserveMethod { OrderSource = Constants.Orderdate7 });
            DestineTypeList.Add(new ReserveMethod { OrderSource = Constants.YDBD });
            DestineTypeList.Add(new ReserveMethod { OrderSource = Constants.YDWX });
            DestineTypeList.Add(new ReserveMethod { OrderSource = Constants.YDAL });
            DestineTypeList.Add(new ReserveMethod { OrderSource = Constants.YDQNEYF });
            DestineTypeList.Add(new ReserveMethod { OrderSource = Constants.YDQNEXF });
            DestineTypeList.Add(new ReserveMethod { OrderSource = Constants.YDYNXF });
            DestineTypeList.Add(new ReserveMethod { OrderSource = Constants.YDYNYF });
            DestineTypeList.Add(new ReserveMethod { OrderSource = Constants.YDXCXF });
            DestineTypeList.Add(new ReserveMethod { OrderSource = Constants.YDXCYF });
            DestineTypeList.Add(new ReserveMethod { OrderSource = Constants.YDGW });
            DestineTypeList.Add(new ReserveMethod { OrderSource = Constants.YDZY });
            DestineTypeList.Add(new ReserveMethod { OrderSource = Constants.YDJFHF });
            DestineTypeList.Add(new ReserveMethod { OrderSource = Constants.YDMTYF });
            CustomTimeVis = Visibility.Hidden;

            //加载房型
            short classcode = IsMeeting ? (short)2 : (short)1;
            // Loads room types of class 2 on meeting screens and class 1 otherwise, with no hotel
            // code in the filter. ExecSelectHotelCommand, by contrast, filters by the chosen
            // hotel.
            var roomtypelist = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType { ClassCode = classcode });
            RoomTypeList.Add(new TRRoomType { RoomTypeCode = null, RoomTypeTitle = "全部" });
            foreach (TRRoomType item in roomtypelist)
            {
                RoomTypeList.Add(item);
            }
            RoomTypeConditon = RoomTypeList.First();

            SelectedDestineType = DestineTypeList.FirstOrDefault(p => p.OrderSource == Constants.Orderdate7);//被选中

            // The single initial query, on page one, without the advanced fields unless IsDestine
            // is already true.
            SelectReseveOrderList(SelectedReserveIntime, SelectedCheckState, SelectedDestineType, false, Constants.PageIndex, Constants.Pagesize);
        }
        #endregion

        #region 订单列表红蓝图标设置
        /// <summary>
        /// 订单列表红蓝图标设置
        /// </summary>
        /// <param name="destine"></param>
        public void Buttonconstraint(DestineManagementBusModel destine)
        {
            // Sets a row's action flags through rules applied in order, each overriding earlier
            // ones; flags a rule leaves alone keep their previous value. Example: a type "6" order
            // in state "0" from a source other than "0" and "4", with room rows none in state "2"
            // or "3", ends with IsAlter and IsNoShow on and IsDJ, IsConfirm and IsCancelRecoverBtn
            // off.
            bool isMeeting = destine._Reserve.IsMeeting == 1;
            if (destine._Reserve.State == "1")//取消
            {
                destine.IsAlter = false;
                destine.IsDJ = false;
                destine.IsNoShow = false;
                destine.IsConfirm = false;
            }
            if (destine._Reserve.State == "0")//预订
            {
                destine.CanReserveRoom = isMeeting; //预定会议室功能
                destine.IsAlter = true;
                destine.IsDJ = true;
                destine.IsNoShow = true;
            }
            if (destine._Reserve.State == "3")//noshow
            {
                destine.IsAlter = false;
                destine.IsDJ = false;
                destine.IsNoShow = false;
                destine.IsCancelRecoverBtn = false;
                destine.IsConfirm = false;
            }

            //线上订单无收定金>>无担保
            if (destine._Reserve.OrderType == "6" || destine.Reservation != 0 || destine._Reserve.OrderType == "7")
            {
                // Types "6" and "7", and any order with a non-zero Reservation, lose
                // cancel/restore and confirm. In state "0", types "6" and "7" also lose the
                // deposit button and keep NoShow on.
                destine.IsCancelRecoverBtn = false;
                destine.IsConfirm = false;
                if (destine._Reserve.OrderType == "6" || destine._Reserve.OrderType == "7")
                {
                    if (destine._Reserve.State == "0")
                    {
                        destine.IsDJ = false;
                        if (destine.IsNoShow == false)
                        {
                            destine.IsNoShow = true;
                        }

                    }
                }
            }
            if (destine._Reserve.OrderSource == "4") //去哪儿 不用 noshow、取消、恢复
            {
                destine.IsNoShow = false;
                destine.IsCancelRecoverBtn = false;
            }

            // States "4" and "5" come after the type and source rules, so they override them.
            // State "4" leaves only confirm enabled, and state "5" disables every action button.
            if (destine._Reserve.State == "4")//待确认
            {
                destine.IsAlter = false;
                destine.IsDJ = false;
                destine.IsNoShow = false;
                destine.IsCancelRecoverBtn = false;
                destine.IsConfirm = true;
            }
            if (destine._Reserve.State == "5")//商城拒绝
            {
                destine.IsAlter = false;
                destine.IsDJ = false;
                destine.IsNoShow = false;
                destine.IsCancelRecoverBtn = false;
                destine.IsConfirm = false;
            }

            if (destine._Reserve.OrderSource == "2" || destine._Reserve.OrderSource == "3")
            {
                //已取消的携程艺龙订单不能恢复
                if (destine._Reserve.State == "1")
                {
                    // A cancelled order from source "2" or "3" cannot be restored, whatever
                    // earlier rules set.
                    destine.IsCancelRecoverBtn = false;
                }
            }


            // These checks compare the matching room count to the full count. An order in state
            // "0" with no room rows therefore matches both the all-"2" and the all-"3" rule (0 ==
            // 0), and ends with alter, confirm, NoShow, deposit and cancel/restore all off.
            if (destine._ReserveRoomList.Where(p => p._ReserveRoom.State == "2").Count() == destine._ReserveRoomList.Count && destine._Reserve.State == "0")
            {
                destine.IsAlter = false;
                destine.IsConfirm = false;
            }
            // Any room row in state "2" or "3" on a state "0" order turns off NoShow, deposit,
            // confirm and cancel/restore. All rows in state "2" also disable alter, and all rows
            // in state "3" disable every button this rule group touches.
            if (destine._ReserveRoomList.Where(p => p._ReserveRoom.State == "2").Count() > 0 && destine._Reserve.State == "0")
            {
                destine.IsNoShow = false;
                destine.IsDJ = false;
                destine.IsConfirm = false;
                destine.IsCancelRecoverBtn = false;
            }
            if (destine._ReserveRoomList.Where(p => p._ReserveRoom.State == "3").Count() > 0 && destine._Reserve.State == "0")
            {
                destine.IsNoShow = false;
                destine.IsDJ = false;
                destine.IsConfirm = false;
                destine.IsCancelRecoverBtn = false;
            }
            if (destine._ReserveRoomList.Where(p => p._ReserveRoom.State == "3").Count() == destine._ReserveRoomList.Count && destine._Reserve.State == "0")
            {
                destine.IsAlter = false;
                destine.IsConfirm = false;
                destine.IsNoShow = false;
                destine.IsDJ = false;
                destine.IsCancelRecoverBtn = false;
            }

            //判断渠道是否为本地预订
            if (destine._Reserve.OrderSource != "0")
            {
                // The deposit button stays available only for source "0", whatever the rules above
                // set.
                destine.IsDJ = false;
            }


            //会议系统
            if (isMeeting)
            {
                //有入住的时候就是修改
                if (destine._ReserveRoomList.Where(p => p._ReserveRoom.State != "0").Count() > 0 || destine._Reserve.State != "0")
                {
                    // On meeting orders, alter is disabled as soon as any room row or the order
                    // itself has left state "0".
                    destine.IsAlter = false;
                }
                if (destine._ReserveRoomList.Where(p => p._ReserveRoom.State == "3").Count() > 0 && destine._Reserve.State == "0")
                {
                    destine.IsNoShow = false;
                    destine.IsDJ = false;
                    destine.IsConfirm = false;
                    destine.IsCancelRecoverBtn = false;
                }

                //会议原表根据主单号、次单号进行关联，
                DataPage<OrderRelaModel> page = ServiceConnect.UserConnect.QueryUOrderRelaPage(new TUOrderRela { RelaCode = destine._Reserve.OrderNo, Hotelcode = Hotel.HotelCode }, null);
                // Related records are fetched by this order number and the screen's hotel.
                // CanOpenOrder is set only when records exist, true when any has InState "3". With
                // no records, it keeps its value.
                if (page.List.Any())
                {
                    //账户下，不显示按钮，避免重复录账
                    destine.CanOpenOrder = page.List.Any(s => s.InState == "3");
                }
            }
        }
        #endregion      

        #region 判断该预订订单是否订单已经过期系统自动取消
        /// <summary>
        /// 点击操作判断该预订订单是否订单已经过期系统自动取消
        /// </summary>
        /// <param name="model"></param>
        public bool AtuoCancle(DestineManagementBusModel model)
        {
            //执行前自动刷新判断是否已经自动取消
            try
            {
                // True when a search for this order number restricted to state "1", the cancelled
                // state in Buttonconstraint, returns any row. When the search throws, false is
                // returned and the caller goes on as if the order were not cancelled.
                bool s = false;
                if (ServiceConnect.UserConnect.SearchUReserve(new TUReserve { OrderNo = model._Reserve.OrderNo, State = "1" }).Count() > 0)
                {
                    s = true;
                }
                return s;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

        #endregion

        #region 预定查询

        /// <summary>
        /// 全部导出与一页导出操作
        /// </summary>
        public DelegateCommand<object> ExportCommand
        {
            get
            {
                return new DelegateCommand<object>(ExecExport, CanExecExport);
            }
        }

        private void ExecExport(object o)
        {
            // The export title depends on IsMeeting. CreateDic chooses the columns,
            // CreateExportDataSoure supplies rows page by page, and DataTransformFunc formats each
            // value. The callback shows a notice that the export continues in the background.
            MELREVIO.Shared.Utils.ExportToExcel.ExcelPartial<DestineManagementBusModel, List<DestineManagementBusModel>>(IsMeeting ? "会议预定查询" : "预定查询", CreateDic(), CreateExportDataSoure, DataTransformFunc, () =>
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "正在后台导出中，请稍后" });
            }, null, 1000, 10000);
        }

        private object DataTransformFunc(string propertyName, object val)
        {
            object v1 = null;
            // Only _Reserve.State is translated, from the codes "0", "1", "3", "4" and "5" to
            // labels. Any other state code, such as "2", becomes null. Every other property passes
            // through unchanged.
            if (propertyName == "_Reserve.State")
            {
                if ((string)val == "0")
                {
                    v1 = "正常";
                }
                else if ((string)val == "1")
                {
                    v1 = "取消";
                }
                else if ((string)val == "3")
                {
                    v1 = "NOSHOW";
                }
                else if ((string)val == "5")
                {
                    v1 = "拒单";
                }
                else if ((string)val == "4")
                {
                    v1 = "待确认";
                }
            }
            else
            {
                v1 = val;
            }
            return v1;
        }
        /// <summary>
        /// 导出的字典映射
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> CreateDic()
        {
            // Keys are property paths on DestineManagementBusModel, values the column headers.
            // Meeting screens export meeting columns. Other screens include the group-name column
            // only outside the chain view and add HotelName only in it.
            Dictionary<string, string> mapping = new Dictionary<string, string>();
            if (IsMeeting)
            {
                mapping.Add("_Reserve.Groupname", "会议名称");
                mapping.Add("_Reserve.Name", "预订人");
                mapping.Add("_Reserve.Mobile", "手机号码");
                mapping.Add("_Reserve.MeetingNameGroup", "会议室");
                mapping.Add("_Reserve.CreateTime", "预订时间");
                mapping.Add("_Reserve.InTime", "开始时间");
                mapping.Add("_Reserve.OutTime", "结束时间");
                mapping.Add("_Reserve.Customer", "客户");
                mapping.Add("_Reserve.SaleManName", "销售员");
                mapping.Add("_Reserve.ReceptionistName", "接单员");
                mapping.Add("_Reserve.State", "状态");
                mapping.Add("_Reserve.PayMent", "付款方式");
                mapping.Add("_Reserve.Remark", "订单备注");
            }
            else
            {
                mapping.Add("_Reserve.Name", "预订人");
                mapping.Add("_Reserve.Customer", "客户");
                mapping.Add("_Reserve.Mobile", "手机号码");
                mapping.Add("_Reserve.Order_method", "预订方式");
                mapping.Add("_Reserve.CreateTime", "预订时间");
                mapping.Add("_Reserve.InTime", "预抵时间");
                mapping.Add("_Reserve.Daynum", "天数");
                mapping.Add("_StrDestineRoomCount", "间数");
                mapping.Add("Reservation", "预订金");
                mapping.Add("_Reserve.State", "状态");
                if (!IsFromLink)
                {
                    mapping.Add("_Reserve.Groupname", "属性");
                }
                mapping.Add("_Reserve.PayMent", "付款方式");
                mapping.Add("_Reserve.OrderNo", "预订单号");
                mapping.Add("_Reserve.BatchNo", "批次号");
                mapping.Add("_Reserve.Remark", "订单备注");
                if (IsFromLink)
                {
                    mapping.Add("HotelName", "所属酒店");
                }
            }
            return mapping;
        }
        /// <summary>
        /// 导出后台数据
        /// </summary>
        /// <param name="exeCount"></param>
        private List<DestineManagementBusModel> CreateExportDataSoure(int exeCount)
        {
            // Rebuilds the shared U_Reserve from the current selections, always including the
            // advanced fields when IsDestine is true, then fetches page exeCount with 1000 rows.
            // The grid's page is not touched.
            GetQueryCondition(SelectedReserveIntime, SelectedCheckState, SelectedDestineType, true);

            List<DestineManagementBusModel> rowValues = new List<DestineManagementBusModel>();//定义的是要导出的集合
            List<Hashtable> roomlist = null;
            DataPage<DestineManagementBusModel> Allpage = ServiceConnect.UserConnect.QueryUReservePage(U_Reserve, new PageUtil { PageIndex = exeCount, Pagesize = 1000 }, out roomlist);

            ObservableCollection<THHotel> hotellist = ServiceConnect.HotelConnect.SearchHHotelList(new THHotel());//添加所有酒店列表
            for (int i = 0; i < Allpage.List.Count(); i++)
            {
                DestineManagementBusModel u_model = new DestineManagementBusModel();
                DestineManagementBusModel destine_Bus_model = new DestineManagementBusModel();

                u_model = Allpage.List[i];

                #region 为会议中的金额，房间数等
                int rom_totalnum = 0;
                int rom_num = 0;
                var rela_code = u_model._Reserve.OrderNo;

                short isMeetRoom = IsMeeting ? (short)1 : (short)0;


                // Room counts are recomputed with one SearchUReserveRoom call per order, filtered
                // by the meeting flag and the main order number. The text counts room rows, not
                // Amount: three rows with two room codes give "2/3".
                var roomlistRes = ServiceConnect.UserConnect.SearchUReserveRoom(new TUReserveRoom { IsMeeting = isMeetRoom, MainOrderNo = rela_code });
                rom_totalnum = roomlistRes.Count();
                rom_num = roomlistRes.Where(p => !string.IsNullOrEmpty(p._ReserveRoom.RoomCode)).Count();

                destine_Bus_model._StrDestineRoomCount = rom_num.ToString() + "/" + rom_totalnum.ToString();
                u_model._StrDestineRoomCount = destine_Bus_model._StrDestineRoomCount;

                // Salesman and receptionist names and the meeting-room list are filled only on
                // meeting screens.
                if (IsMeeting)
                {

                    GetSaleOrRecptionist(u_model);

                    u_model._Reserve.MeetingNameGroup = GetMeetingGroup(roomlistRes);//会议室名称group

                }
                #endregion

                //查询来源连锁酒店
                if (IsFromLink)
                {
                    if (Hotel == null)
                    {
                        // Same chain-view hotel naming as the grid query: the full list is used
                        // only when no hotel is selected.
                        u_model.HotelName = hotellist.FirstOrDefault(x => x.HotelCode == u_model._Reserve.Hotelcode)?.Name;
                    }
                    else
                    {
                        u_model.HotelName = Hotel.Name;
                    }
                }
                rowValues.Add(u_model);
            }

            return rowValues;
        }


        private void GetSaleOrRecptionist(DestineManagementBusModel u_model)
        {
            //针对获取销售员
            string salemanid = u_model._Reserve.Salesman;
            // An empty salesman id leaves the names untouched. Otherwise the first user returned
            // supplies both the row-level Salesman and SaleManName.
            if (!string.IsNullOrEmpty(salemanid))
            {
                ObservableCollection<THUser> userlist = ServiceConnect.WareHouseConnect.SearchHUser(new THUser { UserId = salemanid });//通过销售员id查询销售员名称
                if (userlist.Count > 0)
                {
                    u_model.Salesman = userlist[0].Name;
                    u_model._Reserve.SaleManName = userlist[0].Name;
                }
            }
            //针对获取接单员
            string receptinist = u_model._Reserve.Receptionist;
            // The receptionist name comes back directly as a string from the hotel service. It is
            // not picked from a user list like the salesman's.
            if (!string.IsNullOrEmpty(receptinist))
            {
                string recepid_res = ServiceConnect.HotelConnect.SearchHUser(new THUser { UserId = receptinist });//通过接单员id查询接单员名称
                u_model._Reserve.ReceptionistName = recepid_res;
            }
        }

        private string GetMeetingGroup(ObservableCollection<ResserveRoomModel> roomlist)
        {
            // Returns an empty string outside meeting screens. Otherwise it joins at most the
            // first two room numbers: rooms 101, 102 and 103 build ",101,102", and cutting the
            // leading comma gives "101,102". An empty list also gives an empty string.
            string groupname = string.Empty;
            if (!IsMeeting)
            {
                return groupname;
            }
            for (int i = 0; i < roomlist.Count; i++)
            {
                ResserveRoomModel room = roomlist[i];
                if (i <= 1)//只显示前两个
                    groupname = groupname + ',' + room._RoomNumber;
            }
            if (!string.IsNullOrEmpty(groupname))
            {
                groupname = groupname.Substring(1, groupname.Length - 1);
            }
            return groupname;
        }


        /// <summary>
        /// 是否允许全部导出与一页导出操作
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private bool CanExecExport(object o)
        {
            return true;
        }

        /// <summary>
        /// 选择酒店动作
        /// </summary>
        public DelegateCommand<object> SelectHotelCommand
        {
            get
            {
                return new DelegateCommand<object>(ExecSelectHotelCommand, CanExecSelectHotelCommand);
            }
        }

        private bool CanExecSelectHotelCommand(object arg)
        {
            return true;
        }

        private void ExecSelectHotelCommand(object obj)
        {
            // The hotel picker is modal, so its view model is read only after it closes.
            Common.CommonView.SelectHotel win = new Common.CommonView.SelectHotel();
            win.ShowDialog();
            var vm = win.DataContext as Common.CommonViewModel.SelectHotelVm;

            // The hotel and room types are replaced only when a hotel was picked. The list is
            // requeried either way. The new hotel's room types of this screen's class (meeting
            // rooms 2, guest rooms 1, as at load) are loaded.
            if (vm.SelectHotel.HotelCode != null)
            {
                this.Hotel = vm.SelectHotel;
                //roomtype
                var roomtypelist = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType { HotelCode = this.Hotel.HotelCode, ClassCode = IsMeeting ? (short)2 : (short)1 });
                this.RoomTypeList.Clear();
                this.RoomTypeList.Add(new TRRoomType { RoomTypeCode = null, RoomTypeTitle = "全部" });
                foreach (TRRoomType item in roomtypelist)
                {
                    this.RoomTypeList.Add(item);
                }
                RoomTypeConditon = RoomTypeList.First();
            }
            SelectReseveOrderList(SelectedReserveIntime, SelectedCheckState, SelectedDestineType, true, Constants.PageIndex, Constants.Pagesize);
        }
        #endregion

        #region 刷新某选中某订单中的预订信息

        /// <summary>
        /// 刷新某选中某订单中的预订信息   刷新该订单的数据,明细字段    主单字段   房价码
        /// </summary>
        /// <param name="item"></param>
        public void GetReserveRoomListNew(DestineManagementBusModel item)
        {
            #region 刷新订单数据  填充字段
            // Changes the given row in place and returns nothing. It reloads the customer and
            // price-code fields, then replaces _ReserveRoomList with the server's room list for
            // this order and hotel.
            SelectReserveRoom selectreserve = ServiceConnect.UserConnect.GetRerserveRoomInfo(item._Reserve);
            // CustomerType and CustomerCode both receive selectreserve.CustomerCode.
            item._SelectCustomer.CustomerType = selectreserve.CustomerCode;                                         //客户类型
            item._SelectCustomer.CustormerName = selectreserve.CustormerName;                                       //客户
            item._SelectCustomer.CustomerCode = selectreserve.CustomerCode;                                         //客户类型
            item.CheckInStandardObc.Clear();                                                                        //房价码集合清除
            if (!string.IsNullOrEmpty(item._Reserve.Salesman))
            {
                // The salesman name goes to the view model's UserName, not to the row, so it
                // reflects the last order an action reloaded.
                THUser huser = ServiceConnect.WareHouseConnect.SearchHUser(new THUser { UserId = item._Reserve.Salesman }).FirstOrDefault();     //销售员名称
                if (huser != null)
                    UserName = huser.Name;

            }
            // Each price-code row is added to CheckInStandardObc, but CheckInStandardStr and
            // _SelectStandard are overwritten each time, so the last row decides them. A null
            // out_time converts to DateTime.MinValue.
            foreach (Hashtable rmlist in selectreserve.StandRoomlist)
            {
                item.CheckInStandardStr = rmlist["method"].ToString();//房价码方式

                item._SelectStandard.StandardCode = rmlist["standard_code"].ToString();
                item._SelectStandard.StandardName = rmlist["standard_name"].ToString();
                CheckInStandard newstandard = new CheckInStandard
                {
                    StandardCode = rmlist["standard_code"].ToString(),
                    StandardName = rmlist["standard_name"].ToString(),
                    OutTime = Convert.ToDateTime(rmlist["out_time"])
                };
                item._SelectStandard = newstandard;
                item.CheckInStandardObc.Add(newstandard);
            }
            #endregion

            #region 刷新Room房价方案下拉框
            item._ReserveRoomList = ServiceConnect.UserConnect.SelectDestineRoom(new TUReserve { OrderNo = item._Reserve.OrderNo, Hotelcode = item._Reserve.Hotelcode });
            foreach (ResserveRoomModel iroom in item._ReserveRoomList)
            {
                // IsHandPrice chooses the price plan. 1 sets FJFASGFJ with no activity. 2 sets
                // FJFAHDFJ and copies the activity code and name. Any other value, null included,
                // keeps the plan as loaded and marks no activity.
                if (iroom._ReserveRoom.IsHandPrice == 1)//手动单价
                {
                    iroom._SelectHousePlan = Constants.FJFASGFJ;
                    iroom.SelectActivitytype.Event_name = "无";  //无
                }
                else if (iroom._ReserveRoom.IsHandPrice == 2)//协议单价
                {
                    iroom._SelectHousePlan = Constants.FJFAHDFJ;
                    iroom.SelectActivitytype.Event_code = iroom._ReserveRoom.ActivityCode;
                    iroom.SelectActivitytype.Event_name = iroom._ReserveRoom.EventName;
                }
                else
                {
                    iroom.SelectActivitytype.Event_name = "无";  //无
                }
            }


            #endregion
        }


        /// <summary>
        /// 获取房价方案
        /// </summary>
        /// <param name="markeType"></param>
        /// <param name="checkinType"></param>
        /// <returns></returns>
        private string GetRoomPricePlan(string markeType, int checkinType)
        {
            string roomPriceCode = Constants.FJFASK;
            switch (markeType)
            {
                case "散客":

                    switch (checkinType)
                    {
                        case 1:
                            roomPriceCode = Constants.FJFASK;
                            break;

                        case 3:
                            roomPriceCode = Constants.FJFATS;
                            break;

                        case 2:
                            roomPriceCode = Constants.FJFAZD;
                            break;

                        case 4:
                            roomPriceCode = Constants.FJFAMF;
                            break;
                        default:
                            roomPriceCode = Constants.FJFASK;
                            break;
                    }
                    break;

                case "单位":
                    switch (checkinType)
                    {
                        case 1:
                            roomPriceCode = Constants.FJFADW;
                            break;

                        case 3:
                            roomPriceCode = Constants.FJFATS;
                            break;

                        case 2:
                            roomPriceCode = Constants.FJFAZD;
                            break;

                        case 4:
                            roomPriceCode = Constants.FJFAMF;
                            break;
                        default:
                            roomPriceCode = Constants.FJFASK;
                            break;
                    }
                    break;
                case "中介":

                    switch (checkinType)
                    {
                        case 1:
                            roomPriceCode = Constants.FJFAZJ;
                            break;

                        case 3:
                            roomPriceCode = Constants.FJFATS;
                            break;

                        case 2:
                            roomPriceCode = Constants.FJFAZD;
                            break;

                        case 4:
                            roomPriceCode = Constants.FJFAMF;
                            break;
                        default:
                            roomPriceCode = Constants.FJFASK;
                            break;
                    }
                    break;
                case "会员":

                    switch (checkinType)
                    {
                        case 1:
                            roomPriceCode = Constants.FJFAHY;
                            break;

                        case 3:
                            roomPriceCode = Constants.FJFATS;
                            break;

                        case 2:
                            roomPriceCode = Constants.FJFAZD;
                            break;

                        case 4:
                            roomPriceCode = Constants.FJFAMF;
                            break;
                        default:
                            roomPriceCode = Constants.FJFASK;
                            break;
                    }
                    break;

                default: //客户定价
                    switch (checkinType)
                    {
                        case 1:
                            roomPriceCode = Constants.FJFASK;
                            break;

                        case 3:
                            roomPriceCode = Constants.FJFATS;
                            break;

                        case 2:
                            roomPriceCode = Constants.FJFAZD;
                            break;

                        case 4:
                            roomPriceCode = Constants.FJFAMF;
                            break;
                        default:
                            roomPriceCode = Constants.FJFASK;
                            break;
                    }
                    break;
            }
            return roomPriceCode;
        }
        #endregion



        #region 会议系统添加和修改预约信息

        /// <summary>
        /// 是否可新增预订
        /// </summary>
        private bool canAdd = true;

        public bool CanAdd
        {
            // Starts true. Only the Hotel setter, in the chain view, changes it.
            get { return canAdd; }
            set { canAdd = value; RaisePropertyChanged("CanAdd"); }
        }

        private Visibility _fxVis;

        /// <summary>
        /// Not initialised, so it starts at Visibility.Visible, the enum's default value. Only the
        /// Hotel setter, in the chain view, changes it.
        /// </summary>
        public Visibility FxVis
        {
            get { return _fxVis; }
            set { _fxVis = value; RaisePropertyChanged("FxVis"); }
        }

        /// <summary>
        /// 清除选择的酒店
        /// </summary>
        public Telerik.Windows.Controls.DelegateCommand CustormerClearCommand
        {
            get
            {
                return new Telerik.Windows.Controls.DelegateCommand(ExecCustormerClearCommand, CanExecCustormerClearCommand);
            }
        }

        private bool CanExecCustormerClearCommand(object obj)
        {
            return true;
        }

        private void ExecCustormerClearCommand(object obj)
        {
            // Clearing goes through the Hotel setter, so in the chain view it also disables
            // adding. The page-one re-query then sends no hotel code.
            this.Hotel = null;
            SelectReseveOrderList(SelectedReserveIntime, SelectedCheckState, SelectedDestineType, true, Constants.PageIndex, Constants.Pagesize);
        }


        #endregion

   
        #region 会议 会议室选择
        private string _MeetingName;
        public string MeetingName
        {
            get
            {
                return _MeetingName;
            }

            set
            {
                // Raises a change only when the value differs. EmptyCom sets it to null, and
                // GetQueryCondition uses it as the group name on meeting screens.
                if (_MeetingName != value)
                {
                    _MeetingName = value;
                    RaisePropertyChanged("MeetingName");
                }
            }
        }
        #endregion


        // TSQXYD02	可修改酒店下所有预订的信息
        // TSQXYD03	可取消酒店下所有预订
        // TSQXYD04	可为酒店所有预订收定金
        // TSQXYD05	可NoShow酒店所有预订
        // TSQXYD06	可恢复酒店下所有预订
        #region 会议订单预定会议室功能

        public ICommand ReserveRoomCommand
        {
            get { return new DelegateCommand<DestineManagementBusModel>(p => ReserveRoom(p)); }
        }
        /// <summary>
        /// 预定会议室,转入预定窗口
        /// </summary>
        /// <param name="model"></param>
        public void ReserveRoom(DestineManagementBusModel model)
        {
            // Opens the booking window in meeting mode for this order number, using the screen's
            // hotel code, and reloads page one after the window closes.
            var modle = new TheReserve2Meeting() { IsMeeting = true, OrderNo = model._Reserve.OrderNo };
            DestineBussinessWindow destineWindow = new DestineBussinessWindow(null, Hotel.HotelCode, null, meetModel: modle);
            destineWindow.ShowDialog();
            Refresh2Meeting();
        }

        #endregion

        #region 会议系统订单添加入账
        public ICommand OpeBillCommand
        {
            get { return new DelegateCommand<DestineManagementBusModel>(p => OpeBill(p)); }
        }
        /// <summary>
        /// 订单添加入账
        /// </summary>
        /// <param name="model"></param>
        public void OpeBill(DestineManagementBusModel model)
        {
            try
            {
                var orderno = model._Reserve.OrderNo;

                // The room-state model carries the reservation number as both relation code and
                // order number. Page one is reloaded after the accounts window closes, and any
                // exception is rethrown unchanged.
                var bill = new RoomMaxStateModel() { _rela_code = orderno, _order_no = orderno };
                new AccountsProcessAdvancedWindow(bill, 1).ShowDialog();
                Refresh2Meeting();
            }
            catch (Exception)
            {

                throw;
            }
        }


        public void Refresh2Meeting()
        {
            // Shared reload after meeting actions. It returns to Constants.PageIndex with the
            // advanced fields enabled, while the other data-changing row actions keep
            // Page.PageUtil.PageIndex.
            SelectReseveOrderList(SelectedReserveIntime, SelectedCheckState, SelectedDestineType, true, Constants.PageIndex, Constants.Pagesize);
        }
        #endregion

        public bool IsBtnCancelEnable
        {
            get { return isbtncancelenable; }
            set { isbtncancelenable = value; RaisePropertyChanged("IsBtnCancelEnable"); }
        }
        /// <summary>
        /// Starts enabled and is turned off only while a cancel or restore call runs.
        /// </summary>
        private bool isbtncancelenable = true;
    }
}

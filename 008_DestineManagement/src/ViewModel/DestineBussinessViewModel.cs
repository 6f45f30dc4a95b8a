/*
 * Backs the booking window for one hotel reservation. It holds the reservation header (_uReserve),
 * one row per booked room (_StandardDestineRoomList) and a per-room-type availability table
 * (DestinRoomLeft), and keeps all three in step. Changing the dates, night count, check-in type,
 * customer or standard reloads availability, recomputes departure and keep times, and reprices
 * every row through commEventMain and RoomPriceCode. The setup steps run in a fixed order: price
 * code, then standards, then out time, then prices, because each step reads what the one before it
 * selected. Saving validates the header, fills customer and multi-batch link fields, and sends
 * new, changed and deleted rows to the server. It then prints the order and can open a prepayment
 * window.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel;
using Common.ViewModelBase;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.ObjectBuilder2;
using Common.Command;
using MELREVIO.Server.Models.User;
using DestineManagement.ChildWindow;
using DestineManagement.Bussiness;
using Model.UserModels;
using Model.HotelModels;
using MELREVIO.Server.Models.Room;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Hotel;
using System.Windows.Controls;
using System.Windows;
using MELREVIO.Shared.Utils;
using Common;
using Common.ShowWindow;
using Model.RoomModels;
using Common.Event;
using CheckIn.ChildWindow;
using Telerik.Windows.Controls.GridView;
using GuestInformation.ViewModel;
using Common.CommonView;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using Customization.RoomPriceCode;

namespace DestineManagement.ViewModel
{
    public class DestineBussinessViewModel : BaseViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Hotel code used by every server query, price lookup and save in this class. Both
        /// constructors set it; it stays empty until then.
        /// </summary>
        private string HOTELCODE = "";
        /// <summary>
        /// Supplies the events active on the arrival date and the per-day forward prices.
        /// GetInUseEventMain is called again whenever the arrival date changes, before the rows are
        /// repriced.
        /// </summary>
        Common.CommBusiness.CommEventMain commEventMain = new Common.CommBusiness.CommEventMain();
        /// <summary>
        /// Null when creating a booking and set to the order being edited otherwise. The success
        /// message, the room-count check, remark logging, price-code defaults and TimeChangeByEidt
        /// all branch on it.
        /// </summary>
        public Model.UserModels.DestineManagementBusModel DestineModel;

        /// <summary>
        /// Order source written into the model at save. Defaults to "0", becomes "8" when the
        /// logged-in user has no hotel code, and is copied from the edited order in edit mode.
        /// </summary>
        string orderSource = "0";

        /// <summary>
        /// Room codes touched by loading, deleting or saving rows. After a successful save they are
        /// deduplicated and passed to RefreshRoomStateEx. This class never clears the list, so
        /// later saves include earlier codes.
        /// </summary>
        private List<string> freshRoom = new List<string>();

        /// <summary>
        /// 是否为添加
        /// </summary>
        private bool isAddFlag = false;
        /// <summary>
        /// Cached "YD-BL" system constant that SetKeepTime loads on first use. FirstValue is read
        /// as a time of day and SecondValue selects which date that time is applied to.
        /// </summary>
        private THSysConstant KeepConstant;
        /// <summary>
        /// Departure time for a one-night stay, computed by SetOutTime from the selected standard.
        /// ResetOutTime adds Daynum-1 days to it, and ResetDayNum counts nights from its date.
        /// </summary>
        DateTime OUT_TIME = DateTime.Now;//时间显示
        /// <summary>
        /// Re-entrancy guard in _uReserve_PropertyChanged for cases where setting one header field
        /// raises a change for another.
        /// </summary>
        private bool _isEditDay;
        /// <summary>
        /// True while this class itself changes Makeroomnum or removes rows. While it is set,
        /// datachange does not add or remove rows in response to the counter change.
        /// </summary>
        private bool isRightDel = false;


        private DateTime intimestart = DateTime.Now;
        public DateTime InTimeStart
        {
            get { return intimestart; }
            set
            {
                intimestart = value;
                this.RaisePropertyChanged("InTimeStart");
            }
        }
        private bool _isStardand = false;

        public bool IsStardand
        {
            get { return _isStardand; }
            set
            {
                _isStardand = value;
                this.RaisePropertyChanged("IsStardand");
            }
        }



        private CustomerType _selecCustomerType;

        public CustomerType SelectCustomerType
        {
            get { return _selecCustomerType; }
            set
            {
                _selecCustomerType = value;
                this.RaisePropertyChanged("SelectCustomerType");
            }
        }

        private ObservableCollection<CustomerType> _customerTypeObc;

        /// <summary>
        /// Created on first read with four entries whose codes are 4, 1, 2 and 3. ChangedCust picks
        /// entries [1], [2] and [3] for customer types "1", "2" and "3", so the order of the
        /// entries matters. First creation also sets the selection field directly, without a change
        /// notification.
        /// </summary>
        public ObservableCollection<CustomerType> CustomerType
        {
            get
            {
                if (_customerTypeObc == null)
                {
                    _customerTypeObc = new ObservableCollection<CustomerType>();
                    _customerTypeObc.Add(new CustomerType() { CustType = "4", CustName = Common.Constants.KYSK });
                    _customerTypeObc.Add(new CustomerType() { CustType = "1", CustName = Common.Constants.KYHY });
                    _customerTypeObc.Add(new CustomerType() { CustType = "2", CustName = Common.Constants.KYDW });
                    _customerTypeObc.Add(new CustomerType() { CustType = "3", CustName = Common.Constants.KYZJ });
                    _selecCustomerType = _customerTypeObc[0];
                }
                return _customerTypeObc;
            }
            set
            {
                _customerTypeObc = value;
                this.RaisePropertyChanged("CustomerType");
            }

        }

        private CheckInStandard _selectCheckInStandard = new CheckInStandard();
        /// <summary>
        /// 入住规则
        /// </summary>
        public CheckInStandard SelectCheckInStandard
        {

            // Never returns null. ResetCheckinStand replaces the selection with the first loaded
            // standard, and price lookups read StandardCode from it without a null check.
            get
            {
                if (_selectCheckInStandard == null)
                {
                    _selectCheckInStandard = new CheckInStandard();
                }
                return _selectCheckInStandard;
            }
            set
            {
                _selectCheckInStandard = value;
                this.RaisePropertyChanged("SelectCheckInStandard");
            }
        }

        private ObservableCollection<CheckInStandard> _checkInStandardObc;

        /// <summary>
        /// 入住规则
        /// </summary>
        public ObservableCollection<CheckInStandard> CheckInStandardObc
        {
            get
            {
                return _checkInStandardObc ?? (_checkInStandardObc = new ObservableCollection<CheckInStandard>());
            }
            set
            {
                _checkInStandardObc = value;
                this.RaisePropertyChanged("CheckInStandardObc");
            }
        }

        private ObservableCollection<ResserveRoomModel> _deleteStandardDestineRoomList = new ObservableCollection<ResserveRoomModel>();

        /// <summary>
        /// Rows removed by the user that already had a server Id. SaveDestine sends them as
        /// deletions, and the save-time checks count them. Rows without an Id are dropped without
        /// being recorded here.
        /// </summary>
        public ObservableCollection<ResserveRoomModel> _DeleteStandardDestineRoomList
        {

            get { return _deleteStandardDestineRoomList; }
            set
            {
                _deleteStandardDestineRoomList = value;
                this.RaisePropertyChanged("_DeleteStandardDestineRoomList");
            }
        }
        private TUReserve _ureserve;

        public TUReserve _uReserve
        {

            // Created on first read, so the header is never null. The setter turns a Daynum of 0
            // into 1, which also applies when edit mode assigns the loaded order through this
            // property.
            get
            {
                if (_ureserve == null)
                {
                    _ureserve = new TUReserve();
                }
                return _ureserve;
            }
            set
            {
                _ureserve = value;
                if (_ureserve.Daynum == 0)
                {
                    _ureserve.Daynum = 1;
                }
                this.RaisePropertyChanged("_uReserve");
            }
        }

        private ObservableCollection<ResserveRoomModel> _standarddestineroomlist;

        public ObservableCollection<ResserveRoomModel> _StandardDestineRoomList
        {

            // One entry per booked room. Edit mode splits stored rows with Amount greater than 1
            // into separate entries, and SaveDestine always saves each entry with Amount 1.
            get
            {
                if (_standarddestineroomlist == null)
                {
                    _standarddestineroomlist = new ObservableCollection<ResserveRoomModel>();
                }
                return _standarddestineroomlist;
            }
            set
            {
                _standarddestineroomlist = value;
                this.RaisePropertyChanged("_StandardDestineRoomList");
            }
        }

        private ResserveRoomModel _selectstandardestineitem;

        public ResserveRoomModel _SelectStandardDestineItem
        {

            get { return _selectstandardestineitem; }
            set
            {
                _selectstandardestineitem = value;
                this.RaisePropertyChanged("_SelectStandardDestineItem");
            }
        }

        private ResserveRoomModel selectdestineroomlist;

        public ResserveRoomModel SelectDestineRoomList
        {
            get
            {
                if (selectdestineroomlist == null)
                {
                    selectdestineroomlist = new ResserveRoomModel();
                }

                return selectdestineroomlist;
            }
            set
            {
                selectdestineroomlist = value;
                this.RaisePropertyChanged("SelectDestineRoomList");
            }
        }

        private ObservableCollection<ResserveRoomModel> selectdestineroomlists;

        public ObservableCollection<ResserveRoomModel> SelectDestineRoomLists
        {
            // The rows currently selected in the grid. Delete, batch remark, auto-select, batch
            // room selection, price change and card making all act on this collection. datachange
            // temporarily replaces it with a one-item list when it trims rows.
            get
            {
                if (selectdestineroomlists == null)
                {
                    selectdestineroomlists = new ObservableCollection<ResserveRoomModel>();
                }
                return selectdestineroomlists;
            }
            set
            {
                selectdestineroomlists = value;
                this.RaisePropertyChanged("SelectDestineRoomLists");
            }
        }
        private ObservableCollection<string> _salesmanlist;
        public ObservableCollection<string> _SalesManList
        {
            // Created on first read with three fixed entries, and the first one becomes the
            // selection without a notification. ChangedCust and the clear command overwrite the
            // selection with a user id or an empty string.
            get
            {
                if (_salesmanlist == null)
                {
                    _salesmanlist = new ObservableCollection<string>();
                    _salesmanlist.Add("张三");
                    _salesmanlist.Add("李四");
                    _salesmanlist.Add("王五");
                    _selectsalesmanitem = _salesmanlist[0];
                }

                return _salesmanlist;
            }
            set
            {
                _salesmanlist = value;
                this.RaisePropertyChanged("_salesmanlist");
            }
        }
        private string _selectsalesmanitem;
        public string _SelectSalesManItem
        {
            get
            {
                return _selectsalesmanitem;
            }
            set
            {
                _selectsalesmanitem = value;
                this.RaisePropertyChanged("_SelectSalesManItem");
            }
        }
        private bool _isChecked = false;

        public bool IsChecked
        {
            // Reading this property has side effects. When it is false, the getter clears IsGroup
            // and also clears _uReserve.Groupname, so any read, including the one in
            // StandardDestineSave, wipes the group name of an unchecked booking.
            get
            {
                if (_isChecked == true)
                {
                    IsGroup = true;
                }
                else
                {
                    IsGroup = false;
                    _uReserve.Groupname = "";
                }
                return _isChecked;
            }
            set
            {
                // The setter also switches the watermark of the linked-order box between the
                // group-name prompt and the booker-phone prompt.
                _isChecked = value;
                this.RaisePropertyChanged("IsChecked");
                BatchsWaterTxt = _isChecked ? "团名（预订人）" : "预订人（手机号）";
            }
        }

        private ObservableCollection<string> _marketTypelist;
        private string _Channel;

        public ObservableCollection<string> MarketTypeList
        {
            // Created on first read with five entries, and the first becomes the selection.
            // ChangedCust picks index 3 for members, 2 for units and 4 for agents, and a save
            // without a customer code uses index 0. Reordering the entries changes those results.
            get
            {
                if (_marketTypelist == null)
                {
                    _marketTypelist = new ObservableCollection<string>();
                    _marketTypelist.Add(Common.Constants.SK);
                    _marketTypelist.Add(Common.Constants.BRSK);
                    _marketTypelist.Add(Common.Constants.DW);
                    _marketTypelist.Add(Common.Constants.HY);
                    _marketTypelist.Add(Common.Constants.RZSCFL3);
                    _selectMarketType = _marketTypelist[0];
                }
                return _marketTypelist;
            }
            set
            {
                _marketTypelist = value;
                this.RaisePropertyChanged("MarketTypeList");
            }
        }
        public string Channel
        {
            get { return _Channel; }
            // Set to the central or local booking label for new orders, or copied from the edited
            // order, and written to the model at save.
            set
            {
                _Channel = value;
                this.RaisePropertyChanged("CheckInChannel");
            }
        }

        private string _selectMarketType;

        public string SelectMarketType
        {
            get
            {
                return _selectMarketType;
            }
            set
            {
                _selectMarketType = value;

                this.RaisePropertyChanged("SelectMarketType");
            }
        }


        private CheckInCustomer _selectCustomer;
        public CheckInCustomer SelectCustomer
        {
            // Never returns null. Assigning null, as the clear command does, makes the next read
            // create an empty customer with a null CustomerType.
            get
            {
                return _selectCustomer ?? (_selectCustomer = new CheckInCustomer());
            }
            set
            {
                _selectCustomer = value;
                this.RaisePropertyChanged("SelectCustomer");
            }
        }

        private THUser _SelectThUser;
        public THUser SelectThUser
        {
            // Receptionist chosen for the order, created empty on first read. Its UserId may be
            // null, which is why the save falls back to an empty string.
            get
            {
                if (_SelectThUser == null)
                {
                    _SelectThUser = new THUser();
                }
                return _SelectThUser;
            }
            set
            {
                _SelectThUser = value;
                this.RaisePropertyChanged("SelectThUser");
            }

        }
        private ObservableCollection<THUser> _ReUserList;
        public ObservableCollection<THUser> ReUserList
        {
            get
            {
                if (_ReUserList == null)
                {
                    _ReUserList = new ObservableCollection<THUser>();

                }
                return _ReUserList;
            }
            set
            {
                _ReUserList = value;
                this.RaisePropertyChanged("ReUserList");
            }

        }
        private THUser _thUser = new THUser();
        /// <summary>
        /// Salesman user. It can be set to null (customer clear, or no match in edit mode), so the
        /// save reads its Name only after a null check.
        /// </summary>
        public THUser ThUser
        {
            get
            {
                return _thUser;
            }
            set
            {
                _thUser = value;
                this.RaisePropertyChanged("ThUser");
            }
        }

        private ObservableCollection<DestineRoomState> destinroomleft;

        /// <summary>
        /// Availability per room type, reloaded from the server by GetRoooms. Entry [0] serves as
        /// the totals row: ResetLeftandRightList and datachange add every count to it as well as to
        /// the matching type row.
        /// </summary>
        public ObservableCollection<DestineRoomState> DestinRoomLeft
        {
            get
            {
                if (destinroomleft == null)
                {
                    destinroomleft = new ObservableCollection<DestineRoomState>();
                }
                return destinroomleft;
            }
            set
            {
                destinroomleft = value;
                this.RaisePropertyChanged("DestinRoomLeft");
            }
        }

        private ObservableCollection<ResserveRoomModel> destinroomright;

        public ObservableCollection<ResserveRoomModel> DestinRoomRight
        {
            get
            {
                if (destinroomright == null)
                {
                    destinroomright = new ObservableCollection<ResserveRoomModel>();
                }
                return destinroomright;
            }
            set
            {
                destinroomright = value;
                this.RaisePropertyChanged("DestinRoomRight");
            }
        }

        private DestineRoomState roomtypeitem;

        public DestineRoomState RoomTypeItem
        {
            get
            {
                return roomtypeitem;
            }
            set
            {
                roomtypeitem = value;
                this.RaisePropertyChanged("RoomTypeItem");
            }
        }

        private int setroomnum;

        public int SetRoomNum
        {
            get
            {
                return setroomnum;
            }
            set
            {
                if (setroomnum != value)
                {
                    setroomnum = value;
                    this.RaisePropertyChanged("SetRoomNum");
                }
            }
        }

        private bool btnisenabled = true;
        /// <summary>
        /// 保存按钮可用
        /// </summary>
        public bool BtnIsEnabled
        {
            get { return btnisenabled; }
            set
            {
                btnisenabled = value;
                this.RaisePropertyChanged("BtnIsEnabled");
            }
        }

        /// <summary>
        /// 是否显示协议客结算
        /// </summary>
        private bool _isCreditCheckIn = true;

        /// <summary>
        /// Shows agreement-customer settlement. Check-in types 1 and 3 turn it on. Types other than
        /// 1 and 3, locked edit orders and non-local order sources turn it off.
        /// </summary>
        public bool IsCreditCheckIn
        {
            get { return _isCreditCheckIn; }
            set
            {
                _isCreditCheckIn = value;
                this.RaisePropertyChanged("IsCreditCheckIn");
            }
        }

        /// <summary>
        /// 是否团队信息
        /// </summary>
        private bool _isGroup = true;
        /// <summary>
        /// 是否团队信息
        /// </summary>
        public bool IsGroup
        {
            // Set from IsChecked's getter and from the linked-order handlers; the group name input
            // depends on it.
            get { return _isGroup; }
            set
            {
                _isGroup = value;
                this.RaisePropertyChanged("IsGroup");
            }
        }


        private bool _isMainInfo = true;
        /// <summary>
        /// 主信息显示框
        /// </summary>
        public bool IsMainInfo
        {
            get { return _isMainInfo; }
            set
            {
                _isMainInfo = value;
                this.RaisePropertyChanged("IsMainInfo");
            }
        }

        /// <summary>
        /// 保存按钮
        /// </summary>
        private bool isCanSave = true;
        /// <summary>
        /// 保存按钮
        /// </summary>
        public bool IsCanSave
        {
            // Save is disabled as soon as saving starts, and every validation or server failure
            // turns it back on.
            get { return isCanSave; }
            set
            {
                isCanSave = value;
                this.RaisePropertyChanged("IsCanSave");
            }
        }

        private bool _isEnableGrop = true;
        public bool IsEnableGrop
        {
            get { return _isEnableGrop; }
            set
            {
                this._isEnableGrop = value;
                this.RaisePropertyChanged("IsEnableGrop");
            }
        }

        private string _TeamVisiblity = "Collapsed";
        public string TeamVisiblity
        {
            get { return _TeamVisiblity; }
            set
            {
                _TeamVisiblity = value;
                this.RaisePropertyChanged("TeamVisiblity");
            }
        }

        private int _CheckInType = 0;
        public int CheckInType
        {
            get { return _CheckInType; }
            set
            {
                _CheckInType = value;
                this.RaisePropertyChanged("CheckInType");
            }
        }

        private bool _isSendMsg = false;
        public bool IsSendMsg
        {
            get { return _isSendMsg; }
            set
            {
                _isSendMsg = value;
                this.RaisePropertyChanged("IsSendMsg");
            }
        }

        private bool _isPayDestine = false;
        public bool IsPayDestine
        {
            get { return _isPayDestine; }
            set
            {
                _isPayDestine = value;
                this.RaisePropertyChanged("IsPayDestine");
            }
        }

        /// <summary>
        /// 是否为OTA订单
        /// </summary>
        public bool IsOTAorder
        {
            // False for order sources "2", "3", "4" and "6", and true for any other source
            // including null. For example, a source of "3" gives false and "0" gives true. The
            // null-header branch never applies because the _uReserve getter creates a header.
            get { return _uReserve == null ? true : (_uReserve.OrderSource == "2" || _uReserve.OrderSource == "3" || _uReserve.OrderSource == "4" || _uReserve.OrderSource == "6") ? false : true; }
        }

        #region
        /// <summary>
        /// Holds the same List instance as the CustomerHelp singleton, not a copy. In edit mode
        /// this list is passed to AddNewPayMent.
        /// </summary>
        private List<string> _payMods = DestineManagement.Bussiness.CustomerHelp.Instance._payMods;
        /// <summary>
        /// 预付金额类型
        /// </summary>
        public List<string> PayModList
        {
            get { return _payMods; }
            set
            {
                _payMods = value;
                this.RaisePropertyChanged("PayModList");
            }
        }

        private string _selectionPay;

        public string SelectionPay
        {
            // Null or empty input is stored as "无", so the getter never returns null and the value
            // is only raised when it actually changes.
            get { return _selectionPay ?? "无"; }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "无";
                }
                if (_selectionPay != value)
                {
                    _selectionPay = value;
                    this.RaisePropertyChanged("SelectionPay");
                }
            }
        }

        #endregion

        public Visibility isWayHouse
        {
            get
            {
                // Hidden when the hotel uses the two-way room rule. The same rule makes
                // ExecAutoSelectRoom hand room picking to GetRooms2WayHouse.
                if (RoomConnect.IsFairRules2Way(HOTELCODE))
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }

        /// <summary>
        /// 查看价格
        /// </summary>
        public DelegateCommand<System.Collections.ObjectModel.ObservableCollection<DateModel>> PriceDetailCommand
        {
            // A new command instance is built on every read. It opens a modal window that lists
            // the per-day prices passed as the command parameter.
            get { return new DelegateCommand<ObservableCollection<DateModel>>(PriceDetail, CanExecPriceDetailCommand); }
        }

        public void PriceDetail(System.Collections.ObjectModel.ObservableCollection<DateModel> obj)
        {
            BatchShowRoomPriceWin win = new BatchShowRoomPriceWin(obj);
            win.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
            win.Owner = Application.Current.MainWindow;
            win.ShowDialog();
        }
        private bool CanExecPriceDetailCommand(object obj)
        {
            return true;
        }

        /// <summary>
        /// 入住类型改变
        /// </summary>
        public DelegateCommand CheckInTypeChang
        {
            get { return new DelegateCommand(ExecCheckInTypeChang, CanExecCheckInTypeChang); }
        }

        private bool CanExecCheckInTypeChang()
        {
            return true;
        }

        private void ExecCheckInTypeChang()
        {
            // Types 1 and 3 allow agreement-customer settlement; any other type hides it.
            if (CheckInType == 1||CheckInType==3)
            {
                IsCreditCheckIn = true;
            }
            else
            {
                IsCreditCheckIn = false;
            }
            // The order matters: the price code and standards depend on the new type, SetOutTime
            // reads the newly selected standard, and the departure is reset to a single night
            // before the keep time and prices are recomputed.
            InitRoomPirceCode();
            ResetCheckinStand();
            SetOutTime();
            _uReserve.OutTime = OUT_TIME;
            _uReserve.Daynum = 1;
            ResetKeepTime();
            ResetRoomPrices();
            #region
            // Clears the room code and room number on every row, because rooms picked under the
            // old type and times may no longer fit. The availability counts are not recomputed
            // here.
            for (int i = 0; i < this._StandardDestineRoomList.Count; i++)
            {
                this._StandardDestineRoomList[i]._ReserveRoom.RoomCode = null;
                this._StandardDestineRoomList[i]._RoomNumber = null;
            }
            #endregion
        }

        #region 批量选房
        /// <summary>
        /// Opens the room picker for the rows in _distineroomlist and writes the picked rooms back
        /// by position. It refuses when the arrival is missing or more than one day in the past.
        /// For example, an arrival two days ago gives 2 and is refused, yesterday gives 1 and is
        /// allowed, and a future arrival is negative and allowed.
        /// </summary>
        public void BatchSelctRoomMethod(ResserveRoomModel item, ObservableCollection<ResserveRoomModel> _distineroomlist)
        {
            if (_uReserve.InTime == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "预抵时间不能为空！" });
                return;
            }

            if ((DateTime.Now.Date - _uReserve.InTime.Value.Date).Days > 1)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "预抵时间超过一天不允许选房！" });
                return;
            }
            SelectRoomPar sp = new SelectRoomPar();
            sp.SelectBoxType = true;
            sp.IsBook = true;
            // Picker parameters: booking mode for the row's arrival and the header's night count,
            // with the hotel code.
            sp.BookTime = item._in_time;
            sp.Days = _uReserve.Daynum;
            sp.SelectRoomType = "1";
            sp.HotelCode = HOTELCODE;
            // For local ("0" or null) and central ("8") orders, the picker is limited to the row's
            // room type. For any other source, no type is passed and SelectBoxType is turned off,
            // so rooms of any type can be picked.
            if (_uReserve.OrderSource == "0" || _uReserve.OrderSource == null 
                || _uReserve.OrderSource == "8")
            {
                sp.Roomtype_code = item._SelectrRoomType.RoomTypeCode;
            }
            else
            {
                sp.Roomtype_code = null;
                sp.SelectBoxType = false;
            }
            // When an existing order's times were edited, the picker is given that flag and this
            // order's number.
            if(TimeChangeByEidt)
            {
                sp.IsBookEdit = TimeChangeByEidt;
                sp.UROrder = _uReserve.OrderNo;
            }
            CheckIn.ChildWindow.SelectRoom cw = new CheckIn.ChildWindow.SelectRoom(sp,item._SelectrRoomType.RoomTypeCode);
            (cw.DataContext as CheckIn.ViewModel.SelectRoomViewModel).NeedCount = _distineroomlist.Count;
            cw.Owner = Application.Current.MainWindow;
            cw.ShowDialog();
            //选中的房间
            ObservableCollection<CheckIn.ViewModel.RoomClient> selectroomlist = (cw.DataContext as CheckIn.ViewModel.SelectRoomViewModel).SelectRoomClientObc;
            // Strips the due-out marker from the picked room numbers. It also copies each picked
            // room's type code onto item, so item ends up with the type of the last picked room.
            foreach (var room_item in selectroomlist)
            {
                if (room_item.Room.RoomNo.Contains("(预离)"))
                {
                    room_item.Room.RoomNo = room_item.Room.RoomNo.Replace("(预离)", "");
                }
                item._SelectrRoomType.RoomTypeCode = room_item.TRoomType.RoomTypeCode;
            }
            // Pairs picked rooms with rows by index, up to the smaller of the two counts. With 3
            // rows and 2 rooms, rows 0 and 1 get rooms and row 2 keeps its old number. With 2 rows
            // and 3 rooms, the third room is ignored.
            if (selectroomlist != null && selectroomlist.Count > 0)
            {
                int needcount = selectroomlist.Count;
                if ((_distineroomlist.Count - needcount) >= 0)
                {
                    for (int i = 0; i < selectroomlist.Count; i++)
                    {
                        ReplaceRoomNoAndRoomType(_distineroomlist, selectroomlist, i);
                    }
                }
                else
                {
                    for (int i = 0; i < _distineroomlist.Count; i++)
                    {
                        ReplaceRoomNoAndRoomType(_distineroomlist, selectroomlist, i);
                    }
                }
                ResetLeftandRightList();
            }
        }
        #endregion
        /// <summary>
        /// Writes picked room i into row i. Sources "0" and null only take the room number, because
        /// the picker was limited to the row's type. Other sources also take the room's type title
        /// and code, since any type could be picked.
        /// </summary>
        private void ReplaceRoomNoAndRoomType(
            ObservableCollection<ResserveRoomModel> _distineroomlist, 
            ObservableCollection<CheckIn.ViewModel.RoomClient> selectroomlist, int i)
        {
            if (_uReserve.OrderSource == "0" || _uReserve.OrderSource == null)
            {
                _distineroomlist[i]._RoomNumber = selectroomlist[i].Room.RoomNo;
            }
            else
            {
                _distineroomlist[i]._RoomTypeTitle = selectroomlist[i].RoomType;
                _distineroomlist[i]._SelectrRoomType.RoomTypeCode = selectroomlist[i].Room.RoomTypeCode;
                _distineroomlist[i]._RoomNumber = selectroomlist[i].Room.RoomNo;
            }
        }

        /// <summary>
        /// 批量选房
        /// </summary>
        public DelegateCommand<object> BatchSelectRoom
        {
            get { return new DelegateCommand<object>(ExecBachselectRoom); }
        }
        /// <summary>
        /// 客源类型 选择 清空客源操作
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

        /// <summary>
        /// Clears the customer and salesman, then rebuilds the price code, the standards and all
        /// row prices, because each of them depends on the customer type and code.
        /// </summary>
        private void ExecCustormerClearCommand(object obj)
        {
            SelectCustomer = null;
            ThUser = null;
            _SelectSalesManItem = string.Empty;
            InitRoomPirceCode();
            ResetCheckinStand();
            ResetRoomPrices();
        }

        #region 保存
        public DelegateCommand<object> SaveCommand
        {
            get { return new DelegateCommand<object>(ExecSave, CanExec); }
        }

        private bool CanExec(object ob)
        {
            return true;
        }

        /// <summary>
        /// 保存执行后续任务
        /// </summary>
        private void SaveAfterHandel(string res,bool IsContinue)
        {
            // Runs after a successful save; res is the saved order number. It shows the edit or
            // create message and closes the window unless the user chose to continue. It prints
            // with the print type chosen by whether the user has a hotel code. When prepayment is
            // ticked, it reloads the saved order from the server and opens the payment window for
            // it.
            if (DestineModel != null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "修改成功！" });
            }
            else
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "预订成功！" });
            }
            //关闭窗口
            if (!IsContinue)
            {
                GalaSoft.MvvmLight.Messaging.Messenger.Default.Send<string, DestineManagement.ChildWindow.DestineBussinessWindow>("Close");
            }
            //打印订单
            if (!string.IsNullOrEmpty(((THUser)Common.User.GetUser()).HotelCode))
            {
                PrintDocument.CommonPrintNew.Print<DestinePrintModelS>(
              HotelConnect.GetDestineDataSource(res, HOTELCODE, "YDD"), new PrintDocument.DocumentRenderer.DestineRenderer());
            }
            else
            {
                PrintDocument.CommonPrintNew.Print<DestinePrintModelS>(
              HotelConnect.GetDestineDataSource(res, HOTELCODE, "YDDLS"), new PrintDocument.DocumentRenderer.DestineRenderer());
            }
            if (this.IsPayDestine)
            {
                DestineManagement.ChildWindow.PayReservationWindow payReservationWindow = new PayReservationWindow(UserConnect.QueryUReserve(new TUReserve { OrderNo = res }).FirstOrDefault());
                payReservationWindow.ShowDialog();
            }                    
        }

        private void ExecSave(object isContinue)
        {
            // Save is disabled before validating. Every failure path in StandardDestineSave turns
            // it back on; on success it stays off because the window is closed.
            IsCanSave = false;
            string a = StandardDestineSave();
            if(!string.IsNullOrEmpty(a))
            {
                SaveAfterHandel(a,false);
            }
        }

        public bool SaveContinue()
        {
            // Same as ExecSave but keeps the window open and reports success to the caller.
            // IsCanSave is not turned back on here after a successful save.
            IsCanSave = false;
            string a = StandardDestineSave();
            if (!string.IsNullOrEmpty(a))
            {
                SaveAfterHandel(a, true);
                return true;
            }
            return false;
        }

        #endregion

        /// <summary>
        /// 天数change触发
        /// </summary>
        public DelegateCommand<object> DayNumChangCommand
        {
            get { return new DelegateCommand<object>(ExecDayNumChangCommand, CanExecDayNumChangCommand); }
        }

        private bool CanExecDayNumChangCommand(object arg)
        {
            return true;
        }


        private void ExecDayNumChangCommand(object obj)
        {
            // Runs only when the header reports that the night count changed, and it ignores a
            // null count.
            if (!_ureserve.HasDayNumChanged) return;
            //修改天数造成离店时间变化
            if (_uReserve.Daynum == null) return;
            var oldOutDate = _uReserve.OutTime;
            // Recomputes the departure from OUT_TIME plus the new count, then only reacts when the
            // departure date actually moved. In that case it reloads availability, removes every
            // row (saved rows go to the delete list) and recounts.
            ResetOutTime();
            if (oldOutDate.Value.Date != _uReserve.OutTime.Value.Date)
            {
                this.GetRoooms(Convert.ToDateTime(_uReserve.InTime), Convert.ToDateTime(_uReserve.OutTime), _uReserve.OrderNo);
                RemoveRoomNo();
                ResetLeftandRightList();
            }
        }

        /// <summary>
        /// 离店时间change触发
        /// </summary>
        public DelegateCommand<object> OutDateChangCommand
        {
            get { return new DelegateCommand<object>(ExecOutDateChangCommand, CanExecOutDateChangCommand); }
        }

        private bool CanExecOutDateChangCommand(object arg)
        {
            return true;
        }

        private void ExecOutDateChangCommand(object obj)
        {

            // Recomputes Daynum from the edited departure. Availability is reloaded and all rows
            // are removed only when the night count changes, so a time-only change keeps the rows.
            var oldDayNum = _uReserve.Daynum;
            ResetDayNum();

            if (oldDayNum != _uReserve.Daynum)
            {
                this.GetRoooms(Convert.ToDateTime(_uReserve.InTime), Convert.ToDateTime(_uReserve.OutTime), _uReserve.OrderNo);
                RemoveRoomNo();
                ResetLeftandRightList();
            }
        }

        /// <summary>
        /// 预抵时间change触发
        /// </summary>
        public DelegateCommand<object> InDateChangCommand
        {
            get { return new DelegateCommand<object>(ExecInDateChangCommand, CanExecInDateChangCommand); }
        }

        private bool CanExecInDateChangCommand(object arg)
        {
            return true;
        }

        private void ExecInDateChangCommand(object obj)
        {
            // The price code and standards depend on the arrival date, so they are refreshed
            // before SetOutTime reads the new standard.
            InitRoomPirceCode();
            ResetCheckinStand();
            SetOutTime();
            //预抵换预离
            var oldOutDate = _uReserve.OutTime;

            ResetOutTime();

            if (oldOutDate.Value.Date != _uReserve.OutTime.Value.Date)
            {
                // When the departure date moves, availability is reloaded and every row is removed
                // and recounted. Events are reloaded for the new arrival before prices are
                // recomputed, because the price lookup goes through commEventMain.
                GetRoooms(Convert.ToDateTime(_uReserve.InTime), Convert.ToDateTime(_uReserve.OutTime), _uReserve.OrderNo);
                RemoveRoomNo();
                ResetLeftandRightList();
                ResetKeepTime();
                commEventMain.GetInUseEventMain(Convert.ToDateTime(_uReserve.InTime));
                ResetRoomPrices();
            }
        }

        /// <summary>
        /// Breakfast count taken from the selected unit or agent record. Every customer change
        /// resets it to 0, and GetFixedBfNum returns it when no lookup by member or standard
        /// applies.
        /// </summary>
        public int FixedBfNum { get; private set; }

        #region 删除
        public DelegateCommand DeleteCommand
        {
            get
            {
                return new DelegateCommand(ExecDelete, CanExecDelete);
            }
        }

        private bool CanExecDelete()
        {
            return true;
        }

        private void ExecDelete()
        {
            // Needs at least one selected row. Saved rows go to the delete list, and the counts
            // are rebuilt afterwards.
            if (SelectDestineRoomLists.Count <= 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "选中项不能为空！" });
                return;
            }
            DeleteStandarRoom(SelectDestineRoomLists);
            ResetLeftandRightList();
        }

        public DelegateCommand BatchRemarkCommand
        {
            get
            {
                return new DelegateCommand(ExecBatchRemark, CanExecBatchRemark);
            }
        }

        private void ExecBatchRemark()
        {
            // Opens the remark dialog with empty text; the handler below applies the result to the
            // selected rows.
            Remark remark = new Remark("");
            remark.ReturnSelect += BatchRemark_ReturnSelect;
            remark.Owner = Application.Current.MainWindow;
            remark.ShowDialog();
        }
        private void BatchRemark_ReturnSelect(object sender, EventArgs e)//备注选择之后赋值
        {
            Remark remark = sender as Remark;
            if (remark == null)
                return;
            var re = remark.DataContext as CheckIn.ChildWindow.RemarkMV;
            // A cancelled dialog leaves every row unchanged.
            if (re == null || re.Cancel)
                return;
            foreach (ResserveRoomModel item in SelectDestineRoomLists)
            {
                // Keeps the previous remark and flags the row only when the text actually changed.
                // A row whose remark is already equal keeps whatever flag it had.
                item._ReserveRoom.OldRemark = item._ReserveRoom.Remark;
                item._ReserveRoom.Remark = re.Txtremark;
                if (item._ReserveRoom.OldRemark != item._ReserveRoom.Remark)
                    item._ReserveRoom.isModifyRemark = true;
            }
        }

        private bool CanExecBatchRemark()
        {
            return true;
        }

        private void RemoveRoomNo()
        {
            // Removes every row from the room list, not only the room numbers. Rows with a server
            // Id are moved to the delete list so the next save deletes them.
            this.DeleteStandarRoom(this._StandardDestineRoomList);
        }

        private void ResetLeftandRightList()
        {
            // Zeroes the requested and assigned counts on every availability row, including the
            // totals row [0], before recounting. isRightDel is set before each change because
            // datachange sets it back to false after every property change it receives.
            foreach (DestineRoomState item in DestinRoomLeft)  //每次操作之后，全部统计清零
            {
                isRightDel = true;
                item.Makeroomnum = 0;
                item.Destinroomnum = 0;
            }

            // Counts each row against its room type and against row [0]. For example, three type-A
            // rows, two of them with room numbers, give A a Makeroomnum of 3 and a Destinroomnum
            // of 2, and add the same to the totals. Rows whose type has no availability entry are
            // not counted.
            for (int i = 0; i < _StandardDestineRoomList.Count; i++)
            {
                isRightDel = true;
                var test = DestinRoomLeft.Where(dest => dest.Trroomtype.RoomTypeCode == _StandardDestineRoomList[i]._SelectrRoomType.RoomTypeCode).FirstOrDefault();//根据房型查询keyvalue
                if (test != null)
                {
                    test.Makeroomnum += 1;
                    DestinRoomLeft[0].Makeroomnum += 1;
                    if (!string.IsNullOrEmpty(_StandardDestineRoomList[i]._RoomNumber))
                    {
                        test.Destinroomnum += 1;
                        DestinRoomLeft[0].Destinroomnum += 1;
                    }
                }
            }
            isRightDel = false;
        }
        /// <summary>
        /// 自动选房
        /// </summary>
        public DelegateCommand AutoSelectRoom
        {
            get
            {
                return new DelegateCommand(ExecAutoSelectRoom);
            }
        }
        private void ExecAutoSelectRoom()
        {
            // Works on the selected rows only and uses the same arrival rule as manual selection:
            // no more than one day in the past.
            if (SelectDestineRoomLists.Count <= 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "选中项不能为空！" });
                return;
            }
            if ((DateTime.Now.Date - _uReserve.InTime.Value.Date).Days > 1)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "预抵时间超过一天不允许选房！" });
                return;
            }

            TRRoom[] rooms = null;
            // When an existing order's times were edited, rooms are filtered with that order
            // number so its own rooms are taken into account; otherwise the plain filter is used.
            if(TimeChangeByEidt)
            {
                rooms = RoomConnect.FilterRoomByYD(Convert.ToDateTime(_uReserve.InTime),
                 Convert.ToDateTime(_uReserve.OutTime), new TRRoomType() { HotelCode = HOTELCODE }, "1",
                 _uReserve.OrderNo, TimeChangeByEidt);
            }
            else
            {
                rooms = RoomConnect.FilterRoom(Convert.ToDateTime(_uReserve.InTime),
                Convert.ToDateTime(_uReserve.OutTime), new TRRoomType() { HotelCode = HOTELCODE }, "1");
            }
            // The end time is tomorrow at midnight. Occupied rooms whose order is due to check out
            // before it are relabelled "YL" below.
            DateTime startTime = DateTime.Now.Date;
            DateTime enddTime = startTime.AddDays(1);

            // Handles each distinct room type among the selected rows: the rooms of that type are
            // sorted by state code and matched against the selected rows of that type. Existing
            // room numbers on those rows are overwritten.
            foreach (var item in (SelectDestineRoomLists.Select(x => x._SelectrRoomType.RoomTypeCode)).Distinct().ToList())
            {
                //同一种类型的房间全部拿出来
                var trroles = rooms.ToList().Where(x => x.RoomTypeCode == item).ToList().OrderBy(x => x.RoomStateCode).ToList();
                //同一种房间类型的的节点全拿出来
                var nodes = (from x in SelectDestineRoomLists where x._SelectrRoomType.RoomTypeCode == item select x).ToList();

                var needCount = nodes.Count();
                //双路流机制
                if (RoomConnect.IsFairRules2Way(HOTELCODE))
                {
                    List<TRRoom> rooms2way = RoomConnect.GetRooms2WayHouse(trroles, needCount, enddTime, item);
                    if (rooms2way.Count == needCount)
                    {
                        for (int i = 0; i < needCount; i++)
                            nodes[i]._RoomNumber = rooms2way[i].RoomNo;
                    }
                    continue;
                }

                //VC VD优先拿出来
                List<TRRoom> trrvc = trroles.ToList().Where(y => y.RoomStateCode == "VC" || y.RoomStateCode == "VD").ToList().OrderBy(y => y.RoomStateCode).ToList();
                if (trrvc.Count > 0)
                {
                    var loopCnt = Math.Min(needCount, trrvc.Count);
                    for (var i = 0; i < loopCnt; i++)
                    {
                        nodes[i]._RoomNumber = trrvc[i].RoomNo;
                    }
                    needCount -= loopCnt;
                }

                //不够时选择在住房间，明天之前离店的排在前面
                if (needCount > 0)
                {
                    List<TRRoom> trrsc = trroles.Where(x => x.RoomStateCode == "OC" || x.RoomStateCode == "OD").ToList();
                    var orders = UserConnect.SearchUOrder(new TUOrder() { RoomTypeCode = item, Hotelcode = HOTELCODE }).ToList();
                    foreach (var room in trrsc)
                    {
                        var temp = orders.Where(x => x.RoomCode == room.RoomCode).FirstOrDefault();
                        if (temp != null)
                        {
                            if (temp.DueCheckOutTime < enddTime)
                            {
                                room.RoomStateCode = "YL";
                            }
                        }
                    }
                    trrsc = trrsc.OrderBy(x => x.RoomStateCode).ToList();
                    // Filling continues after the rows already served from vacant rooms. For
                    // example, with 5 rows and 3 vacant rooms, needCount is 2 and beginIndex is 3,
                    // so rows 3 and 4 get occupied rooms. If there are too few, the last rows keep
                    // their old numbers.
                    int beginIndex = nodes.Count() - needCount;
                    int maxCount = trrsc.Count > rooms.Length ? rooms.Length : trrsc.Count;
                    for (var i = 0; i < maxCount && i < needCount; i++)
                    {
                        nodes[beginIndex]._RoomNumber = trrsc[i].RoomNo;
                        beginIndex++;
                    }
                }
            }
            ResetLeftandRightList();
        }

        #endregion

        /// <summary>
        /// 高级预订保存
        /// </summary>
        /// <returns></returns>
        public string StandardDestineSave()
        {
            // Validates the header and rows, fills the derived header fields and calls
            // SaveDestine. It returns the saved order number, or an empty string after showing a
            // message. Every failure path turns IsCanSave back on.
            string result = string.Empty;
            #region
            if (_uReserve.Daynum == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "天数不能为空" });
                IsCanSave = true;
                return result;
            }
            if (string.IsNullOrWhiteSpace(_uReserve.Name))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "名称不能为空" });
                IsCanSave = true;
                return result;
            }
            if (string.IsNullOrWhiteSpace(_uReserve.Mobile))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "联系电话不能为空" });
                IsCanSave = true;
                return result;
            }
            // Negative night counts are refused. Zero is allowed here.
            if ((_uReserve.Daynum != null) &(_uReserve.Daynum < 0))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "天数不能小于零" });
                IsCanSave = true;
                return result;
            }
            // Reading IsChecked also clears the group name when the booking is not a group, so
            // only checked group bookings reach this test with their name intact.
            if (IsChecked && string.IsNullOrWhiteSpace(_uReserve.Groupname))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "团名不能为空" });
                IsCanSave = true;
                return result;
            }
            if (_uReserve.InTime == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "预抵时间不能为空" });
                IsCanSave = true;
                return result;
            }
            if (_uReserve.OutTime == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "预离时间不能为空" });
                IsCanSave = true;
                return result;
            }
            // Departure must be strictly after arrival; equal times are refused.
            if (_uReserve.OutTime <= _uReserve.InTime)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "预抵时间不能大于预离时间" });
                IsCanSave = true;
                return result;
            }
            // Keep time must be after arrival. A null keep time passes this comparison and is
            // caught by the null check below.
            if (_uReserve.KeepTime <= _uReserve.InTime)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "保留时间不能小于等于预抵时间" });
                IsCanSave = true;
                return result;
            }
            
            // An arrival more than one day in the past (a day difference below -1) is refused
            // unless the edit only removes saved rows. For example, with today as the 10th, an
            // arrival on the 8th gives -2 and is checked, while one on the 9th gives -1 and
            // passes.
            var intimeday = ((DateTime)_uReserve.InTime).Date;
            var nowday = DateTime.Now.Date;
            if ((intimeday - nowday).Days < -1)
            {
                // needcheck ends false only when at least one deleted row had a server Id and no
                // current row is new. An unchanged old order, or one gaining new rows, is still
                // refused.
                bool needcheck = true;
                foreach (var item in _DeleteStandardDestineRoomList)
                {
                    if (item._ReserveRoom.Id != null)
                    {
                        needcheck = false;
                        break;
                    }
                }
                if (!needcheck)
                {
                    foreach (var item in _StandardDestineRoomList)
                    {
                        if (item._ReserveRoom.Id == null)
                        {
                            needcheck = true;
                            break;
                        }
                    }
                }
                if (needcheck)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "预抵时间不能跨天" });
                    IsCanSave = true;
                    return result;
                }
            }
            // Like the other checks, this one turns IsCanSave back on so the save button can be used
            // again. When KeepTime is null, the earlier check against InTime is not true.
            if (_uReserve.KeepTime == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "保留时间不能为空" });
                IsCanSave = true;
                return result;
            }
            // Keep time may equal the departure but not exceed it.
            if (_uReserve.KeepTime > _uReserve.OutTime)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "保留时间不能大于预离时间" });
                IsCanSave = true;
                return result;
            }
            // Mode "1" needs a check-in standard and mode "2" needs a price code. Any other mode
            // skips both checks.
            if(RoomPriceCode.SysConstant == "1")
            {
                if (string.IsNullOrWhiteSpace(SelectCheckInStandard.StandardCode))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "入住标准不能为空" });
                    IsCanSave = true;
                    return result;
                }
            }
            else if (RoomPriceCode.SysConstant == "2")
            {
                if (string.IsNullOrWhiteSpace(RoomPriceCode.SelectedRoomPriceCode.RoomPriceCode))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "价格码不能为空" });
                    IsCanSave = true;
                    return result;
                }
            }
            //检查房型
            if (DestineModel != null)
            {
                int a = DestineModel._ReserveRoomList.Count - _DeleteStandardDestineRoomList.Count;
                int b = _StandardDestineRoomList.Where(x => x._ReserveRoom.Id == null).Count();
                if (a + b <= 0)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "请添加房型才能保存" });
                    IsCanSave = true;
                    return result;
                }
            }
            else
            {
                if (_StandardDestineRoomList.Count <= 0)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "请添加房型才能保存" });
                    IsCanSave = true;
                    return result;
                }
            }
            // Blank room numbers are ignored. The message names the first repeated number, for
            // example "301" appearing on two rows.
            List<string> tempRoomNumberList = new List<string>();
            foreach (var item in this._StandardDestineRoomList)
            {
                if (!string.IsNullOrEmpty(item._RoomNumber))
                {
                    string tempFirst = tempRoomNumberList.FirstOrDefault(x => x == item._RoomNumber);
                    tempRoomNumberList.Add(item._RoomNumber);
                    if (tempFirst != null)
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = tempFirst + "房号有重复！" });
                        IsCanSave = true;
                        return result;
                    }

                }
            }
            // Only new orders check availability: every availability row, including the totals
            // row, needs Canroomnum at least equal to the requested Makeroomnum.
            if (isAddFlag)
            {
                foreach (var item in DestinRoomLeft)
                {
                    if (item.Canroomnum < item.Makeroomnum)
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = item.Roomtype + "房型数量不够！" });
                        IsCanSave = true;
                        return result;
                    }
                }
            }
            #endregion

            // model is the same object as the bound header, so the fields set from here on stay
            // changed even if a later check or the server save fails.
            TUReserve model = _uReserve;
            model.IsMeeting = 0;
            model.State = "0";
            model.StandardType = CheckInType.ToString();
            // The customer code goes into one of three fields: member number for type "1", unit
            // account for "2", agent code for "3". The other two are emptied, and an unknown or
            // missing type empties all three.
            if (SelectCustomer.CustomerType != null)
            {
                if (SelectCustomer.CustomerType.Equals("1"))
                {
                    model.MenberNo = SelectCustomer.CustomerCode;
                    model.UnitAccNo = "";
                    model.MediCode = "";
                }
                else if (SelectCustomer.CustomerType.Equals("2"))
                {
                    model.UnitAccNo = SelectCustomer.CustomerCode;
                    model.MenberNo = "";
                    model.MediCode = "";
                }
                else if (SelectCustomer.CustomerType.Equals("3"))
                {
                    model.MediCode = SelectCustomer.CustomerCode;
                    model.MenberNo = "";
                    model.UnitAccNo = "";
                }
                else
                {
                    model.MenberNo = "";
                    model.UnitAccNo = "";
                    model.MediCode = "";
                }
            }
            else
            {
                model.MenberNo = "";
                model.UnitAccNo = "";
                model.MediCode = "";
            }
            model.Salesman = _SelectSalesManItem;
            // Without a customer code the market type falls back to the first entry, whatever the
            // user selected.
            if (String.IsNullOrEmpty(SelectCustomer.CustomerCode))
            {
                model.MarketType = this.MarketTypeList[0];
            }
            else
            {
                model.MarketType = this.SelectMarketType;
            }
            model.Channel = this.Channel;
            model.OrderSource = orderSource;

            // Group flag is 1 whenever a non-blank group name is present.
            model.Isgroup = (short)(!string.IsNullOrWhiteSpace(model.Groupname) ? 1 : 0);
            model.Receptionist = SelectThUser.UserId ?? string.Empty;
            model.ReceptionistName = SelectThUser.Name;
            model.SaleManName = ThUser == null ? "" : ThUser.Name;
            model.RoomPriceCode = this.RoomPriceCode.SelectedRoomPriceCode.RoomPriceCode;

            if (SelectCheckInStandard != null)
            {
                model.Standard = SelectCheckInStandard.StandardCode;
            }


            // A new order requests its serial number here, before the multi-batch checks. A save
            // that fails after this point keeps that number in the model, and the next attempt
            // requests a new one because Id is still null.
            if (model.Id == null)
            {
                model.OrderNo = WareHouseConnect.GetSerialNo(Common.Constants.YD);
            }
            else
            {
                model.OrderNo = _uReserve.OrderNo;
            }

            // When the hotel supports multi-batch and a batch type is chosen, a linked order is
            // required.
            bool isBatch = IsBatchBookingOrCheckIn();
            if (isBatch == true && MultBatchType != 0 && SelectionReserve == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "多批次请选择要加入的联房或团队！" });
                IsCanSave = true;
                return result;
            }

            // A linked batch booking drops its own group name and flag and points RelatedNo at the
            // linked order. An empty linked order number throws instead of showing a message.
            if (isBatch == true && MultBatchType != 0 && SelectionReserve != null)
            {
                model.Groupname = string.Empty;
                model.Isgroup = 0;

                if (string.IsNullOrEmpty(SelectionReserve.OrderNo))
                    throw new Exception("多批次被关联预订订单订单号为空");
                model.RelatedNo = SelectionReserve.OrderNo;
                //检查联房或团队是主单吗  
                if (string.IsNullOrEmpty(SelectionReserve.MainRelatedNo))
                {
                    model.MainRelatedNo = SelectionReserve.OrderNo;
                    //初始化为主单后，也要更新主单
                    var reserve = UserConnect.SearchUReserve(new TUReserve { OrderNo = SelectionReserve.OrderNo, Hotelcode = HOTELCODE }).FirstOrDefault();
                    if (reserve != null && string.IsNullOrEmpty(reserve.MainRelatedNo))
                    {
                        reserve.MainRelatedNo = reserve.OrderNo;
                        if (UserConnect.UpdateUReserve(reserve) != Common.Constants.SUCCESS)
                        {
                            throw new Exception("更新多批次被关联预订订单的MainRelatedNo出错：" + reserve.OrderNo);
                        }
                    }
                }
                else
                {
                    model.MainRelatedNo = SelectionReserve.MainRelatedNo;
                }
            }
            else
            {
                // Without a batch link the order is its own main. An edited order that had a link
                // loses its RelatedNo.
                model.MainRelatedNo = model.OrderNo;
                //多选变成单选检查 有没有OrderNo 
                if (model.Id != null)
                {
                    model.RelatedNo = string.Empty;
                }
            }

            model.Hotelcode = HOTELCODE;
            // Payment mode comes from SelectionPay, which is never null.
            model.PayMent = this.SelectionPay ?? this.PayModList.FirstOrDefault();
            return SaveDestine(model, _StandardDestineRoomList, _DeleteStandardDestineRoomList);
        }

        private bool CheckReserveExists(TUReserve model, ObservableCollection<ResserveRoomModel> _distineroomlist)
        {
            var flag = false;

            var days = model.Daynum.GetValueOrDefault();
            DateTime begin = model.InTime.GetValueOrDefault();
            for (var i = 0; i < days; i++)
            {
                var temp = UserConnect.SearchUReserve(new TUReserve { InTime1 = begin.AddDays(i), State = "0" });
                if (temp.Count > 0)
                {
                    foreach (var mod in temp)
                    {
                        //一个订单下的所有房间
                        var rooms = UserConnect.SearchUReserveRoom(new TUReserveRoom { MainOrderNo = model.OrderNo, State = "0" });
                        if (rooms.Count > 0)
                        {
                            foreach (ResserveRoomModel item in rooms)
                            {
                                if (!string.IsNullOrWhiteSpace(item._ReserveRoom.RoomCode))
                                {
                                    var temp2 = _distineroomlist.Where(x => x._ReserveRoom.RoomCode == item._ReserveRoom.RoomCode && x._ReserveRoom.OrderNo != item._ReserveRoom.OrderNo).ToList();
                                    if (temp2.Count > 0)
                                    {
                                        flag = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// 保存高级预订
        /// </summary>
        /// <param name="model"></param>
        /// <param name="_distineroomlist"></param>
        /// <param name="_deleteroomlist"></param>
        /// <returns></returns>
        public string SaveDestine(TUReserve model, ObservableCollection<ResserveRoomModel> _distineroomlist, ObservableCollection<ResserveRoomModel> _deleteroomlist)
        {
            // Builds the deletion list from the removed rows (Id, room code and per-day prices)
            // and adds their room codes for the room-state refresh.
            List<ReserveRoomAndPrice> deletePriceList = new List<ReserveRoomAndPrice>();
            if (_deleteroomlist.Count > 0)
            {
                foreach (var item in _deleteroomlist)
                {
                    TUReserveRoom temproom = new TUReserveRoom();
                    List<THReserveOrderPrice> temppricelist = new List<THReserveOrderPrice>();
                    ReserveRoomAndPrice roomandprice = new ReserveRoomAndPrice();

                    temproom.IsMeeting = model.IsMeeting;
                    temproom.Id = item._ReserveRoom.Id;
                    temproom.RoomCode = item._ReserveRoom.RoomCode;

                    temppricelist = item.ThReserveOrderPriceList;
                    roomandprice.TuReserveRoom = temproom;
                    roomandprice.ThReserveOrderPriceList = temppricelist;

                    deletePriceList.Add(roomandprice);
                    freshRoom.Add(temproom.RoomCode);

                }
            }
            List<TUCheckInLog> logs = new List<TUCheckInLog>();
            List<ReserveRoomAndPrice> distinepricelist = new List<ReserveRoomAndPrice>();
            // Loads the hotel's rooms once so each row's room number can be turned into a room
            // code.
            if (_distineroomlist.Count > 0)
            {
                var rrooms = RoomConnect.SearchRRoom(new TRRoom() { HotelCode = HOTELCODE });

                foreach (var item in _distineroomlist)
                {
                    TUReserveRoom temproom = new TUReserveRoom();
                    List<THReserveOrderPrice> temppricelist = new List<THReserveOrderPrice>();
                    ReserveRoomAndPrice roomandprice = new ReserveRoomAndPrice();
                    // Only rows in state "0" or with no state are sent. Rows in any other state
                    // are left out of the save list.
                    if (item._ReserveRoom.State == "0" || item._ReserveRoom.State == null)
                    {
                        temproom.Id = item._ReserveRoom.Id;
                        // The selected standard code is stored in UnitAccNo of every row, and the
                        // room type comes from the row's selected type.
                        temproom.UnitAccNo = SelectCheckInStandard.StandardCode;
                        temproom.Price = item._ReserveRoom.Price;
                        temproom.RoomtypeCode = item._SelectrRoomType.RoomTypeCode;
                        // Maps the row's house plan to IsHandPrice: the first constant gives 1,
                        // the second gives 2, and anything else gives 0.
                        if (item._SelectHousePlan == Common.Constants.FJFASGFJ)
                        {
                            temproom.IsHandPrice = 1;
                        }
                        else if (item._SelectHousePlan == Common.Constants.FJFAHDFJ)
                        {
                            temproom.IsHandPrice = 2;
                        }
                        else
                        {
                            temproom.IsHandPrice = 0;
                        }
                        // A selected event with a code overrides the stored activity and marks
                        // EventType "2". Otherwise the row keeps its stored activity code.
                        if (item.SelectActivitytype != null && !string.IsNullOrEmpty(item.SelectActivitytype.Event_code))
                        {
                            temproom.ActivityCode = item.SelectActivitytype.Event_code;
                            temproom.EventType = "2";
                        }
                        else
                        {
                            temproom.ActivityCode = item._ReserveRoom.ActivityCode;
                        }
                        temproom.Remark = item._ReserveRoom.Remark;
                        temproom.IsMeeting = model.IsMeeting;
                        // A blank room number saves an empty room code. Each saved row is exactly
                        // one room.
                        temproom.RoomCode = !string.IsNullOrWhiteSpace(item._RoomNumber) ? rrooms.Where(r => r.RoomNo == item._RoomNumber).FirstOrDefault().RoomCode : string.Empty;
                        temproom.Amount = 1;
                        temproom.State = "0";
                        temproom.MainOrderNo = model.OrderNo;
                        temproom.Hotelcode = HOTELCODE;
                        temproom.BreakfastVoucherNum = item._ReserveRoom.BreakfastVoucherNum;
                        temppricelist = item.ThReserveOrderPriceList;
                        roomandprice.TuReserveRoom = temproom;
                        roomandprice.ThReserveOrderPriceList = temppricelist;
                        distinepricelist.Add(roomandprice);
                        freshRoom.Add(temproom.RoomCode);
                        // Remark change logs are gathered only when editing an existing order.
                        if(DestineModel != null)
                            CustomerHelp.Instance.GetModifyRemarkLogs(item, ref logs, false, _uReserve.Name);
                    }

                }
            }
            string response = string.Empty;
            // A thrown exception is turned into its message. Any reply other than SUCCESS is
            // shown, save is re-enabled and an empty string is returned, so the caller skips
            // printing.
            try
            {
                response = UserConnect.ReserveSave(model, distinepricelist, deletePriceList, IsSendMsg);
            }
            catch (Exception e)
            {
                response = e.Message;
            }
            //保存失败时提示返回的信息
            if (response != Common.Constants.SUCCESS)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = response });
                this.IsCanSave = true;
                return string.Empty;
            }

            // Only after a successful save are the remark logs written and the room states
            // refreshed.
            CustomerHelp.Instance.WriteYDRemark(logs);
            freshRoom = freshRoom.Distinct().ToList();
            MessageEx.RefreshRoomStateEx(freshRoom);

            return model.OrderNo;
        }
        /// <summary>
        /// 点击刷卡
        /// </summary>
        private ICommand _makeCommand;
        public ICommand MakeCardCommand
        {
            get
            {
                // Unlike the other commands, this one is created once and cached.
                if (_makeCommand == null)
                {
                    _makeCommand = new RelayCommand(param =>
                    {
                        MakeCardHandle();
                    });
                }
                return _makeCommand;
            }
        }

        public void MakeCardHandle()
        {
            // Requires the card permission and at least one selected row.
            if (!User.VerifyAuthority(Constants.TSQX0051))
                return;

            if (SelectDestineRoomLists.Count == 0)
                return;

            List<DoorLockModel> doorLockModelList = new List<DoorLockModel>();
            foreach (ResserveRoomModel model in SelectDestineRoomLists)
            {
                DoorLockModel dz = new DoorLockModel();
                TRRoom[] rooms = null;
                // Looks up the room by the row's stored code, falling back to its room number.
                // Rows without a room number are looked up but not added to the card list.
                if (!string.IsNullOrEmpty(model._ReserveRoom.RoomCode))
                {
                    rooms = RoomConnect.SearchRRoom(new TRRoom { RoomCode = model._ReserveRoom.RoomCode });
                }
                else
                {
                    rooms = RoomConnect.SearchRRoom(new TRRoom { RoomNo = model._RoomNumber });
                }
                dz.TrRoom = rooms[0];
                if (model._RoomNumber != null)
                {
                    // Fills a missing row arrival from the header, which changes the row itself. A
                    // missing row departure uses the header departure.
                    if (model._in_time == null)
                    {
                        model._in_time = _uReserve.InTime;
                    }
                    dz.DueCheckOutTime = model._out_time ?? _uReserve.OutTime;
                    dz.CheckInTime = model._in_time;
                    doorLockModelList.Add(dz);
                }
            }//end foreach
            // The door-lock window opens only when the local lock setting is "1" and at least one
            // room qualified.
            if (LocalConfigProperties.GetLocalSettingLockerIsActived().Equals("1") && doorLockModelList.Count>0)
                DoorLockProcess.ShowDoorLockUI(doorLockModelList, 2, 1);
        }

        /// <summary>
        /// 更改房价
        /// </summary>
        public DelegateCommand ChangePriceCommand
        {
            get
            {
                return new DelegateCommand(ExecChangePriceCommand);
            }
        }
        public void ExecChangePriceCommand()
        {


            // Needs selected rows. Mixed room types are allowed only after the user confirms, and
            // the dialog is then opened for the first row's type.
            if (SelectDestineRoomLists.Count <= 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "请选房型之后更改房价！" });
                return;
            }
            bool isSame = true;
            var roomList = SelectDestineRoomLists.Select(p => p._SelectrRoomType.RoomTypeCode).Distinct().ToList();
            if (roomList.Count > 1)
            {
                isSame = false;
            }
            if (!isSame)
            {
                var a = UMessageBox.Show(Common.Constants.TOOLTIPTITLE, "检测到勾选了不同的房型,是否继续批量改价");
                if (a == false) return;
            }
            string roomtypecode = SelectDestineRoomLists[0]._SelectrRoomType.RoomTypeCode;
            if (!User.VerifyRolePerm(Common.Constants.TSQX0023))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs
                {
                    Message = "当前用户没有手工房价权限"
                });
                return;
            }
            if (string.IsNullOrWhiteSpace(SelectCheckInStandard.StandardCode))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "入住标准不能为空" });
                return;
            }
            // The customer label is agent for "3", unit for "2" and member otherwise, including
            // when no customer is set. Members pass their member type as the code and others pass
            // their customer code.
            string memberType = SelectCustomer.CustomerType == "3" ? "中介" : (SelectCustomer.CustomerType == "2" ? "单位" : "会员");
            string memberTypeCode = SelectCustomer.CustomerType == "1" ? SelectCustomer.MemberType : SelectCustomer.CustomerCode;

            ObservableCollection<DateModel> DateRoomTempList = new ObservableCollection<DateModel>();//temp 预定详情价格日期
            DateModel DateModelItem = null;
            // The dialog starts from the first selected row's per-day prices.
            foreach (var item in SelectDestineRoomLists[0].ThReserveOrderPriceList)
            {
                DateModelItem = new DateModel();

                DateModelItem.Date = item.Date.Value.Date;
                DateModelItem.NewPrice = item.Price;
                DateRoomTempList.Add(DateModelItem);
            }

            var win1 = new Common.CommonView.BatchAlterPriceWindow(_uReserve.InTime,
                _uReserve.OutTime, memberType, memberTypeCode, roomtypecode, SelectCheckInStandard.StandardCode,
                CheckInType,
                DateRoomTempList, Convert.ToInt32(_uReserve.Daynum),isSame, this.RoomPriceCode.SelectedRoomPriceCode.RoomPriceCode);
            win1.Owner = Application.Current.MainWindow;
            win1.ShowDialog();
            if (win1.isCancel)
            { return; }

            var session_web = (THUser)User.GetUser();
            //批量更改房价的房间集合
            ObservableCollection<DailyRoomPrice> changedPriceList = (win1.DataContext as BatchAlterPriceVM).DailyRoomPriceList;

            // Each changed day must stay at or above the standard price times
            // DiscountLowerLimit/10. For example, a standard price of 300 with a limit of 8 gives
            // 240, so 230 aborts the whole change. Unchanged days are not checked.
            if (changedPriceList.Count > 0)
            {
                //检查折扣下限
                foreach (var dayPrice in changedPriceList)
                {
                    if (dayPrice.StandPrice != dayPrice.NewPrice)
                    {
                        decimal lowerPrice = System.Convert.ToDecimal(dayPrice.StandPrice * (decimal)(session_web.DiscountLowerLimit / 10).Value);
                        if (dayPrice.NewPrice < lowerPrice)
                        {
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs
                            {
                                Message = "价格不能低于" + lowerPrice.ToString()
                            });
                            return;
                        }
                    }
                }

                // Applies the new price to each selected row's days by matching date. A day is
                // marked hand-priced only when its new price differs from the standard price.
                foreach (var orderItem in SelectDestineRoomLists)
                {
                    decimal TemprundPrice = 0;//订单金额临时变量
                    decimal? TempPriceFirst = TemprundPrice;

                    foreach (MELREVIO.Server.NewModel.Hotel.THReserveOrderPrice priceItem in orderItem.ThReserveOrderPriceList)
                    {
                        var currentTempateDateModel = changedPriceList.Where(t => t.Date == priceItem.Date);
                        if (currentTempateDateModel.Any())
                        {
                            var _tempNewPrice = currentTempateDateModel.FirstOrDefault().NewPrice;
                            if (_tempNewPrice != null)
                            {
                                priceItem.Price = (decimal)_tempNewPrice;
                                // The row total adds only dates found in the dialog's list, using
                                // the new price, or the old price when the new one is null. Dates
                                // missing from the list do not add to the total.
                                TempPriceFirst += _tempNewPrice;
                                if (currentTempateDateModel.FirstOrDefault().NewPrice == currentTempateDateModel.FirstOrDefault().StandPrice)
                                {
                                    priceItem.IsHandPrice = 0;
                                }
                                else
                                {
                                    priceItem.IsHandPrice = 1;
                                }

                            }
                            else
                            {
                                TempPriceFirst += priceItem.Price;
                            }
                        }
                    }
                    orderItem._ReserveRoom.Price = TempPriceFirst;

                    // The displayed per-day list is rebuilt from the row's updated price records.
                    orderItem.DateRoomList.Clear();
                    orderItem.ThReserveOrderPriceList.ForEach(cc =>
                    {
                        DateModel dm = new DateModel();

                        dm.NewPrice = cc.Price;
                        dm.Date = cc.Date.Value.Date;

                        orderItem.DateRoomList.Add(dm);
                    });
                }
            }
        }
        /// <summary>
        /// 客源改变发生的事件
        /// </summary>
        public void ChangedCust()
        {
            // Applies the chosen customer. It resets FixedBfNum, selects the matching customer
            // type and market type, and loads the salesman from the member, unit or agent record.
            // It then rebuilds the price code, the standards and all prices. Any other type only
            // does the rebuild.
            FixedBfNum = 0;
            switch (SelectCustomer.CustomerType)
            {
                case "1":
                    SelectCustomerType = CustomerType[1];
                    SelectMarketType = MarketTypeList[3];
                    var members = UserConnect.SearchUMember(new TUMember { AccNo = SelectCustomer.CustomerCode });
                    // For members, a salesman id that matches no user leaves the previous salesman
                    // in place. A blank salesman clears it. Members never set FixedBfNum.
                    if (members.Count > 0)
                    {
                        if (!string.IsNullOrWhiteSpace(members[0].Salesman))
                        {
                            var users = WareHouseConnect.SearchHUser(new THUser { UserId = members[0].Salesman });

                            if (users.Count > 0)
                            {
                                ThUser = users[0];
                                _SelectSalesManItem = ThUser.UserId;
                            }


                        }
                        else
                        {
                            ThUser = null;
                            _SelectSalesManItem = string.Empty;
                        }

                    }
                    break;
                case "2":
                    SelectCustomerType = CustomerType[2];
                    SelectMarketType = MarketTypeList[2];
                    // Units and agents clear the salesman when it cannot be found, and take their
                    // breakfast count from the record, defaulting to 0.
                    var units = UserConnect.SearchUProtocolUnit(new TUProtocolUnit { ArchivesNo = SelectCustomer.CustomerCode });
                    if (units.Count > 0)
                    {
                        if (!string.IsNullOrWhiteSpace(units[0].UserId))
                        {
                            var users = WareHouseConnect.SearchHUser(new THUser { UserId = units[0].UserId });

                            if (users.Count > 0)
                            {
                                ThUser = users[0];
                                _SelectSalesManItem = ThUser.UserId;
                            }

                            else
                            {
                                ThUser = null;
                                _SelectSalesManItem = string.Empty;
                            }

                        }
                        else
                        {
                            ThUser = null;
                            _SelectSalesManItem = string.Empty;
                        }
                        FixedBfNum = units[0].BreakfastNum ?? 0;
                    }
                    break;
                case "3":
                    SelectCustomerType = CustomerType[3];
                    SelectMarketType = MarketTypeList[4];
                    var mediums = UserConnect.SearchUMedi(new TUMedi { MediCode = SelectCustomer.CustomerCode });
                    if (mediums.Count > 0)
                    {
                        if (!string.IsNullOrWhiteSpace(mediums[0].UserId))
                        {
                            var users = WareHouseConnect.SearchHUser(new THUser { UserId = mediums[0].UserId });

                            if (users.Count > 0)
                            {
                                ThUser = users[0];
                                _SelectSalesManItem = ThUser.UserId;
                            }

                            else
                            {
                                ThUser = null;
                                _SelectSalesManItem = string.Empty;
                            }

                        }
                        else
                        {
                            ThUser = null;
                            _SelectSalesManItem = string.Empty;
                        }
                        FixedBfNum = mediums[0].BreakfastNum ?? 0;
                    }

                    break;
                default:
                    break;
            }
            InitRoomPirceCode();
            ResetCheckinStand();
            ResetRoomPrices();
        }
        /// <summary>
        /// 查询房间
        /// </summary>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        public void GetRoooms(DateTime starttime, DateTime endtime, string orderno)
        {
            // Replaces the availability table and subscribes datachange on each new row. Handlers
            // on the previous rows are not removed.
            DestinRoomLeft = UserConnect.SelectDestineRoomState(starttime, endtime, orderno, HOTELCODE);
            DestinRoomLeft.ForEach(x => x.PropertyChanged += datachange);
        }

        private void datachange(object sender, PropertyChangedEventArgs e)
        {
            // Reacts only to Makeroomnum. The totals row ("全部房型") is ignored and returns before
            // isRightDel is reset.
            if (e.PropertyName == "Makeroomnum")
            {
                DestineRoomState drs = sender as DestineRoomState;
                if (drs.Roomtype == "全部房型")
                {
                    return;
                }
                //判断右边有没有这个房型
                var rOOMs = _StandardDestineRoomList.Where(x => x._SelectrRoomType.RoomTypeCode == drs.Trroomtype.RoomTypeCode);
                int num = 0;
                // When the user edits a count, the difference from the existing rows of that type
                // decides the change. Raising the count from 2 to 4 with 2 rows adds 2 priced
                // rows; lowering it from 3 to 1 removes the last matching row twice.
                if (!isRightDel)
                {
                    num = drs.Makeroomnum - rOOMs.Count();
                    if (num > 0)
                    {
                        for (int i = 0; i < num; i++)
                        {
                            ResserveRoomModel resserveRoomModelitem = new ResserveRoomModel();
                            resserveRoomModelitem._RoomTypeTitle = drs.Roomtype;
                            resserveRoomModelitem._SelectrRoomType = new TRRoomType { RoomTypeCode = drs.Trroomtype.RoomTypeCode, RoomTypeTitle = drs.Trroomtype.RoomTypeTitle };
                            resserveRoomModelitem._ReserveRoom.RoomtypeCode = drs.Trroomtype.RoomTypeCode;
                            // Outside price-code mode "2", new rows get their breakfast count from
                            // GetFixedBfNum. In mode "2", ResetRoomPrice sets it from the price
                            // schedule.
                            if(RoomPriceCode.SysConstant != "2")
                            {
                                resserveRoomModelitem._ReserveRoom.BreakfastVoucherNum = GetFixedBfNum(SelectCustomer.MemberType, drs.Trroomtype.RoomTypeCode);
                            }                            
                            ResetRoomPrice(resserveRoomModelitem);
                            this._StandardDestineRoomList.Add(resserveRoomModelitem);
                        }
                    }
                    else if (num < 0)
                    {
                        // rOOMs is a deferred query, so LastOrDefault picks a new last row after
                        // each removal. Putting it in SelectDestineRoomLists replaces the user's
                        // selection.
                        for (int i = 0; i < -num; i++)
                        {
                            var list = new ObservableCollection<ResserveRoomModel>();
                            list.Add(rOOMs.LastOrDefault());
                            SelectDestineRoomLists = list;
                            DeleteStandarRoom(SelectDestineRoomLists);
                        }
                    }
                }
                // Applies the same difference to the totals row. It stays at 0 when the change
                // came from this class (isRightDel).
                DestinRoomLeft[0].Makeroomnum += num;
            }
            // Every property change, not only Makeroomnum, resets the flag, which is why its
            // setters raise it again before each change.
            isRightDel = false;
        }
        /// <summary>
        /// 选择入住标准事件
        /// </summary>
        /// <param name="item"></param>
        public void StandarSelectChang(CheckInStandard item)
        {
            // Only a standard whose out time is in the future moves the departure, to the
            // standard's time after Daynum nights, and resets the keep time. Prices are recomputed
            // in every case.
            if (item != null)
            {
                if (item.OutTime != null)
                {
                    if (item.OutTime > DateTime.Now)
                    {
                        SetOutTime();
                        _uReserve.OutTime = OUT_TIME.AddDays(_uReserve.Daynum.Value - 1);
                        this.ResetKeepTime();
                    }
                }
            }
            ResetRoomPrices();
        }

        /// <summary>
        /// 选择活动类型方法
        /// </summary>
        /// <param name="item"></param>
        public void Btn_SelectEvent_Click(ResserveRoomModel item)
        {
            // Reprices the single row after its event selection changes.
            ResetRoomPrice(item);
        }


        private void ExecBachselectRoom(object o)
        {
            // Needs rows in the booking and a selection, and every selected row must share the
            // first row's room type.
            if (_StandardDestineRoomList.Count <= 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs
                {
                    Message = "请添房型！"
                });
                return;
            }
            if (SelectDestineRoomLists.Count <= 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs
                {
                    Message = "请选择房型！"
                });
                return;
            }

            ResserveRoomModel jie = SelectDestineRoomLists[0];
            bool mustSame = false;//批量选房时，所选房型必须一致
            foreach (var item in SelectDestineRoomLists)
            {
                if (item._SelectrRoomType.RoomTypeCode != jie._SelectrRoomType.RoomTypeCode)
                {
                    mustSame = true;
                    break;
                }
            }
            if (mustSame)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs
                {
                    Message = "批量选房只允许选择相同房型！"
                });
                return;
            }
            // The first row takes the header arrival, which the picker uses as the booking time.
            jie._in_time = _uReserve.InTime;
            BatchSelctRoomMethod(jie, SelectDestineRoomLists);
        }

        private void _uReserve_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "_daynum":
                    if (_isEditDay)
                    {
                        _isEditDay = false;
                        return;
                    }
                    _isEditDay = true;
                    if (_uReserve.OutTime != null)
                    {
                        string time = ((DateTime)_uReserve.OutTime).ToShortTimeString();
                        string outdate = ((DateTime)_uReserve.InTime).AddDays(Convert.ToDouble(_uReserve.Daynum)).ToShortDateString();
                        var otime = _uReserve.OutTime;
                        _uReserve.OutTime = DateTime.Parse(outdate + " " + time);
                        var utime = (Convert.ToDateTime(otime).Date - ((DateTime)_uReserve.InTime).Date).Days;
                        if (utime == _uReserve.Daynum || CheckInType != 1)
                        {
                            return;
                        }
                        this.GetRoooms(Convert.ToDateTime(_uReserve.InTime), Convert.ToDateTime(_uReserve.OutTime), _uReserve.OrderNo);
                        RemoveRoomNo();
                        ResetLeftandRightList();

                    }
                    break;
                case "_out_time":
                    if (_isEditDay)
                    {
                        _isEditDay = false;
                        return;
                    }
                    _isEditDay = true;
                    var oldday = Convert.ToDateTime(_uReserve.OutTime).Date;
                    var nowday = ((DateTime)_uReserve.InTime).Date;
                    int num = (oldday - nowday).Days;
                    if (num == 0)
                    {
                        num = 1;
                    }
                    if (num == _uReserve.Daynum)
                    {
                        _isEditDay = false;
                    }
                    var _daynumtemp = _uReserve.Daynum;
                    _uReserve.Daynum = (Convert.ToDateTime(_uReserve.OutTime).Date - ((DateTime)_uReserve.InTime).Date).Days;
                    if ((Convert.ToDateTime(_uReserve.OutTime).Date - ((DateTime)_uReserve.InTime).Date).Days == _daynumtemp|| CheckInType != 1)
                    {
                        return;
                    }
                    this.GetRoooms(Convert.ToDateTime(_uReserve.InTime), Convert.ToDateTime(_uReserve.OutTime), _uReserve.OrderNo);
                    RemoveRoomNo();
                    ResetLeftandRightList();
                    break;
                case "_in_time":
                    _uReserve.KeepTime = _uReserve.InTime.GetValueOrDefault().Date.AddHours(_uReserve.KeepTime.GetValueOrDefault().Hour).
                        AddMinutes(_uReserve.KeepTime.GetValueOrDefault().Minute).AddSeconds(_uReserve.KeepTime.GetValueOrDefault().Second);
                    if (_isEditDay)
                    {
                        _isEditDay = false;
                        return;
                    }
                    _isEditDay = true;

                    var time2 = _uReserve.OutTime;
                    if (_uReserve.OutTime != null)
                    {

                        string time1 = Convert.ToDateTime(_uReserve.OutTime).ToShortTimeString();
                        string indate1 = Convert.ToDateTime(_uReserve.InTime).AddDays(Convert.ToDouble(_uReserve.Daynum)).ToShortDateString();
                        _uReserve.OutTime = DateTime.Parse(indate1 + " " + time1);
                    }
                    if ((Convert.ToDateTime(time2).Date - ((DateTime)_uReserve.InTime).Date).Days != _uReserve.Daynum && CheckInType == 1)
                    {
                        this.GetRoooms(Convert.ToDateTime(_uReserve.InTime), Convert.ToDateTime(_uReserve.OutTime), _uReserve.OrderNo);
                        RemoveRoomNo();
                        ResetLeftandRightList();
                    }
                    commEventMain.GetInUseEventMain(Convert.ToDateTime(_uReserve.InTime));
                    ResetRoomPrices();
                    break;
                default:
                    break;
            }
        }

        private void DeleteStandarRoom(ObservableCollection<ResserveRoomModel> selectroomlist)
        {
            // Each pass handles the first entry of the passed list, once per entry it had at the
            // start. When the passed list is the room list itself, removing that entry shrinks it,
            // so every row is processed. Saved rows (with an Id) are also queued for deletion.
            for (int i = selectroomlist.Count; i > 0; i--)
            {
                isRightDel = true;
                if (selectroomlist[0]._ReserveRoom.Id != null)
                {
                    _DeleteStandardDestineRoomList.Add(selectroomlist[0]);
                    _StandardDestineRoomList.Remove(selectroomlist[0]);
                }
                else
                {
                    _StandardDestineRoomList.Remove(selectroomlist[0]);
                }

            }
            isRightDel = false;
        }

        #region bll
        /// <summary>
        /// True after the arrival or departure of an existing order has been edited. It stays false
        /// for new orders because the handler is only attached in edit mode.
        /// </summary>
        public bool TimeChangeByEidt { get; private set; }

        private void uReserveChangeed(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "InTime" || e.PropertyName == "OutTime")
            {
                TimeChangeByEidt = DestineModel != null;
            }
        }

        private void InitRoomPirceCode()
        {
            // Edit mode passes the order's saved price code as the starting choice. This must run
            // before ResetCheckinStand, because mode "2" reads the selected code's PriceStandard.
            string roomPriceCode = "";
            if (DestineModel != null)
            {
                roomPriceCode = DestineModel._Reserve.RoomPriceCode;
            }
            RoomPriceCode.InitRoomPriceCode(roomPriceCode, SelectCustomer.CustomerType, SelectCustomer.TypeCode, CheckInType.ToString(), HOTELCODE);
        }

        private void ResetRoomPrice(ResserveRoomModel item, bool isFromGaiJia = false)
        {
            // Members use their member type as the price key and units and agents their customer
            // code. Any other type uses an empty key, unlike ResetRoomPrices, which falls back to
            // the customer code.
            string memberTypeCode = "";
            switch (SelectCustomer.CustomerType)
            {
                case "1":
                    memberTypeCode = SelectCustomer.MemberType;
                    break;
                case "2":
                    memberTypeCode = SelectCustomer.CustomerCode;
                    break;
                case "3":
                    memberTypeCode = SelectCustomer.CustomerCode;
                    break;
            }


            // The departure time and the night count are passed to the forward-price lookup
            // together with the type, customer, standard and price code. Both must be set.
            var begin = _uReserve.OutTime.Value;
            var days = _uReserve.Daynum.Value;

            List<RoomPriceDailySchedule> orderRoomPriceList = commEventMain.GetOrderForwardPrice(item._ReserveRoom.RoomtypeCode,
                                                                                   CheckInType, SelectCustomer.CustomerType,
                                                                                   memberTypeCode, SelectCheckInStandard.StandardCode,
                                                                                   HOTELCODE,
                                                                                   days, begin, item._ReserveRoom.OrderNo,this.RoomPriceCode.SelectedRoomPriceCode.RoomPriceCode);

            // In price-code mode "2", breakfast comes from the first day's schedule entry.
            if (RoomPriceCode.SysConstant == "2")
            {
                item._ReserveRoom.BreakfastVoucherNum = orderRoomPriceList[0].BreakFastNum;
            }
            // Sets the row total to the sum of the daily prices, rebuilds the displayed dates and
            // rebuilds the price records under the row's order number.
            item._ReserveRoom.Price = orderRoomPriceList.Sum(cc => cc.RoomPrice);
            item.DateRoomList.Clear();
            orderRoomPriceList.ForEach(cc =>
            {
                DateModel dm = new DateModel();
                dm.NewPrice = cc.RoomPrice;
                dm.Date = cc.PriceDate;
                item.DateRoomList.Add(dm);
            });
            item.ThReserveOrderPriceList = CtorReserveOrderPrice(orderRoomPriceList, item._ReserveRoom.OrderNo);
        }

        /// <summary>
        /// 按房型重新计算所有预订房间的价格
        /// </summary>
        private void ResetRoomPrices()
        {
            // Unknown or missing customer types fall back to the customer code as the price key.
            string memberTypeCode = "";
            switch (SelectCustomer.CustomerType)
            {
                case "1":
                    memberTypeCode = SelectCustomer.MemberType;
                    break;
                case "2":
                    memberTypeCode = SelectCustomer.CustomerCode;
                    break;
                case "3":
                    memberTypeCode = SelectCustomer.CustomerCode;
                    break;
                default:
                    memberTypeCode = SelectCustomer.CustomerCode;
                    break;
            }

            var begin = _uReserve.OutTime.Value;
            var days = _uReserve.Daynum.Value;
            // Queries prices once per distinct room type and copies the result to every row of
            // that type. With rows typed A, B, A, the first pass (i=0) fills rows 0 and 2, the
            // second (i=1) fills row 1, and the third (i=2) is skipped.
            List<string> doneRoomTypes = new List<string>();
            for (int i = 0; i < _StandardDestineRoomList.Count; i++)
            {
                string roomTypeCode = _StandardDestineRoomList[i]._ReserveRoom.RoomtypeCode;
                if (doneRoomTypes.Contains(roomTypeCode))
                {
                    continue;
                }
                doneRoomTypes.Add(roomTypeCode);
                string orderNo = _StandardDestineRoomList[i]._ReserveRoom.OrderNo;
                List<RoomPriceDailySchedule> orderRoomPriceList = commEventMain.GetOrderForwardPrice(roomTypeCode,
                                                                                       CheckInType, SelectCustomer.CustomerType,
                                                                                       memberTypeCode, SelectCheckInStandard.StandardCode,
                                                                                       HOTELCODE,
                                                                                       days, begin, orderNo, this.RoomPriceCode.SelectedRoomPriceCode.RoomPriceCode);
                if (RoomPriceCode.SysConstant == "2")
                {
                    // The breakfast count is worked out on the first row of each type and copied
                    // to the rest below.
                    _StandardDestineRoomList[i]._ReserveRoom.BreakfastVoucherNum = orderRoomPriceList[0].BreakFastNum;
                }
                else
                {
                    // Outside mode "2", breakfast comes from GetFixedBfNum for the customer key
                    // and room type.
                    _StandardDestineRoomList[i]._ReserveRoom.BreakfastVoucherNum = GetFixedBfNum(memberTypeCode, roomTypeCode);
                }
                decimal totalPrice = orderRoomPriceList.Sum(cc => cc.RoomPrice);
                ObservableCollection<DateModel> DateRoomTempList = new ObservableCollection<DateModel>();
                orderRoomPriceList.ForEach(cc =>
                {
                    DateModel dm = new DateModel();
                    dm.NewPrice = cc.RoomPrice;
                    dm.Date = cc.PriceDate;
                    DateRoomTempList.Add(dm);
                });
                // j starts at i because earlier rows of this type cannot exist. Each row gets its
                // own price records under its order number and its own copy of the date list, so
                // rows never share a collection.
                for (int j = i; j < _StandardDestineRoomList.Count; j++)
                {
                    if (_StandardDestineRoomList[j]._ReserveRoom.RoomtypeCode == roomTypeCode)
                    {
                        _StandardDestineRoomList[j]._ReserveRoom.Price = totalPrice;
                        _StandardDestineRoomList[j]._ReserveRoom.BreakfastVoucherNum = _StandardDestineRoomList[i]._ReserveRoom.BreakfastVoucherNum;
                        _StandardDestineRoomList[j].DateRoomList.Clear();
                        _StandardDestineRoomList[j].ThReserveOrderPriceList = CtorReserveOrderPrice(orderRoomPriceList, _StandardDestineRoomList[j]._ReserveRoom.OrderNo);
                        _StandardDestineRoomList[j].DateRoomList = ObjectExtensions.Copy(DateRoomTempList);
                    }
                }
            }
        }

        /// <summary>
        /// 生成预订每天的价格信息
        /// </summary>
        /// <param name="orderRoomPriceList"></param>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        private List<THReserveOrderPrice> CtorReserveOrderPrice(List<MELREVIO.Server.NewModel.Hotel.RoomPriceDailySchedule> orderRoomPriceList, string orderNo)
        {
            // Turns each daily schedule entry into one reservation price record marked as a
            // booking price. An empty schedule gives an empty list.
            List<THReserveOrderPrice> thReservOrderPriceList = new List<THReserveOrderPrice>();
            THReserveOrderPrice tempOne = null;
            if (orderRoomPriceList.Count > 0)
            {
                foreach (RoomPriceDailySchedule item in orderRoomPriceList)
                {
                    tempOne = new THReserveOrderPrice();

                    tempOne.HotelCode = HOTELCODE;
                    tempOne.Date = item.PriceDate;
                    tempOne.Price = item.RoomPrice;
                    tempOne.IsHandPrice = (short)item.IsHandPrice;
                    tempOne.IsReservePrice = 1;
                    tempOne.ReserveOrderNo = orderNo;
                    tempOne.CheckInType = (short)item.CheckInType;

                    thReservOrderPriceList.Add(tempOne);
                }
            }

            return thReservOrderPriceList;
        }


        private void ResetCheckinStand()
        {
            //入住方式的下拉提示
            if (RoomPriceCode.SysConstant == "1")
            {
                string memberType = "";
                string memberTypeCode = "";
                // Types 2 and 3 skip the unit and agent code. A member type, when present, then
                // replaces the code for every type, and a customer type, when present, becomes the
                // member-type filter.
                switch (CheckInType)
                {
                    case 2:
                    case 3:
                        break;
                    default:
                        switch (SelectCustomer.CustomerType)
                        {
                            //会员
                            case "1":

                                break;
                            //单位
                            case "2":
                                memberTypeCode = SelectCustomer.CustomerCode;
                                break;
                            //中介
                            case "3":
                                memberTypeCode = SelectCustomer.CustomerCode;
                                break;
                        }
                        break;
                }
                if (!string.IsNullOrEmpty(SelectCustomer.MemberType))
                {
                    memberTypeCode = SelectCustomer.MemberType;
                }
                if (!string.IsNullOrEmpty(SelectCustomer.CustomerType))
                {
                    memberType = SelectCustomer.CustomerType;
                }
                var list1 = HotelConnect.GetThStandard(HOTELCODE, CheckInType.ToString(), memberType, memberTypeCode, (DateTime)_uReserve.InTime);
                CheckInStandardObc.Clear();
                foreach (var item in list1.ToList())
                {
                    CheckInStandard checkInStandard = new CheckInStandard();
                    checkInStandard.StandardCode = item.StandardCode;
                    checkInStandard.StandardName = item.StandardName;
                    // Hourly stays (type 2) take their length from DayFullTime and leave after
                    // that many hours, or after 3 hours when no length is set. For example,
                    // arriving at 14:00 with 4 hours leaves at 18:00.
                    if (CheckInType == 2)
                    {
                        checkInStandard.TimeLength = item.DayFullTime;
                    }
                    switch (CheckInType)
                    {
                        case 2:
                            if (checkInStandard.TimeLength > 0)
                            {
                                checkInStandard.OutTime = Convert.ToDateTime(_uReserve.InTime).AddHours(Convert.ToDouble(checkInStandard.TimeLength));
                            }
                            else
                            {
                                checkInStandard.OutTime = Convert.ToDateTime(_uReserve.InTime).AddHours(3);
                            }
                            break;
                        // For type 3 the current clock time, not the arrival time, is compared
                        // with the standard's time of day. With a 14:00 standard, it is 14:00 on
                        // the arrival date when it is now 10:30, and 14:00 the next day when it is
                        // now 15:00. No time gives 12:00 on the arrival date.
                        case 3:
                            {
                                if (item.OutTime != null)
                                {
                                    DateTime orderTime = Convert.ToDateTime(item.OutTime);
                                    String orderTimeStr = orderTime.ToShortTimeString();

                                    DateTime now = DateTime.Now;
                                    string nowTimeStr = string.Empty;

                                    nowTimeStr = now.ToShortTimeString();
                                    if ((DateTime.Compare(Convert.ToDateTime(nowTimeStr), Convert.ToDateTime(orderTimeStr))) < 0)
                                    {
                                        checkInStandard.OutTime = Convert.ToDateTime(_uReserve.InTime.Value.ToShortDateString() + " " + orderTimeStr);
                                    }
                                    else
                                    {
                                        checkInStandard.OutTime = Convert.ToDateTime((_uReserve.InTime.Value.AddDays(1.0)).ToShortDateString() + " " + orderTimeStr);
                                    }
                                }
                                else
                                {
                                    checkInStandard.OutTime = DateTime.Parse(_uReserve.InTime.Value.ToShortDateString() + " " + "12:00");
                                }
                            }
                            break;
                        // Other types use the standard's out time, or the arrival plus 24 hours
                        // when it has none.
                        default:
                            if (item.OutTime != null)
                            {
                                checkInStandard.OutTime = item.OutTime;
                            }
                            else
                            {
                                checkInStandard.OutTime = Convert.ToDateTime(_uReserve.InTime).AddHours(24);
                            }
                            break;
                    }
                    CheckInStandardObc.Add(checkInStandard);
                }
                // Selects the first loaded standard. An empty result keeps the previous selection.
                if (CheckInStandardObc.Count > 0)
                {
                    SelectCheckInStandard = CheckInStandardObc[0];
                }
            }
            else if(RoomPriceCode.SysConstant == "2")
            {
                var list1 = HotelConnect.GetThStandardNew(HOTELCODE,
                    RoomPriceCode.SelectedRoomPriceCode.PriceStandard,
                    CheckInType.ToString(), (DateTime)_uReserve.InTime);
                CheckInStandardObc.Clear();
                foreach (var item in list1.ToList())
                {
                    CheckInStandard checkInStandard = new CheckInStandard();
                    checkInStandard.StandardCode = item.StandardCode;
                    checkInStandard.StandardName = item.StandardName;
                    if (CheckInType == 2)
                    {
                        checkInStandard.TimeLength = item.DayFullTime;
                    }
                    switch (CheckInType)
                    {
                        case 2:
                            if (checkInStandard.TimeLength > 0)
                            {
                                checkInStandard.OutTime = Convert.ToDateTime(_uReserve.InTime).AddHours(Convert.ToDouble(checkInStandard.TimeLength));
                            }
                            else
                            {
                                checkInStandard.OutTime = Convert.ToDateTime(_uReserve.InTime).AddHours(3);
                            }
                            break;
                        case 3:
                            {
                                if (item.OutTime != null)
                                {
                                    DateTime orderTime = Convert.ToDateTime(item.OutTime);
                                    String orderTimeStr = orderTime.ToShortTimeString();

                                    DateTime now = DateTime.Now;
                                    string nowTimeStr = string.Empty;

                                    nowTimeStr = now.ToShortTimeString();
                                    if ((DateTime.Compare(Convert.ToDateTime(nowTimeStr), Convert.ToDateTime(orderTimeStr))) < 0)
                                    {
                                        checkInStandard.OutTime = Convert.ToDateTime(_uReserve.InTime.Value.ToShortDateString() + " " + orderTimeStr);
                                    }
                                    else
                                    {
                                        checkInStandard.OutTime = Convert.ToDateTime((_uReserve.InTime.Value.AddDays(1.0)).ToShortDateString() + " " + orderTimeStr);
                                    }
                                }
                                else
                                {
                                    checkInStandard.OutTime = DateTime.Parse(_uReserve.InTime.Value.ToShortDateString() + " " + "12:00");
                                }
                            }
                            break;
                        default:
                            if (item.OutTime != null)
                            {
                                checkInStandard.OutTime = item.OutTime;
                            }
                            else
                            {
                                checkInStandard.OutTime = Convert.ToDateTime(_uReserve.InTime).AddHours(24);
                            }
                            break;
                    }
                    CheckInStandardObc.Add(checkInStandard);
                }
                if (CheckInStandardObc.Count > 0)
                {
                    SelectCheckInStandard = CheckInStandardObc[0];
                }
            }
        }
        /// <summary>
        /// 离店日期发生变化
        /// </summary>
        private void ResetOutTime()
        {
            // Departure is OUT_TIME plus Daynum-1 days. For example, an OUT_TIME of the 12th at
            // 12:00 with 3 nights gives the 14th at 12:00. Daynum must be set. The keep time and
            // all prices follow.
            _uReserve.OutTime = OUT_TIME.AddDays(_uReserve.Daynum.Value - 1);

            _uReserve.KeepTime = SetKeepTime();
            ResetRoomPrices();
        }

        private void ResetDayNum()
        {
            // A zero count becomes 1. Otherwise nights are counted from OUT_TIME's date: an
            // OUT_TIME of the 12th with a departure on the 14th gives 3.
            if (_uReserve.Daynum == 0)
            {
                _uReserve.Daynum = 1;
            }
            else
            {
                _uReserve.Daynum =  (_uReserve.OutTime.Value.Date - OUT_TIME.Date).Days+1;
            }
            _uReserve.KeepTime = SetKeepTime();
            ResetRoomPrices();
        }

        /// <summary>
        /// 设置离店时间
        /// </summary>
        private void SetOutTime()
        {
            // Does nothing when the selected standard has no out time, leaving OUT_TIME as it was.
            if (SelectCheckInStandard.OutTime != null)
            {
                HotelConnect.GetDateTime();
                // Type 1 leaves on the day after arrival at the standard's time of day. For
                // example, arriving on the 10th with a 12:00 standard gives the 11th at 12:00.
                if (CheckInType == 1)
                {
                    OUT_TIME = Convert.ToDateTime(_uReserve.InTime.Value.AddDays(1).ToShortDateString() + " " + SelectCheckInStandard.OutTime.Value.ToShortTimeString());
                }
                else
                {
                    // Other types keep the standard's day offset from the arrival date, taken as
                    // an absolute value, at the standard's time. For example, arriving on the 10th
                    // with a standard out on the 11th at 01:00 gives the 11th at 01:00.
                    OUT_TIME = Convert.ToDateTime(SelectCheckInStandard.OutTime);
                    var _day = Math.Abs((Convert.ToDateTime(SelectCheckInStandard.OutTime).Date - ((DateTime)_uReserve.InTime).Date).Days);
                    OUT_TIME = Convert.ToDateTime(_uReserve.InTime.Value.AddDays(_day).ToShortDateString() + " " + SelectCheckInStandard.OutTime.Value.ToShortTimeString());
                }
            }
        }

        private DateTime SetKeepTime()
        {
            // Loads the keep-time constant once. When none exists, the keep time is the last
            // second of the arrival day.
            if (KeepConstant == null)
            {
                KeepConstant = HotelConnect.SearchHSysConstant(new THSysConstant { Code = "YD-BL", HotelCode = HOTELCODE }).FirstOrDefault();
            }
            if(KeepConstant == null)
            {
                return ((DateTime)_uReserve.InTime).Date.AddDays(1).AddSeconds(-1);
            }

            // Starts from the arrival date at FirstValue. SecondValue "2" moves it to the next
            // day, "3" uses the departure date instead, and any other value keeps the arrival
            // date.
            DateTime keeptime= Convert.ToDateTime(((DateTime)_uReserve.InTime).ToShortDateString() + " " + KeepConstant.FirstValue);
            switch (KeepConstant.SecondValue)
            {
                case "2":
                    keeptime = keeptime.AddDays(1);
                    break;
                case "3":
                    keeptime = Convert.ToDateTime(((DateTime)_uReserve.OutTime).ToShortDateString() + " " + KeepConstant.FirstValue);
                    break;
            }
            // A result before arrival or after departure falls back to the last second of the
            // arrival day. For example, an 18:00 setting with arrival at 20:00 on the 10th gives
            // 23:59:59 on the 10th.
            if(keeptime < _uReserve.InTime)
            {
                keeptime = ((DateTime)_uReserve.InTime).Date.AddDays(1).AddSeconds(-1);
            }
            if(keeptime > _uReserve.OutTime)
            {
                keeptime = ((DateTime)_uReserve.InTime).Date.AddDays(1).AddSeconds(-1);
            }
            return keeptime;
        }


        /// <summary>
        /// 保留时间发生变化
        /// </summary>
        private void ResetKeepTime()
        {
            // A keep time past the departure is pulled to one second before departure. Otherwise
            // it is recomputed from the constant.
            if (_uReserve.KeepTime > _uReserve.OutTime)
            {
                _uReserve.KeepTime = ((DateTime)_uReserve.OutTime).AddSeconds(-1);
            }
            else
            {
                _uReserve.KeepTime = SetKeepTime();
            }
            // Types 2 and 3 clamp again, because the end-of-arrival-day fallback can still pass an
            // earlier departure. For example, an hourly stay from 14:00 to 17:00 gets 16:59:59.
            switch (CheckInType)
            {
                case 2:
                    if (_uReserve.KeepTime > _uReserve.OutTime)
                    {
                        _uReserve.KeepTime = ((DateTime)_uReserve.OutTime).AddSeconds(-1);
                    }
                    break;
                case 3:
                    if (_uReserve.KeepTime > _uReserve.OutTime)
                    {
                        _uReserve.KeepTime = ((DateTime)_uReserve.OutTime).AddSeconds(-1);
                    }
                    break;
            }
        }
        #endregion
        #region 选择客源信息
        public void BtnSelectCustormer_Click(object sender, RoutedEventArgs e)
        {
            // Opens the customer picker in single-selection mode. If several customers come back,
            // the last one wins. ChangedCust runs even when the dialog returns none, so prices are
            // rebuilt either way.
            SelectCustomer vm = new SelectCustomer(
                new GuestState
                {
                    State = 4,
                    SelectionMode = System.Windows.Controls.SelectionMode.Single,
                    StateList = { 4, 2, 3 },
                    HotelCode = this.HOTELCODE
                }, Constants.U_CheckIn);
            vm.Owner = Application.Current.MainWindow;
            vm.ShowDialog();

            if (vm != null)
            {
                if (vm._Customer != null)
                {
                    foreach (var item in vm._Customer)
                    {
                        SelectCustomer = item;
                    }
                }
            }
            ChangedCust();
        }
        private void selectVm_SelectCustormerSelect(object sender, EventArgs e)
        {

        }

        #endregion

        /// <summary>
        /// 预订订单构造函数
        /// </summary>
        /// <param name="destinebusmodel">修改时的原订单，新增时为空</param>
        /// <param name="hotelcode"></param>
        /// <param name="ringGuest">来电客人</param>
        /// <param name="isChange"></param>
        /// <param name="meetModel"></param>
        public DestineBussinessViewModel(Model.UserModels.DestineManagementBusModel destinebusmodel, string hotelcode, TUGuestByPhone ringGuest, bool isChange, TheReserve2Meeting meetModel = null)
        {
            // The price-code model is created first because InitDataComm reads it. A meeting link
            // starts a new booking (no order model) and marks it as a meeting booking.
            RoomPriceCode = new RoomPriceCodeModel(hotelcode);
            if (meetModel != null)
            {
                IsNotMeeting = false;
                InitDataComm(null, hotelcode, ringGuest, isChange, meetModel);
                return;
            }
            InitDataComm(destinebusmodel, hotelcode, ringGuest, isChange, null);
        }

        private void InitDataComm(Model.UserModels.DestineManagementBusModel destinebusmodel, string hotelcode, TUGuestByPhone ringGuest, bool isChange, TheReserve2Meeting meetModel = null)
        {
            // Creating a booking sends a message by default and editing does not. The hotel code
            // and order model must be set before the batch check and the queries below.
            IsSendMsg = !isChange;
            HOTELCODE = hotelcode;
            DateTime now = DateTime.Now;
            DestineModel = destinebusmodel;
            bool isBatch = IsBatchBookingOrCheckIn();
            if (destinebusmodel == null)
            {
                //来电客人
                if (ringGuest != null)
                {
                    // Pre-fills a caller's details. A CardNo equal to "无" leaves the customer
                    // fields null, so only name, mobile and ID number are copied.
                    SelectCustomer.CustormerName = ringGuest.CardNo == "无" ? null : ringGuest.Name;
                    SelectCustomer.CustomerType = ringGuest.CardNo == "无" ? null : "1";
                    SelectCustomer.CustomerCode = ringGuest.CardNo == "无" ? null : ringGuest.AccNo;
                    SelectCustomer.MemberType = ringGuest.CardNo == "无" ? null : ringGuest.MemberType;
                    _uReserve.Name = ringGuest.Name;
                    _uReserve.Mobile = ringGuest.Mobile;
                    _uReserve.CredNo = ringGuest.CertNo;
                }
                // A new booking starts from now until the same time tomorrow for one night.
                // Availability, price code, events and standards are then loaded in order before
                // SetOutTime, ResetOutTime and ResetDayNum move the departure to the standard's
                // time.
                GetRoooms(now, now.AddDays(1), null);
                isAddFlag = true;
                _uReserve.InTime = DateTime.Now;
                _uReserve.OutTime = DateTime.Now.AddDays(1);
                _uReserve.KeepTime = SetKeepTime();
                _uReserve.Daynum = 1;
                CheckInType = 1;
                InitRoomPirceCode();
                // A user without a hotel code books centrally, with order source "8"; other users
                // book locally with the default source.
                if (string.IsNullOrEmpty(((THUser)Common.User.GetUser()).HotelCode))
                {
                    Channel = "中央预订";
                    orderSource = "8";
                }
                else
                {
                    Channel = "本地预订";
                }
                commEventMain.GetInUseEventMain(Convert.ToDateTime(_uReserve.InTime));
                ResetCheckinStand();
                SetOutTime();
                ResetOutTime();
                ResetDayNum();
                ReUserList = WareHouseConnect.SearchHUser(new THUser { IsReceptionist = 1, HotelCode = hotelcode, IsPms = 1 });
                // A meeting booking in a batch-capable hotel links to the meeting's order.
                if (isBatch && !IsNotMeeting)
                {
                    ConnectHandel(meetModel.OrderNo);
                }
            }
            else
            {
                // The salesman found here is replaced below by a match from the receptionist list,
                // which is null when the salesman is not a receptionist.
                string salesman = destinebusmodel._Reserve.Salesman;
                if (!string.IsNullOrEmpty(salesman))
                {
                    var users = WareHouseConnect.SearchHUser(new THUser { UserId = salesman, IsPms = 1 });
                    if (users.Count > 0)
                    {
                        ThUser = users[0];
                    }
                }
                // Assigning through the property turns a stored night count of 0 into 1.
                _uReserve = destinebusmodel._Reserve;
                _uReserve.KeepTime = destinebusmodel._Reserve.KeepTime;
                GetRoooms(_uReserve.InTime.Value, _uReserve.OutTime.Value, destinebusmodel._Reserve.OrderNo);
                Channel = destinebusmodel._Reserve.Channel;
                orderSource = destinebusmodel._Reserve.OrderSource;
                ReUserList = WareHouseConnect.SearchHUser(new THUser { IsReceptionist = 1, HotelCode = hotelcode });
                SelectThUser = ReUserList.Where(cc => cc.UserId == destinebusmodel._Reserve.Receptionist).FirstOrDefault();
                ThUser = ReUserList.Where(x => x.UserId == _uReserve.Salesman).FirstOrDefault();
                string payMent = _uReserve.PayMent;
                SelectionPay = payMent;
                CustomerHelp.Instance.AddNewPayMent(payMent, PayModList);
                if (destinebusmodel._Reserve.Isgroup == 1)
                {
                    IsChecked = true;
                    _uReserve.Groupname = destinebusmodel._Reserve.Groupname;
                }
                // Only rows in state "0" are editable. A row with Amount 3 gets two copies with no
                // Id, so the save stores them as new single-room rows.
                _StandardDestineRoomList = destinebusmodel._ReserveRoomList.Where(x => x._ReserveRoom.State == "0").ToObservableCollection();
                _StandardDestineRoomList.ForEach(x => freshRoom.Add(x._ReserveRoom.RoomCode));
                //一条记录多间房时拆分成多条
                List<ResserveRoomModel> copyRooms = new List<ResserveRoomModel>();
                for (int i = 0; i < _StandardDestineRoomList.Count; i++)
                {
                    int? amount = _StandardDestineRoomList[i]._ReserveRoom.Amount;
                    int? remain = amount - 1;
                    if (amount > 1)
                    {
                        while (remain > 0)
                        {
                            ResserveRoomModel copyRoom = ObjectExtensions.Copy(_StandardDestineRoomList[i]);
                            copyRoom._ReserveRoom.Id = null;
                            copyRooms.Add(copyRoom);
                            remain = remain - 1;
                        }
                    }
                }
                foreach (var copyRoom in copyRooms)
                {
                    _StandardDestineRoomList.Add(copyRoom);
                }
                // Any row in state "2" or "3" locks credit settlement, group editing and batch
                // editing.
                if (destinebusmodel._ReserveRoomList.Where(x => x._ReserveRoom.State == "2" || x._ReserveRoom.State == "3").ToObservableCollection().Count > 0)
                {
                    IsCreditCheckIn = false;
                    IsEnableGrop = false;
                    IsModify2Bacths = false;
                }
                else if (isBatch)
                {
                    // In batch-capable hotels, an order that other orders reference can no longer
                    // change its batch link. A main order with order relations also locks credit
                    // and group editing.
                    if (UserConnect.SearchUReserve(new TUReserve { Hotelcode = hotelcode, RelatedNo = destinebusmodel._Reserve.OrderNo }).Any())
                    {
                        IsModify2Bacths = false;
                    }
                    if (destinebusmodel._Reserve.OrderNo == destinebusmodel._Reserve.MainRelatedNo)
                    {
                        if (UserConnect.SearchUOrderRela(new TUOrderRela { Hotelcode = hotelcode, RelaCode = destinebusmodel._Reserve.OrderNo }).Any())
                        {
                            IsModify2Bacths = false;
                            IsCreditCheckIn = false;
                            IsEnableGrop = false;
                        }
                    }
                }
                // Orders from any source other than "0" and "8" disable the save-related button
                // and credit settlement.
                if (_uReserve.OrderSource != "0" && _uReserve.OrderSource != "8")
                {
                    BtnIsEnabled = false;
                    IsCreditCheckIn = false;
                }
                CustomerHelp customerHelp = CustomerHelp.Instance;
                // StandardType restores the check-in type and the customer. Type 2 hides credit
                // settlement, and an unknown value leaves CheckInType at 0.
                switch (_uReserve.StandardType)
                {
                    case "1":
                        customerHelp.SetSelectCustomer(destinebusmodel._Reserve, SelectCustomer);
                        CheckInType = 1;
                        break;
                    case "2":
                        customerHelp.SetSelectCustomer(destinebusmodel._Reserve, SelectCustomer);
                        CheckInType = 2;
                        IsCreditCheckIn = false;
                        break;
                    case "3":
                        customerHelp.SetSelectCustomer(destinebusmodel._Reserve, SelectCustomer);
                        CheckInType = 3;
                        break;
                }
                InitRoomPirceCode();
                ResetCheckinStand();
                // A saved standard missing from the reloaded list is added as a placeholder marked
                // as not in effect, so the order keeps its stored code.
                CheckInStandard standard = CheckInStandardObc.FirstOrDefault(ck => ck.StandardCode == _uReserve.Standard);
                if (standard != null)
                {
                    SelectCheckInStandard = standard;
                }
                else
                {
                    CheckInStandard oldStandard = new CheckInStandard { StandardCode = _uReserve.Standard, StandardName = "当前未生效" };
                    CheckInStandardObc.Add(oldStandard);
                    SelectCheckInStandard = oldStandard;
                }
                SelectMarketType = destinebusmodel._Reserve.MarketType;
                commEventMain.GetInUseEventMain(Convert.ToDateTime(_uReserve.InTime));
                SetOutTime();
                // Reprices each row, then restores its event. It uses the row's list match if
                // there is one. Otherwise an event of type "2" is added and selected, and an event
                // of type "1" replaces the list with a "无" entry (pattern 5). Rows without an
                // activity get a "无" entry added.
                foreach (var item in _StandardDestineRoomList)
                {
                    ResetRoomPrice(item);
                    if (!string.IsNullOrEmpty(item._ReserveRoom.ActivityCode))
                    {
                        EventRoomPriceType eventType = item.EventRoomPriceTypeList.FirstOrDefault(x => x.Event_code == item._ReserveRoom.ActivityCode);
                        if (eventType != null)
                        {
                            item.SelectActivitytype = eventType;
                        }
                        else
                        {
                            THEventMain eventMain = commEventMain.GetEventMain(item._ReserveRoom.ActivityCode);
                            if (eventMain != null && eventMain.EventType == "2")
                            {
                                EventRoomPriceType newEventType = new EventRoomPriceType(eventMain, item._ReserveRoom.RoomtypeCode);
                                item.EventRoomPriceTypeList.Add(newEventType);
                                item.SelectActivitytype = newEventType;
                            }
                            else if (eventMain != null && eventMain.EventType == "1")
                            {
                                item.EventRoomPriceTypeList.Clear();
                                EventRoomPriceType noneType = new EventRoomPriceType { Event_pattern_id = 5, Event_name = "无" };
                                item.EventRoomPriceTypeList.Add(noneType);
                                item.SelectActivitytype = noneType;
                            }
                        }
                    }
                    else
                    {
                        EventRoomPriceType noneType = new EventRoomPriceType { Event_pattern_id = 5, Event_name = "无" };
                        item.EventRoomPriceTypeList.Add(noneType);
                        item.SelectActivitytype = noneType;
                    }
                }
                ResetLeftandRightList();
                // A batch order that is linked to a different main order loads that link into the
                // batch selection.
                if (isBatch && !string.IsNullOrEmpty(_uReserve.MainRelatedNo) && _uReserve.MainRelatedNo != _uReserve.OrderNo && !string.IsNullOrWhiteSpace(_uReserve.RelatedNo))
                {
                    ConnectHandel(_uReserve.MainRelatedNo);
                }
            }
            // The time-edit handler is attached only when editing, so TimeChangeByEidt can only
            // become true for existing orders.
            if (destinebusmodel != null)
            {
                _uReserve.PropertyChanged += uReserveChangeed;
                return;
            }
            _uReserve.PropertyChanged -= uReserveChangeed;
        }

        /// <summary>
        /// 预订订单构造函数
        /// </summary>
        /// <param name="_minmodel"></param>
        public DestineBussinessViewModel(Model.RoomMinStateModel _minmodel)
        {
            // Starts a new booking from a room-state tile: the hotel comes from the session user,
            // and the single row carries that tile's room, number and type.
            IsSendMsg = true;
            DateTime now = DateTime.Now;
            HOTELCODE = ((THUser)Common.User.GetUser()).HotelCode;
            RoomPriceCode = new RoomPriceCodeModel((string)null);
            GetRoooms(now, now.AddDays(1), null);
            TUReserveRoom tr = new TUReserveRoom()
            {
                Amount = 1,
                RoomtypeCode = _minmodel._room_type_code,
                RoomCode = _minmodel._room_code
            };
            TRRoomType[] rroomtypes = RoomConnect.SearchRRoomType(new TRRoomType());
            ObservableCollection<TRRoomType> rrlist = new ObservableCollection<TRRoomType>();
            rrlist.Clear();
            foreach (var item in rroomtypes)
            {
                rrlist.Add(item);
            }
            ResserveRoomModel resm = new ResserveRoomModel()
            {
                _ReserveRoom = tr,
                _SelectHousePlan = Common.Constants.FJFASK,
                _RoomNumber = _minmodel._room_no,
                _RoomTypeTitle = _minmodel._room_type_title,
                _rRoomTypeList = rrlist
            };
            isAddFlag = true;
            _uReserve.InTime = DateTime.Now;
            _uReserve.Daynum = 1;
            // Departure is set to midnight at the start of the next day. SetOutTime, ResetOutTime
            // and ResetDayNum below then move it to the standard's time.
            _uReserve.OutTime = ((DateTime)_uReserve.InTime).AddDays(Convert.ToDouble(_uReserve.Daynum)).Date;
            _uReserve.KeepTime = SetKeepTime();
            _StandardDestineRoomList.Add(resm);
            CheckInType = 1;
            commEventMain.GetInUseEventMain(Convert.ToDateTime(_uReserve.InTime));

            this.InitRoomPirceCode();
            this.ResetCheckinStand();
            foreach (var item in _StandardDestineRoomList)
            {
                // The row's room type is matched from the full type list before pricing, because
                // ResetRoomPrice reads the type code from the reserve row.
                item._SelectrRoomType = item._rRoomTypeList.Where(rt => rt.RoomTypeCode == item._ReserveRoom.RoomtypeCode).FirstOrDefault();
                this.ResetRoomPrice(item);
                freshRoom.Add(item._ReserveRoom.RoomCode);
            }
            ResetLeftandRightList();
            SetOutTime();
            ResetOutTime();
            ResetDayNum();
            ReUserList = WareHouseConnect.SearchHUser(new THUser { IsReceptionist = 1, HotelCode = ((THUser)Common.User.GetUser()).HotelCode });
        }
        #region 市场预订详情参数
        private string _BatchsWaterTxt = "预订人（手机号）";
        /// <summary>
        /// 批量预订关联对象水印
        /// </summary>
        public string BatchsWaterTxt
        {
            get { return _BatchsWaterTxt; }
            set
            {
                _BatchsWaterTxt = value;
                this.RaisePropertyChanged("BatchsWaterTxt");
            }
        }
        private string _ReserveText = string.Empty;
        /// <summary>
        /// 选中关联对象(团队名或订单人)
        /// </summary>
        public string ReserveText
        {
            get { return _ReserveText; }
            set
            {
                _ReserveText = value;
                this.RaisePropertyChanged("ReserveText");
            }
        }
        /// <summary>
        /// 选中的关联订单对象
        /// </summary>
        public TuReserveInfor SelectionReserve { get; set; }
        private int _MultBatchType = 0;
        /// <summary>
        /// 多批次是选择预订模板还是团队模板
        /// </summary>
        public int MultBatchType
        {
            // 0 means no batch link, 1 links to a booking (selector mode 3) and 2 links to a team
            // (selector mode 4). Any non-zero value requires a linked order at save.
            get { return _MultBatchType; }
            set
            {
                if (_MultBatchType != value)
                {
                    _MultBatchType = value;
                    this.RaisePropertyChanged("MultBatchType");
                }
            }
        }
        /// <summary>
        /// 是否禁用UI的多批次
        /// </summary>
        public Visibility IsBatchReserve
        {
            // Collapsed unless the hotel supports multi-batch booking. Each read runs the hotel
            // check again.
            get
            {
                if (!IsBatchBookingOrCheckIn())
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }
        bool _isModify2Bacths = true;
        /// <summary>
        /// 批量预订是否支持修改字段
        /// </summary>
        public bool IsModify2Bacths
        {
            // Cleared in edit mode when the order's batch link must not change.
            get { return _isModify2Bacths; }
            set
            {
                _isModify2Bacths = value;
                this.RaisePropertyChanged("IsModify2Bacths");
            }
        }
        private int GetbreakfastNum(string memberTypeCode, string roomTypeCode)
        {
            //会员的早餐券数要读会员的 入住类型
            int checkInType = CheckInType;
            string standCode = this.SelectCheckInStandard.StandardCode;
            return HotelConnect.GetBreakfastNumByHT(checkInType, standCode, memberTypeCode, roomTypeCode);
        }
        /// <summary>
        /// 流程中的早餐券数
        /// </summary>
        /// <param name="selectCustmeCode">会员或单位或中介的编码</param>
        /// <param name="roomTypeCode"></param>
        /// <returns></returns>
        private int GetFixedBfNum(string selectCustmeCode, string roomTypeCode)
        {
            //会员的早餐券数要读会员的 入住类型
            int checkInType = this.CheckInType;
            // Check-in types 2 and 3 look up breakfast by standard only. Type 1 with a member or
            // with no customer looks it up by customer key and room type. Type 1 with a unit or
            // agent returns FixedBfNum, for example 2 for a unit whose record gives 2.
            int num = this.FixedBfNum;
            if (checkInType == 2 || checkInType == 3)
            {
                string standCode = this.SelectCheckInStandard.StandardCode;
                num = HotelConnect.GetBreakfastNumByHT(checkInType, standCode, string.Empty, string.Empty);
            }
            else if (this.SelectCustomer.CustomerType == "1" || string.IsNullOrWhiteSpace(this.SelectCustomer.CustomerType))
            {
                num = HotelConnect.GetBreakfastNumByHT(1, string.Empty, selectCustmeCode, roomTypeCode);
            }
            return num;
        }
        #endregion
        #region 市场预订详情方法
        /// <summary>
        /// 默认不展示
        /// </summary>
        private bool _IsNotMeeting = true;
        /// <summary>
        /// Changes raise no notification; the constructor sets it before any binding reads it.
        /// </summary>
        public bool IsNotMeeting
        {
            get { return _IsNotMeeting; }
            set { _IsNotMeeting = value; }
        }
        /// <summary>
        /// 当前酒店是否支持多批次预订或入住
        /// </summary>
        /// <returns></returns>
        public bool IsBatchBookingOrCheckIn()
        {
            // Finds the hotel among the session user's hotels, falling back to a server query, and
            // asks whether its version type supports multi-batch booking.
            THHotel hotel = ((THUser)Common.User.GetUser()).HHotels.Where(x => x.HotelCode == HOTELCODE).FirstOrDefault();
            if (hotel == null)
            {
                hotel = HotelConnect.SearchHHotel(new THHotel { HotelCode = HOTELCODE }).FirstOrDefault();
            }
            if (HotelConnect.IsBatchBookingOrCheckIn(hotel.VersionType))
            {
                return true;
            }
            return false;
        }
        private void CleanOldReserveInfor()
        {
            SelectionReserve = null;
            ReserveText = string.Empty;
        }
        /// <summary>
        /// 选择预订单或团队的命令
        /// </summary>
        public DelegateCommand<object> SelectBookOrderCommand
        {
            get
            {
                return new DelegateCommand<object>(ExecSelectBookOrder);
            }
        }
        /// <summary>
        /// 清空关联预订订单信息
        /// </summary>
        public Telerik.Windows.Controls.DelegateCommand ClearOldReserveCommand
        {
            get
            {
                return new Telerik.Windows.Controls.DelegateCommand(ExecClearOldReserveCommand);
            }
        }

        private void ExecClearOldReserveCommand(object obj)
        {
            // Resets the group state, the linked-order text and selection, and, when a customer
            // name is set, the customer along with prices. Errors are rethrown with a batch-clear
            // message.
            try
            {
                //1.重置团队逻辑
                IsGroup = false;
                IsChecked = false;
                _uReserve.Groupname = "";

                //2.清空预订对象
                ReserveText = "";
                if (SelectionReserve != null)
                {
                    SelectionReserve = null;
                }
                //3.清空客人信息
                if (!string.IsNullOrEmpty(SelectCustomer.CustormerName))
                {
                    ExecCustormerClearCommand(obj);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("多批次预订清除数据出错：" + ex.Message);
            }
        }
        void ExecSelectBookOrder(object obj)
        {
            // Batch type 1 opens the selector in mode 3 and type 2 in mode 4. Type 0 opens
            // nothing.
            short mode = 3;
            if (this.MultBatchType == 1)
            {
                mode = 3;
            }
            else if (this.MultBatchType == 2)
            {
                mode = 4;
            }
            else
            {
                return;
            }

            var model = this.DestineModel;
            SelectLivingRoomOrTeam vm = new SelectLivingRoomOrTeam(new ParamModel2MultBatches()
            {
                HotelCode = this.HOTELCODE,
                Mode = mode,
                ExcludeSelf = model == null ? null : model._Reserve.OrderNo,
            });
            vm.Owner = Application.Current.MainWindow;
            vm.ShowDialog();

            // Requires a confirmed selection with customer information, and an edited order cannot
            // link to itself. The link text and group state are then copied, and the linked
            // customer replaces the current one.
            if (vm.DialogResult == true && vm._vm != null && vm._vm.TuSelection != null)
            {
                if (vm._vm.TuSelection.CustomerInfor == null)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs
                    {
                        Message = "关联预订订单没有客户信息"
                    });
                    return;
                }
                SelectionReserve = vm._vm.TuSelection.ReserveInfor;
                if (model != null && SelectionReserve.OrderNo == model._Reserve.OrderNo)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs
                    {
                        Message = "修改时，不能选择相同订单"
                    });
                    return;
                }

                SetOldReserveInfor(SelectionReserve);
                SetKY(vm._vm.TuSelection.CustomerInfor);
            }
        }
        /// <summary>
        /// 更新预订订单或团队时一定要保存这块的UI信息
        /// </summary>
        /// <param name="data"></param>
        public void SetOldReserveInfor(TuReserveInfor data)
        {
            // A team name makes this a group booking labelled "team (name)". Otherwise the label
            // is "name (mobile)" and the group name is cleared.
            if (!string.IsNullOrEmpty(data.TeamName))
            {
                ReserveText = data.TeamName + "（" + data.Name + "）";
                IsGroup = true;
                IsChecked = true;
                _uReserve.Groupname = data.TeamName;
            }
            else
            {
                ReserveText = data.Name + "（" + data.Mobile + "）";
                IsGroup = false;
                IsChecked = false;
                _uReserve.Groupname = null;
            }
        }
        /// <summary>
        /// 多批次预订后界面同步客情档案信息
        /// </summary>
        /// <param name="customer"></param>
        private void SetKY(TuCustomerInfor customer)
        {
            // Builds a new customer carrying the fields of the linked customer's type, then runs
            // ChangedCust so the salesman, standards and prices follow. Errors are rethrown with a
            // customer-sync message.
            try
            {
                CheckInCustomer check = new CheckInCustomer();
                check.CustomerType = customer.CustomerType;
                check.CustormerOther = customer.CustormerOther;
                if (customer.CustomerType == "1")
                {
                    check.MemberType = customer.MemberType;
                    check.CustormerName = customer.CustormerName;
                    check.CustomerCode = customer.CustomerCode;
                    check.ArchivesNo = customer.ArchivesNo;
                    check.Mobile = customer.Mobile;
                    check.HotelName = User.GetHotel().Name;
                }
                else if (customer.CustomerType == "2")
                {
                    check.CustomerCode = customer.CustomerCode;
                    check.CustormerName = customer.CustormerName;
                    check.LinkMan = customer.LinkMan;
                    check.Mobile = customer.Mobile;
                    check.StandardCode = customer.StandardCode;
                    check.AttachAmount = customer.AttachAmount;
                }
                else if (customer.CustomerType == "3")
                {
                    check.CustomerCode = customer.CustomerCode;
                    check.CustormerName = customer.CustormerName;
                    check.StandardCode = customer.StandardCode;
                    check.AttachAmount = customer.AttachAmount;
                    check.LinkMan = customer.LinkMan;
                    check.Mobile = customer.Mobile;
                }

                this.SelectCustomer = check;

                this.ChangedCust();
            }
            catch (Exception ex)
            {
                throw new Exception("多批次预订同步客户信息出错:" + ex);
            }
        }
        /// <summary>
        /// 从已有订单预订修改时，要关联订单集  选择的团队或者预订人
        /// </summary>
        /// <param name="mainRelatedNo"></param>
        internal void ConnectHandel(string mainRelatedNo)
        {
            // Looks up the batch source by main order number (mode 0) and takes the first result.
            // A group source sets batch type 2 and any other sets type 1.
            var result = UserConnect.GetSourceByMultBatches(new ParamModel2MultBatches()
            {
                Mode = 0,
                OrderNo = mainRelatedNo,
            }, null);
            if (result != null && result.List.FirstOrDefault() != null)
            {
                SelectionReserve = result.List.FirstOrDefault().ReserveInfor;
                MultBatchType = SelectionReserve.IsGroup == true ? 2 : 1;

                SetOldReserveInfor(SelectionReserve);
            }
          
        }
        #endregion

        #region 新版房价码attr
        private RoomPriceCodeModel _roomPriceCode;
        /// <summary>
        /// SysConstant chooses between standard-based pricing ("1") and price-code pricing ("2").
        /// Validation, standard loading, breakfast counts and price lookups all branch on it.
        /// </summary>
        public RoomPriceCodeModel RoomPriceCode
        {
            get { return _roomPriceCode; }
            set
            {
                _roomPriceCode = value;
                this.RaisePropertyChanged("RoomPriceCode");
            }
        }
        #endregion
    }
}

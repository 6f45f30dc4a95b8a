/*
 * Gathers the state of the room booking screen in one bindable object: the reservation record, the
 * rooms picked, room counts, check-in standards, guest and price lists, and a set of flags that
 * turn actions on or off. Most setters store the value and then call RaisePropertyChanged with the
 * property's own name as a string, so a name that drifts from its property silently stops that
 * binding. Several getters create an empty object or collection on first read, so callers can read
 * them without a null check; the rest return null until assigned. No property here updates
 * another.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Hotel;
using Model.Common;

namespace Model.UserModels
{
    /// <summary>
    /// 客房预订
    /// </summary>
    public class DestineManagementBusModel : ModelsBase
    {
        /// <summary>
        /// Each Hashtable stands for one room picked in the booking window. The Selectrooms setter
        /// raises no change notification, so a bound view only sees a replaced list when it reads
        /// the property again.
        /// </summary>
        private List<Hashtable> _selectrooms;

        private TUReserve _reserve;

        /// <summary>
        /// 从客房预订窗口选中的客房
        /// </summary>
        public List<Hashtable> Selectrooms
        {
            get { return _selectrooms; }
            set { _selectrooms = value; }
        }

        /// <summary>
        /// 预订信息
        /// </summary>
        public TUReserve _Reserve
        {
            get
            {
                // Creates an empty TUReserve on first read and keeps it, without raising a
                // notification; assigning null makes the next read create a fresh one.
                if (_reserve == null)
                {
                    _reserve = new TUReserve();
                }
                return _reserve;
            }
            set
            {
                _reserve = value;
                RaisePropertyChanged("_Reserve");
            }
        }

        /// <summary>
        /// Starts at 0m until assigned.
        /// </summary>
        private decimal _Reservation;

        /// <summary>
        /// 预约金默认额度
        /// </summary>
        public decimal Reservation
        {
            get { return _Reservation; }
            set
            {
                _Reservation = value;
                RaisePropertyChanged("Reservation");
            }
        }

        private int _destineroomcount;

        /// <summary>
        /// 预约客房间数
        /// </summary>
        public int _DestineRoomCount
        {
            get { return _destineroomcount; }
            set
            {
                _destineroomcount = value;
                RaisePropertyChanged("_DestineRoomCount");
            }
        }

        /// <summary>
        /// Kept apart from _DestineRoomCount: setting the int does not update this string, nor the
        /// other way round, so each has to be assigned on its own.
        /// </summary>
        private string _strdestineroomcount;

        /// <summary>
        /// 预订间数
        /// </summary>
        public string _StrDestineRoomCount
        {
            get { return _strdestineroomcount; }
            set
            {
                _strdestineroomcount = value;
                RaisePropertyChanged("_StrDestineRoomCount");
            }
        }

        private int _roomokcount;

        /// <summary>
        /// 可售客房数
        /// </summary>
        public int _RoomokCount
        {
            get { return _roomokcount; }
            set
            {
                _roomokcount = value;
                RaisePropertyChanged("_RoomokCount");
            }
        }

        private string _istownhouse;

        /// <summary>
        /// Y:联房 N:不是联房 0:无
        /// </summary>
        public string _IsTownHouse
        {
            get { return _istownhouse; }
            set
            {
                _istownhouse = value;
                RaisePropertyChanged("_IsTownHouse");
            }
        }

        private ObservableCollection<ResserveRoomModel> _reserveroomlist;

        public ObservableCollection<ResserveRoomModel> _ReserveRoomList
        {
            get
            {
                // Lazily creates an empty collection. Replacing it through the setter notifies,
                // but adding or removing items raises only the collection's own CollectionChanged
                // event.
                if (_reserveroomlist == null)
                {
                    _reserveroomlist = new ObservableCollection<ResserveRoomModel>();
                }
                return _reserveroomlist;
            }
            set
            {
                _reserveroomlist = value;
                RaisePropertyChanged("_ReserveRoomList");
            }
        }

        private ObservableCollection<CheckInStandard> _checkInStandardObc;

        /// <summary>
        /// 入住标准
        /// </summary>
        public ObservableCollection<CheckInStandard> CheckInStandardObc
        {
            // The ?? form creates and stores an empty collection on the first read while the field
            // is null, the same pattern as _Reserve.
            get { return _checkInStandardObc ?? (_checkInStandardObc = new ObservableCollection<CheckInStandard>()); }
            set
            {
                _checkInStandardObc = value;
                RaisePropertyChanged("CheckInStandardObc");
            }
        }

        private ObservableCollection<TUCheckInLog> _checkInLogList;

        /// <summary>
        /// 客人入住信息列表
        /// </summary>
        public ObservableCollection<TUCheckInLog> _CheckInLogList
        {
            get
            {
                if (_checkInLogList == null)
                {
                    _checkInLogList = new ObservableCollection<TUCheckInLog>();
                }
                return _checkInLogList;
            }
            set
            {
                _checkInLogList = value;
                RaisePropertyChanged("_CheckInLogList");
            }
        }

        private CheckInStandard _selectstandard;

        /// <summary>
        /// 选中的入住标准
        /// </summary>
        public CheckInStandard _SelectStandard
        {
            // Never returns null: a null field is replaced with a new CheckInStandard on read, so
            // a view sees a blank standard rather than no selection.
            get { return _selectstandard ?? (_selectstandard = new CheckInStandard()); }
            set
            {
                _selectstandard = value;
                RaisePropertyChanged("_SelectStandard");
            }
        }

        private CheckInCustomer _selectCustomer;

        /// <summary>
        /// 当前选择的客人
        /// </summary>
        public CheckInCustomer _SelectCustomer
        {
            // Same lazy pattern: reading with no customer chosen yields a new, empty
            // CheckInCustomer, and assigning null only lasts until the next read.
            get { return _selectCustomer ?? (_selectCustomer = new CheckInCustomer()); }
            set
            {
                _selectCustomer = value;
                RaisePropertyChanged("_SelectCustomer");
            }
        }

        private ObservableCollection<THReserveOrderPrice> priceList;

        /// <summary>
        /// 客房价格列表
        /// </summary>
        public ObservableCollection<THReserveOrderPrice> PriceList
        {
            // Unlike the lists above, PriceList is not created on read and returns null until
            // assigned.
            get { return priceList; }
            set
            {
                priceList = value;
                RaisePropertyChanged("PriceList");
            }
        }

        /// <summary>
        /// NormalStandard, PreferentialStandard and HourStandard are independent flags; this class
        /// does not keep only one of them true.
        /// </summary>
        private bool _normalStandard;

        public bool NormalStandard
        {
            get { return _normalStandard; }
            set
            {
                _normalStandard = value;
                RaisePropertyChanged("NormalStandard");
            }
        }

        private bool _preferentialStandard;

        public bool PreferentialStandard
        {
            get { return _preferentialStandard; }
            set
            {
                _preferentialStandard = value;
                RaisePropertyChanged("PreferentialStandard");
            }
        }

        private bool _hourStandard;

        public bool HourStandard
        {
            get { return _hourStandard; }
            set
            {
                _hourStandard = value;
                RaisePropertyChanged("HourStandard");
            }
        }

        /// <summary>
        /// IsAlter, and the cancel/recover, no-show, deposit and cancel flags below, start true,
        /// while IsConfirm starts false, so those actions begin enabled until code turns them off.
        /// </summary>
        private bool _isAlter = true;

        public bool IsAlter
        {
            get { return _isAlter; }
            set
            {
                _isAlter = value;
                RaisePropertyChanged("IsAlter");
            }
        }

        private bool _IsCancelRecoverBtn = true;

        /// <summary>
        /// 取消、恢复 按钮可用状态
        /// </summary>
        public bool IsCancelRecoverBtn
        {
            get { return _IsCancelRecoverBtn; }
            set
            {
                _IsCancelRecoverBtn = value;
                RaisePropertyChanged("IsCancelRecoverBtn");
            }
        }

        private bool _IsNoShow = true;

        /// <summary>
        /// 未到状态可用状态
        /// </summary>
        public bool IsNoShow
        {
            get { return _IsNoShow; }
            set
            {
                _IsNoShow = value;
                RaisePropertyChanged("IsNoShow");
            }
        }

        private bool _IsDJ = true;

        /// <summary>
        /// 定金 可用状态
        /// </summary>
        public bool IsDJ
        {
            get { return _IsDJ; }
            set
            {
                _IsDJ = value;
                RaisePropertyChanged("IsDJ");
            }
        }

        private bool _isConfirm;

        public bool IsConfirm
        {
            get { return _isConfirm; }
            set
            {
                _isConfirm = value;
                RaisePropertyChanged("IsConfirm");
            }
        }

        private bool _isCancel = true;

        public bool IsCancel
        {
            get { return _isCancel; }
            set
            {
                _isCancel = value;
                RaisePropertyChanged("IsCancel");
            }
        }

        /// <summary>
        /// 是否可以重新分房
        /// </summary>
        public bool Rzbtn { get; set; }

        private string _salesman;

        /// <summary>
        /// 业务员
        /// </summary>
        public string Salesman
        {
            get { return _salesman; }
            set
            {
                _salesman = value;
                RaisePropertyChanged("Salesman");
            }
        }

        private bool _showCKInfo;

        public bool ShowCKInfo
        {
            get { return _showCKInfo; }
            set
            {
                _showCKInfo = value;
                RaisePropertyChanged("ShowCKInfo");
            }
        }

        /// <summary>
        /// 相关预约
        /// </summary>
        public List<ReserveRelatedOrderInforModel> ReserveRelatedOrders
        {
            // The backing field is declared after the property; it starts null and the getter does
            // not create a list.
            get { return _ReserveRelatedOrders; }
            set
            {
                _ReserveRelatedOrders = value;
                RaisePropertyChanged("ReserveRelatedOrders");
            }
        }

        private List<ReserveRelatedOrderInforModel> _ReserveRelatedOrders;

        /// <summary>
        /// 入住时显示入住标准
        /// </summary>
        public string CheckInStandardStr
        {
            get { return _CheckInStandardStr; }
            set
            {
                _CheckInStandardStr = value;
                RaisePropertyChanged("CheckInStandardStr");
            }
        }

        private string _CheckInStandardStr;

        /// <summary>
        /// 可以预订客房
        /// </summary>
        public bool CanReserveRoom
        {
            get { return _canReserveRoom; }
            set
            {
                _canReserveRoom = value;
                RaisePropertyChanged("CanReserveRoom");
            }
        }

        private bool _canReserveRoom;

        /// <summary>
        /// Starts false like CanReserveRoom, so opening an order is off until set.
        /// </summary>
        private bool _canOpenOrder;
        public bool CanOpenOrder
        {
            get { return _canOpenOrder; }
            set { _canOpenOrder = value; RaisePropertyChanged("CanOpenOrder"); }
        }

        /// <summary>
        /// Plain string with notification; null until assigned.
        /// </summary>
        private string _HotelName;
        public string HotelName
        {
            get { return _HotelName; }
            set { _HotelName = value; RaisePropertyChanged("HotelName"); }
        }

    }

}

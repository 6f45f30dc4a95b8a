/*
 * Holds one order together with the orders related to it, and the extra values a view shows beside
 * it. It extends TUOrderRela with an AccountsOrder, a list of further OrderRelaModel instances and
 * a selected one, account and check-in log lists, house-plan choices, and flat fields such as room
 * number, charges, operators and checkout times. Each property keeps its value in a private field,
 * and its setter passes the property's own name to the inherited RaisePropertyChanged. The object
 * and collection getters create an empty instance the first time they are read, so callers can add
 * to them without a null check.
 */
using System;
using System.Collections.ObjectModel;
using MELREVIO.Server.Models;
using MELREVIO.Server.NewModel;
using Model.UserModels;
using Model.HotelModels;
using MELREVIO.Server.Models.User;

namespace Model
{
    /// <summary>
    /// Inherits TUOrderRela's members and its RaisePropertyChanged. Every member declared here is
    /// extra state layered on top of them, and no setter here writes back into the inherited
    /// members.
    /// </summary>
    public class OrderRelaModel : TUOrderRela
    {
        #region Fields
        /// <summary>
        /// This field and the five after it start null and are filled by their property getters on
        /// first read, not in a constructor.
        /// </summary>
        private AccountsOrder _uoder;
        private ObservableCollection<OrderRelaModel> _relaordersList;
        /// <summary>
        /// Typed as this same class, so one OrderRelaModel can reference another. Nothing here
        /// stops it from pointing at itself or at an entry of RelaOrdersList.
        /// </summary>
        private OrderRelaModel _selectRelaOrders;
        private ObservableCollection<Accounts> _thAccounts;
        private ObservableCollection<TUCheckInLog> _tuCheckInLog;
        private ObservableCollection<string> _housePlanObc;
        private string _selectHousePlan;
        private string _outorder;
        private string _inoperator;
        private string _outoperator;
        /// <summary>
        /// _outTime and _showoutTime are independent. Neither setter touches the other, so code
        /// that changes one must set the other itself when both are displayed.
        /// </summary>
        private DateTime? _outTime;
        private DateTime? _showoutTime;
        /// <summary>
        /// Both charges are nullable, so null (never set) stays distinct from an explicit 0.
        /// </summary>
        private decimal? _roomcharge;
        private decimal? _othercharge;
        private string _invoicname;
        private string _inname;
        private string _together;
        private string _tele;
        /// <summary>
        /// These three flags start false. The class only stores them and derives nothing from them.
        /// </summary>
        private bool _isAntiSet;
        private bool _isCheckout;
        private bool _isRoolBack;
        private string _roomno;
        private string _roomtypetitle;
        private string _roomstatecode;
        private string _groupmarkname;
        #endregion

        #region Properties
        /// <summary>
        /// 订单
        /// </summary>
        public AccountsOrder UOrder
        {
            get
            {
                // When the field is null, ?? assigns and returns a new AccountsOrder, so the
                // getter never returns null. That creation raises no change notification. After
                // UOrder = null, the next read quietly builds a fresh empty order.
                return _uoder ?? (_uoder = new AccountsOrder());
            }
            set
            {
                _uoder = value;
                // Raised on every assignment, even when the same instance is assigned again,
                // because the setter makes no equality check.
                this.RaisePropertyChanged("UOrder");
            }
        }
        /// <summary>
        /// 联房的订单
        /// </summary>
        public ObservableCollection<OrderRelaModel> RelaOrdersList
        {
            get
            {
                // Adding to or removing from the returned collection goes through the collection's
                // own CollectionChanged. Replacing the whole list through the setter is the only
                // path that raises RelaOrdersList.
                return _relaordersList ?? (_relaordersList = new ObservableCollection<OrderRelaModel>());
            }
            set
            {
                _relaordersList = value;
                this.RaisePropertyChanged("RelaOrdersList");
            }
        }
        /// <summary>
        /// 联房的被选中订单
        /// </summary>
        public OrderRelaModel SelectRelaOrders
        {
            get
            {
                // Each first read on a model whose field is null builds another blank
                // OrderRelaModel, which has its own lazy SelectRelaOrders. Walking
                // SelectRelaOrders.SelectRelaOrders therefore allocates one new object per level
                // rather than ending in null.
                return _selectRelaOrders ?? (_selectRelaOrders = new OrderRelaModel());
            }
            set
            {
                _selectRelaOrders = value;
                this.RaisePropertyChanged("SelectRelaOrders");
            }
        }
        /// <summary>
        /// 账偏列表
        /// </summary>
        public ObservableCollection<Accounts> ThAccountsList
        {
            get
            {
                return _thAccounts ?? (_thAccounts = new ObservableCollection<Accounts>());
            }
            set
            {
                _thAccounts = value;
                this.RaisePropertyChanged("ThAccountsList");
            }
        }
        /// <summary>
        /// 绑定预抵日志
        /// </summary>
        public ObservableCollection<TUCheckInLog> TuCheckInLogList
        {
            get
            {
                // As with the lists above, a null field only means the list has not been read yet;
                // callers always receive a list, possibly empty.
                return _tuCheckInLog ?? (_tuCheckInLog = new ObservableCollection<TUCheckInLog>());
            }
            set
            {
                _tuCheckInLog = value;
                this.RaisePropertyChanged("TuCheckInLogList");
            }
        }
        public ObservableCollection<string> HousePlanObc
        {
            get
            {
                // An explicit null test instead of ??, with the same effect: the first read
                // creates the list and keeps it.
                if (_housePlanObc == null)
                {
                    _housePlanObc = new ObservableCollection<string>();
                }
                return _housePlanObc;
            }
            set
            {
                _housePlanObc = value;
                this.RaisePropertyChanged("HousePlanObc");
            }
        }

        public string SelectHousePlan
        {
            get
            {
                // A plain string that is not checked against HousePlanObc, so it may be null or
                // hold a value the list does not contain.
                return _selectHousePlan;
            }
            set
            {
                _selectHousePlan = value;
                this.RaisePropertyChanged("SelectHousePlan");
            }
        }

        public string Outorder
        {
            get
            {
                return _outorder;
            }
            // Outorder, Inoperator and Outoperator are free strings that default to null; no
            // format is enforced here.
            set
            {
                _outorder = value;
                this.RaisePropertyChanged("Outorder");
            }
        }
        public string Inoperator
        {
            get
            {
                return _inoperator;
            }
            set
            {
                _inoperator = value;
                this.RaisePropertyChanged("Inoperator");
            }
        }
        public string Outoperator
        {
            get
            {
                return _outoperator;
            }
            set
            {
                _outoperator = value;
                this.RaisePropertyChanged("Outoperator");
            }
        }
        /// <summary>
        /// 离店时间
        /// </summary>
        public DateTime? OutTime
        {
            get
            {
                return _outTime;
            }
            set
            {
                _outTime = value;
                this.RaisePropertyChanged("OutTime");
            }
        }
        /// <summary>
        /// ShowOutTime is a separate nullable value from OutTime; assigning either leaves the other
        /// as it was.
        /// </summary>
        public DateTime? ShowOutTime
        {
            get
            {
                return _showoutTime;
            }
            set
            {
                _showoutTime = value;
                this.RaisePropertyChanged("ShowOutTime");
            }
        }
        public decimal? Roomcharge
        {
            get
            {
                return _roomcharge;
            }
            set
            {
                _roomcharge = value;
                this.RaisePropertyChanged("Roomcharge");
            }
        }

        public decimal? Othercharge
        {
            get
            {
                return _othercharge;
            }
            set
            {
                _othercharge = value;
                this.RaisePropertyChanged("Othercharge");
            }
        }

        public string Invoicname
        {
            get
            {
                return _invoicname;
            }
            set
            {
                _invoicname = value;
                this.RaisePropertyChanged("Invoicname");
            }
        }
        /// <summary>
        /// 抬头
        /// </summary>
        public string Inname
        {
            get
            {
                return _inname;
            }
            set
            {
                _inname = value;
                this.RaisePropertyChanged("Inname");
            }
        }
        /// <summary>
        /// 同住
        /// </summary>
        public string Together
        {
            get
            {
                return _together;
            }
            set
            {
                _together = value;
                this.RaisePropertyChanged("Together");
            }
        }
        /// <summary>
        /// 抬头电话
        /// </summary>
        public string Tele
        {
            get
            {
                return _tele;
            }
            set
            {
                _tele = value;
                this.RaisePropertyChanged("Tele");
            }
        }
        /// <summary>
        /// 防抖模式
        /// </summary>
        public bool IsAntiSet
        {
            // IsAntiSet is only stored and announced; nothing in this class reads it to change
            // behaviour.
            get
            {
                return _isAntiSet;
            }
            set
            {
                _isAntiSet = value;
                this.RaisePropertyChanged("IsAntiSet");
            }
        }
        /// <summary>
        /// 标记是否结账
        /// </summary>
        public bool IsCheckout
        {
            get
            {
                return _isCheckout;
            }
            set
            {
                _isCheckout = value;
                this.RaisePropertyChanged("IsCheckout");
            }
        }

        public bool IsRoolBack
        {
            get
            {
                return _isRoolBack;
            }
            set
            {
                _isRoolBack = value;
                this.RaisePropertyChanged("IsRoolBack");
            }
        }

        public string RoomNumber
        {
            get
            {
                return _roomno;
            }
            // RoomNumber, RoomTypeTitle, RoomStateCode and GroupMarkName are stored copies for
            // display. Setting them changes nothing in UOrder or in the inherited members.
            set
            {
                _roomno = value;
                this.RaisePropertyChanged("RoomNumber");
            }
        }
        public string RoomTypeTitle
        {
            get
            {
                return _roomtypetitle;
            }
            set
            {
                _roomtypetitle = value;
                this.RaisePropertyChanged("RoomTypeTitle");
            }
        }

        public string RoomStateCode
        {
            get
            {
                return _roomstatecode;
            }
            set
            {
                _roomstatecode = value;
                this.RaisePropertyChanged("RoomStateCode");
            }
        }

        public string GroupMarkName
        {
            get
            {
                return _groupmarkname;
            }
            set
            {
                _groupmarkname = value;
                this.RaisePropertyChanged("GroupMarkName");
            }
        }

        /// <summary>
        /// The only string property here that starts with a non-null value, taken from _isboot's
        /// initializer below.
        /// </summary>
        public string Isboot
        {
            get
            {
                return _isboot;
            }
            set
            {
                _isboot = value;
                this.RaisePropertyChanged("Isboot");
            }
        }
        /// <summary>
        /// Field initializers run before any constructor body, wherever they sit in the class.
        /// Isboot therefore already holds this default when its getter is first read.
        /// </summary>
        private string _isboot = "未启";
        #endregion
    }
}

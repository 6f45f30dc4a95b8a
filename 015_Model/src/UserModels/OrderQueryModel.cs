/*
 * Extends TUOrderRela with the state of an order lookup: the account details in UOrder, related
 * orders as a list of this same type with one selected, account rows, past check-in logs, a list
 * of plan names with its selection, and the Out-prefixed and display fields. Object and collection
 * properties are created on first read when their field is null, so a new instance allocates
 * nothing nested until it is asked for. Every setter stores the value and then calls
 * RaisePropertyChanged with its property's name.
 */
using System;
using MELREVIO.Server.Models.User;
using System.Collections.ObjectModel;

namespace Model.UserModels
{
    public class OrderQueryModel : TUOrderRela
    {
        private OrderAccountsModel _uoder;
        public OrderAccountsModel UOrder
        {
            // The ?? with an assignment inside fills the field on the first read and returns that
            // same object afterwards, so repeated reads share one OrderAccountsModel; creating it
            // raises no notification.
            get { return _uoder ?? (_uoder = new OrderAccountsModel()); }
            set
            {
                _uoder = value;
                this.RaisePropertyChanged("UOrder");
            }
        }
       
        /// <summary>
        /// Holds OrderQueryModel items, so the type nests within itself; building an instance still
        /// ends because each level's list and selection are only created when read.
        /// </summary>
        private ObservableCollection<OrderQueryModel> _relaordersList;
        public ObservableCollection<OrderQueryModel> RelaOrdersList
        {
            get { return _relaordersList ?? (_relaordersList = new ObservableCollection<OrderQueryModel>()); }
            set { _relaordersList = value;

            this.RaisePropertyChanged("RelaOrdersList"); }
        }

        private OrderQueryModel _selectRelaOrders;
        public OrderQueryModel SelectRelaOrders
        {
            // Never returns null: with nothing selected, reading creates and keeps a blank
            // OrderQueryModel, so null cannot be used to test for no selection.
            get { return _selectRelaOrders ?? (_selectRelaOrders = new OrderQueryModel()); }
            set
            {
                _selectRelaOrders = value;
                this.RaisePropertyChanged("SelectRelaOrders");
            }

        }

        /// <summary>
        /// Created lazily like the other collections; assigning a new collection replaces the old
        /// one and calls RaisePropertyChanged, while adding items does not go through this setter.
        /// </summary>
        private ObservableCollection<Model.HotelModels.Accounts> _thAccounts;
        public ObservableCollection<Model.HotelModels.Accounts> ThAccountsList
        {
            get { return _thAccounts ?? (_thAccounts = new ObservableCollection<Model.HotelModels.Accounts>()); }
            set { _thAccounts = value;
            this.RaisePropertyChanged("ThAccountsList");
            }

        }

        //历史上住客人记录列表
        private ObservableCollection<TUCheckInLog> _tuCheckInLog;
        public ObservableCollection<TUCheckInLog> TuCheckInLogList
        {
            get { return _tuCheckInLog ?? (_tuCheckInLog = new ObservableCollection<TUCheckInLog>()); }
            set
            {
                _tuCheckInLog = value;
                this.RaisePropertyChanged("TuCheckInLogList");
            }

        }
        /// <summary>
        /// Same lazy creation written as an explicit null check; SelectHousePlan is a separate
        /// string and is not checked against these items.
        /// </summary>
        private ObservableCollection<string> _housePlanObc;

        public ObservableCollection<string> HousePlanObc
        {
            get
            {
                if (_housePlanObc==null)
                {
                    _housePlanObc = new ObservableCollection<string>();
                }
                return _housePlanObc; 
            }
            set { _housePlanObc = value;
            this.RaisePropertyChanged("HousePlanObc");
            }
        }

        private string _selectHousePlan;
        public string SelectHousePlan
        {
            get { return _selectHousePlan; }

            set
            {
                _selectHousePlan = value;
                this.RaisePropertyChanged("SelectHousePlan");
            }

        }
        private string _outorder;
        public string Outorder
        {
            get { return _outorder; }

            set
            {
                _outorder = value;
                this.RaisePropertyChanged("Outorder");
            }

        }

        private  string _outoperator;
        public string Outoperator
        {
            get { return _outoperator; }
            set
            {
                _outoperator = value;
                this.RaisePropertyChanged("Outoperator");
            }

        }

        /// <summary>
        /// OutTime and ShowOutTime are separate fields; setting one does not copy its value into
        /// the other.
        /// </summary>
        private DateTime? _outTime;
        public DateTime? OutTime
        {
            get { return _outTime; }
            set
            {
                _outTime = value;
                this.RaisePropertyChanged("OutTime");
            }
        }
        private DateTime? _showoutTime;
        public DateTime? ShowOutTime
        {
            get { return _showoutTime; }
            set
            {
                _showoutTime = value;
                this.RaisePropertyChanged("ShowOutTime");
            }
        }

        /// <summary>
        /// Nullable amounts stored as given; the price fields inside UOrder are not read or updated
        /// when they change.
        /// </summary>
        private  decimal? _roomcharge;

        public  decimal? Roomcharge
        {
            get { return _roomcharge; }
            set { _roomcharge = value;
            RaisePropertyChanged("Roomcharge");
            }
        }
        private  decimal? _othercharge;

        public  decimal? Othercharge
        {
            get { return _othercharge; }
            set { _othercharge = value;
            this.RaisePropertyChanged("Othercharge");
            }
        }

        private  string _invoicname;

        public  string Invoicname
        {
            get { return _invoicname; }
            set { _invoicname = value;
            this.RaisePropertyChanged("Invoicname");
            }
        }
        private string _inname;

        public string Inname
        {
            get { return _inname; }
            set
            {
                _inname = value;
                this.RaisePropertyChanged("Inname");
            }
        }
        private string _together;

        public string Together
        {
            get { return _together; }
            set
            {
                _together = value;
                this.RaisePropertyChanged("Together");
            }
        }
        private  string _tele;

        public  string Tele
        {
            get { return _tele; }
            set { _tele = value;
            RaisePropertyChanged("Tele");
            }
        }

        /// <summary>
        /// IsAntiSet, IsCheckout and IsRoolBack are independent flags, all false until set; nothing
        /// here stops more than one being true at once.
        /// </summary>
        private  bool _isAntiSet;

        public  bool IsAntiSet
        {
            get { return _isAntiSet; }
            set
            {
                _isAntiSet = value;
                this.RaisePropertyChanged("IsAntiSet");
            }
        }

        private  bool _isCheckout;

        public  bool IsCheckout
        {
            get { return _isCheckout; }
            set
            {
                _isCheckout = value;
                this.RaisePropertyChanged("IsCheckout");
            }
        }

        /// <summary>
        /// 回退
        /// </summary>
        private  bool _isRoolBack;

        public  bool IsRoolBack
        {
            get { return _isRoolBack; }
            set
            {
                _isRoolBack = value;
                this.RaisePropertyChanged("IsRoolBack"); 
            }
        }
        /// <summary>
        /// The backing field is _roomno, but the literal passed to RaisePropertyChanged is the
        /// property name RoomNumber.
        /// </summary>
        private  string _roomno;

        public  string RoomNumber
        {
            get { return _roomno; }
            set { _roomno = value;
            this.RaisePropertyChanged("RoomNumber");
            }
        }
        /// <summary>
        /// Declared in this class; UOrder has its own RoomTypeTitle, and the two are not linked.
        /// </summary>
        private  string _roomtypetitle;

        public  string RoomTypeTitle
        {
            get { return _roomtypetitle; }
            set { _roomtypetitle = value;
            this.RaisePropertyChanged("RoomTypeTitle");
            }
        }
        private  string _roomstatecode;

        public  string RoomStateCode
        {
            get { return _roomstatecode; }
            set { _roomstatecode = value;
            this.RaisePropertyChanged("RoomStateCode");
            }

        }
        private  string _groupmarkname;
        public  string GroupMarkName
        {
            get { return _groupmarkname; }
            set { _groupmarkname = value;
            this.RaisePropertyChanged("GroupMarkName");
            }

        }
        /// <summary>
        /// Starts as a fixed non-empty text label instead of null, so bound views show text before
        /// any assignment.
        /// </summary>
        private string _isboot="未启";
        public  string Isboot
        {
            get { return _isboot; }
            set { _isboot = value;
            this.RaisePropertyChanged("Isboot");
            }
        }

    }
}

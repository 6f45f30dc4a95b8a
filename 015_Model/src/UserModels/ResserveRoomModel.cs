/*
 * Wraps a TUReserveRoom reservation record with the selection state a reservation row binds to:
 * room number, room type, price plan, check-in standard, activity type, dates and several flags.
 * Many getters create a default object or collection on first read so readers don't meet null.
 * DateRoomList is instead created eagerly, and the remaining references start null. Two setters
 * cascade: a non-blank room number clears IsAmount, and choosing a price plan sets IsChangedPrice
 * by comparing the choice with the first entry of HousePlanObc. Every setter raises change
 * notification under a literal name, several of which begin with an underscore.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.Collections.Generic;

using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Room;
using System.Collections.ObjectModel;
using MELREVIO.Server.NewModel.Hotel;

namespace Model.UserModels
{
    public class ResserveRoomModel : ModelsBase
    {
        private TUReserveRoom _reserveroom;
        /// <summary>
        /// 访问数据库对象
        /// </summary>
        public TUReserveRoom _ReserveRoom
        {
            // The first read creates an empty TUReserveRoom when none is set. If null is assigned,
            // the next read creates another empty record, and that creation raises no
            // notification.
            get
            {
                if(_reserveroom==null)
                {
                    _reserveroom = new TUReserveRoom();
                }
                return _reserveroom;
            }
            set
            {
                _reserveroom = value;
                RaisePropertyChanged("_ReserveRoom");
            }
        }
        /// <summary>
        /// This list is created with the object, but its getter does not recreate it, so after null
        /// is assigned the property returns null.
        /// </summary>
        private ObservableCollection<DateModel> _DateRoomList=new ObservableCollection<DateModel>();
        public ObservableCollection<DateModel> DateRoomList
        {
            get
            {
                return _DateRoomList;
            }
            set
            {
                _DateRoomList = value;
                RaisePropertyChanged("DateRoomList");
            }
        }
        private string _RoomStateCode;
        /// <summary>
        /// 房态状态值
        /// </summary>
        public string RoomStateCode
        {
            get { return _RoomStateCode; }
            set
            {
                _RoomStateCode = value;
                RaisePropertyChanged("RoomStateCode");
            }
        }
        #region 预订房体价格清单

        /// <summary>
        /// Starts null and is a plain List. Adding or removing prices raises no notification; only
        /// assigning a new list does.
        /// </summary>
        private List<THReserveOrderPrice> thReserveOrderPriceList;

        public List<THReserveOrderPrice> ThReserveOrderPriceList
        {
            get { return thReserveOrderPriceList; }
            set
            {
                thReserveOrderPriceList = value;
                RaisePropertyChanged("ThReserveOrderPriceList");
            }
        }

        #endregion
        /// <summary>
        /// IsRemove, IsRoomNoRemove and IsAmount all start true, while IsChangedPrice below starts
        /// false.
        /// </summary>
        private bool _isRemove=true;
        /// <summary>
        /// 预订是否取消
        /// </summary>
        public bool IsRemove
        {
            get { return _isRemove; }
            set
            {
                _isRemove = value;
                RaisePropertyChanged("IsRemove");
            }
        }
        private bool _isRoomNoRemove=true;
        /// <summary>
        /// 预订是否删除
        /// </summary>
        public bool IsRoomNoRemove
        {
            get { return _isRoomNoRemove; }
            set
            {
                _isRoomNoRemove = value;
                RaisePropertyChanged("IsRoomNoRemove");
            }
        }
        private bool _isAmount=true;
        /// <summary>
        /// 是否选中预抵房间
        /// </summary>
        public bool IsAmount
        {
            get { return _isAmount; }
            set
            {
                _isAmount = value;
                RaisePropertyChanged("IsAmount");
            }
        }
        private DateTime? _in_timeField;

        /// <summary>
        /// 时间
        /// </summary>
        public DateTime? _in_time
        {
            get
            {
                return this._in_timeField;
            }
            set
            {
                this._in_timeField = value;
                this.RaisePropertyChanged("_in_time");
            }
        }
        private DateTime? _out_timeField;

        /// <summary>
        /// 时间
        /// </summary>
        public DateTime? _out_time
        {
            get
            {
                return this._out_timeField;
            }
            set
            {
                this._out_timeField = value;

                this.RaisePropertyChanged("_out_time");
            }
        }
        private string _rela_codeField;
        /// <summary>
        /// 关联号
        /// </summary>
        public string _rela_code
        {
            get
            {
                return this._rela_codeField;
            }
            set
            {
                this._rela_codeField = value;

                this.RaisePropertyChanged("_rela_code");
            }
        }
        private string _roomno;
        /// <summary>
        /// 房号
        /// </summary>
        public string _RoomNumber
        {
            get { return _roomno; }
            set
            {
                _roomno = value;

                // Any non-blank number, for example "0", sets IsAmount to false before
                // _RoomNumber's own notification is raised. Nothing in this class sets IsAmount
                // back to true.
                if (!string.IsNullOrWhiteSpace(_roomno))
                {
                    // A null or blank room number leaves IsAmount as it was.
                    IsAmount = false;
                }

                RaisePropertyChanged("_RoomNumber");
            }
        }
        private string _roomtypetitle;
        /// <summary>
        /// 房态名称
        /// </summary>
        public string _RoomTypeTitle
        {
            get { return _roomtypetitle; }
            set
            {
                _roomtypetitle = value;
                RaisePropertyChanged("_RoomTypeTitle");
            }
        }
        private ObservableCollection<TRRoomType> _rroomtypelist;

        /// <summary>
        /// 所有房屋类型集合
        /// </summary>
        public ObservableCollection<TRRoomType> _rRoomTypeList
        {
            get
            {
                // Created empty on first read, or again after null is assigned, without raising
                // notification.
                if(_rroomtypelist==null)
                {
                    _rroomtypelist = new ObservableCollection<TRRoomType>();
                }
                return _rroomtypelist;
            }
            set
            {
                _rroomtypelist = value;
                RaisePropertyChanged("_rRoomTypeList");
            }
        }

        private TRRoomType _selectrroomtype;
        /// <summary>
        /// 接受选择房间类型
        /// </summary>
        public TRRoomType _SelectrRoomType
        {
            get
            {
                // The first read returns a new, empty TRRoomType as a placeholder, so a non-null
                // value here does not by itself show that a type was chosen.
                if(_selectrroomtype==null)
                {
                    _selectrroomtype = new TRRoomType();
                }
                return _selectrroomtype;
            }
            set
            {
                _selectrroomtype = value;
                RaisePropertyChanged("_SelectrRoomType");
            }
        }

        private ObservableCollection<string> _housePlanObc;

        /// <summary>
        /// 房价集合
        /// </summary>
        public ObservableCollection<string> HousePlanObc
        {
            get { 
                // On first read, or after null is assigned, the list is rebuilt with the two
                // default price plans in this order. The order matters because _SelectHousePlan
                // treats the first entry specially.
                if(_housePlanObc==null)
                {
                    _housePlanObc=new ObservableCollection<string>();
                    _housePlanObc.Add("散客房价");
                    _housePlanObc.Add("手工房价");
                }
                return _housePlanObc; 
            }
            set
            {
                _housePlanObc = value;
                RaisePropertyChanged("HousePlanObc");
            }
        }

        private string _selecthouseplan;
        /// <summary>
        /// 获取房价值
        /// </summary>
        public string _SelectHousePlan
        {
            get { return _selecthouseplan; }
            set 
            {
                _selecthouseplan = value;
                RaisePropertyChanged("_SelectHousePlan");
                // A null selection leaves IsChangedPrice as it was. Notification for
                // _SelectHousePlan is raised before IsChangedPrice changes.
                if(_selecthouseplan!=null)
                {
                    // Equals compares the strings ordinally and case-sensitively. With the default
                    // list, selecting the first entry gives IsChangedPrice false, and selecting
                    // the second entry, or any other text, gives true. First() throws
                    // InvalidOperationException if HousePlanObc has been replaced with an empty
                    // collection.
                    if (_selecthouseplan.Equals(HousePlanObc.First()))
                    {
                        IsChangedPrice = false;
                    }
                    else
                    {
                        IsChangedPrice = true;
                    }
                }
            }
        }
        private bool _isChangedPrice;
        /// <summary>
        /// 如果是手工房价时是否能更改价格
        /// </summary>
        public bool IsChangedPrice
        {
            get { return _isChangedPrice; }
            set
            {
                _isChangedPrice = value;
                RaisePropertyChanged("IsChangedPrice");
            }
        }

        private CheckInStandard _selectstandard;
        /// <summary>
        /// 房间标准
        /// </summary>
        public CheckInStandard _SelectStandard
        {
            // No default is created here, so this property returns null until a standard is
            // assigned.
            get { return _selectstandard; }
            set
            {
                _selectstandard = value;
                RaisePropertyChanged("_SelectStandard");
            }
        }

        private EventRoomPriceType selectactivitytype;
        /// <summary>
        /// 选择活动类型
        /// </summary>
        public EventRoomPriceType SelectActivitytype
        {
            get
            {
                // The first read creates an empty EventRoomPriceType placeholder without raising
                // notification.
                if(selectactivitytype==null)
                {
                    selectactivitytype = new EventRoomPriceType();
                }
                return selectactivitytype;
            }
            set
            {
                selectactivitytype = value;
                RaisePropertyChanged("SelectActivitytype");
            }
        }

        private ObservableCollection<EventRoomPriceType> _EventRoomPriceTypeList;

        /// <summary>
        /// 所有活动类型
        /// </summary>
        public ObservableCollection<EventRoomPriceType> EventRoomPriceTypeList
        {
            // The ??= pattern creates the collection on first read without raising notification.
            get { return _EventRoomPriceTypeList??(_EventRoomPriceTypeList=new ObservableCollection<EventRoomPriceType>()); }
            set
            {
                _EventRoomPriceTypeList = value;
                RaisePropertyChanged("EventRoomPriceTypeList");
            }
        }

        private string _CheckInName;

        /// <summary>
        /// 预订时的姓名
        /// </summary>
        public string CheckInName
        {
            get { return _CheckInName; }
            set
            {
                _CheckInName = value;
                RaisePropertyChanged("CheckInName");
            }
        }

        private string _CheckInRoomNo;

        /// <summary>
        /// 预订时的房号
        /// </summary>
        public string CheckInRoomNo
        {
            get { return _CheckInRoomNo; }
            set
            {
                _CheckInRoomNo = value;
                RaisePropertyChanged("CheckInRoomNo");
            }
        }

        private string _CheckInRoomTitle;

        /// <summary>
        /// 预订时的房态
        /// </summary>
        public string CheckInRoomTitle
        {
            get { return _CheckInRoomTitle; }
            set
            {
                _CheckInRoomTitle = value;
                RaisePropertyChanged("CheckInRoomTitle");
            }
        }
        /// <summary>
        /// Starts as an empty string rather than null, so a read before any assignment returns "".
        /// </summary>
        private string _lock_room=string.Empty;

        public string LockRoom
        {
            get { return _lock_room; }
            set
            {
                _lock_room = value;
                RaisePropertyChanged("LockRoom");
            }
        }
    }
}

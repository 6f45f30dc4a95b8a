/*
 * Holds one parking registration record with these members: ids and codes, guest and car details,
 * lot and space, several nullable times, a rate, operator, shift, integer type codes, and a list
 * of TUParkingManagement entries. It derives from BaseViewModel rather than ModelsBase. Only
 * RenewList raises PropertyChanged; every other property is a plain get/set, so bound views keep
 * the value they first read. The constructor nulls most fields, and RenewList is created lazily,
 * so its getter never returns null.
 */
using System;
using MELREVIO.Server.Models.User;
using MELREVIO.Shared.BaseModel;
using System.Collections.ObjectModel;

namespace Model.UserModels
{
    public class CarParkingManagement :BaseViewModel 
    {

        #region  字段
        /// <summary>
        /// Id is nullable, so a new instance carries no id until one is assigned, and readers must
        /// handle null.
        /// </summary>
        private long? id;
        private string _parkingNo;
        private string _orderNo;
        private string _hotelCode;
        private string _roomCode;
        private DateTime? _registerTime;
        private string _roomNo;
        private string _archivesNo;
        private string _name;
        private string _telNo;
        private string _carNo;
        private string _parkingLot;
        private DateTime? _pointTime;
        private decimal? _parkingRate;
        private string _operator;
        private int? _guestType;
        private int? _parkingType;
        private int? _autoEntryAccount;
        private DateTime? _validdate1;
        private DateTime? _validdate2;
        private DateTime? _updateTime;
        private string _spacetitle;
        private string _shiftno;
        private ObservableCollection<TUParkingManagement> _RenewList;
        #endregion

        #region  构造函数
        /// <summary>
        /// Sets each listed field to null, which is also the runtime default for these types.
        /// _updateTime and _RenewList are not touched here and stay null until assigned;
        /// RenewList's getter fills its field on first read.
        /// </summary>
        public CarParkingManagement()
        {
            this.id = null;
            this._parkingNo = null;
            this._orderNo = null;
            this._hotelCode = null;
            this._roomCode = null;
            this._registerTime = null;
            this._roomNo = null;
            this._archivesNo = null;
            this._name = null;
            this._telNo = null;
            this._carNo = null;
            this._parkingLot = null;
            this._pointTime = null;
            this._parkingRate = null;
            this._operator = null;
            this._guestType = null;
            this._parkingType = null;
            this._autoEntryAccount = null;
            this._validdate1 = null;
            this._validdate2 = null;
            this._spacetitle = null;
            this._shiftno = null;
        }
        #endregion

        #region  属性

        /// <summary>
        /// Like every property before RenewList, Id raises no PropertyChanged, so assigning it
        /// after a view has bound won't refresh that view.
        /// </summary>
        public long? Id
        {
            get
            {
                return this.id;
            }

           set
            {
                this.id = value;
            }

        }

        public string ParkingNo
        {
            get
            {
                return this._parkingNo;
            }
            set
            {
                this._parkingNo = value;     
            }
        }

        public string OrderNo
        {
            get
            {
                return this._orderNo;
            }
            set
            {
                this._orderNo = value;
            }
        }

        public string HotelCode
        {
            get
            {
                return this._hotelCode;
            }
            set
            {
                this._hotelCode = value;
            }
        }

        public string RoomCode
        {
            get
            {
                return this._roomCode;
            }
            set
            {
                this._roomCode = value;
            }
        }

        /// <summary>
        /// RegisterTime, PointTime, UpdateTime, ValidDate1 and ValidDate2 are all nullable DateTime
        /// values, with no ordering or range checks between them.
        /// </summary>
        public DateTime? RegisterTime
        {
            get
            {
                return this._registerTime;
            }
            set
            {
                this._registerTime = value;
            }
        }

        /// <summary>
        /// RoomNo and RoomCode are separate strings, and nothing here keeps them in step.
        /// </summary>
        public string RoomNo
        {
            get
            {
                return this._roomNo;
            }
            set
            {
                this._roomNo = value;
            }
        }

        public string ArchivesNo
        {
            get
            {
                return this._archivesNo;
            }
            set
            {
                this._archivesNo = value;
            }
        }

        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        public string TelNo
        {
            get
            {
                return this._telNo;
            }
            set
            {
                this._telNo = value;
            }
        }

        public string CarNo
        {
            get
            {
                return this._carNo;
            }
            set
            {
                this._carNo = value;
            }
        }

        public string ParkingLot
        {
            get
            {
                return this._parkingLot;
            }
            set
            {
                this._parkingLot = value;
            }
        }

        public DateTime? PointTime
        {
            get
            {
                return this._pointTime;
            }
            set
            {
                this._pointTime = value;
            }
        }

        /// <summary>
        /// ParkingRate is a nullable decimal. Null means no rate was set, which is distinct from a
        /// rate of 0.
        /// </summary>
        public decimal? ParkingRate
        {
            get
            {
                return this._parkingRate;
            }
            set
            {
                this._parkingRate = value;
            }
        }

        public string Operator
        {
            get
            {
                return this._operator;
            }
            set
            {
                this._operator = value;
            }
        }

        /// <summary>
        /// GuestType, ParkingType and AutoEntryAccount are nullable integer codes that this class
        /// neither interprets nor validates.
        /// </summary>
        public int? GuestType
        {
            get
            {
                return this._guestType;
            }
            set
            {
                this._guestType = value;
            }
        }

        public int? ParkingType
        {
            get
            {
                return this._parkingType;
            }
            set
            {
                this._parkingType = value;
            }
        }

        public int? AutoEntryAccount
        {
            get
            {
                return this._autoEntryAccount;
            }
            set
            {
                this._autoEntryAccount = value;
            }
        }

        public DateTime? ValidDate1
        {
            get
            {
                return this._validdate1;
            }
            set
            {
                this._validdate1 = value;
            }
        }

        public DateTime? ValidDate2
        {
            get
            {
                return this._validdate2;
            }
            set
            {
                this._validdate2 = value;
            }
        }

        /// <summary>
        /// SpaceTitle is a free string beside ParkingLot; neither is derived from the other.
        /// </summary>
        public string SpaceTitle
        {
            get
            {
                return this._spacetitle;
            }
            set
            {
                this._spacetitle = value;
            }
        }

        public DateTime? UpdateTime
        {
            get
            {
                return this._updateTime;
            }
            set
            {
                this._updateTime = value;
            }
        }

        /// <summary>
        /// ShifNo reads and writes _shiftno. The property and field names differ, so search for
        /// both when renaming.
        /// </summary>
        public string ShifNo
        {
            get
            {
                return this._shiftno;
            }
            set
            {
                this._shiftno = value;
            }
        }

        /// <summary>
        /// The getter builds an empty collection on first read without raising PropertyChanged, and
        /// the setter raises it. After null is assigned, the next read yields a new empty
        /// collection, so items in the old collection are no longer reachable through this
        /// property.
        /// </summary>
        public ObservableCollection<TUParkingManagement> RenewList
        {
            get
            {
                if (_RenewList == null)
                {
                    _RenewList = new ObservableCollection<TUParkingManagement>();
                }
                return _RenewList;
            }
            set
            {
                _RenewList = value;
                RaisePropertyChanged("RenewList");
            }
        }

        #endregion
    }
}

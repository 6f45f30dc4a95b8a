/*
 * Holds one breakfast voucher record as a bindable view model. It is a flat set of nullable
 * fields, and each one is exposed through a property whose setter stores the value and then calls
 * RaisePropertyChanged from BaseViewModel with the property's name. There is no validation, no
 * change tracking and no derived value. Setters write without comparing first, so assigning the
 * same value twice raises the notification twice. No method here depends on the order in which
 * properties are set.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.User
{
    [Serializable()]
    public class TUBreakfastVoucher : BaseViewModel
    {
        /// <summary>
        /// Writes null straight into 21 backing fields. _creater is not listed, but as a string
        /// field it is already null, so a new voucher reads null from every property. Because the
        /// constructor assigns fields rather than properties, building a voucher raises no
        /// property-changed call.
        /// </summary>
        public TUBreakfastVoucher()
        {
            id = null;
            _breakfastNo = null;
            _hotelCode = null;
            _roomNo = null;
            _state = null;
            _num = null;
            _standardName = null;
            _createTime = null;
            _remark = null;
            _orderNo = null;
            _valid_date = null;
            _createTime1 = null;
            _valid_date2 = null;
            _valid_date1 = null;
            _shiftno = null;
            _type = null;
            _price = null;
            _roomPrice = null;
            _summoney = null;
            _creater_name = null;
            _name = null;
        }

        #region 自定义属性
        private string _shiftno;
        /// <summary>
        /// 班次
        /// </summary>
        public string ShifNo
        {
            get { return _shiftno; }
            set
            {
                this._shiftno = value;
                // The name passed is "ShifNo", which matches the property and not the _shiftno
                // field, so anything keyed on the notification name must use that exact spelling.
                this.RaisePropertyChanged("ShifNo");
            }
        }

        private string _name;
        /// <summary>
        /// 客人姓名
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                this._name = value;
                this.RaisePropertyChanged("Name");
            }
        }

        /// <summary>
        /// Validdate1 is stored apart from Valid_date and Valid_date2, and the three are not
        /// linked. Setting one never changes or notifies the others.
        /// </summary>
        private DateTime? _valid_date1;
        public DateTime? Validdate1
        {
            get { return _valid_date1; }
            set
            {
                this._valid_date1 = value;
                this.RaisePropertyChanged("Validdate1");
            }
        }

        /// <summary>
        /// CreateTime1 and CreateTime are separate fields, and neither setter touches the other's
        /// value.
        /// </summary>
        private DateTime? _createTime1;
        public DateTime? CreateTime1
        {
            get { return _createTime1; }
            set
            {
                this._createTime1 = value;
                this.RaisePropertyChanged("CreateTime1");
            }
        }
        #endregion

        #region Factory Methods




        #endregion

        #region Data Properties

        /// <summary>
        /// Id is nullable, so null is distinct from 0. A voucher that was never given an Id reads
        /// null, not zero.
        /// </summary>
        private long? id;
        public long? Id
        {
            get { return id; }
            set
            {
                this.id = value;
                this.RaisePropertyChanged("Id");
            }
        }

        private string _breakfastNo;
        public string BreakfastNo
        {
            get { return _breakfastNo; }
            set
            {
                this._breakfastNo = value;
                this.RaisePropertyChanged("BreakfastNo");
            }
        }

        private string _hotelCode;
        public string HotelCode
        {
            get { return _hotelCode; }
            set
            {
                this._hotelCode = value;
                this.RaisePropertyChanged("HotelCode");
            }
        }

        private string _roomNo;
        public string RoomNo
        {
            get { return _roomNo; }
            set
            {
                this._roomNo = value;
                this.RaisePropertyChanged("RoomNo");
            }
        }

        private string _state;
        public string State
        {
            get { return _state; }
            set
            {
                this._state = value;
                this.RaisePropertyChanged("State");
            }
        }

        /// <summary>
        /// Num is an int? with no range check, so null, 0 and negative counts are all stored as
        /// given.
        /// </summary>
        private int? _num;
        public int? Num
        {
            get { return _num; }
            set
            {
                this._num = value;
                this.RaisePropertyChanged("Num");
            }
        }

        private string _standardName;
        public string StandardName
        {
            get { return _standardName; }
            set
            {
                this._standardName = value;
                this.RaisePropertyChanged("StandardName");
            }
        }

        private DateTime? _createTime;
        public DateTime? CreateTime
        {
            get { return _createTime; }
            set
            {
                this._createTime = value;
                this.RaisePropertyChanged("CreateTime");
            }
        }

        private string _remark;
        public string Remark
        {
            get { return _remark; }
            set
            {
                this._remark = value;
                this.RaisePropertyChanged("Remark");
            }
        }

        private string _orderNo;
        public string OrderNo
        {
            get { return _orderNo; }
            set
            {
                this._orderNo = value;
                this.RaisePropertyChanged("OrderNo");
            }
        }

        private DateTime? _valid_date;
        public DateTime? Valid_date
        {
            get { return _valid_date; }
            set
            {
                this._valid_date = value;
                this.RaisePropertyChanged("Valid_date");
            }
        }

        private DateTime? _valid_date2;
        /// <summary>
        /// 用于确认时间
        /// </summary>
        public DateTime? Valid_date2
        {
            get { return _valid_date2; }
            set
            {
                this._valid_date2 = value;
                this.RaisePropertyChanged("Valid_date2");
            }
        }

        /// <summary>
        /// Creater and CreaterName are stored independently, so setting one leaves the other
        /// unchanged.
        /// </summary>
        private string _creater;
        public string Creater
        {
            get { return _creater; }
            set
            {
                this._creater = value;
                this.RaisePropertyChanged("Creater");
            }
        }

        /// <summary>
        /// Type is an int? and the setter accepts any value, including null.
        /// </summary>
        private int? _type;
        public int? Type
        {
            get { return _type; }
            set
            {
                this._type = value;
                this.RaisePropertyChanged("Type");
            }
        }

        /// <summary>
        /// Price, RoomPrice and SumMoney are independent decimal? fields. SumMoney is not computed
        /// here from Price, RoomPrice or Num, so it only holds what a caller assigns, and any of
        /// the three may remain null.
        /// </summary>
        private decimal? _price;
        public decimal? Price
        {
            get { return _price; }
            set
            {
                this._price = value;
                this.RaisePropertyChanged("Price");
            }
        }

        private decimal? _roomPrice;
        public decimal? RoomPrice
        {
            get { return _roomPrice; }
            set
            {
                this._roomPrice = value;
                this.RaisePropertyChanged("RoomPrice");
            }
        }

        private decimal? _summoney;
        public decimal? SumMoney
        {
            get { return _summoney; }
            set
            {
                this._summoney = value;
                this.RaisePropertyChanged("SumMoney");
            }
        }

        private string _creater_name;
        public string CreaterName
        {
            get { return _creater_name; }
            set
            {
                this._creater_name = value;
                this.RaisePropertyChanged("CreaterName");
            }
        }

        #endregion

        #region Parent Properties





        #endregion
    }
}

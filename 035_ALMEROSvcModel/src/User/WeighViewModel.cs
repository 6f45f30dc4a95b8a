/*
 * Holds one weighing record for an ordered dish as a bindable model, with nullable fields for
 * order, dish, table, site and weighing results, each behind a property. Several string setters
 * reject values over a length limit before storing. Setters fold whether the new value differs
 * into one shared change flag, and most then raise a property-changed notification through the
 * base class. The change flag and a deletion flag are read-only from outside, MarkAsDeleted is the
 * only shown way to set deletion, and nothing shown clears either flag.
 */
using System;

namespace ALMERO.SvcModel.User
{
    public class WeighViewModel : MELREVIO.Shared.BaseModel.BaseViewModel
    {
        /// <summary>
        /// Default constructor. Initializes a new instance of the WeighViewModel class.
        /// </summary>
        public WeighViewModel()
        {
            // Each assignment matches the field's default, so a new instance starts with every
            // value null and both flags false: it reports unchanged and not deleted.
            this._id = null;
            this._order_no = null;
            this._dish_code = null;
            this._dish_name = null;
            this._amount = null;
            this._price = null;
            this._cooking_remark = null;
            this._unit_title = null;
            this._site_code = null;
            this._hotel_code = null;
            this._is_weigh = null;
            this._weigh_user = null;
            this._weigh_time = null;
            this._startTime = null;
            this._endTime = null;
            this._table_number = null;
            this._weigh_userId = null;
            this._table_code = null;
            this._weigh_amount = null;
            this._surplus_amount = null;

        }

        /// <summary>
        /// 剩余重量
        /// </summary>
        public decimal? SurplusAmount
        {
            get { return _surplus_amount; }
            // The change flag is OR-ed, so once any property differs it stays true even if the old
            // value is set back. Lifted nullable comparison means going from null to 0 counts as a
            // change, while reassigning an equal value does not. The notification is raised either
            // way.
            set { _isChanged |= _surplus_amount != value; _surplus_amount = value; RaisePropertyChanged("SurplusAmount"); }
        }
        private decimal? _surplus_amount;

        /// <summary>
        /// 计量值-总称量重量
        /// </summary>
        public decimal? WeighAmount
        {
            get { return _weigh_amount; }
            set { _isChanged |= _weigh_amount != value; _weigh_amount = value; RaisePropertyChanged("WeighAmount"); }
        }
        private decimal? _weigh_amount;

        public string TableCode
        {
            get { return _table_code; }
            set { _isChanged |= _table_code != value; _table_code = value; RaisePropertyChanged("TableCode"); }
        }
        private string _table_code;

        /// <summary>
        /// Auto-implemented, so setting it leaves IsChanged alone and raises no notification.
        /// </summary>
        public string WeighUserId { get; set; }
        private string _weigh_userId;

        /// <summary>
        /// 台号
        /// </summary>
        public string TableNumber
        {
            get { return _table_number; }
            set
            {
                // The length check runs before any assignment, so an over-long value throws and
                // leaves both the field and the change flag as they were, while null always
                // passes. Example: a 32-character table number is stored, but a 33-character one
                // throws.
                if (value != null && value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for TableNumber", value, value.ToString());
                _isChanged |= _table_number != value; _table_number = value; RaisePropertyChanged("TableNumber");
            }
        }
        private string _table_number;


        public DateTime? StartTime
        {
            get { return _startTime; }
            set { _isChanged |= _startTime != value; _startTime = value; RaisePropertyChanged("StartTime"); }
        }
        private DateTime? _startTime;


        public DateTime? EndTime
        {
            get { return _endTime; }
            set { _isChanged |= _endTime != value; _endTime = value; RaisePropertyChanged("EndTime"); }
        }
        private DateTime? _endTime;

        /// <summary>
        /// 结束称量时间
        /// </summary>
        public DateTime? WeighTime
        {
            get { return _weigh_time; }
            set { _isChanged |= _weigh_time != value; _weigh_time = value; RaisePropertyChanged("WeighTime"); }
        }
        private DateTime? _weigh_time;

        /// <summary>
        /// 是否称量完成
        /// </summary>
        public int? IsWeigh
        {
            get { return _is_weigh; }
            // An integer flag rather than a bool, with no range check in the shown code, so any
            // int or null is stored.
            set { _isChanged |= _is_weigh != value; _is_weigh = value; RaisePropertyChanged("IsWeigh"); }
        }
        private int? _is_weigh;

        /// <summary>
        /// 称量人
        /// </summary>
        public string WeighUser
        {
            get { return _weigh_user; }
            set
            {
                // Same 32-character rule as the other checked strings, applied before the value or
                // the change flag is touched.
                if (value != null && value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for WeighUser", value, value.ToString());
                _isChanged |= _weigh_user != value; _weigh_user = value; RaisePropertyChanged("WeighUser");
            }
        }
        private string _weigh_user;


        /// <summary>
        /// 数量
        /// </summary>
        public decimal? Amount
        {
            get { return _amount; }
            set { _isChanged |= _amount != value; _amount = value; RaisePropertyChanged("Amount"); }
        }
        private decimal? _amount;




        /// <summary>
        /// 酒店编号
        /// </summary>
        public string HotelCode
        {
            get { return _hotel_code; }
            set
            {
                if (value != null && value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                _isChanged |= _hotel_code != value; _hotel_code = value; RaisePropertyChanged("HotelCode");
            }
        }
        private string _hotel_code;


        /// <summary>
        /// 门店编号
        /// </summary>
        public string SiteCode
        {
            get { return _site_code; }
            set
            {
                if (value != null && value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for SiteCode", value, value.ToString());
                _isChanged |= _site_code != value; _site_code = value; RaisePropertyChanged("SiteCode");
            }
        }
        private string _site_code;


        /// <summary>
        /// 单位
        /// </summary>
        public string UnitTitle
        {
            get { return _unit_title; }
            set
            {
                if (value != null && value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for UnitTitle", value, value.ToString());
                _isChanged |= _unit_title != value; _unit_title = value; RaisePropertyChanged("UnitTitle");
            }
        }
        private string _unit_title;


        public long? Id
        {
            get { return _id; }
            // Unlike most properties, Id, OrderNo and DishCode update only the change flag and
            // raise no property-changed notification.
            set { _isChanged |= _id != value; _id = value; }
        }
        private long? _id;


        public string OrderNo
        {
            get { return _order_no; }
            // No length check here, so an order number of any length or null is stored.
            set { _isChanged |= _order_no != value; _order_no = value; }
        }
        private string _order_no;


        public string DishCode
        {
            get { return _dish_code; }
            set
            {
                if (value != null && value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for DishCode", value, value.ToString());
                _isChanged |= _dish_code != value; _dish_code = value;
            }
        }
        private string _dish_code;


        /// <summary>
        /// 菜品名称
        /// </summary>
        public string DishName
        {
            get { return _dish_name; }
            set
            {
                if (value != null && value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for DishName", value, value.ToString());
                _isChanged |= _dish_name != value; _dish_name = value; RaisePropertyChanged("DishName");
            }
        }
        private string _dish_name;


        /// <summary>
        /// 价格
        /// </summary>
        public int? Price
        {
            get { return _price; }
            // Price is an int while Amount and the weights are decimals, so a price holds whole
            // numbers only.
            set { _isChanged |= _price != value; _price = value; RaisePropertyChanged("Price"); }
        }
        private int? _price;


        /// <summary>
        /// 厨房备注
        /// </summary>
        public string CookingRemark
        {
            get { return _cooking_remark; }
            set
            {
                // Remarks get a wider limit of 512 characters, against 32 for the other checked
                // strings, so a 100-character remark is accepted.
                if (value != null && value.Length > 512) throw new ArgumentOutOfRangeException("Invalid value for CookingRemark", value, value.ToString());
                _isChanged |= _cooking_remark != value; _cooking_remark = value; RaisePropertyChanged("CookingRemark");
            }
        }
        private string _cooking_remark;


        /// <summary>
        /// True once any setter that tracks changes stores a differing value, or once the record is
        /// marked deleted. Nothing shown resets it, so it covers the whole life of the instance.
        /// </summary>
        public bool IsChanged { get { return this._isChanged; } }
        private bool _isChanged;

        public bool IsDeleted { get { return this._isDeleted; } }
        private bool _isDeleted;

        /// <summary>
        /// Also setting the change flag means a check of IsChanged alone catches a deleted record.
        /// Calling it again has no further effect, and neither flag can be cleared through the
        /// shown members.
        /// </summary>
        public void MarkAsDeleted()
        {
            this._isDeleted = true;
            this._isChanged = true;
        }
    }
}

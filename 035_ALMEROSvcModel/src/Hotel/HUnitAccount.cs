// 补写：首次提交缺少此类（ALMERO.SvcModel.Hotel.HUnitAccount），成员按调用方（009、022、025、027、031、042、043、044、051）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Hotel
{
    /// <summary>
    /// 单位账务（挂账、预收、结算）
    /// </summary>
    [Serializable]
    public class HUnitAccount : BaseViewModel
    {
        /// <summary>
        /// The class is [Serializable], so binary serialization stores these private fields by
        /// name. Renaming a field such as _accAttr therefore changes the serialized form even when
        /// the public property keeps its name.
        /// </summary>
        private string _accAttr;
        public string AccAttr
        {
            get { return _accAttr; }
            set { _accAttr = value; RaisePropertyChanged("AccAttr"); }
        }

        private string _accountBookCode;
        public string AccountBookCode
        {
            get { return _accountBookCode; }
            set { _accountBookCode = value; RaisePropertyChanged("AccountBookCode"); }
        }

        /// <summary>
        /// BeginTime and EndTime are nullable and set independently. The class does not require
        /// BeginTime to come before EndTime, and either may be null.
        /// </summary>
        private DateTime? _beginTime;
        public DateTime? BeginTime
        {
            get { return _beginTime; }
            set { _beginTime = value; RaisePropertyChanged("BeginTime"); }
        }

        /// <summary>
        /// BookCodeIsNull is a string, not a bool. The class gives its value no meaning and does
        /// not tie it to AccountBookCode.
        /// </summary>
        private string _bookCodeIsNull;
        public string BookCodeIsNull
        {
            get { return _bookCodeIsNull; }
            set { _bookCodeIsNull = value; RaisePropertyChanged("BookCodeIsNull"); }
        }

        private string _businessDetail;
        public string BusinessDetail
        {
            get { return _businessDetail; }
            set { _businessDetail = value; RaisePropertyChanged("BusinessDetail"); }
        }

        /// <summary>
        /// BusinessSource, CustomType, IsSettle and Red are nullable shorts, so null is distinct
        /// from 0. A comparison such as Red == 0 is false when Red is null.
        /// </summary>
        private short? _businessSource;
        public short? BusinessSource
        {
            get { return _businessSource; }
            set { _businessSource = value; RaisePropertyChanged("BusinessSource"); }
        }

        private string _businessType;
        public string BusinessType
        {
            get { return _businessType; }
            set { _businessType = value; RaisePropertyChanged("BusinessType"); }
        }

        private string _cardNo;
        public string CardNo
        {
            get { return _cardNo; }
            set { _cardNo = value; RaisePropertyChanged("CardNo"); }
        }

        /// <summary>
        /// ClassNo and ClassifyCode are distinct properties despite their similar names, and each
        /// raises only its own name.
        /// </summary>
        private string _classNo;
        public string ClassNo
        {
            get { return _classNo; }
            set { _classNo = value; RaisePropertyChanged("ClassNo"); }
        }

        private string _classifyCode;
        public string ClassifyCode
        {
            get { return _classifyCode; }
            set { _classifyCode = value; RaisePropertyChanged("ClassifyCode"); }
        }

        private string _creater;
        public string Creater
        {
            get { return _creater; }
            set { _creater = value; RaisePropertyChanged("Creater"); }
        }

        private string _createrName;
        public string CreaterName
        {
            get { return _createrName; }
            set { _createrName = value; RaisePropertyChanged("CreaterName"); }
        }

        private string _customAcc;
        public string CustomAcc
        {
            get { return _customAcc; }
            set { _customAcc = value; RaisePropertyChanged("CustomAcc"); }
        }

        /// <summary>
        /// CustomType is stored as short? rather than as the CustomType enum in the same namespace,
        /// so comparisons need a cast: (short)CustomType.预收客户 gives 0. Inside this class the simple
        /// name CustomType resolves to this property, so here the enum must be written as
        /// ALMERO.SvcModel.Hotel.CustomType.
        /// </summary>
        private short? _customType;
        public short? CustomType
        {
            get { return _customType; }
            set { _customType = value; RaisePropertyChanged("CustomType"); }
        }

        private DateTime? _endTime;
        public DateTime? EndTime
        {
            get { return _endTime; }
            set { _endTime = value; RaisePropertyChanged("EndTime"); }
        }

        private string _hotelCode;
        public string HotelCode
        {
            get { return _hotelCode; }
            set { _hotelCode = value; RaisePropertyChanged("HotelCode"); }
        }

        private string _hotelName;
        public string HotelName
        {
            get { return _hotelName; }
            set { _hotelName = value; RaisePropertyChanged("HotelName"); }
        }

        /// <summary>
        /// Id and RichId are nullable longs that read null until assigned. Nothing here generates
        /// or checks them.
        /// </summary>
        private long? _id;
        public long? Id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("Id"); }
        }

        /// <summary>
        /// IsChecked is a three-state bool?, and if (IsChecked) does not compile for a nullable
        /// bool. Test it as IsChecked == true, which is false for both null and false.
        /// </summary>
        private bool? _isChecked;
        public bool? IsChecked
        {
            get { return _isChecked; }
            set { _isChecked = value; RaisePropertyChanged("IsChecked"); }
        }

        private short? _isSettle;
        public short? IsSettle
        {
            get { return _isSettle; }
            set { _isSettle = value; RaisePropertyChanged("IsSettle"); }
        }

        /// <summary>
        /// Money is a nullable decimal, so lifted addition turns a running total null as soon as
        /// one operand is null: 50m + null gives null. LINQ Sum() over a sequence of decimal? skips
        /// nulls instead.
        /// </summary>
        private decimal? _money;
        public decimal? Money
        {
            get { return _money; }
            set { _money = value; RaisePropertyChanged("Money"); }
        }

        private string _orderNo;
        public string OrderNo
        {
            get { return _orderNo; }
            set { _orderNo = value; RaisePropertyChanged("OrderNo"); }
        }

        /// <summary>
        /// PaymentType and ReceivablesType are plain strings, and this class accepts any value,
        /// null included, without validation.
        /// </summary>
        private string _paymentType;
        public string PaymentType
        {
            get { return _paymentType; }
            set { _paymentType = value; RaisePropertyChanged("PaymentType"); }
        }

        private string _receivablesType;
        public string ReceivablesType
        {
            get { return _receivablesType; }
            set { _receivablesType = value; RaisePropertyChanged("ReceivablesType"); }
        }

        private short? _red;
        public short? Red
        {
            get { return _red; }
            set { _red = value; RaisePropertyChanged("Red"); }
        }

        private string _remark;
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; RaisePropertyChanged("Remark"); }
        }

        private long? _richId;
        public long? RichId
        {
            get { return _richId; }
            set { _richId = value; RaisePropertyChanged("RichId"); }
        }

        /// <summary>
        /// SettleTime is nullable and independent of IsSettle; nothing in this class keeps the two
        /// consistent.
        /// </summary>
        private DateTime? _settleTime;
        public DateTime? SettleTime
        {
            get { return _settleTime; }
            set { _settleTime = value; RaisePropertyChanged("SettleTime"); }
        }

        /// <summary>
        /// SiteCode and WhereSiteCode are separate strings, and setting one does not change the
        /// other.
        /// </summary>
        private string _siteCode;
        public string SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }

        private string _source;
        public string Source
        {
            get { return _source; }
            set { _source = value; RaisePropertyChanged("Source"); }
        }

        private string _tableNumber;
        public string TableNumber
        {
            get { return _tableNumber; }
            set { _tableNumber = value; RaisePropertyChanged("TableNumber"); }
        }

        private string _third;
        public string Third
        {
            get { return _third; }
            set { _third = value; RaisePropertyChanged("Third"); }
        }

        /// <summary>
        /// Time is the only non-nullable DateTime in this class, so a new HUnitAccount reads
        /// DateTime.MinValue until Time is set. Unlike BeginTime, EndTime and SettleTime, an unset
        /// Time cannot be detected by checking for null.
        /// </summary>
        private DateTime _time;
        public DateTime Time
        {
            get { return _time; }
            set { _time = value; RaisePropertyChanged("Time"); }
        }

        private string _unitName;
        public string UnitName
        {
            get { return _unitName; }
            set { _unitName = value; RaisePropertyChanged("UnitName"); }
        }

        /// <summary>
        /// VoucherNo, OrderNo and CardNo are free strings, and this class applies no format checks
        /// to them.
        /// </summary>
        private string _voucherNo;
        public string VoucherNo
        {
            get { return _voucherNo; }
            set { _voucherNo = value; RaisePropertyChanged("VoucherNo"); }
        }

        private string _whereSiteCode;
        public string WhereSiteCode
        {
            get { return _whereSiteCode; }
            set { _whereSiteCode = value; RaisePropertyChanged("WhereSiteCode"); }
        }
    }
}

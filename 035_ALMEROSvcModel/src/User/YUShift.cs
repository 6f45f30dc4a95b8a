// 补写：首次提交缺少此类（ALMERO.SvcModel.User.YUShift），成员按调用方（009、022、027、031、042、044）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.User
{
    /// <summary>
    /// 收银交班
    /// </summary>
    [Serializable]
    public class YUShift : BaseViewModel
    {
        /// <summary>
        /// BeginDatetime, EndDatetime and StartTime are non-nullable and default to
        /// DateTime.MinValue, whereas EndTime below is nullable. An unset end therefore shows up
        /// differently depending on which member is read.
        /// </summary>
        private DateTime _beginDatetime;
        public DateTime BeginDatetime
        {
            get { return _beginDatetime; }
            set { _beginDatetime = value; RaisePropertyChanged("BeginDatetime"); }
        }

        /// <summary>
        /// The money members of this class are nullable decimals rather than the ints used in the
        /// reserve models, so fractions such as 12.50 are held exactly and null stays distinct from
        /// 0.
        /// </summary>
        private decimal? _cashTotal;
        public decimal? CashTotal
        {
            get { return _cashTotal; }
            set { _cashTotal = value; RaisePropertyChanged("CashTotal"); }
        }

        private string _cashier;
        public string Cashier
        {
            get { return _cashier; }
            set { _cashier = value; RaisePropertyChanged("Cashier"); }
        }

        private DateTime _endDatetime;
        public DateTime EndDatetime
        {
            get { return _endDatetime; }
            set { _endDatetime = value; RaisePropertyChanged("EndDatetime"); }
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

        private short? _isShift;
        /// <summary>
        /// IsShift is a nullable short, so it can be null, 0 or any value from -32768 to 32767.
        /// </summary>
        public short? IsShift
        {
            get { return _isShift; }
            set { _isShift = value; RaisePropertyChanged("IsShift"); }
        }

        private decimal? _payMoney;
        public decimal? PayMoney
        {
            get { return _payMoney; }
            set { _payMoney = value; RaisePropertyChanged("PayMoney"); }
        }

        private List<ShiftReceivablesInfoModel> _receivablesInfoList;
        /// <summary>
        /// Assigning a new list raises the notification, but adding or removing items on the
        /// existing List&lt;ShiftReceivablesInfoModel&gt; does not, since List&lt;T&gt; reports no
        /// changes. The list can also be null until a caller assigns one.
        /// </summary>
        public List<ShiftReceivablesInfoModel> ReceivablesInfoList
        {
            get { return _receivablesInfoList; }
            // The setter stores the reference it is given, so a caller that keeps the same list
            // and later edits it changes this shift's contents too.
            set { _receivablesInfoList = value; RaisePropertyChanged("ReceivablesInfoList"); }
        }

        private decimal? _reserveMoney;
        public decimal? ReserveMoney
        {
            get { return _reserveMoney; }
            set { _reserveMoney = value; RaisePropertyChanged("ReserveMoney"); }
        }

        private decimal? _sTotalMoney;
        /// <summary>
        /// STotalMoney, YTotalMomey, PayMoney, CashTotal, ReserveMoney and SpareMoney are stored
        /// separately. This class adds none of them together.
        /// </summary>
        public decimal? STotalMoney
        {
            get { return _sTotalMoney; }
            set { _sTotalMoney = value; RaisePropertyChanged("STotalMoney"); }
        }

        private string _shiftNo;
        public string ShiftNo
        {
            get { return _shiftNo; }
            set { _shiftNo = value; RaisePropertyChanged("ShiftNo"); }
        }

        private string _siteCode;
        public string SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }

        private decimal? _spareMoney;
        public decimal? SpareMoney
        {
            get { return _spareMoney; }
            set { _spareMoney = value; RaisePropertyChanged("SpareMoney"); }
        }

        private DateTime _startTime;
        public DateTime StartTime
        {
            get { return _startTime; }
            set { _startTime = value; RaisePropertyChanged("StartTime"); }
        }

        private string _userName;
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; RaisePropertyChanged("UserName"); }
        }

        private string _whereSiteCode;
        /// <summary>
        /// WhereSiteCode is a separate string from SiteCode; setting one leaves the other
        /// unchanged.
        /// </summary>
        public string WhereSiteCode
        {
            get { return _whereSiteCode; }
            set { _whereSiteCode = value; RaisePropertyChanged("WhereSiteCode"); }
        }

        private decimal? _yTotalMomey;
        public decimal? YTotalMomey
        {
            get { return _yTotalMomey; }
            // The notification literal "YTotalMomey" matches the property name exactly as it is
            // spelled. It has to keep matching if the property is ever renamed.
            set { _yTotalMomey = value; RaisePropertyChanged("YTotalMomey"); }
        }
    }
}

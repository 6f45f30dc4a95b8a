// 补写：首次提交缺少此类（ALMERO.SvcModel.Billing.YDBillingMethod），成员按调用方（009、018、022、027）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Billing
{
    /// <summary>
    /// 计费方式（按时段/按时长计费、超时计费、最低消费等设置）；金额以分计
    /// </summary>
    [Serializable]
    public class YDBillingMethod : BaseViewModel
    {
        /// <summary>
        /// Every setter assigns the value and then calls RaisePropertyChanged with the property
        /// name as a literal string, with no equality check. Each assignment therefore notifies,
        /// and a renamed property needs its string renamed too.
        /// </summary>
        private List<YDBillingMethodArea> _areas;
        /// <summary>
        /// Areas holds YDBillingMethodArea objects, whereas BillingMethodItemModel.Area holds plain
        /// strings. Changes made inside the list raise no notification; only assigning a new list
        /// does.
        /// </summary>
        public List<YDBillingMethodArea> Areas
        {
            get { return _areas; }
            set { _areas = value; RaisePropertyChanged("Areas"); }
        }

        /// <summary>
        /// BeginTime and EndTime are independent nullable values, and no setter checks their order
        /// or that both are set.
        /// </summary>
        private DateTime? _beginTime;
        public DateTime? BeginTime
        {
            get { return _beginTime; }
            set { _beginTime = value; RaisePropertyChanged("BeginTime"); }
        }

        /// <summary>
        /// Named BillingMethodCode and BillingMethodName here, not Code and Name as in
        /// BillingMethodItemModel.
        /// </summary>
        private string _billingMethodCode;
        public string BillingMethodCode
        {
            get { return _billingMethodCode; }
            set { _billingMethodCode = value; RaisePropertyChanged("BillingMethodCode"); }
        }

        private string _billingMethodName;
        public string BillingMethodName
        {
            get { return _billingMethodName; }
            set { _billingMethodName = value; RaisePropertyChanged("BillingMethodName"); }
        }

        /// <summary>
        /// BillingModel is a short?, so null differs from 0, and which numbers are valid is not
        /// enforced here.
        /// </summary>
        private short? _billingModel;
        public short? BillingModel
        {
            get { return _billingModel; }
            set { _billingModel = value; RaisePropertyChanged("BillingModel"); }
        }

        /// <summary>
        /// CreateTime is a plain nullable value that no setter stamps; callers assign it
        /// themselves.
        /// </summary>
        private DateTime? _createTime;
        public DateTime? CreateTime
        {
            get { return _createTime; }
            set { _createTime = value; RaisePropertyChanged("CreateTime"); }
        }

        /// <summary>
        /// Spelled Creater, not Creator as in BillingMethodItemModel.
        /// </summary>
        private string _creater;
        public string Creater
        {
            get { return _creater; }
            set { _creater = value; RaisePropertyChanged("Creater"); }
        }

        /// <summary>
        /// DaysOfWeek is a single short?, not a list, and the setter takes any value.
        /// </summary>
        private short? _daysOfWeek;
        public short? DaysOfWeek
        {
            get { return _daysOfWeek; }
            set { _daysOfWeek = value; RaisePropertyChanged("DaysOfWeek"); }
        }

        /// <summary>
        /// DeleteTime and IsDelete are separate fields, and setting one does not set the other.
        /// </summary>
        private DateTime? _deleteTime;
        public DateTime? DeleteTime
        {
            get { return _deleteTime; }
            set { _deleteTime = value; RaisePropertyChanged("DeleteTime"); }
        }

        private DateTime? _endTime;
        public DateTime? EndTime
        {
            get { return _endTime; }
            set { _endTime = value; RaisePropertyChanged("EndTime"); }
        }

        /// <summary>
        /// HasMostPrice and MostPrice are independent; setting MostPrice leaves HasMostPrice
        /// unchanged.
        /// </summary>
        private short? _hasMostPrice;
        public short? HasMostPrice
        {
            get { return _hasMostPrice; }
            set { _hasMostPrice = value; RaisePropertyChanged("HasMostPrice"); }
        }

        private string _hotelCode;
        public string HotelCode
        {
            get { return _hotelCode; }
            set { _hotelCode = value; RaisePropertyChanged("HotelCode"); }
        }

        /// <summary>
        /// ID is a long? and stays null until assigned.
        /// </summary>
        private long? _iD;
        public long? ID
        {
            get { return _iD; }
            set { _iD = value; RaisePropertyChanged("ID"); }
        }

        /// <summary>
        /// The Is... flags are short?, not bool, so null, 0 and other numbers are all distinct
        /// stored values.
        /// </summary>
        private short? _isDelete;
        public short? IsDelete
        {
            get { return _isDelete; }
            set { _isDelete = value; RaisePropertyChanged("IsDelete"); }
        }

        private short? _isEnabled;
        public short? IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; RaisePropertyChanged("IsEnabled"); }
        }

        private short? _isMinCharge;
        public short? IsMinCharge
        {
            get { return _isMinCharge; }
            set { _isMinCharge = value; RaisePropertyChanged("IsMinCharge"); }
        }

        private short? _isPoint;
        public short? IsPoint
        {
            get { return _isPoint; }
            set { _isPoint = value; RaisePropertyChanged("IsPoint"); }
        }

        private short? _isServiceCharge;
        public short? IsServiceCharge
        {
            get { return _isServiceCharge; }
            set { _isServiceCharge = value; RaisePropertyChanged("IsServiceCharge"); }
        }

        /// <summary>
        /// LeastOfSession, LeastPrice and LeastTime are independent int? values with no range
        /// check, so negative numbers are accepted.
        /// </summary>
        private int? _leastOfSession;
        public int? LeastOfSession
        {
            get { return _leastOfSession; }
            set { _leastOfSession = value; RaisePropertyChanged("LeastOfSession"); }
        }

        private int? _leastPrice;
        public int? LeastPrice
        {
            get { return _leastPrice; }
            set { _leastPrice = value; RaisePropertyChanged("LeastPrice"); }
        }

        private int? _leastTime;
        public int? LeastTime
        {
            get { return _leastTime; }
            set { _leastTime = value; RaisePropertyChanged("LeastTime"); }
        }

        /// <summary>
        /// LengthOfPeriod and PricePerPeriod are set separately, and the class computes no price
        /// from them.
        /// </summary>
        private int? _lengthOfPeriod;
        public int? LengthOfPeriod
        {
            get { return _lengthOfPeriod; }
            set { _lengthOfPeriod = value; RaisePropertyChanged("LengthOfPeriod"); }
        }

        private string _modifier;
        public string Modifier
        {
            get { return _modifier; }
            set { _modifier = value; RaisePropertyChanged("Modifier"); }
        }

        private int? _mostPrice;
        public int? MostPrice
        {
            get { return _mostPrice; }
            set { _mostPrice = value; RaisePropertyChanged("MostPrice"); }
        }

        /// <summary>
        /// OtMode1Operation and the three OtMode2Point values are stored side by side whatever
        /// OvertimeMode holds. Setting OvertimeMode leaves them unchanged.
        /// </summary>
        private short? _otMode1Operation;
        public short? OtMode1Operation
        {
            get { return _otMode1Operation; }
            set { _otMode1Operation = value; RaisePropertyChanged("OtMode1Operation"); }
        }

        private int? _otMode2Point1;
        public int? OtMode2Point1
        {
            get { return _otMode2Point1; }
            set { _otMode2Point1 = value; RaisePropertyChanged("OtMode2Point1"); }
        }

        private int? _otMode2Point2;
        public int? OtMode2Point2
        {
            get { return _otMode2Point2; }
            set { _otMode2Point2 = value; RaisePropertyChanged("OtMode2Point2"); }
        }

        private int? _otMode2Point3;
        public int? OtMode2Point3
        {
            get { return _otMode2Point3; }
            set { _otMode2Point3 = value; RaisePropertyChanged("OtMode2Point3"); }
        }

        private short? _overtimeMode;
        public short? OvertimeMode
        {
            get { return _overtimeMode; }
            set { _overtimeMode = value; RaisePropertyChanged("OvertimeMode"); }
        }

        private int? _pricePerHour;
        public int? PricePerHour
        {
            get { return _pricePerHour; }
            set { _pricePerHour = value; RaisePropertyChanged("PricePerHour"); }
        }

        private int? _pricePerPeriod;
        public int? PricePerPeriod
        {
            get { return _pricePerPeriod; }
            set { _pricePerPeriod = value; RaisePropertyChanged("PricePerPeriod"); }
        }

        /// <summary>
        /// Sessions follows the same rule as Areas: mutating the list raises no notification.
        /// </summary>
        private List<YDBillingMethodSession> _sessions;
        public List<YDBillingMethodSession> Sessions
        {
            get { return _sessions; }
            set { _sessions = value; RaisePropertyChanged("Sessions"); }
        }

        private string _siteCode;
        public string SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }

        /// <summary>
        /// No setter here touches UpdateTime, so callers must assign it themselves when they change
        /// other fields.
        /// </summary>
        private DateTime? _updateTime;
        public DateTime? UpdateTime
        {
            get { return _updateTime; }
            set { _updateTime = value; RaisePropertyChanged("UpdateTime"); }
        }
    }
}

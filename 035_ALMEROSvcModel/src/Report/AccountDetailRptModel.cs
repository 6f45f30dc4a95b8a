// 补写：首次提交缺少此类（ALMERO.SvcModel.Report.AccountDetailRptModel），成员按调用方（009、022、031、052）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Report
{
    /// <summary>
    /// 账务明细报表查询条件与结果
    /// </summary>
    [Serializable]
    public class AccountDetailRptModel : BaseViewModel
    {
        /// <summary>
        /// Non-nullable, so an instance that never has EntTime assigned carries DateTime.MinValue
        /// (0001-01-01 00:00:00) rather than an empty value, and code reading it cannot tell
        /// "unset" from that date.
        /// </summary>
        private DateTime _entTime;
        public DateTime EntTime
        {
            get { return _entTime; }
            // The field is stored before the name is raised. No equality check runs first, so
            // assigning the same value again still raises.
            set { _entTime = value; RaisePropertyChanged("EntTime"); }
        }

        private string _hotelCode;
        public string HotelCode
        {
            get { return _hotelCode; }
            set { _hotelCode = value; RaisePropertyChanged("HotelCode"); }
        }

        private string _marketType;
        public string MarketType
        {
            get { return _marketType; }
            set { _marketType = value; RaisePropertyChanged("MarketType"); }
        }

        private string _memAndProto;
        public string MemAndProto
        {
            get { return _memAndProto; }
            set { _memAndProto = value; RaisePropertyChanged("MemAndProto"); }
        }

        private string _orderNo;
        public string OrderNo
        {
            get { return _orderNo; }
            set { _orderNo = value; RaisePropertyChanged("OrderNo"); }
        }

        private string _orderType;
        public string OrderType
        {
            get { return _orderType; }
            set { _orderType = value; RaisePropertyChanged("OrderType"); }
        }

        private string _relaCode;
        public string RelaCode
        {
            get { return _relaCode; }
            set { _relaCode = value; RaisePropertyChanged("RelaCode"); }
        }

        private string _siteCode;
        public string SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }

        /// <summary>
        /// Unlike _entTime this is nullable, so StartTime stays null until assigned and a caller
        /// can test HasValue to tell an unset start from a set one.
        /// </summary>
        private DateTime? _startTime;
        public DateTime? StartTime
        {
            get { return _startTime; }
            set { _startTime = value; RaisePropertyChanged("StartTime"); }
        }

        /// <summary>
        /// Holds a single string that nothing here splits or checks, so any format rule for it
        /// lives with whoever fills or reads it.
        /// </summary>
        private string _strAreaCode;
        public string StrAreaCode
        {
            get { return _strAreaCode; }
            set { _strAreaCode = value; RaisePropertyChanged("StrAreaCode"); }
        }

        /// <summary>
        /// Each property name is passed to RaisePropertyChanged as a string literal, so renaming
        /// TableNumber or any sibling without editing its literal leaves the raised name out of
        /// step with the property.
        /// </summary>
        private string _tableNumber;
        public string TableNumber
        {
            get { return _tableNumber; }
            set { _tableNumber = value; RaisePropertyChanged("TableNumber"); }
        }
    }
}

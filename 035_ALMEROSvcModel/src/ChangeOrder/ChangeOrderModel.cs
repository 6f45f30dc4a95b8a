// 补写：首次提交缺少此类（ALMERO.SvcModel.ChangeOrder.ChangeOrderModel），成员按调用方（009、022、027）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.ChangeOrder
{
    /// <summary>
    /// 改单查询条件与结果（改单单号、订单号、时间段）
    /// </summary>
    [Serializable]
    public class ChangeOrderModel : BaseViewModel
    {
        /// <summary>
        /// Holds change-order query criteria or a result row: a time window, codes for the change
        /// order, order, hotel and site, and the creator. BeginTime and EndTime are nullable, so
        /// either can be left unset, and nothing here checks that BeginTime precedes EndTime.
        /// </summary>
        private DateTime? _beginTime;
        public DateTime? BeginTime
        {
            get { return _beginTime; }
            set { _beginTime = value; RaisePropertyChanged("BeginTime"); }
        }

        /// <summary>
        /// Each setter raises with a literal equal to the property name, so renaming a property
        /// means changing the string too.
        /// </summary>
        private string _changeOrderCode;
        public string ChangeOrderCode
        {
            get { return _changeOrderCode; }
            set { _changeOrderCode = value; RaisePropertyChanged("ChangeOrderCode"); }
        }

        private string _creator;
        public string Creator
        {
            get { return _creator; }
            set { _creator = value; RaisePropertyChanged("Creator"); }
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

        /// <summary>
        /// OrderNo and ChangeOrderCode are separate strings; nothing in this class ties one to the
        /// other.
        /// </summary>
        private string _orderNo;
        public string OrderNo
        {
            get { return _orderNo; }
            set { _orderNo = value; RaisePropertyChanged("OrderNo"); }
        }

        private string _siteCode;
        public string SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }
    }
}

// 补写：首次提交缺少此类（ALMERO.SvcModel.ChangeOrder.YUChangeOrder），成员按调用方（009、022、027）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.ChangeOrder
{
    /// <summary>
    /// 改单单据（改单后的订单金额、人数、台号等）；金额以分计
    /// </summary>
    [Serializable]
    public class YUChangeOrder : BaseViewModel
    {
        /// <summary>
        /// Holds one change-order document as a flat set of bindable properties: identifying codes,
        /// the people involved, three timestamps, a diner count and money totals. Each setter
        /// stores the value and then calls RaisePropertyChanged with the property name, with no
        /// equality check and no validation. Most numbers and all dates are nullable and stay null
        /// until assigned. DiscountsMoney and GivingMoney are plain int and read 0 on a new
        /// instance. Because the type is [Serializable], runtime serialization carries its private
        /// backing fields.
        /// </summary>
        private string _changeOrderCode;
        public string ChangeOrderCode
        {
            get { return _changeOrderCode; }
            set { _changeOrderCode = value; RaisePropertyChanged("ChangeOrderCode"); }
        }

        /// <summary>
        /// CheckoutTime, CreateTime and PrintTime are independent nullable values; nothing here
        /// orders them or fills one from another.
        /// </summary>
        private DateTime? _checkoutTime;
        public DateTime? CheckoutTime
        {
            get { return _checkoutTime; }
            set { _checkoutTime = value; RaisePropertyChanged("CheckoutTime"); }
        }

        private int? _consumeMoney;
        public int? ConsumeMoney
        {
            get { return _consumeMoney; }
            set { _consumeMoney = value; RaisePropertyChanged("ConsumeMoney"); }
        }

        private string _consumer;
        public string Consumer
        {
            get { return _consumer; }
            set { _consumer = value; RaisePropertyChanged("Consumer"); }
        }

        private DateTime? _createTime;
        public DateTime? CreateTime
        {
            get { return _createTime; }
            set { _createTime = value; RaisePropertyChanged("CreateTime"); }
        }

        private string _creator;
        public string Creator
        {
            get { return _creator; }
            set { _creator = value; RaisePropertyChanged("Creator"); }
        }

        private int? _dinerNum;
        public int? DinerNum
        {
            get { return _dinerNum; }
            set { _dinerNum = value; RaisePropertyChanged("DinerNum"); }
        }

        /// <summary>
        /// Non-nullable, so a new or unset document reports 0 here and 0 cannot be told apart from
        /// a value never supplied, unlike ConsumeMoney.
        /// </summary>
        private int _discountsMoney;
        public int DiscountsMoney
        {
            get { return _discountsMoney; }
            set { _discountsMoney = value; RaisePropertyChanged("DiscountsMoney"); }
        }

        /// <summary>
        /// A plain int like DiscountsMoney; adding it to one of the int? totals gives an int?,
        /// which is null whenever the other operand is null.
        /// </summary>
        private int _givingMoney;
        public int GivingMoney
        {
            get { return _givingMoney; }
            set { _givingMoney = value; RaisePropertyChanged("GivingMoney"); }
        }

        private string _hotelCode;
        public string HotelCode
        {
            get { return _hotelCode; }
            set { _hotelCode = value; RaisePropertyChanged("HotelCode"); }
        }

        private long? _id;
        public long? Id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("Id"); }
        }

        private string _memberAccNo;
        public string MemberAccNo
        {
            get { return _memberAccNo; }
            set { _memberAccNo = value; RaisePropertyChanged("MemberAccNo"); }
        }

        private string _orderNo;
        public string OrderNo
        {
            get { return _orderNo; }
            set { _orderNo = value; RaisePropertyChanged("OrderNo"); }
        }

        private DateTime? _printTime;
        public DateTime? PrintTime
        {
            get { return _printTime; }
            set { _printTime = value; RaisePropertyChanged("PrintTime"); }
        }

        /// <summary>
        /// With ConsumeMoney 5000 and ServiceRecharge null, ConsumeMoney + ServiceRecharge
        /// evaluates to null, not 5000, so callers must coalesce before summing.
        /// </summary>
        private int? _serviceRecharge;
        public int? ServiceRecharge
        {
            get { return _serviceRecharge; }
            set { _serviceRecharge = value; RaisePropertyChanged("ServiceRecharge"); }
        }

        private string _siteCode;
        public string SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }

        private string _tableNumber;
        public string TableNumber
        {
            get { return _tableNumber; }
            set { _tableNumber = value; RaisePropertyChanged("TableNumber"); }
        }

        private string _waiter;
        public string Waiter
        {
            get { return _waiter; }
            set { _waiter = value; RaisePropertyChanged("Waiter"); }
        }
    }
}

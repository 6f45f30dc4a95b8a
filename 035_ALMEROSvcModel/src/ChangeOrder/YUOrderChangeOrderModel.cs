// 补写：首次提交缺少此类（ALMERO.SvcModel.ChangeOrder.YUOrderChangeOrderModel），成员按调用方（009、022、027）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.ChangeOrder
{
    /// <summary>
    /// 可改单的已结订单查询条件与结果
    /// </summary>
    [Serializable]
    public class YUOrderChangeOrderModel : BaseViewModel
    {
        /// <summary>
        /// Holds both the search criteria, such as the BeginTime/EndTime window and the codes, and
        /// the result fields: checkout state and time, customer, table, waiter, diner count and
        /// service charge. Each setter stores the value and then calls RaisePropertyChanged with
        /// the property's name. Every field is nullable or a reference type, so unset criteria stay
        /// null and can be told apart from 0.
        /// </summary>
        private DateTime? _beginTime;
        public DateTime? BeginTime
        {
            get { return _beginTime; }
            set { _beginTime = value; RaisePropertyChanged("BeginTime"); }
        }

        /// <summary>
        /// An int? with no named constants here; null means not set.
        /// </summary>
        private int? _checkoutState;
        public int? CheckoutState
        {
            get { return _checkoutState; }
            set { _checkoutState = value; RaisePropertyChanged("CheckoutState"); }
        }

        private DateTime? _checkoutTime;
        public DateTime? CheckoutTime
        {
            get { return _checkoutTime; }
            set { _checkoutTime = value; RaisePropertyChanged("CheckoutTime"); }
        }

        private string _customName;
        public string CustomName
        {
            get { return _customName; }
            set { _customName = value; RaisePropertyChanged("CustomName"); }
        }

        private int? _dinerNum;
        public int? DinerNum
        {
            get { return _dinerNum; }
            set { _dinerNum = value; RaisePropertyChanged("DinerNum"); }
        }

        /// <summary>
        /// EndTime is never compared with BeginTime in this class, so an inverted window is stored
        /// as given.
        /// </summary>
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

        private string _orderNo;
        public string OrderNo
        {
            get { return _orderNo; }
            set { _orderNo = value; RaisePropertyChanged("OrderNo"); }
        }

        /// <summary>
        /// Named ServiceCharge here but ServiceRecharge in YUChangeOrder; values copied between the
        /// two must be mapped by hand.
        /// </summary>
        private int? _serviceCharge;
        public int? ServiceCharge
        {
            get { return _serviceCharge; }
            set { _serviceCharge = value; RaisePropertyChanged("ServiceCharge"); }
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

        /// <summary>
        /// WaiterName here but Waiter in YUChangeOrder, so the same hand mapping applies.
        /// </summary>
        private string _waiterName;
        public string WaiterName
        {
            get { return _waiterName; }
            set { _waiterName = value; RaisePropertyChanged("WaiterName"); }
        }
    }
}

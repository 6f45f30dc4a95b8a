// 补写：首次提交缺少此类（ALMERO.SvcModel.User.YUOrderDetail），成员按调用方（009、022、027）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;
using ALMERO.SvcModel.Member;

namespace ALMERO.SvcModel.User
{
    /// <summary>
    /// 订单详情（订单及其菜品、账务、操作记录）
    /// </summary>
    [Serializable]
    public class YUOrderDetail : BaseViewModel
    {
        /// <summary>
        /// Every property in this class follows one pattern. The setter stores the value and then
        /// calls RaisePropertyChanged with the property's name as a string literal. There is no
        /// check for an unchanged value, so assigning the same value again still raises the
        /// notification. When a property is renamed, its string must be renamed with it, or the
        /// notification keeps the old name.
        /// </summary>
        private DateTime? _checkoutTime;
        public DateTime? CheckoutTime
        {
            get { return _checkoutTime; }
            set { _checkoutTime = value; RaisePropertyChanged("CheckoutTime"); }
        }

        /// <summary>
        /// The money fields here are plain stored values. SumMoney, ConsumeMoney, Discounts,
        /// Giving, RoomCharge, ServiceCharge and the fees are not computed from DishesList or
        /// AccountsList anywhere in this class. A caller that edits the dishes or accounts must
        /// therefore set the totals itself.
        /// </summary>
        private int? _consumeMoney;
        public int? ConsumeMoney
        {
            get { return _consumeMoney; }
            set { _consumeMoney = value; RaisePropertyChanged("ConsumeMoney"); }
        }

        /// <summary>
        /// ConsumeOthers is the only decimal money field; every other money field in this class is
        /// int or int?. Adding it to one of them gives a decimal result, so storing that result
        /// back into an int field needs an explicit cast.
        /// </summary>
        private decimal? _consumeOthers;
        public decimal? ConsumeOthers
        {
            get { return _consumeOthers; }
            set { _consumeOthers = value; RaisePropertyChanged("ConsumeOthers"); }
        }

        private int? _dinerNum;
        public int? DinerNum
        {
            get { return _dinerNum; }
            set { _dinerNum = value; RaisePropertyChanged("DinerNum"); }
        }

        private int? _discounts;
        public int? Discounts
        {
            get { return _discounts; }
            set { _discounts = value; RaisePropertyChanged("Discounts"); }
        }

        /// <summary>
        /// The setter raises DishesList only when a whole new list is assigned. Adding or removing
        /// items in the existing List&lt;T&gt; calls no setter, so nothing is raised for that
        /// change.
        /// </summary>
        private List<YUOrderDishes> _dishesList;
        public List<YUOrderDishes> DishesList
        {
            get { return _dishesList; }
            set { _dishesList = value; RaisePropertyChanged("DishesList"); }
        }

        /// <summary>
        /// DispatchFee and PackageFee are non-nullable int, so an unset fee reads as 0. The int?
        /// fields, by contrast, read as null until assigned. For these two fees, an absent value
        /// cannot be told apart from a real zero.
        /// </summary>
        private int _dispatchFee;
        public int DispatchFee
        {
            get { return _dispatchFee; }
            set { _dispatchFee = value; RaisePropertyChanged("DispatchFee"); }
        }

        private int? _giving;
        public int? Giving
        {
            get { return _giving; }
            set { _giving = value; RaisePropertyChanged("Giving"); }
        }

        /// <summary>
        /// MemberInfor, MemberName and MemberNo are stored separately. Assigning MemberInfor does
        /// not fill the two strings, so the three values can disagree unless the caller sets all of
        /// them.
        /// </summary>
        private MemberModel _memberInfor;
        public MemberModel MemberInfor
        {
            get { return _memberInfor; }
            set { _memberInfor = value; RaisePropertyChanged("MemberInfor"); }
        }

        private string _memberName;
        public string MemberName
        {
            get { return _memberName; }
            set { _memberName = value; RaisePropertyChanged("MemberName"); }
        }

        private string _memberNo;
        public string MemberNo
        {
            get { return _memberNo; }
            set { _memberNo = value; RaisePropertyChanged("MemberNo"); }
        }

        private int? _minChargeBalance;
        public int? MinChargeBalance
        {
            get { return _minChargeBalance; }
            set { _minChargeBalance = value; RaisePropertyChanged("MinChargeBalance"); }
        }

        /// <summary>
        /// OperationList, like DishesList and AccountsList, has no initializer and stays null until
        /// assigned. Readers must check for null before enumerating it.
        /// </summary>
        private List<YUOperation> _operationList;
        public List<YUOperation> OperationList
        {
            get { return _operationList; }
            set { _operationList = value; RaisePropertyChanged("OperationList"); }
        }

        private string _orderNo;
        public string OrderNo
        {
            get { return _orderNo; }
            set { _orderNo = value; RaisePropertyChanged("OrderNo"); }
        }

        private int _packageFee;
        public int PackageFee
        {
            get { return _packageFee; }
            set { _packageFee = value; RaisePropertyChanged("PackageFee"); }
        }

        private int? _preferentialPrice;
        public int? PreferentialPrice
        {
            get { return _preferentialPrice; }
            set { _preferentialPrice = value; RaisePropertyChanged("PreferentialPrice"); }
        }

        private string _protocolunitName;
        public string ProtocolunitName
        {
            get { return _protocolunitName; }
            set { _protocolunitName = value; RaisePropertyChanged("ProtocolunitName"); }
        }

        private string _relaCode;
        public string RelaCode
        {
            get { return _relaCode; }
            set { _relaCode = value; RaisePropertyChanged("RelaCode"); }
        }

        private int? _roomCharge;
        public int? RoomCharge
        {
            get { return _roomCharge; }
            set { _roomCharge = value; RaisePropertyChanged("RoomCharge"); }
        }

        private int? _serviceCharge;
        public int? ServiceCharge
        {
            get { return _serviceCharge; }
            set { _serviceCharge = value; RaisePropertyChanged("ServiceCharge"); }
        }

        private int? _sumMoney;
        public int? SumMoney
        {
            get { return _sumMoney; }
            set { _sumMoney = value; RaisePropertyChanged("SumMoney"); }
        }

        private string _tableNumber;
        public string TableNumber
        {
            get { return _tableNumber; }
            set { _tableNumber = value; RaisePropertyChanged("TableNumber"); }
        }

        private string _waiterName;
        public string WaiterName
        {
            get { return _waiterName; }
            set { _waiterName = value; RaisePropertyChanged("WaiterName"); }
        }

        /// <summary>
        /// AccountsList follows the same rule as the other lists: only replacing the whole list
        /// raises AccountsList, and changes made inside the list raise nothing.
        /// </summary>
        private List<YUAccounts> _accountsList;
        public List<YUAccounts> AccountsList
        {
            get { return _accountsList; }
            set { _accountsList = value; RaisePropertyChanged("AccountsList"); }
        }
    }
}

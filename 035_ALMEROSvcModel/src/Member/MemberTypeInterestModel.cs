// 补写：首次提交缺少此类（ALMERO.SvcModel.Member.MemberTypeInterestModel），成员按调用方（009、018、022、027、042）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Member
{
    /// <summary>
    /// 会员类型及其权益
    /// </summary>
    [Serializable]
    public class MemberTypeInterestModel : BaseViewModel
    {
        /// <summary>
        /// Every setter assigns and then calls RaisePropertyChanged with the property name as a
        /// literal, on each assignment even when the value is unchanged, so renaming a property
        /// means editing that string.
        /// </summary>
        private short? _businessSource;
        public short? BusinessSource
        {
            get { return _businessSource; }
            set { _businessSource = value; RaisePropertyChanged("BusinessSource"); }
        }

        /// <summary>
        /// CardCost is decimal?, so money values keep exact decimal digits; it stays null until
        /// assigned.
        /// </summary>
        private decimal? _cardCost;
        public decimal? CardCost
        {
            get { return _cardCost; }
            set { _cardCost = value; RaisePropertyChanged("CardCost"); }
        }

        /// <summary>
        /// CashOut, IsDisabled, IsDiscountIntegral, IsDishesDiscount, IsRechargeIntegral, Overdraw,
        /// Recharge and UnRegistrable are short? rather than bool, so each holds null or any short
        /// code. This class does not restrict which codes are used.
        /// </summary>
        private short? _cashOut;
        public short? CashOut
        {
            get { return _cashOut; }
            set { _cashOut = value; RaisePropertyChanged("CashOut"); }
        }

        /// <summary>
        /// Discount is int? and stored as given. Nothing here limits its range or ties it to
        /// DiscountIntegral or IsDiscountIntegral, so the three can be set independently.
        /// </summary>
        private int? _discount;
        public int? Discount
        {
            get { return _discount; }
            set { _discount = value; RaisePropertyChanged("Discount"); }
        }

        private int? _discountIntegral;
        public int? DiscountIntegral
        {
            get { return _discountIntegral; }
            set { _discountIntegral = value; RaisePropertyChanged("DiscountIntegral"); }
        }

        private short? _effectiveTime;
        public short? EffectiveTime
        {
            get { return _effectiveTime; }
            set { _effectiveTime = value; RaisePropertyChanged("EffectiveTime"); }
        }

        /// <summary>
        /// Id is long? and null on a new instance. GuestModel uses the same Id spelling, while
        /// MPointExchangeRule uses ID.
        /// </summary>
        private long? _id;
        public long? Id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("Id"); }
        }

        /// <summary>
        /// Integral is short?, capped at 32,767, while RechargeIntegral and DiscountIntegral are
        /// int?. Copying an int value into Integral needs a cast that can overflow.
        /// </summary>
        private short? _integral;
        public short? Integral
        {
            get { return _integral; }
            set { _integral = value; RaisePropertyChanged("Integral"); }
        }

        private short? _isDisabled;
        public short? IsDisabled
        {
            get { return _isDisabled; }
            set { _isDisabled = value; RaisePropertyChanged("IsDisabled"); }
        }

        private short? _isDiscountIntegral;
        public short? IsDiscountIntegral
        {
            get { return _isDiscountIntegral; }
            set { _isDiscountIntegral = value; RaisePropertyChanged("IsDiscountIntegral"); }
        }

        private short? _isDishesDiscount;
        public short? IsDishesDiscount
        {
            get { return _isDishesDiscount; }
            set { _isDishesDiscount = value; RaisePropertyChanged("IsDishesDiscount"); }
        }

        private short? _isRechargeIntegral;
        public short? IsRechargeIntegral
        {
            get { return _isRechargeIntegral; }
            set { _isRechargeIntegral = value; RaisePropertyChanged("IsRechargeIntegral"); }
        }

        /// <summary>
        /// Level is a string, so ordering by it compares text: if it holds numbers, "10" sorts
        /// before "9" unless the values are parsed first.
        /// </summary>
        private string _level;
        public string Level
        {
            get { return _level; }
            set { _level = value; RaisePropertyChanged("Level"); }
        }

        /// <summary>
        /// MemberInterestModelId is a second key beside Id, and nothing in this class keeps the two
        /// in step.
        /// </summary>
        private long? _memberInterestModelId;
        public long? MemberInterestModelId
        {
            get { return _memberInterestModelId; }
            set { _memberInterestModelId = value; RaisePropertyChanged("MemberInterestModelId"); }
        }

        private short? _overdraw;
        public short? Overdraw
        {
            get { return _overdraw; }
            set { _overdraw = value; RaisePropertyChanged("Overdraw"); }
        }

        private short? _preferentialWay;
        public short? PreferentialWay
        {
            get { return _preferentialWay; }
            set { _preferentialWay = value; RaisePropertyChanged("PreferentialWay"); }
        }

        private short? _recharge;
        public short? Recharge
        {
            get { return _recharge; }
            set { _recharge = value; RaisePropertyChanged("Recharge"); }
        }

        private int? _rechargeIntegral;
        public int? RechargeIntegral
        {
            get { return _rechargeIntegral; }
            set { _rechargeIntegral = value; RaisePropertyChanged("RechargeIntegral"); }
        }

        private string _remark;
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; RaisePropertyChanged("Remark"); }
        }

        /// <summary>
        /// ReserveTime is kept as text, not as DateTime, so no parsing or validation happens here
        /// and callers parse it themselves.
        /// </summary>
        private string _reserveTime;
        public string ReserveTime
        {
            get { return _reserveTime; }
            set { _reserveTime = value; RaisePropertyChanged("ReserveTime"); }
        }

        /// <summary>
        /// SystemDefault is a string, not a flag, so any text is stored as given.
        /// </summary>
        private string _systemDefault;
        public string SystemDefault
        {
            get { return _systemDefault; }
            set { _systemDefault = value; RaisePropertyChanged("SystemDefault"); }
        }

        /// <summary>
        /// TypeCode and TypeName are independent strings. Changing one does not update the other,
        /// and neither is checked for uniqueness here.
        /// </summary>
        private string _typeCode;
        public string TypeCode
        {
            get { return _typeCode; }
            set { _typeCode = value; RaisePropertyChanged("TypeCode"); }
        }

        private string _typeName;
        public string TypeName
        {
            get { return _typeName; }
            set { _typeName = value; RaisePropertyChanged("TypeName"); }
        }

        private short? _unRegistrable;
        public short? UnRegistrable
        {
            get { return _unRegistrable; }
            set { _unRegistrable = value; RaisePropertyChanged("UnRegistrable"); }
        }
    }
}

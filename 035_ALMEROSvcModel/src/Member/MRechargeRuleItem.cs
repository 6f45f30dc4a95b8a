// 补写：首次提交缺少此类（ALMERO.SvcModel.Member.MRechargeRuleItem），成员按调用方（042）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;
using ALMERO.SvcModel.Marketing;

namespace ALMERO.SvcModel.Member
{
    /// <summary>
    /// 充值规则明细（充值档位与赠送）
    /// </summary>
    [Serializable]
    public class MRechargeRuleItem : BaseViewModel
    {
        /// <summary>
        /// CouponCodes and GiftCodes have no lazy creation, unlike the lists in MRechargeRule, so
        /// both read null until assigned and callers must check before iterating.
        /// </summary>
        private List<YMSalesRelate> _couponCodes;
        public List<YMSalesRelate> CouponCodes
        {
            get { return _couponCodes; }
            set { _couponCodes = value; RaisePropertyChanged("CouponCodes"); }
        }

        private List<YMSalesRelate> _giftCodes;
        public List<YMSalesRelate> GiftCodes
        {
            get { return _giftCodes; }
            set { _giftCodes = value; RaisePropertyChanged("GiftCodes"); }
        }

        /// <summary>
        /// IsMoneyPercentage and IsMoneyFixed are separate bools, both false by default. This class
        /// does not keep them exclusive, so both or neither may be true.
        /// </summary>
        private bool _isMoneyPercentage;
        public bool IsMoneyPercentage
        {
            get { return _isMoneyPercentage; }
            set { _isMoneyPercentage = value; RaisePropertyChanged("IsMoneyPercentage"); }
        }

        private int? _point;
        public int? Point
        {
            get { return _point; }
            set { _point = value; RaisePropertyChanged("Point"); }
        }

        /// <summary>
        /// PresentAmount is decimal? while Ratio is double?, so combining them needs an explicit
        /// conversion. Ratio also carries binary floating-point rounding that decimal does not.
        /// </summary>
        private decimal? _presentAmount;
        public decimal? PresentAmount
        {
            get { return _presentAmount; }
            set { _presentAmount = value; RaisePropertyChanged("PresentAmount"); }
        }

        private double? _ratio;
        public double? Ratio
        {
            get { return _ratio; }
            set { _ratio = value; RaisePropertyChanged("Ratio"); }
        }

        private long? _storeValueModeID;
        public long? StoreValueModeID
        {
            get { return _storeValueModeID; }
            set { _storeValueModeID = value; RaisePropertyChanged("StoreValueModeID"); }
        }

        private bool _isMoneyFixed;
        public bool IsMoneyFixed
        {
            get { return _isMoneyFixed; }
            set { _isMoneyFixed = value; RaisePropertyChanged("IsMoneyFixed"); }
        }

        /// <summary>
        /// PresentBegin and Point are int?, null when unset. Nothing here checks them against each
        /// other or rejects negative values.
        /// </summary>
        private int? _presentBegin;
        public int? PresentBegin
        {
            get { return _presentBegin; }
            set { _presentBegin = value; RaisePropertyChanged("PresentBegin"); }
        }
    }
}

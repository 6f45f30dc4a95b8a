// 补写：首次提交缺少此类（ALMERO.SvcModel.User.YUBusiness），成员按调用方（009、020、022、027、031）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.User
{
    /// <summary>
    /// 营业日报数据（按营业日汇总的消费、优惠、人数）
    /// </summary>
    [Serializable]
    public class YUBusiness : BaseViewModel
    {
        /// <summary>
        /// BusinessBeginDate and BusinessEndDate sit beside a single BusinessDate. All three are
        /// independent, so one instance can carry both a range and a single day, and the class
        /// doesn't choose between them.
        /// </summary>
        private DateTime? _businessBeginDate;
        public DateTime? BusinessBeginDate
        {
            get { return _businessBeginDate; }
            set { _businessBeginDate = value; RaisePropertyChanged("BusinessBeginDate"); }
        }

        private DateTime? _businessDate;
        public DateTime? BusinessDate
        {
            get { return _businessDate; }
            set { _businessDate = value; RaisePropertyChanged("BusinessDate"); }
        }

        private DateTime? _businessEndDate;
        public DateTime? BusinessEndDate
        {
            get { return _businessEndDate; }
            set { _businessEndDate = value; RaisePropertyChanged("BusinessEndDate"); }
        }

        /// <summary>
        /// HotelCode, SiteCode and WhereSiteCode are plain strings stored without checks;
        /// WhereSiteCode isn't derived from SiteCode.
        /// </summary>
        private string _hotelCode;
        public string HotelCode
        {
            get { return _hotelCode; }
            set { _hotelCode = value; RaisePropertyChanged("HotelCode"); }
        }

        private string _siteCode;
        public string SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }

        private string _whereSiteCode;
        public string WhereSiteCode
        {
            get { return _whereSiteCode; }
            set { _whereSiteCode = value; RaisePropertyChanged("WhereSiteCode"); }
        }

        /// <summary>
        /// YAverageConsume and YPerCapitaConsume are stored, not computed. Setting YConsumeNumber,
        /// YConsumePeopel or the money fields doesn't update them, so a caller changing those
        /// inputs must set these too.
        /// </summary>
        private decimal? _yAverageConsume;
        public decimal? YAverageConsume
        {
            get { return _yAverageConsume; }
            set { _yAverageConsume = value; RaisePropertyChanged("YAverageConsume"); }
        }

        private decimal? _yBalanceMinCharge;
        public decimal? YBalanceMinCharge
        {
            get { return _yBalanceMinCharge; }
            set { _yBalanceMinCharge = value; RaisePropertyChanged("YBalanceMinCharge"); }
        }

        private decimal? _yBoxFee;
        public decimal? YBoxFee
        {
            get { return _yBoxFee; }
            set { _yBoxFee = value; RaisePropertyChanged("YBoxFee"); }
        }

        /// <summary>
        /// YConsumeNumber and YConsumePeopel are decimal? like the money fields, so they accept
        /// fractions and null. Dividing by a zero one throws DivideByZeroException, while dividing
        /// by a null one gives null.
        /// </summary>
        private decimal? _yConsumeNumber;
        public decimal? YConsumeNumber
        {
            get { return _yConsumeNumber; }
            set { _yConsumeNumber = value; RaisePropertyChanged("YConsumeNumber"); }
        }

        private decimal? _yConsumePeopel;
        public decimal? YConsumePeopel
        {
            get { return _yConsumePeopel; }
            set { _yConsumePeopel = value; RaisePropertyChanged("YConsumePeopel"); }
        }

        /// <summary>
        /// The Y amounts are decimal? while YUOrder holds its amounts as int?. An int? converts
        /// implicitly to decimal?, e.g. 1250 becomes 1250m, but going back needs an explicit cast
        /// that drops any fraction.
        /// </summary>
        private decimal? _yDiscountMoney;
        public decimal? YDiscountMoney
        {
            get { return _yDiscountMoney; }
            set { _yDiscountMoney = value; RaisePropertyChanged("YDiscountMoney"); }
        }

        private decimal? _yDishConsume;
        public decimal? YDishConsume
        {
            get { return _yDishConsume; }
            set { _yDishConsume = value; RaisePropertyChanged("YDishConsume"); }
        }

        private decimal? _yGivingMoney;
        public decimal? YGivingMoney
        {
            get { return _yGivingMoney; }
            set { _yGivingMoney = value; RaisePropertyChanged("YGivingMoney"); }
        }

        /// <summary>
        /// Adding these nullable amounts propagates null: YDishConsume 300 plus a null
        /// YServiceCharge gives null, so totals need GetValueOrDefault or ?? 0 on each term.
        /// </summary>
        private decimal? _yGroupDishBuCha;
        public decimal? YGroupDishBuCha
        {
            get { return _yGroupDishBuCha; }
            set { _yGroupDishBuCha = value; RaisePropertyChanged("YGroupDishBuCha"); }
        }

        private decimal? _yPerCapitaConsume;
        public decimal? YPerCapitaConsume
        {
            get { return _yPerCapitaConsume; }
            set { _yPerCapitaConsume = value; RaisePropertyChanged("YPerCapitaConsume"); }
        }

        private decimal? _yServiceCharge;
        public decimal? YServiceCharge
        {
            get { return _yServiceCharge; }
            set { _yServiceCharge = value; RaisePropertyChanged("YServiceCharge"); }
        }

        /// <summary>
        /// YSystemDiscount, YDiscountMoney and YGivingMoney are separate fields, and the class
        /// doesn't subtract any of them from the consume totals.
        /// </summary>
        private decimal? _ySystemDiscount;
        public decimal? YSystemDiscount
        {
            get { return _ySystemDiscount; }
            set { _ySystemDiscount = value; RaisePropertyChanged("YSystemDiscount"); }
        }
    }
}

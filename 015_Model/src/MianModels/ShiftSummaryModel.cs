/*
 * Carries the figures of a shift summary as nullable decimals: a group of Acc_ amounts, a matching
 * group of Cash_ amounts, and four totals. The class only stores values. Nothing here adds, checks
 * or derives one field from another, so whoever fills it must keep the totals consistent with
 * their parts. Each setter writes its field and then raises change notification under the literal
 * property name. A null value means the figure was never set, which is different from zero.
 */
namespace Model.MianModels
{
    public class ShiftSummaryModel : ModelsBase
    {
        /// <summary>
        /// The Acc_ properties from here down to Acc_Third_Party form one group. The Cash_ group
        /// below repeats the same categories, except the member-pay breakdown, which exists only on
        /// the Acc_ side.
        /// </summary>
        private decimal? _acc_room;
        /// <summary>
        /// 房费收入
        /// </summary>
        public decimal? Acc_Room
        {
            get { return _acc_room; }
            set
            {
                _acc_room = value;
                RaisePropertyChanged("Acc_Room");
            }
        }

        private decimal? _acc_consumption;
        /// <summary>
        /// 消费收入
        /// </summary>
        public decimal? Acc_Consumption
        {
            get { return _acc_consumption; }
            set
            {
                _acc_consumption = value;
                RaisePropertyChanged("Acc_Consumption");
            }
        }

        /// <summary>
        /// Acc_MemberPay is not computed from the five Acc_MemberPay_ parts that follow. Setting
        /// Acc_MemberPay_Cash to 60 and Acc_MemberPay_Bank to 40 leaves Acc_MemberPay at whatever
        /// it was, for example null, until 100 is assigned to it separately.
        /// </summary>
        private decimal? _acc_memberPay;
        /// <summary>
        /// 会员收入
        /// </summary>
        public decimal? Acc_MemberPay
        {
            get { return _acc_memberPay; }
            set
            {
                _acc_memberPay = value;
                RaisePropertyChanged("Acc_MemberPay");
            }
        }

        /// <summary>
        /// This and the next four properties split member income by payment channel. A channel with
        /// no amount stays null, and decimal? addition with a null operand yields null, so code
        /// that sums them must treat null as zero itself.
        /// </summary>
        private decimal? _acc_memberPay_cash;
        /// <summary>
        /// 会员收入 现金
        /// </summary>
        public decimal? Acc_MemberPay_Cash
        {
            get { return _acc_memberPay_cash; }
            set
            {
                _acc_memberPay_cash = value;
                RaisePropertyChanged("Acc_MemberPay_Cash");
            }
        }

        private decimal? _acc_memberPay_bank;
        /// <summary>
        /// 会员收入 银行卡
        /// </summary>
        public decimal? Acc_MemberPay_Bank
        {
            get { return _acc_memberPay_bank; }
            set
            {
                _acc_memberPay_bank = value;
                RaisePropertyChanged("Acc_MemberPay_Bank");
            }
        }

        private decimal? _acc_memberPay_ali;
        /// <summary>
        /// 会员收入 支付宝
        /// </summary>
        public decimal? Acc_MemberPay_Ali
        {
            get { return _acc_memberPay_ali; }
            set
            {
                _acc_memberPay_ali = value;
                RaisePropertyChanged("Acc_MemberPay_Ali");
            }
        }

        private decimal? _acc_memberPay_wxin;
        /// <summary>
        /// 会员收入 微信
        /// </summary>
        public decimal? Acc_MemberPay_WXin
        {
            get { return _acc_memberPay_wxin; }
            set
            {
                _acc_memberPay_wxin = value;
                RaisePropertyChanged("Acc_MemberPay_WXin");
            }
        }

        private decimal? _acc_memberPay_others;
        /// <summary>
        /// 会员收入 其他
        /// </summary>
        public decimal? Acc_MemberPay_Others
        {
            get { return _acc_memberPay_others; }
            set
            {
                _acc_memberPay_others = value;
                RaisePropertyChanged("Acc_MemberPay_Others");
            }
        }

        /// <summary>
        /// From here the Acc_ group lists figures by payment method rather than by income source.
        /// Nothing links the two halves, so amounts that disagree between them are stored exactly
        /// as given.
        /// </summary>
        private decimal? _acc_cash;
        /// <summary>
        /// 现金
        /// </summary>
        public decimal? Acc_Cash
        {
            get { return _acc_cash; }
            set
            {
                _acc_cash = value;
                RaisePropertyChanged("Acc_Cash");
            }
        }

        private decimal? _acc_bank;
        /// <summary>
        /// 银行卡
        /// </summary>
        public decimal? Acc_Bank
        {
            get { return _acc_bank; }
            set
            {
                _acc_bank = value;
                RaisePropertyChanged("Acc_Bank");
            }
        }

        private decimal? _acc_other;
        /// <summary>
        /// 其他
        /// </summary>
        public decimal? Acc_Other
        {
            get { return _acc_other; }
            set
            {
                _acc_other = value;
                RaisePropertyChanged("Acc_Other");
            }
        }

        private decimal? _acc_third_party;
        /// <summary>
        /// 第三方
        /// </summary>
        public decimal? Acc_Third_Party
        {
            get { return _acc_third_party; }
            set
            {
                _acc_third_party = value;
                RaisePropertyChanged("Acc_Third_Party");
            }
        }

        /// <summary>
        /// Start of the Cash_ group, whose fields are separate from the Acc_ ones. Changing an Acc_
        /// value never touches its Cash_ counterpart, and changing a Cash_ value never touches its
        /// Acc_ counterpart.
        /// </summary>
        private decimal? _cash_room;
        /// <summary>
        /// 房费收入
        /// </summary>
        public decimal? Cash_Room
        {
            get { return _cash_room; }
            set
            {
                _cash_room = value;
                RaisePropertyChanged("Cash_Room");
            }
        }

        private decimal? _cash_consumption;
        /// <summary>
        /// 消费收入
        /// </summary>
        public decimal? Cash_Consumption
        {
            get { return _cash_consumption; }
            set
            {
                _cash_consumption = value;
                RaisePropertyChanged("Cash_Consumption");
            }
        }

        /// <summary>
        /// Unlike Acc_MemberPay, this figure has no per-channel breakdown properties.
        /// </summary>
        private decimal? _cash_memberPay;
        /// <summary>
        /// 会员收入
        /// </summary>
        public decimal? Cash_MemberPay
        {
            get { return _cash_memberPay; }
            set
            {
                _cash_memberPay = value;
                RaisePropertyChanged("Cash_MemberPay");
            }
        }

        private decimal? _cash_cash;
        /// <summary>
        /// 现金
        /// </summary>
        public decimal? Cash_Cash
        {
            get { return _cash_cash; }
            set
            {
                _cash_cash = value;
                RaisePropertyChanged("Cash_Cash");
            }
        }

        private decimal? _cash_bank;
        /// <summary>
        /// 银行卡
        /// </summary>
        public decimal? Cash_Bank
        {
            get { return _cash_bank; }
            set
            {
                _cash_bank = value;
                RaisePropertyChanged("Cash_Bank");
            }
        }

        private decimal? _cash_other;
        /// <summary>
        /// 其他
        /// </summary>
        public decimal? Cash_Other
        {
            get { return _cash_other; }
            set
            {
                _cash_other = value;
                RaisePropertyChanged("Cash_Other");
            }
        }

        private decimal? _cash_third_party;
        /// <summary>
        /// 第三方
        /// </summary>
        public decimal? Cash_Third_Party
        {
            get { return _cash_third_party; }
            set
            {
                _cash_third_party = value;
                RaisePropertyChanged("Cash_Third_Party");
            }
        }

        /// <summary>
        /// The four totals are independent fields, not sums of the properties above. Setting
        /// Acc_Room or Cash_Room does not update QZ_SR_Sum or SF_SR_Sum, and a stale total stays
        /// until it is assigned again.
        /// </summary>
        private decimal? _qZ_sR_sum;
        /// <summary>
        /// 前台总收入（全部）
        /// </summary>
        public decimal? QZ_SR_Sum
        {
            get { return _qZ_sR_sum; }
            set
            {
                _qZ_sR_sum = value;
                RaisePropertyChanged("QZ_SR_Sum");
            }
        }

        /// <summary>
        /// QZ_JS_Sum and SF_JS_Sum are decimal? like the amounts. A consumer that converts one of
        /// them to an integer must handle both null and fractional values.
        /// </summary>
        private decimal? _qZ_JS_Sum;
        /// <summary>
        /// 前台总数（全部）
        /// </summary>
        public decimal? QZ_JS_Sum
        {
            get { return _qZ_JS_Sum; }
            set
            {
                _qZ_JS_Sum = value;
                RaisePropertyChanged("QZ_JS_Sum");
            }
        }

        private decimal? _sF_SR_Sum;
        /// <summary>
        /// 实收总收入（全部）
        /// </summary>
        public decimal? SF_SR_Sum
        {
            get { return _sF_SR_Sum; }
            set
            {
                _sF_SR_Sum = value;
                RaisePropertyChanged("SF_SR_Sum");
            }
        }

        private decimal? _sF_JS_Sum;
        /// <summary>
        /// 实收总数（全部）
        /// </summary>
        public decimal? SF_JS_Sum
        {
            get { return _sF_JS_Sum; }
            set
            {
                _sF_JS_Sum = value;
                RaisePropertyChanged("SF_JS_Sum");
            }
        }
    }
}

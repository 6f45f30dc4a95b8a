/*
 * Holds a flat group of nullable decimal amounts as plain auto-properties, with no logic,
 * validation or change notification. A view bound to it won't refresh when a value is reassigned.
 * A value that was never set reads as null rather than zero, so code that adds these amounts must
 * handle null itself.
 */
namespace Model.UserModels
{
    public class AccountStatistics
    {
        /// <summary>
        /// Every amount in this class works like this one. It has no default, no range check and no
        /// link to any other member, so setting one never changes another.
        /// </summary>
        public decimal? Ff
        {
            get;
            set;
        }
        public decimal? Sp
        {
            get;
            set;
        }
        public decimal? Medi
        {
            get;
            set;
        }
        public decimal? Unit
        {
            get;
            set;
        }
        public decimal? ExistDeposit
        {
            get;
            set;
        }
        public decimal? Zsk
        {
            get;
            set;
        }
        public decimal? Zxf
        {
            get;
            set;
        }
        public decimal? Ye
        {
            get;
            set;
        }
        public decimal? OtherReceivables
        {
            get;
            set;
        }
        /// <summary>
        /// 应收款
        /// </summary>
        public decimal? YHK
        {
            get;
            set;
        }
        public decimal? XJ
        {
            get;
            set;
        }

        /// <summary>
        /// 其它
        /// </summary>
        public decimal? QT
        {
            get;
            set;
        }
        /// <summary>
        /// 微信
        /// </summary>
        public decimal? WxPAY
        {
            get;
            set;
        }
        /// <summary>
        /// 支付宝
        /// </summary>
        public decimal? ZfbPay
        {
            get;
            set;
        }
    }
}

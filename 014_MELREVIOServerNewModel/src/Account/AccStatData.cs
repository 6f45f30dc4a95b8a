/*
 * Holds one order's account statistics as a flat set of amounts: charges by category, receipts by
 * payment method, deposits, on-account amounts and totals. Each property is a plain get and set
 * over its own private field. There is no validation, rounding, sign check or cross-field
 * calculation, so nothing here keeps the parts and the totals consistent. Every amount is
 * Nullable<decimal>, so an amount never assigned reads as null rather than 0. Code that sums these
 * values must handle null, because lifted decimal addition gives null when either side is null: Ff
 * 100 plus Sp null yields null.
 */
namespace MELREVIO.Server.NewModel.Account
{
    using System;

    public class AccStatData
    {
        /// <summary>
        /// Identifies the order room the amounts belong to. It is stored exactly as given and stays
        /// null until a caller assigns it, because the class has no constructor that fills it.
        /// </summary>
        private string _OrderNo;
        /// <summary>
        /// 订单房间编号
        /// </summary>
        public string OrderNo
        {
            get
            {
                return _OrderNo;
            }

            set
            {
                _OrderNo = value;
            }
        }
        /// <summary>
        /// Free text that is not checked against any list of plan types; any string, including null
        /// or empty, is kept as is.
        /// </summary>
        private string _YsYt;
        /// <summary>
        /// 价格方案类型
        /// </summary>
        public string YsYt
        {
            get
            {
                return _YsYt;
            }

            set
            {
                _YsYt = value;
            }
        }
        /// <summary>
        /// Kept apart from Medi, which also carries a discount description. Setting one leaves the
        /// other unchanged, and a negative value is stored with its sign because the setter does no
        /// range check.
        /// </summary>
        private Nullable<decimal> _DisYe;
        /// <summary>
        /// 优惠额
        /// </summary>
        public Nullable<decimal> DisYe
        {
            get
            {
                return _DisYe;
            }

            set
            {
                _DisYe = value;
            }
        }
        /// <summary>
        /// Has no description and is stored exactly as assigned; no other member of the class reads
        /// it or derives a value from it.
        /// </summary>
        private Nullable<decimal> _Ye;

        public Nullable<decimal> Ye
        {
            get
            {
                return _Ye;
            }

            set
            {
                _Ye = value;
            }
        }
        /// <summary>
        /// Room charge, held separately from AutoFf; this class never adds one into the other, so
        /// whether Ff already includes the auto-posted charge depends on whoever fills it.
        /// </summary>
        private Nullable<decimal> _Ff;

        /// <summary>
        /// 房费
        /// </summary>
        public Nullable<decimal> Ff
        {
            get
            {
                return _Ff;
            }

            set
            {
                _Ff = value;
            }
        }
        private Nullable<decimal> _Sp;

        /// <summary>
        /// 商品
        /// </summary>
        public Nullable<decimal> Sp
        {
            get
            {
                return _Sp;
            }

            set
            {
                _Sp = value;
            }
        }
        /// <summary>
        /// Sundry charges form their own bucket beside Ff, Sp and Cy; the category amounts are
        /// never summed inside this class.
        /// </summary>
        private Nullable<decimal> _Zxf;

        /// <summary>
        /// 杂项费
        /// </summary>
        public Nullable<decimal> Zxf
        {
            get
            {
                return _Zxf;
            }

            set
            {
                _Zxf = value;
            }
        }
        private Nullable<decimal> _Cy;

        /// <summary>
        /// 餐饮
        /// </summary>
        public Nullable<decimal> Cy
        {
            get
            {
                return _Cy;
            }

            set
            {
                _Cy = value;
            }
        }
        /// <summary>
        /// The pre-authorisation amount sits beside actual receipts such as Yhk and Xj; nothing
        /// here counts it as received or subtracts it from anything.
        /// </summary>
        private Nullable<decimal> _Ysq;

        /// <summary>
        /// 预授权额
        /// </summary>
        public Nullable<decimal> Ysq
        {
            get
            {
                return _Ysq;
            }

            set
            {
                _Ysq = value;
            }
        }

        /// <summary>
        /// The receivable for Alipay pay-on-arrival is kept apart from ZfbPay, the amount actually
        /// received; the class never reconciles the two.
        /// </summary>
        private Nullable<decimal> _Zfb2Pay;
        /// <summary>
        /// 支付宝到店支付应收
        /// </summary>
        public Nullable<decimal> Zfb2Pay
        {
            get
            {
                return _Zfb2Pay;
            }

            set
            {
                _Zfb2Pay = value;
            }
        }

        /// <summary>
        /// The WeChat pay-on-arrival receivable follows the same split: it is separate from WxPAY,
        /// and setting either leaves the other untouched.
        /// </summary>
        private Nullable<decimal> _GFE;
        /// <summary>
        /// 微信到店支付应收
        /// </summary>
        public Nullable<decimal> GFE
        {
            get
            {
                return _GFE;
            }

            set
            {
                _GFE = value;
            }
        }

        private Nullable<decimal> _Hydb;

        /// <summary>
        /// 会员电波
        /// </summary>
        public Nullable<decimal> Hydb
        {
            get
            {
                return _Hydb;
            }

            set
            {
                _Hydb = value;
            }
        }
        /// <summary>
        /// Cash received starts null like every receipt field, so an explicit 0 and "never set"
        /// remain distinguishable.
        /// </summary>
        private Nullable<decimal> _Xj;
        /// <summary>
        /// 现金
        /// </summary>
        public Nullable<decimal> Xj
        {
            get
            {
                return _Xj;
            }

            set
            {
                _Xj = value;
            }
        }

        private Nullable<decimal> _Yhk;
        /// <summary>
        /// 银行卡
        /// </summary>
        public Nullable<decimal> Yhk
        {
            get
            {
                return _Yhk;
            }

            set
            {
                _Yhk = value;
            }
        }

        private Nullable<decimal> _Hyk;
        /// <summary>
        /// 会员卡
        /// </summary>
        public Nullable<decimal> Hyk
        {
            get
            {
                return _Hyk;
            }

            set
            {
                _Hyk = value;
            }
        }


        private Nullable<decimal> _Qtsk;
        /// <summary>
        /// 其他收款
        /// </summary>
        public Nullable<decimal> Qtsk
        {
            get
            {
                return _Qtsk;
            }

            set
            {
                _Qtsk = value;
            }
        }

        /// <summary>
        /// WeChat receipts are stored independently of WxZfbPay; updating this value does not
        /// change the combined field.
        /// </summary>
        private Nullable<decimal> _WxPAY;
        /// <summary>
        /// 微信收款
        /// </summary>
        public Nullable<decimal> WxPAY
        {
            get
            {
                return _WxPAY;
            }

            set
            {
                _WxPAY = value;
            }
        }

        /// <summary>
        /// Alipay receipts are likewise independent of WxZfbPay and of Zfb2Pay.
        /// </summary>
        private Nullable<decimal> _ZfbPay;
        /// <summary>
        /// 支付宝收款
        /// </summary>
        public Nullable<decimal> ZfbPay
        {
            get
            {
                return _ZfbPay;
            }

            set
            {
                _ZfbPay = value;
            }
        }





        /// <summary>
        /// The combined WeChat/Alipay receipt has its own storage. Assigning WxPAY or ZfbPay does
        /// not update it, and a sum over all three adds whatever each one holds.
        /// </summary>
        private Nullable<decimal> _WxZfbPay;
        /// <summary>
        /// 微信支付宝收款
        /// </summary>
        public Nullable<decimal> WxZfbPay
        {
            get
            {
                return _WxZfbPay;
            }

            set
            {
                _WxZfbPay = value;
            }
        }



        /// <summary>
        /// The gift amount is stored on its own; no receipt or total field is adjusted when it is
        /// set.
        /// </summary>
        private Nullable<decimal> _Zsk;
        /// <summary>
        /// 赠送款
        /// </summary>
        public Nullable<decimal> Zsk
        {
            get
            {
                return _Zsk;
            }

            set
            {
                _Zsk = value;
            }
        }

        /// <summary>
        /// The existing deposit amount is independent of Grr and Grc; nothing copies or compares
        /// values between these three fields.
        /// </summary>
        private Nullable<decimal> _ExistDeposit;
        /// <summary>
        /// 已有订金额
        /// </summary>
        public Nullable<decimal> ExistDeposit
        {
            get
            {
                return _ExistDeposit;
            }

            set
            {
                _ExistDeposit = value;
            }
        }

        /// <summary>
        /// The on-account amount is a plain stored value, not linked to Unsettle or Settle.
        /// </summary>
        private Nullable<decimal> _Unit;
        /// <summary>
        /// 挂账
        /// </summary>
        public Nullable<decimal> Unit
        {
            get
            {
                return _Unit;
            }

            set
            {
                _Unit = value;
            }
        }

        private Nullable<decimal> _Medi;
        /// <summary>
        /// 优惠
        /// </summary>
        public Nullable<decimal> Medi
        {
            get
            {
                return _Medi;
            }

            set
            {
                _Medi = value;
            }
        }


        /// <summary>
        /// Grr and Grc carry near-identical descriptions but are two independent fields, and each
        /// must be assigned separately.
        /// </summary>
        private Nullable<decimal> _Grr;
        /// <summary>
        /// 订金
        /// </summary>
        public Nullable<decimal> Grr
        {
            get
            {
                return _Grr;
            }

            set
            {
                _Grr = value;
            }
        }
        private Nullable<decimal> _Grc;
        /// <summary>
        ///定金
        /// </summary>
        public Nullable<decimal> Grc
        {
            get
            {
                return _Grc;
            }

            set
            {
                _Grc = value;
            }
        }

        /// <summary>
        /// Md and Groupr share the same description text, yet each keeps its own value and neither
        /// reads the other.
        /// </summary>
        private Nullable<decimal> _Md;
        /// <summary>
        /// 备用金
        /// </summary>
        public Nullable<decimal> Md
        {
            get
            {
                return _Md;
            }

            set
            {
                _Md = value;
            }
        }


        /// <summary>
        /// The compensation charge is another independent category; like the others it accepts
        /// null, zero or a negative amount.
        /// </summary>
        private Nullable<decimal> _Zp;
        /// <summary>
        /// 赔偿
        /// </summary>
        public Nullable<decimal> Zp
        {
            get
            {
                return _Zp;
            }

            set
            {
                _Zp = value;
            }
        }




        /// <summary>
        /// The voucher amount is kept apart from Fq; each voucher kind has its own field.
        /// </summary>
        private Nullable<decimal> _Djq;
        /// <summary>
        /// 代金券
        /// </summary>
        public Nullable<decimal> Djq
        {
            get
            {
                return _Djq;
            }

            set
            {
                _Djq = value;
            }
        }

        private Nullable<decimal> _Fq;
        /// <summary>
        /// 房券
        /// </summary>
        public Nullable<decimal> Fq
        {
            get
            {
                return _Fq;
            }

            set
            {
                _Fq = value;
            }
        }




        /// <summary>
        /// Its meaning is set by whoever fills it; the class treats it like any other amount.
        /// </summary>
        private Nullable<decimal> _Zdy;
        /// <summary>
        /// 自定义
        /// </summary>
        public Nullable<decimal> Zdy
        {
            get
            {
                return _Zdy;
            }

            set
            {
                _Zdy = value;
            }
        }


        /// <summary>
        /// The linen and items amount is a separate category; it is not folded into Zxf or any
        /// total here.
        /// </summary>
        private Nullable<decimal> _Groupc;
        /// <summary>
        /// 布草/物品
        /// </summary>
        public Nullable<decimal> Groupc
        {
            get
            {
                return _Groupc;
            }

            set
            {
                _Groupc = value;
            }
        }


        private Nullable<decimal> _Groupr;
        /// <summary>
        /// 备用金
        /// </summary>
        public Nullable<decimal> Groupr
        {
            get
            {
                return _Groupr;
            }

            set
            {
                _Groupr = value;
            }
        }

        /// <summary>
        /// 第三方消费
        /// </summary>
        private Nullable<decimal> _Thirdxf;
        /// <summary>
        /// The summary for third-party consumption is written on the backing field above; the
        /// property itself only passes the value through.
        /// </summary>
        public Nullable<decimal> Thirdxf
        {
            get
            {
                return _Thirdxf;
            }
            set
            {
                _Thirdxf = value;
            }
        }

        /// <summary>
        /// Not computed from the category fields. It holds exactly what a caller assigns, so it can
        /// differ from Ff + Sp + Zxf + Cy whenever those are set separately.
        /// </summary>
        private Nullable<decimal> _Totalys;
        /// <summary>
        /// 总应收
        /// </summary>
        public Nullable<decimal> Totalys
        {
            get
            {
                return _Totalys;
            }

            set
            {
                _Totalys = value;
            }
        }


        /// <summary>
        /// The auto-posted room charge already carried forward is stored alongside Ff, with no
        /// arithmetic between the two in this class.
        /// </summary>
        private Nullable<decimal> _AutoFf;
        /// <summary>
        /// 已结转的自动房费
        /// </summary>
        public Nullable<decimal> AutoFf
        {
            get
            {
                return _AutoFf;
            }

            set
            {
                _AutoFf = value;
            }
        }

        /// <summary>
        /// Unsettled and settled amounts are separate fields with no rule that they add up to
        /// Totalys.
        /// </summary>
        private Nullable<decimal> _Unsettle;
        /// <summary>
        /// 未结算账款
        /// </summary>
        public Nullable<decimal> Unsettle
        {
            get
            {
                return _Unsettle;
            }

            set
            {
                _Unsettle = value;
            }
        }

        /// <summary>
        /// The settled amount is assigned independently; changing it does not alter Unsettle or
        /// Totalys.
        /// </summary>
        private Nullable<decimal> _Settle;
        /// <summary>
        /// 已结算账款
        /// </summary>
        public Nullable<decimal> Settle
        {
            get
            {
                return _Settle;
            }

            set
            {
                _Settle = value;
            }
        }
    }
}

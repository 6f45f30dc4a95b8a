/*
 * Defines two guest-account query types. GuestAccQuery is one detail row: business number, posting
 * time, business type and detail, pay method, quantity, amount, account type, customer number,
 * name, room, operator, remark, custom bill number, voucher number, and the audit date, shift and
 * operator; its auto-properties carry no logic. GuestAccQueryStatistics holds decimal totals per
 * payment kind, and each setter stores a total and then calls RaisePropertyChanged with the
 * property's name. Neither class computes anything, so every sum is whatever was assigned to it.
 */
using MELREVIO.Shared.BaseModel;
using System;

namespace MELREVIO.Server.NewModel.Hotel
{
    /// <summary>
    /// 客账查询
    /// </summary>
    public class GuestAccQuery
    {
        /// <summary>
        /// 业务编号
        /// </summary>
        public string No { get; set; }

        /// <summary>
        /// 入账时间
        /// </summary>
        public DateTime ConsumeTime { set; get; }

        /// <summary>
        /// 业务类型
        /// </summary>
        public string BusinessName { set; get; }

        /// <summary>
        /// 业务类型明细
        /// </summary>
        public string BusinessDetail { set; get; }

        /// <summary>
        /// 支付方式
        /// </summary>
        public string PayName { set; get; }

        /// <summary>
        /// 数量
        /// </summary>
        public int Num { set; get; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal Money { set; get; }

        /// <summary>
        /// 账务类型
        /// </summary>
        public string AccattrName { set; get; }

        /// <summary>
        /// 客户编号 
        /// </summary>
        public string ClassNo { set; get; }

        /// <summary>
        /// 姓名
        /// </summary>
        public string Name { set; get; }

        /// <summary>
        /// 房间号
        /// </summary>
        public string RoomNo { set; get; }

        /// <summary>
        /// 操作人
        /// </summary>
        public string UserName { set; get; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { set; get; }

        /// <summary>
        /// 自定义账单号
        /// </summary>
        public string CustomAccNo { set; get; }

        /// <summary>
        /// 凭证号
        /// </summary>
        public string VoucherNo { set; get; }
        /// <summary>
        /// 财审日期
        /// </summary>
        public DateTime? InvoicTime { set; get; }

        /// <summary>
        /// 财审班次 
        /// </summary>
        public string InvoicShift { set; get; }

        /// <summary>
        /// 财审操作人
        /// </summary>
        public string InvoicCreater { set; get; }
    }

    /// <summary>
    /// 客账查询统计
    /// </summary>
    public class GuestAccQueryStatistics : BaseViewModel
    {
        /// <summary>
        /// The fields _sumFF through _sumQT are named by their abbreviations as they stand. Each
        /// starts at 0 and backs the Sum property with the same suffix.
        /// </summary>
        private decimal _sumFF;

        private decimal _sumXF;

        private decimal _sumXJ;

        private decimal _sumYHK;

        private decimal _sumHYK;

        private decimal _sumYSQ;

        private decimal _sumQT;

        /// <summary>
        /// 支付宝汇总
        /// </summary>
        private decimal _sumAliPay;

        /// <summary>
        /// 微信汇总
        /// </summary>
        private decimal _sumWXinPay;

        private decimal _sumAliCreditIn;
        private decimal _sumYhq;

        /// <summary>
        /// Getters return the stored field unchanged, with no rounding or scaling.
        /// </summary>
        public decimal SumFF
        {
            get
            {
                return this._sumFF;
            }
            set
            {
                // The total is stored before notifying, so a listener that reads SumFF during the
                // call sees the new value; every setter in this class follows that order.
                _sumFF = value;
                RaisePropertyChanged("SumFF");
            }
        }

        public decimal SumXF
        {
            get
            {
                return this._sumXF;
            }
            set
            {
                _sumXF = value;
                // The notification is raised on every assignment, including one that repeats the
                // current total, since no comparison comes before it.
                RaisePropertyChanged("SumXF");
            }
        }

        public decimal SumXJ
        {
            get
            {
                return this._sumXJ;
            }
            set
            {
                _sumXJ = value;
                RaisePropertyChanged("SumXJ");
            }
        }

        public decimal SumYHK
        {
            get
            {
                return this._sumYHK;
            }
            set
            {
                _sumYHK = value;
                RaisePropertyChanged("SumYHK");
            }
        }

        public decimal SumHYK
        {
            get
            {
                return this._sumHYK;
            }
            set
            {
                _sumHYK = value;
                RaisePropertyChanged("SumHYK");
            }
        }

        public decimal SumYSQ
        {
            get { return this._sumYSQ; }
            set
            {
                _sumYSQ = value;
                RaisePropertyChanged("SumYSQ");
            }
        }

        public decimal SumQT
        {
            get
            {
                return this._sumQT;
            }
            set
            {
                // Like every total here, this is a plain decimal, so zero or negative values are
                // accepted without complaint.
                _sumQT = value;
                RaisePropertyChanged("SumQT");
            }
        }

        public decimal SumAliPay
        {
            get
            {
                return this._sumAliPay;
            }
            set
            {
                // SumAliPay, SumWXinPay and SumAliCreditIn are separate totals; none is derived
                // from another inside this class.
                _sumAliPay = value;
                RaisePropertyChanged("SumAliPay");
            }
        }

        public decimal SumWXinPay
        {
            get
            {
                return this._sumWXinPay;
            }
            set
            {
                _sumWXinPay = value;
                RaisePropertyChanged("SumWXinPay");
            }
        }

        public decimal SumAliCreditIn
        {
            get
            {
                return this._sumAliCreditIn;
            }
            set
            {
                _sumAliCreditIn = value;
                RaisePropertyChanged("SumAliCreditIn");
            }
        }

        public decimal SumYhq
        {
            get { return _sumYhq; }
            // This uses the same store-then-notify pattern as the other totals, written on one
            // line.
            set { _sumYhq = value; RaisePropertyChanged("SumYhq"); }
        }

        /// <summary>
        /// The field name _sumHydb differs from the property SumHYKDB, and the notification uses
        /// "SumHYKDB". A rename must keep that literal in step by hand, because the compiler does
        /// not check it.
        /// </summary>
        private decimal _sumHydb;
        /// <summary>
        /// 会员卡抵扣
        /// </summary>
        public decimal SumHYKDB
        {
            get
            {
                return this._sumHydb;
            }
            set
            {
                _sumHydb = value;
                RaisePropertyChanged("SumHYKDB");
            }
        }
    }
}

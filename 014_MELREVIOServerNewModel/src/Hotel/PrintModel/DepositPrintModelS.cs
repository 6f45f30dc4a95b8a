/*
 * Holds the values printed on a deposit receipt, adding payment fields to the inherited check-in
 * print model. Deposit, ZDYDeposit, DepositType and RoomTogether turn null or whitespace input
 * into an empty string when set, so once assigned they print blank text rather than null.
 * ZDYDeposit also puts the ￥ sign in front of the amount. The other members store whatever is
 * assigned and do no checks.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using MELREVIO.Server.NewModel.Hotel.PrintModel.Custom;

namespace MELREVIO.Server.NewModel.Hotel.PrintModel
{
    public class DepositPrintModelS : CheckInPrintModelS
    {
        private string _deposit;
        private string _zdy_deposit;
        private string _depositType;
        private string _roomTogether;

        /// <summary>
        /// 订单金额
        /// </summary>
        public new string Deposit
        {
            // Because Deposit is declared with new, it hides CheckInPrintModelS.Deposit rather
            // than overriding it. Code that holds this object through a CheckInPrintModelS
            // reference reads and writes the base class's separate value, which gets none of this
            // empty-string handling.
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    _deposit = value;
                }
                else
                {
                    _deposit = "";
                }
            }
            // Returns null until the setter has run once, since the backing field starts unset.
            get
            {
                return _deposit;
            }
        }

        /// <summary>
        /// 自定义押金
        /// </summary>
        public string ZDYDeposit
        {
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    // Setting "200" stores "￥200". The sign is added on every set, so assigning
                    // the getter's result back, for example from another instance, gives "￥￥200".
                    _zdy_deposit = "￥" + value;
                }
                else
                {
                    _zdy_deposit = "";
                }
            }
            get
            {
                return _zdy_deposit;
            }
        }
        /// <summary>
        /// 付款方式
        /// </summary>
        public string DepositType
        {
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    _depositType = value;
                }
                else
                {
                    _depositType = "";
                }
            }
            get
            {
                return _depositType;
            }
        }
        /// <summary>
        /// 交易流水号
        /// </summary>
        public string TransactionId { get; set; }
        /// <summary>
        /// Visibility's default value is Visible, so this stays Visible unless a caller sets it to
        /// Collapsed or Hidden.
        /// </summary>
        public Visibility TransactionVisibility { get; set; }
        /// <summary>
        /// 订单类型
        /// </summary>
        public string OrderType { get; set; }
        /// <summary>
        /// 同住信息
        /// </summary>
        public string RoomTogether
        {
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    _roomTogether = value;
                }
                else
                {
                    _roomTogether = "";
                }
            }
            get
            {
                return _roomTogether;
            }
        }
        /// <summary>
        /// 合计金额
        /// </summary>
        public string Balance { get; set; }
        /// <summary>
        /// 年龄
        /// </summary>
        public string Age { get; set; }
        /// <summary>
        /// 天数
        /// </summary>
        public string Days { get; set; }
        /// <summary>
        /// 入店时间
        /// </summary>
        public DateTime ArrivalTime { get; set; }
        /// <summary>
        /// 离店时间
        /// </summary>
        public DateTime DepartureTime { get; set; }

        /// <summary>
        /// 证件号码
        /// </summary>
        public string IDCardNo { get; set; }

        /// <summary>
        /// 支付方式为现金的交易流水
        /// </summary>
        public string Cash { get; set; }
        /// <summary>
        /// 支付方式为云闪付的交易流水
        /// </summary>
        public string YSQ { get; set; }
        /// <summary>
        /// 支付方式为其他方式的交易流水
        /// </summary>
        public string Other { get; set; }
        /// <summary>
        /// 商业名称
        /// </summary>
        public List<SYMJPrintModel> SYMJ { get; set; }
    }
}

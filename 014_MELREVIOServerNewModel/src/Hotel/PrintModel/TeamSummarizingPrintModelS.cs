using System;
using System.Collections.Generic;

namespace MELREVIO.Server.NewModel.Hotel.PrintModel
{
    /// <summary>
    /// Group bill summary. Most amounts arrive as preformatted strings, while the payment split by
    /// method is held as nullable decimals.
    /// </summary>
    public class TeamSummarizingPrintModelS : BasePrintModelS
    {
        /// <summary>
        /// 团队名称
        /// </summary>
        public string TeamName { get; set; }
        /// <summary>
        /// 账单号
        /// </summary>
        public string BillNo { get; set; }
        /// <summary>
        /// 公付 *团队
        /// </summary>
        public string PublicPay { get; set; }
        /// <summary>
        /// 间数
        /// </summary>
        public string RoomCount { get; set; }
        /// <summary>
        /// 到达/离店
        /// </summary>
        public string Arrival { get; set; }

        /// <summary>
        /// 离店时间
        /// </summary>
        public string Departure { get; set; }

        /// <summary>
        /// 房号
        /// </summary>
        public string RoomNoList { get; set; }
        /// <summary>
        /// 房费金额*团队
        /// </summary>
        public string RoomMoney { get; set; }
        /// <summary>
        /// 杂费
        /// </summary>
        public string OtherMoney { get; set; }
        /// <summary>
        /// 预收
        /// </summary>
        public string Deposit { get; set; }
        /// <summary>
        /// 发票
        /// </summary>
        public string Invoice { get; set; }

        /// <summary>
        /// 消费合计
        /// </summary>
        public string TotalConsumption { get; set; }
        /// <summary>
        /// 收款合计
        /// </summary>
        public string TotalReceipts { get; set; }

        /// <summary>
        /// 担保
        /// </summary>
        public string GuaMoney { get; set; }

        /// <summary>
        /// 预约公司
        /// </summary>
        public string BookTel { get; set; }
        /// <summary>
        /// 出账
        /// </summary>
        public string OutMoney { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public string Cashier { get; set; }
        /// <summary>
        /// 单位地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 储值卡余额
        /// </summary>
        public string VipCardBalance { get; set; }

        /// <summary>
        /// 可用积分
        /// </summary>
        public string AvailablePoints { get; set; }
        /// <summary>
        /// 种类
        /// </summary>
        public string OrderSocuce { get; set; }
        /// <summary>
        /// 房价
        /// </summary>
        public string Roomprice { get; set; }
        /// <summary>
        /// 团队名
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 付款人
        /// </summary>
        public string Customer { get; set; }
        /// <summary>
        /// 介绍
        /// </summary>
        public string Mediation { get; set; }
        /// <summary>
        ///单位
        /// </summary>
        public string Company { get; set; }

        /// <summary>
        /// Stored as text, so leading zeros in the card number survive.
        /// </summary>
        public string CardID { get; set; }

        public string CardType { get; set; }
        /// <summary>
        /// 其它金额
        /// </summary>
        public string OtherTotal { get; set; }
        /// <summary>
        /// 账单信息
        /// </summary>
        public List<BillInfoS> ConsumeList { get; set; }

        /// <summary>
        /// 打印时间
        /// </summary>
        public DateTime BillTime { get; set; }

        /// <summary>
        /// 银行卡
        /// </summary>
        public decimal? YHK { get; set; }

        /// <summary>
        /// 现金
        /// </summary>
        public decimal? XJ { get; set; }

        /// <summary>
        /// 其他
        /// </summary>
        public decimal? QT { get; set; }
        /// <summary>
        /// 余额
        /// </summary>
        public string Balance { get; set; }

        /// <summary>
        /// None of the fields below normalise blank input. Null reaches the template unchanged.
        /// </summary>
        public string OrderRemark { get; set; }

        public string CustomerNew { get; set; }

        public string TotalPrice { get; set; }

        public string BalanceMark { get; set; }
    }
}

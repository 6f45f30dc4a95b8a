using System.Collections.Generic;

namespace MELREVIO.Server.NewModel.Hotel.PrintModel
{
    /// <summary>
    /// Detailed bill. The text totals are printed as given. The decimal? fields (YHK, XJ, QT and
    /// TotalSum) are null when unset.
    /// </summary>
    public class DetailBillPrintModelS : BasePrintModelS
    {
        private string _cardType;
        /// <summary>
        /// 客户姓名
        /// </summary>
        public string ClientName { get; set; }
        /// <summary>
        /// 单据编号
        /// </summary>
        public string BillNo { get; set; }
        /// <summary>
        /// 介绍人
        /// </summary>
        public string Mediation { get; set; }
        /// <summary>
        /// 客户性质
        /// </summary>
        public string Customer { get; set; }
        /// <summary>
        /// 签约单位
        /// </summary>
        public string Company { get; set; }
        /// <summary>
        /// 卡号
        /// </summary>
        public string CardID { get; set; }
        /// <summary>
        /// 卡种
        /// </summary>
        public string CardType
        {
            // Null, empty or whitespace is stored as "", so once it has been set, CardType is
            // never null.
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    _cardType = value;
                }
                else
                {
                    _cardType = "";
                }
            }
            get
            {
                return _cardType;
            }
        }
        /// <summary>
        /// Vip卡余额
        /// </summary>
        public string VipCardBalance { get; set; }
        /// <summary>
        /// 会员积分
        /// </summary>
        public string AvailablePoints { get; set; }
        /// <summary>
        /// 房间号
        /// </summary>
        public string RoomNo { get; set; }
        /// <summary>
        /// 房间价格
        /// </summary>
        public string Price { get; set; }
        /// <summary>
        /// 总价
        /// </summary>
        public string TotalPrice { get; set; }
        /// <summary>
        /// 到店时间
        /// </summary>
        public string Arrival { get; set; }
        /// <summary>
        /// 离店时间
        /// </summary>
        public string Departure { get; set; }
        /// <summary>
        /// 消费明细
        /// </summary>
        public List<BillInfoS> BillInfoList { get; set; }
        /// <summary>
        /// 合计应签
        /// </summary>
        public string TotalConsumption { get; set; }
        /// <summary>
        /// 合计
        /// </summary>
        public string TotalReceipts { get; set; }
        /// <summary>
        /// 合计付款
        /// </summary>
        public string TotalReceiptsDetails { get; set; }
        /// <summary>
        /// 其他合计
        /// </summary>
        public string OtherTotal { get; set; }
        /// <summary>
        /// 其他合计
        /// </summary>
        public string OtherTotalDetails { get; set; }
        /// <summary>
        /// 余额
        /// </summary>
        public string Balance { get; set; }
        /// <summary>
        /// 预订人电话
        /// </summary>
        public string BookTel { get; set; }
        /// <summary>
        /// 住址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public string Cashier { get; set; }
        /// <summary>
        /// 团队名称
        /// </summary>
        public string TeamName { get; set; }
        /// <summary>
        /// 公付
        /// </summary>
        public string PublicPay { get; set; }
        /// <summary>
        /// 订单性质
        /// </summary>
        public string OrderProperty { get; set; }
        /// <summary>
        /// 预约卡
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
        /// 合计
        /// </summary>
        public decimal? TotalSum { get; set; }

        /// <summary>
        /// 订单备注
        /// </summary>
        public string OrderRemark { get; set; }
        /// <summary>
        /// 客户姓名
        /// </summary>
        public string CustomerNew { get; set; }

        /// <summary>
        /// 免费
        /// </summary>
        public decimal FreeMoney { get; set; }
        /// <summary>
        /// 退款
        /// </summary>
        public decimal RefundMoney { get; set; }
        /// <summary>
        /// 会员
        /// </summary>
        public decimal VipMoney { get; set; }
        /// <summary>
        /// 入账
        /// </summary>
        public decimal OnAccount { get; set; }
        /// <summary>
        /// 平账
        /// </summary>
        public string BalanceMark { get; set; }

        /// <summary>
        /// 发票开具备注
        /// </summary>
        public string InvoicesRemark { get; set; }

        /// <summary>
        /// 发票号
        /// </summary>
        public string InvoicesNo { get; set; }

        /// <summary>
        /// 已开金额
        /// </summary>
        public string InvoicesAmount { get; set; }
    }
}

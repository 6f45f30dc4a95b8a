using System.Collections.Generic;
using System.Windows;

namespace MELREVIO.Server.NewModel.Hotel.PrintModel
{
    /// <summary>
    /// Refund slip. It mirrors CollectionPrintModelS but adds the ids of the original collection
    /// and the refund.
    /// </summary>
    public class RefundPrintModelS : BasePrintModelS
    {
        private string _money;
        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNo { get; set; }
        /// <summary>
        /// 客户姓名
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 退款金额
        /// </summary>
        public string Money
        {
            // Null, empty or whitespace is stored as "", so after any set Money is never null. A
            // whitespace-only value becomes "".
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    _money = value;
                }
                else
                {
                    _money = "";
                }
            }
            get
            {
                return _money;
            }
        }
        /// <summary>
        /// 团队名称
        /// </summary>
        public string Team { get; set; }
        /// <summary>
        /// 房间号
        /// </summary>
        public string RoomNo { get; set; }
        /// <summary>
        /// 支付方式
        /// </summary>
        public string PayWay { get; set; }
        /// <summary>
        /// 证件号码
        /// </summary>
        public string IdNo { get; set; }
        /// <summary>
        /// 房间价格
        /// </summary>
        public string Price { get; set; }
        /// <summary>
        /// 入住标准
        /// </summary>
        public string InStandard { get; set; }
        /// <summary>
        /// 房间数
        /// </summary>
        public string RoomNum { get; set; }
        /// <summary>
        /// 房型
        /// </summary>
        public string RoomType { get; set; }
        /// <summary>
        /// 入住时间
        /// </summary>
        public string Arrival { get; set; }
        /// <summary>
        /// 离店时间
        /// </summary>
        public string Departure { get; set; }
        /// <summary>
        /// 手机号码
        /// </summary>
        public string Phone { get; set; }
        /// <summary>
        /// 付款信息
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 收银员
        /// </summary>
        public string Cashier { get; set; }

        /// <summary>
        /// Stays null until it is assigned.
        /// </summary>
        private List<string> _serviceGuides;
        /// <summary>
        /// 服务指南
        /// </summary>
        public List<string> ServiceGuides
        {
            get
            {
                return _serviceGuides;
            }
            set
            {
                _serviceGuides = value;
            }
        }
        /// <summary>
        /// 联系人
        /// </summary>
        public string Contacts { get; set; }
        /// <summary>
        /// 住址
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// This property has no summary, unlike the same field in the other slips.
        /// </summary>
        public string Customer { get; set; }

        public string CollectionId { get; set; }
        /// <summary>
        /// 退款单号
        /// </summary>
        public string RefundId { get; set; }
        public Visibility CustomerVisibility { get; set; }

    }
}

using System.Collections.Generic;
using System.Windows;

namespace MELREVIO.Server.NewModel.Hotel.PrintModel
{
    /// <summary>
    /// Collection (payment received) slip.
    /// </summary>
    public class CollectionPrintModelS : BasePrintModelS
    {
        private string _money;
        /// <summary>
        /// 单据号
        /// </summary>
        public string OrderNo { get; set; }
        /// <summary>
        /// 客户姓名
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 收款金额
        /// </summary>
        public string Money
        {
            // Null, empty or whitespace-only input is stored as "", so Money never returns null
            // once it has been set. Before any set, it is still null.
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
        /// 付款方式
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
        /// This list is not created here; it stays null until it is assigned.
        /// </summary>
        private List<string> _serviceGuides;
        /// <summary>
        /// 服务指南条款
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
        /// 客户性质
        /// </summary>
        public string Custonmer { get; set; }

        public string TransactionId { get; set; }
        /// <summary>
        /// Uses the WPF Visibility type, so this model depends on PresentationCore.
        /// </summary>
        public Visibility CustomerVisibility { get; set; }

    }
}

using System.Collections.Generic;

namespace MELREVIO.Server.NewModel.Hotel.PrintModel
{
    /// <summary>
    /// Booking slip.
    /// </summary>
    public class DestinePrintModelS : BasePrintModelS
    {
        /// <summary>
        /// The service guide list stays null until it is assigned.
        /// </summary>
        private List<string> _serviceGuides;
        /// <summary>
        /// 客人名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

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
        /// 预定信息
        /// </summary>
        public List<BillInfoS> RoomInfoList { get; set; }

        /// <summary>
        /// 操作人
        /// </summary>
        public string Cashier { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string Tel { get; set; }
        /// <summary>
        /// 预计到店时间
        /// </summary>
        public string Arrival { get; set; }

        /// <summary>
        /// 预计离开时间
        /// </summary>
        public string Departure { get; set; }

        /// <summary>
        /// 预订号
        /// </summary>
        public string OrderNo { get; set; }
        /// <summary>
        /// 总天数
        /// </summary>
        public string DayNum { get; set; }
        /// <summary>
        /// 付款方式
        /// </summary>
        public string Payment { get; set; }
        /// <summary>
        /// 含早数量
        /// </summary>
        public string TotalBreakfast { get; set; }
        /// <summary>
        /// 总计
        /// </summary>
        public string TotalMoney { get; set; }
    }
}

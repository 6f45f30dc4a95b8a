using System;
    
    
namespace MELREVIO.Server.NewModel.Hotel
{
    /// <summary>
    /// 开票明细
    /// </summary>
    public class InvoicDetailAccount
    {
        /// <summary>
        /// 酒店Code
        /// </summary>
        public string HotelCode { get; set; }

        /// <summary>
        /// 顾客姓名
        /// </summary>
        public string Name { get; set; }


        /// <summary>
        /// 房间号
        /// </summary>
        public string RoomNo { get; set; }

        /// <summary>
        /// 入住时间
        /// </summary>
        public DateTime? CheckInTime { get; set; }

        /// <summary>
        /// 离店时间
        /// </summary>
        public DateTime? CheckOutTime { get; set; }

        /// <summary>
        /// 消费时间
        /// </summary>
        public DateTime? ConsumeTime { get; set; }

        /// <summary>
        /// 课时费
        /// </summary>
        public string ClassNo { get; set; }

        /// <summary>
        /// 费项名称
        /// </summary>
        public string BussinessItem { get; set; }

        /// <summary>
        /// 费项类型
        /// </summary>
        public string BussinessType { get; set; }

        /// <summary>
        /// 费项明细
        /// </summary>
        public string BussinessDetail { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal? Money { get; set; }

        /// <summary>
        /// 录入人
        /// </summary>
        public string Creater { get; set; }

        /// <summary>
        /// 开票时间
        /// </summary>
        public DateTime? InvoicTime { get; set; }

        /// <summary>
        /// 开票班次
        /// </summary>
        public string InvoicShift { get; set; }

        /// <summary>
        /// 开票人
        /// </summary>
        public string InvoicCreater { get; set; }


        /// <summary>
        /// 交款人 班次
        /// </summary>
        public string BeginInvoicShift { get; set; }

        /// <summary>
        /// 交款 下一班次
        /// </summary>
        public string EndInvoicShift { get; set; }


        /// <summary>
        /// 交款 开始时间
        /// </summary>
        public DateTime? BeginInvoicTime { get; set; }


        /// <summary>
        /// 交款 结束时间
        /// </summary>
        public DateTime? EndInvoicTime { get; set; }


        /// <summary>
        /// 站点Code
        /// </summary>
        public string SiteCode { get; set; }
    }
 

}

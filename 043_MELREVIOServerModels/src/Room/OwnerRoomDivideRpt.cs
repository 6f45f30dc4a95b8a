using System;
namespace MELREVIO.Server.Models.Room
{
    /// <summary>
    /// Report row for splitting room revenue with owners. It is a plain data holder with no change
    /// tracking, validation or notifications, and every amount may be null.
    /// </summary>
    public class OwnerRoomDivideRpt
    {
        /// <summary>
        /// 房号
        /// </summary>
        public string RoomNo { get; set; }

        /// <summary>
        /// 业主
        /// </summary>
        public string OwnerName { get; set; }

        /// <summary>
        /// 电话
        /// </summary>
        public string Mobile { get; set; }

        /// <summary>
        /// 客户
        /// </summary>
        public string CustomerName { get; set; }

        /// <summary>
        /// The meaning of Time1 and Time2 is not shown in this class; nothing here checks their
        /// order against each other or against Days.
        /// </summary>
        public DateTime? Time1 { get; set; }

        public DateTime? Time2 { get; set; }

        /// <summary>
        /// 入住天数
        /// </summary>
        public int? Days { get; set; }

        /// <summary>
        /// 应收房费金额
        /// </summary>
        public decimal? RoomFee { get; set; }

        /// <summary>
        /// ota服务费金额
        /// </summary>
        public decimal? OtaFee { get; set; }

        /// <summary>
        /// 税费金额
        /// </summary>
        public decimal? TaxFee { get; set; }

        /// <summary>
        /// 其它和总分成成本
        /// </summary>
        public decimal? OtherCost { get; set; }

        /// <summary>
        /// 业主分成
        /// </summary>
        public decimal? OwnerGet { get; set; }

        /// <summary>
        /// 门店编码
        /// </summary>
        public string HotelCode { get; set; }
    }
}

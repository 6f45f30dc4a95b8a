using System;

namespace MELREVIO.Server.NewModel.Hotel.PrintModel
{
    /// <summary>
    /// Breakfast slip. Unlike most slips, its dates are DateTime?, so they are formatted where the
    /// slip is bound rather than here.
    /// </summary>
    public class BreakFastPrintMode : BasePrintModelS
    {
        /// <summary>
        /// 日期
        /// </summary>
        public DateTime? UserDate { get; set; }
        /// <summary>
        /// 客人姓名
        /// </summary>
        public string GuestName { get; set; }
        /// <summary>
        /// 房间号
        /// </summary>
        public string RoomNo { get; set; }
        /// <summary>
        /// 入店时间
        /// </summary>
        public DateTime? InTime { get; set; }
        /// <summary>
        /// 离店时间
        /// </summary>
        public DateTime? OutTime { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 操作人
        /// </summary>
        public string Creater { get; set; }
    }
}

using System.Windows;

namespace ALMERO.SvcModel.Print.RealPrint
{
    /// <summary>
    /// Reservation slip. The times are strings and are not parsed here.
    /// </summary>
    public class ReservePrintModel : PrintMainModel
    {
        /// <summary>
        /// 预订人称呼
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 用餐类型
        /// </summary>
        public string DiningType { get; set; }

        /// <summary>
        /// 用餐时间
        /// </summary>
        public string ReserveTime { get; set; }
        /// <summary>
        /// Arrival time is kept separate from ReserveTime, so the two can differ.
        /// </summary>
        public string ArrivalTime { get; set; }

        /// <summary>
        /// 预订人手机
        /// </summary>
        public string Mobile { set; get; }

        /// <summary>
        /// 操作人
        /// </summary>
        public string Creater { get; set; }
    }
}

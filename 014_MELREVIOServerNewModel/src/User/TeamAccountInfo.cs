using System;

namespace MELREVIO.Server.NewModel.User
{
    /// <summary>
    /// 团队入住信息对象
    /// </summary>
    public class TeamAccountInfo
	{
        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNo
        {
            // One room row of a team check-in report.
            get;
            set;
        }
        /// <summary>
        /// 房型
        /// </summary>
        public string RelaCode{get;set;}
        /// <summary>
        /// 房间号
        /// </summary>
        public string RoomNo
        {
            get;
            set;
        }
        /// <summary>
        /// 房间类型
        /// </summary>
        public string RoomTypeTitle
        {
            get;
            set;
        }
        
        /// <summary>
        /// 房价
        /// </summary>
        public decimal? Price
        {
            get;
            set;
        }
        /// <summary>
        /// 杂项
        /// </summary>
        public decimal? ZXF
        {
            // ZXF and ZF are nullable totals for miscellaneous and room charges; null means not
            // filled.
            get;
            set;
        }
        /// <summary>
        /// 房费
        /// </summary>
        public decimal? ZF
        {
            get;
            set;
        }
		/// <summary>
        /// 到达日期
        /// </summary>
        public DateTime? InTime
        {
            get;
            set;
        }
        /// <summary>
        /// 离开日期
        /// </summary>
        public DateTime? OutTime
        {
            get;
            set;
        }
        /// <summary>
        /// 客户姓名
        /// </summary>
        public string Name
        {
            get;
            set;
        }
        /// <summary>
        /// 证件号
        /// </summary>
        public string CredNo
        {
            get;
            set;
        }
        /// <summary>
        /// 手机号
        /// </summary>
        public string Mobile
        {
            get;
            set;
        }
        /// <summary>
        /// 入住状态：0为预抵,1为实抵，2为离店
        /// </summary>
        public string InState
        {
            // Check-in state as text: 0 expected, 1 arrived, 2 left.
            get;
            set;
        }
        /// <summary>
        /// 房间类型
        /// </summary>
		
        public string StandardName
        {
            get;
            set;
        }
        /// <summary>
        /// 抵离时间
        /// </summary>
        public string ArriveLeaveTime
        {
            // Arrival and leave time combined as one display string.
            get;
            set;
        }
        /// <summary>
        /// 房费
        /// </summary>
        public decimal? FF
        {
            // FF and XF hold room and miscellaneous charges separately from ZF and ZXF; this type
            // does not keep them in step.
            get;
            set;
        }
        /// <summary>
        /// 杂项
        /// </summary>
        public decimal? XF
        {
            get;
            set;
        }
        /// <summary>
        /// 自费
        /// </summary>
        public decimal? ZZZF
        {
            // Amount the guest pays themselves.
            get;
            set;
        }
        /// <summary>
        /// 团队房间名称
        /// </summary>
        public string TeamName
        {
            get;
            set;
        }
        /// <summary>
        /// 协议名称
        /// </summary>
        public string MaleName
        {
            get;
            set;
        }
        /// <summary>
        /// 间夜数
        /// </summary>
        public int RoomNightNo
        {
            // Room nights as a whole number, 0 when unset.
            get;
            set;
        }
         /// <summary>
        /// 开始入住时间
        /// </summary>
        public DateTime? BeginInTime
        {
            // Begin and end check-in times bound the range of the report.
            get;
            set; 
        }	
        /// <summary>
        /// 结束入住时间
        /// </summary>
        public DateTime? EndInTime
        {
            get;
            set;
        }
        /// <summary>
        /// 门店代号
        /// </summary>
        public string HotelCode
        {
            get;
            set;
        }
        /// <summary>
        /// 操作人
        /// </summary>
        public string Creater
        {
            get;
            set;
        }
    }
}

namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    /// <summary>
    /// Room status query for a stay period; the dates are strings.
    /// </summary>
    public class queryRoomStatus
    {
  
        /// <summary>
        /// 集团代码
        /// </summary>
        public string chainCode { get; set; }
        
        /// <summary>
        /// 酒店代码
        /// </summary>
        public string hotelCode { get; set; }
        
        /// <summary>
        /// 房型代码
        /// </summary>
        public string roomTypeCode { get; set; }
        
        /// <summary>
        /// 开始时间
        /// </summary>
        public string inDate { get; set; }
        
        /// <summary>
        /// 结束时间
        /// </summary>
        public string outDate { get; set; }

        /// <summary>
        /// 会员类型
        /// </summary>
        public string memberTypeCode { get; set; }
        /// <summary>
        /// 秘钥验证
        /// </summary>
        public string key { get; set; }
    }
}

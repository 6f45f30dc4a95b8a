namespace Model.RoomModels
{
    /// <summary>
    /// Plain report row with no change notification, so values set after a view has bound are not
    /// pushed to it. hourCount and KSRent are decimal and the other counts are int, and RentRate is
    /// float, so sums that mix them need conversions.
    /// </summary>
    public class ReceptionReport
    {
        /// <summary>
        /// Leaves every count at 0 and every nullable total (TotalIncome, RentRate,
        /// AverageRoomPrice, Revpar, TotalRoomPrice) at null until a caller fills them.
        /// </summary>
        public ReceptionReport()
        {

        }
        /// <summary>
        /// 统计日期
        /// </summary>
        public string DateTimeString { get; set; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string HotelName { get; set; }
        /// <summary>
        /// 官网消费人数
        /// </summary>
        public int GYCount { get; set; }
        /// <summary>
        /// OTA消费人数
        /// </summary>
        public int OTACount { get; set; }
        /// <summary>
        /// XYZ旅游消费人数
        /// </summary>
        public int xyzCount { get; set; }
        /// <summary>
        /// 其他渠道消费人数
        /// </summary>
        public int qnrCount { get; set; }
        /// <summary>
        /// 美团渠道消费人数
        /// </summary>
        public int mtCount { get; set; }
        /// <summary>
        /// 携程渠道消费人数
        /// </summary>
        public int CriptCount { get; set; }
        /// <summary>
        /// 携程子渠道消费人数
        /// </summary>
        public int CriptSzCount { get; set; }
        /// <summary>
        /// 艺龙渠道人数
        /// </summary>
        public int ElongCount { get; set; }
        /// <summary>
        /// 散客消费人数
        /// </summary>
        public int normalCount { get; set; }
        /// <summary>
        /// 特惠消费人数
        /// </summary>
        public int specialCount { get; set; }
        /// <summary>
        /// 小时房消费人数
        /// </summary>
        public decimal hourCount { get; set; }
        /// <summary>
        /// 免费房消费人数
        /// </summary>
        public int freeCount { get; set; }
        /// <summary>
        /// 商客消费人数
        /// </summary>
        public int skCount { get; set; }
        /// <summary>
        /// VIP消费人数
        /// </summary>
        public int vipCount { get; set; }
        /// <summary>
        /// 单位消费人数
        /// </summary>
        public int unitCount { get; set; }
        /// <summary>
        /// 拓电消费人数
        /// </summary>
        public int tdCount { get; set; }
        /// <summary>
        /// 以旧换新消费人数
        /// </summary>
        public int ylRoomCount { get; set; }
        /// <summary>
        /// 赞赠消费人数
        /// </summary>
        public int ZZZCount { get; set; }
        /// <summary>
        /// 寄卖房
        /// </summary>
        public int KSCount { get; set; }
        /// <summary>
        /// 寄卖房租金
        /// </summary>
        public decimal KSRent { get; set; }
        /// <summary>
        /// 医疗
        /// </summary>
        public int mediCount { get; set; }
        /// <summary>
        /// 团队消费人数
        /// </summary>
        public int ydCount { get; set; }

        /// <summary>
        /// 总收益
        /// </summary>
        public decimal? TotalIncome { get; set; }
        /// <summary>
        /// 入住率
        /// </summary>
        public float? RentRate { get; set; }
        /// <summary>
        /// 平均房价
        /// </summary>
        public decimal? AverageRoomPrice { get; set; }
        /// <summary>
        /// 每间可供房收益
        /// </summary>
        public decimal? Revpar { get; set; }
        /// <summary>
        /// 前台功能散客所有房间的租金
        /// </summary>
        public decimal? TotalRoomPrice { get; set; }

        /// <summary>
        /// 保存所有开会会议室的房间数量，后面解析为汉字挂载在总报表上面
        /// </summary>
        public string MeetingNumStr { get; set; }
    }
}

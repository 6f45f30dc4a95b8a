namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    /// <summary>
    /// Breakfast count query.
    /// </summary>
    public class BreakFastNumRequestModel
    {
        /// <summary>
        /// 酒店代码
        /// </summary>
        public string HotelCode { get; set; }
        /// <summary>
        /// 房型代码
        /// </summary>
        public string RoomTypeCode { get; set; }

        /// <summary>
        /// 客户类型=团队编号 Group/Corporation/Travelagen =》Group客户类型代码=协议单位编号 Group/Corporation/Travelagen =》Corporation/Travelagen客户类型代码 备注：客户类型传空时，表示所有用户，不空时默认团队group 
        /// </summary>
        public string CustomType { get; set; }
        /// <summary>
        /// 客户类型代码
        /// </summary>
        public string CustomCode { get; set; }
        /// <summary>
        /// 入住标准类型： 标准类型代码 价格=》标准价格 工卡=》员工卡卡号 赠送=》编码
        /// </summary>
        public string CheckInType { get; set; }
        /// <summary>
        /// 标准code
        /// </summary>
        public string CheckInStandCode { get; set; }
        /// <summary>
        /// 秘钥验证
        /// </summary>
        public string Key { get; set; }
    }
}

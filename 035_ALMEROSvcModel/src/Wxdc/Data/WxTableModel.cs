namespace ALMERO.SvcModel.Wxdc.Data
{
    /// <summary>
    /// Dining table, with its area, state and seat count.
    /// </summary>
    public class WxTableModel
    {
        /// <summary>
        /// 餐台编号
        /// </summary>
        public string TableCode { get; set; }
        /// <summary>
        /// 餐台名称
        /// </summary>
        public string TableName { get; set; }
        /// <summary>
        /// 餐台区域编号
        /// </summary>
        public string TableAreaCode { get; set; }
        /// <summary>
        /// 台号
        /// </summary>
        public string TableNumber { get; set; }
        /// <summary>
        /// 餐台状态
        /// </summary>
        public short TableState { get; set; }
        /// <summary>
        /// 门店编号
        /// </summary>
        public string SiteCode { get; set; }
        /// <summary>
        /// 连锁号
        /// </summary>
        public string HotelCode { get; set; }
        /// <summary>
        /// 可容纳人数
        /// </summary>
        public int PeopleNum { get; set; }
    }
}

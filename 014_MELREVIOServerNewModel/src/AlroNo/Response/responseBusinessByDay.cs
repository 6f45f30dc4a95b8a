namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    /// <summary>
    /// Daily business figures. Room and guest counts are float, while rates and incomes are
    /// nullable decimal and may be absent.
    /// </summary>
    public class responseBusinessByDay
    {
        /// <summary>
        /// 客房总数
        /// </summary>
        public float TotalRoom { get; set; }
        /// <summary>
        /// 维修房数
        /// </summary>
        public float RepairRoom { get; set; }
        /// <summary>
        /// 可售房间
        /// </summary>
        public float ForSaleRoom { get; set; }
        /// <summary>
        /// 出租房间
        /// </summary>
        public float SoldRoom { get; set; }
        /// <summary>
        /// 散客人数
        /// </summary>
        public float FITRoom { get; set; }
        /// <summary>
        /// 团队人数
        /// </summary>
        public float TeamRoom { get; set; }
        /// <summary>
        /// 投资回报率（客房不含税收入/（年平均房价客房总数365刷新因子*0.7）*100%)
        /// </summary>
        public decimal? TRentRate { get; set; }
        /// <summary>
        /// 出租率（出租房数/可售房数）
        /// </summary>
        public decimal? ARentRate { get; set; }
        /// <summary>
        /// 客房不含税收入
        /// </summary>
        public decimal? RoomChargeIncome { get; set; }
        /// <summary>
        /// 年平均房价
        /// </summary>
        public decimal? AveRoomCharge { get; set; }
        /// <summary>
        /// 平均房价
        /// </summary>
        public decimal? AverageYield { get; set; }
    }
}

namespace Model.UserModels
{
    /// <summary>
    /// Plain holder with no change notification. Amounts are nullable decimals, so null means no
    /// value. Nights is a float, so it can hold part nights.
    /// </summary>
    public class UnitFateModel
    {
        /// <summary>
        /// userid
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// 销售人
        /// </summary>
        public string SalesMan { get; set; }

        /// <summary>
        /// 档案号
        /// </summary>
        public string ArchivesNo { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// 合同编号
        /// </summary>
        public string ContractNo { get; set; }

        /// <summary>
        /// 房费
        /// </summary>
        public decimal? RoomFee { get; set; }

        /// <summary>
        /// 其他
        /// </summary>
        public decimal? Other { get; set; }

        /// <summary>
        /// 天数
        /// </summary>
        public float? Nights { get; set; }

        /// <summary>
        /// 餐饮
        /// </summary>
        public decimal? CanYing { get; set; }

        /// <summary>
        /// 娱乐
        /// </summary>
        public decimal? Yule { get; set; }


    }
}

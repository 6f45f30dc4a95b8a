namespace Model.UserModels
{
    /// <summary>
    /// 查询优惠方案时，需要的醒目的特征字段
    /// </summary>
    public class MediFeatModel
    {
        /// <summary>
        /// 姓名
        /// </summary>
        public string MediName { get; set; }
        /// <summary>
        /// 业务代表
        /// </summary>
        public string SalesMan { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string UserId { get; set; }
        /// <summary>
        /// 账卡模式
        /// </summary>
        public string ArchMode { get; set; }
        /// <summary>
        /// 合同编号
        /// </summary>
        public string ContractNo { get; set; }
        /// <summary>
        /// 返佣率
        /// </summary>
        public decimal FanYong { get; set; }
        /// <summary>
        /// 醒目编码
        /// </summary>
        public string MediCode { get; set; }
        /// <summary>
        /// 入住号
        /// </summary>
        public string CheckInno { get; set; }
        /// <summary>
        /// 房费
        /// </summary>
        public decimal RoomCharge { get; set; }
        /// <summary>
        /// 其他费用
        /// </summary>
        public decimal Other { get; set; }
        /// <summary>
        /// 晚数
        /// </summary>
        public float Night { get; set; }
    }
}

namespace MELREVIO.Server.NewModel.Account
{
    /// <summary>
    /// 账目类型具体信息
    /// </summary>
    public class AccDetailsVM
    {
        /// <summary>
        /// 描述类型
        /// </summary>
        public string DescribeType { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string Describe { get; set; }
    }
}

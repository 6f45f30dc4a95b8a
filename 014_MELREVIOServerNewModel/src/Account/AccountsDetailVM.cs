namespace MELREVIO.Server.NewModel.Account
{
    /// <summary>
    /// 账目具体信息
    /// </summary>
    public class AccountsDetailVM
    {
        /// <summary>
        /// 账目名
        /// </summary>
        public string DetailName { get; set; }

        /// <summary>
        /// 账目金额
        /// </summary>
        public decimal Money { get; set; }
    }
}

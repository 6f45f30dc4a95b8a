namespace MELREVIO.Server.NewModel.Hotel
{
    /// <summary>
    /// 结果枚举
    /// 0 失败
    /// 1 部分成功
    /// 2 成功
    /// </summary>
    public enum ResultCodeEnum
    {
        /// <summary>
        /// 失败
        /// </summary>
        FAIL = 0,
        /// <summary>
        /// 部分成功
        /// </summary>
        PARTSUCCESS = 1,
        /// <summary>
        /// 成功
        /// </summary>
        ALLSUCCESS = 2,
        /// <summary>
        /// 退房成功，完成退房 (051 AccountsProcessVm checks for it after a checkout); the number is
        /// the next free one.
        /// </summary>
        退房成功_完成退房 = 3,
    }
}

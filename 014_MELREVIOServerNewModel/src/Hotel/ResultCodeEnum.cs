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
    }
}

namespace MELREVIO.Server.NewModel.TvSystemApi
{
    #region 平台信息

    /// <summary>
    /// 平台信息
    /// </summary>
    public class status
    {
        /// <summary>
        /// 状态码 "0-0" 表示正常
        /// </summary>
        public string code
        {
            // This is a string; "0-0" means success, so compare it as text, not as a number.
            get;
            set;
        }

        /// <summary>
        /// 状态描述
        /// </summary>
        public string msg
        {
            get;
            set;
        }
    }

    #endregion
}

using System;

namespace MELREVIO.Server.NewModel.XieZhu.Response
{
    /// <summary>
    /// Token reply; expires_in is a count while issued and expires are full timestamps, so expiry
    /// can be read from either.
    /// </summary>
    [Serializable]
    public class AccessTokenRes
    {
        /// <summary>
        /// 密钥
        /// </summary>
        public string access_token { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public string token_type { get; set; }
        /// <summary>
        /// 存在时间
        /// </summary>
        public int expires_in { get; set; }
        /// <summary>
        /// 账号Id
        /// </summary>
        public string userId { get; set; }
        /// <summary>
        /// 账号名称
        /// </summary>
        public string userName { get; set; }
        /// <summary>
        /// 发布时间
        /// </summary>
        public DateTime issued { get; set; }
        /// <summary>
        /// 失效时间
        /// </summary>
        public DateTime expires { get; set; }

    }
}

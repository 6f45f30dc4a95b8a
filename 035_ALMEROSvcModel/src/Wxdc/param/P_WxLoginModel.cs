using ALMERO.SvcModel.Wxdc.Base;

namespace ALMERO.SvcModel.Wxdc.param
{
    /// <summary>
    /// 微信登录参数
    /// </summary>
    public class P_WxLoginModel:SiteModel
    {
        /// <summary>
        /// 微信登录Code
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 小程序秘钥
        /// </summary>
        public string Secret { get; set; }
        /// <summary>
        /// 授权码类型
        /// </summary>
        public string GrantType { get; set; }
        /// <summary>
        /// 小程序的唯一标识码
        /// </summary>
        public string AppId { get; set; }
        /// <summary>
        /// 手机号
        /// </summary>
        public string PhoneNumber { get; set; }        
    }
}

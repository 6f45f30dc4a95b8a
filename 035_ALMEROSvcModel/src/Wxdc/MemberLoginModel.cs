using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Wxdc
{
    /// <summary>
    /// Login request and member profile in one model. It holds the mini-program secret and the
    /// member password, so keep instances out of logs and caches.
    /// </summary>
    public class MemberLoginModel : BaseViewModel
    {
        /// <summary>
        /// 用于微信公众号的openIdAndSessionKey缓存
        /// </summary>
        public string OpenIdAndSessionKey { get; set; }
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
        /// 账户号
        /// </summary>
        public string AccNo { get; set; }
        /// <summary>
        /// 连锁编码
        /// </summary>
        public string HotelCode { get; set; }
        /// <summary>
        /// 门店编码
        /// </summary>
        public string SiteCode { get; set; }
        /// <summary>
        /// 门店名
        /// </summary>
        public string SiteName { get; set; }
        /// <summary>
        /// 手机号
        /// </summary>
        public string Tel { get; set; }
        /// <summary>
        /// 密码
        /// </summary>
        public string Password { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Member profile fields filled after login; the nullable ones stay null when the member
        /// has no card or balance.
        /// </summary>
        public string MemberType { get; set; }
        public string TypeName { get; set; }
        public int? RemainPoint { get; set; }
        public decimal? ConsumeMoney { get; set; }
        public string CardNo { get; set; }
        /// <summary>
        /// 缓存中获取会员信息
        /// </summary>
        public int IsCache { get; set; }
    }
}

// 补写：首次提交缺少此类（MELREVIO.Server.Common.BigMemberTypeByIntegal），按调用方
// （022 IHotelService.ChangeMemberPoint、041 HotelConnect.ChangeMemberPoint、051 OtherVM/RichVM）写出：
// 只用到嵌套的积分变更类型 Type 的两个成员；调用方只按名字取用，值按顺序从 0 起。
namespace MELREVIO.Server.Common
{
    /// <summary>
    /// 大数据会员积分变更
    /// </summary>
    public class BigMemberTypeByIntegal
    {
        /// <summary>
        /// 变更积分类型
        /// </summary>
        public enum Type
        {
            /// <summary>
            /// 积分支付
            /// </summary>
            IntegralPay,
            /// <summary>
            /// 储值抵扣（051 RichVM 按积分抵扣金额时用）
            /// </summary>
            CZJD,
        }
    }
}

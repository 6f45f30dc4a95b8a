// 补写：首次提交缺少此枚举（MELREVIO.Server.Common.CheckIntype），按调用方
// （003 CheckInNewVM、022 ICheckInService、041 UserConnect）写出。调用方只按名字取用、经 WCF 传给服务端
// （枚举按成员名序列化），没有与整数或字符串的换算，所以值按顺序从 0 起。
namespace MELREVIO.Server.Common
{
    /// <summary>
    /// 入住类型
    /// </summary>
    public enum CheckIntype
    {
        /// <summary>
        /// 散客入住
        /// </summary>
        COMMON,
        /// <summary>
        /// 团队入住
        /// </summary>
        COMMON_GROUP,
        /// <summary>
        /// 会议入住
        /// </summary>
        CheckInMeeting,
        /// <summary>
        /// 预订转入住
        /// </summary>
        RESERVE,
        /// <summary>
        /// 团队预订转入住
        /// </summary>
        RESERVE_GROUP,
        /// <summary>
        /// 通用入住
        /// </summary>
        通用入住,
    }
}

// 补写：首次提交缺少 ALMERO.SvcModel.User.EnumDbType（031 的报表按它查当前用户隶属的营业点）。
// 只写调用方用到的成员；取值与其它调用方对同一查询直接写的数一致
// （025 MemberCashOutReport、045 AddUserViewVM：BusinessType = 1，State = 1）。
namespace ALMERO.SvcModel.User
{
    /// <summary>
    /// 用户库字段取值
    /// </summary>
    public class EnumDbType
    {
        /// <summary>
        /// 隶属营业点的对象类型（YUSubjectionBusiness.BusinessType）
        /// </summary>
        public enum YUSubjectionBusinessType
        {
            /// <summary>
            /// 用户隶属的营业点
            /// </summary>
            Site = 1,
        }

        /// <summary>
        /// 隶属关系状态（YUSubjectionBusiness.State）
        /// </summary>
        public enum SubjectionBusinessState
        {
            /// <summary>
            /// 启用
            /// </summary>
            Enable = 1,
        }
    }
}

// 补写：首次提交缺少 ALMERO.SvcModel.User.BusinessType。只写调用方用到的成员，取值与其它调用方在同一处直接写的数一致：
// 查当前用户隶属的营业点（031 各报表、027 QueryOperationLogVM）与 025 MemberCashOutReport、045 AddUserViewVM 所写
// BusinessType = 1 一致；Deposit 用作预订收订金账务的 AccAttr，与 027 PayReservationView 同一收订金所写
// AccAttr = 1（收款）一致。
namespace ALMERO.SvcModel.User
{
    /// <summary>
    /// 业务类型
    /// </summary>
    public enum BusinessType
    {
        /// <summary>
        /// 站点收银：用户隶属的营业点（YUSubjectionBusiness.BusinessType）
        /// </summary>
        站点收银 = 1,
        /// <summary>
        /// 营业点：同上，用户隶属的营业点
        /// </summary>
        Site = 1,
        /// <summary>
        /// 用户：同上，用户隶属的营业点
        /// </summary>
        User = 1,
        /// <summary>
        /// 订金：收订金账务的账务属性（YUAccounts.AccAttr，1 收款）
        /// </summary>
        Deposit = 1,
    }
}

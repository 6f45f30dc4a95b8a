// 补写：首次提交缺少枚举 UserTypeInHotel（MELREVIO.Shared.Common），按调用方（MemberCardConsumptionDetailsReport 以 (int)UserTypeInHotel.Salesman 比较 THUser.Salesman）写出。
// 只知 Salesman：本部分其余报表都以 Salesman == 1 取销售员，故取 1；其余成员无从得知。
namespace MELREVIO.Shared.Common
{
    /// <summary>
    /// 酒店内人员类型
    /// </summary>
    public enum UserTypeInHotel
    {
        /// <summary>
        /// 销售员
        /// </summary>
        Salesman = 1
    }
}

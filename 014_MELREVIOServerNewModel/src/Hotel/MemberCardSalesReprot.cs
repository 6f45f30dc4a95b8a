// 补写：首次提交缺少此类（MELREVIO.Server.NewModel.Hotel.MemberCardSalesReprot），按调用方（022 IHAccounts.SelectMemberCardSalesReprot、041 HotelConnect、052 同名报表）写出。
// 调用方不读它的任何成员（052 把取回的行原样交给报表），所以它不声明成员。
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.NewModel.Hotel
{
    /// <summary>
    /// 会员卡销售报表: one row of the member card sales report.
    /// </summary>
    [Serializable]
    public class MemberCardSalesReprot : BaseViewModel
    {
    }
}

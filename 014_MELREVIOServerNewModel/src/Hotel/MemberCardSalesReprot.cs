// Stand-in: MELREVIO.Server.NewModel.Hotel.MemberCardSalesReprot was missing from the first commit.
// Its callers (022 IHAccounts.SelectMemberCardSalesReprot, 041 HotelConnect, 052 the report of the
// same name, which hands the rows to the report as they come) read none of its members, so it
// declares none.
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

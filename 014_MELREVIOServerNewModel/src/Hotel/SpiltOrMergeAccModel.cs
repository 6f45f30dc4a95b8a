// Stand-in: SpiltOrMergeAccModel (拆账/并账明细报表的一行) was missing from the first commit. Its callers (022 IHAccounts.SelectSplitOrMergeAccDetailsRpt, 041 HotelConnect)
// only pass it to and from the service and read none of its members, so it declares none.
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.NewModel.Hotel
{
    /// <summary>
    /// 拆账/并账明细: one row of the split or merged account details report.
    /// </summary>
    [Serializable]
    public class SpiltOrMergeAccModel : BaseViewModel
    {
    }
}

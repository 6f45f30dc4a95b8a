// 补写：首次提交缺少此类（MELREVIO.Server.NewModel.Hotel.SpiltOrMergeAccModel，拆账/并账明细报表的一行），按调用方（022 IHAccounts.SelectSplitOrMergeAccDetailsRpt、041 HotelConnect）写出。
// 调用方只把它传给服务或从服务取回，不读它的任何成员，所以它不声明成员。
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

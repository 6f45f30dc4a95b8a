// 补写：首次提交缺少此类（MELREVIO.Server.NewModel.Hotel.PreAuthorizationModel，预授权查询的一行），按调用方（022 IHAccounts.SelectPreAuthorization、041 HotelConnect、051 QueryPreAuthorizationVM）写出。
// 调用方只把它传给服务或从服务取回，不读它的任何成员，所以它不声明成员。
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.NewModel.Hotel
{
    /// <summary>
    /// 预授权查询: one pre-authorization in the paged result of SelectPreAuthorization.
    /// </summary>
    [Serializable]
    public class PreAuthorizationModel : BaseViewModel
    {
    }
}

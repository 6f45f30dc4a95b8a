// Stand-in: PreAuthorizationModel (预授权查询的一行) was missing from the first commit. Its callers (022 IHAccounts.SelectPreAuthorization, 041 HotelConnect, 051 QueryPreAuthorizationVM)
// only pass it to and from the service and read none of its members, so it declares none.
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

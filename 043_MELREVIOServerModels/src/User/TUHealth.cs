// Stand-in: TUHealth (健康档案) was missing from the first commit. Its callers (022 IUHealthService)
// only pass it to and from the service and read none of its members, so it declares none.
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.User
{
    /// <summary>
    /// 健康档案: a health record, kept through IUHealthService.
    /// </summary>
    [Serializable]
    public class TUHealth : BaseViewModel
    {
    }
}

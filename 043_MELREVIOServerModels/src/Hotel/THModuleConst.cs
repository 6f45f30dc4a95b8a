// Stand-in: THModuleConst (模块常量) was missing from the first commit. Its callers (022 IHModuleConstService, 041 HotelConnect)
// only pass it to and from the service and read none of its members, so it declares none.
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Hotel
{
    /// <summary>
    /// 模块常量: a constant of a hotel module, read through IHModuleConstService.
    /// </summary>
    [Serializable]
    public class THModuleConst : BaseViewModel
    {
    }
}

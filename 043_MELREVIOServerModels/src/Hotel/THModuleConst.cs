// 补写：首次提交缺少此类（MELREVIO.Server.Models.Hotel.THModuleConst，模块常量），按调用方（022 IHModuleConstService、041 HotelConnect）写出。
// 调用方只把它传给服务或从服务取回，不读它的任何成员，所以它不声明成员。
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

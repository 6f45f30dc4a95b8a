// 补写：首次提交缺少此类（MELREVIO.Server.Models.User.TUHealth，健康档案），按调用方（022 IUHealthService）写出。
// 调用方只把它传给服务或从服务取回，不读它的任何成员，所以它不声明成员。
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

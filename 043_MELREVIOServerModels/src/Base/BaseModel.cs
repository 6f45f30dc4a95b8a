// 补写：首次提交缺少此类（MELREVIO.Server.Models.Base.BaseModel），按调用方（本部分的 Depot/TWCommodityCategory、Depot/TWCommoditySaleDetail，005 DestineMeetingVM）写出。
// 调用方只调用 RaisePropertyChanged，BaseViewModel 已提供。
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Base
{
    /// <summary>
    /// Serializable base of model rows and view models that raise PropertyChanged.
    /// </summary>
    [Serializable]
    public class BaseModel : BaseViewModel
    {
    }
}

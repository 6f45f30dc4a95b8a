// Stand-in: BaseModel (namespace MELREVIO.Server.Models.Base) was missing from the first commit.
// Its users (Depot/TWCommodityCategory, Depot/TWCommoditySaleDetail here, 005 DestineMeetingVM)
// only call RaisePropertyChanged, which BaseViewModel gives.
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

// Stand-in: JsonResponseHotels was missing from the first commit (namespace MELREVIO.Server.Models.Common,
// which nothing declared). Its one caller, 022 IAppService (the handheld app's JSON service), only
// returns it and reads none of its members, so it declares none.
using System;

namespace MELREVIO.Server.Models.Common
{
    /// <summary>
    /// JSON reply of an IAppService operation.
    /// </summary>
    [Serializable]
    public class JsonResponseHotels
    {
    }
}

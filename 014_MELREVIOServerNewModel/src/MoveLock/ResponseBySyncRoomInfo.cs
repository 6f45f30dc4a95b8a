// Stand-in: ResponseBySyncRoomInfo was missing from the first commit. Its one caller, 022
// IThirdpartyService.syncRoomInfo (which imports MELREVIO.Server.NewModel.MoveLock, nothing else
// declaring it), only returns it and reads none of its members, so it declares none.
using System;

namespace MELREVIO.Server.NewModel.MoveLock
{
    /// <summary>
    /// Reply of syncRoomInfo: the hotel's rooms for a mobile-lock platform, one page at a time.
    /// </summary>
    [Serializable]
    public class ResponseBySyncRoomInfo
    {
    }
}

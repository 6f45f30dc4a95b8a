/*
 * Extends the room-opening record with operation, chain, time, room, group and guest-list members.
 * The inherited roomId and the new RoomNo differ only in case and are separate properties.
 */
using System.Collections.Generic;
using MELREVIO.Server.NewModel.PingLianKeJi;

namespace MELREVIO.Server.NewModel.TvSystemApi
{
    #region 开房
    /// <summary>
    /// 开房
    /// </summary>
    public class CommByOpenRoom : OpenRoom
    {
        public string OprtType { get; set; }
        public string PostDataType { get; set; }
        public string ChainID { get; set; }
        public string PostTime { get; set; }
        public string RoomNo { get; set; }
        public string GroupID { get; set; }

        public List<GuestList> GuestList { get; set; }
    }

    #endregion
}

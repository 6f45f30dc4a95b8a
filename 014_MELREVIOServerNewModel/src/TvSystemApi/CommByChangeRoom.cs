/*
 * Extends the room-change record with operation, chain, time, room, group and guest-list members
 * matching RequestPingLian, declared again here rather than shared.
 */
using System.Collections.Generic;
using MELREVIO.Server.NewModel.PingLianKeJi;

namespace MELREVIO.Server.NewModel.TvSystemApi
{
    #region 换房
    /// <summary>
    /// 换房
    /// </summary>
    public class CommByChangeRoom : ChangeRoom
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

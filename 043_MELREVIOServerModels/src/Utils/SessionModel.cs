using System.Collections.Generic;
using MELREVIO.Server.Models.Hotel;

namespace MELREVIO.Server.Models.Utils
{
    /// <summary>
    /// Per-user session state; RoomList and BuildingList start out null until assigned, so callers
    /// must set them before reading.
    /// </summary>
    public class SessionModel
    {
        /// <summary>
        /// 当前用户
        /// </summary>
        public THUser ThUser { get; set; }
        /// <summary>
        /// 是否刷新预订列表
        /// </summary>
        public bool Refresh { get; set; }

        /// <summary>
        /// 用户拥有的房间
        /// </summary>
        public List<string> RoomList { get; set; }

        /// <summary>
        /// 用户拥有的建筑
        /// </summary>
        public List<string> BuildingList { get; set; }
    }
}

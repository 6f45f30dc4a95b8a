using System;

namespace MELREVIO.Server.Models.User
{
    /// <summary>
    /// Plain summary row of a team for merging; no change notice or length checks, and every member
    /// starts null.
    /// </summary>
    public class SelectMergeTeam
    {
        /// <summary>
        /// Model property
        /// </summary>
        public string TeamName { get; set; }

        /// <summary>
        /// Model property
        /// </summary>
        public string RelaCode { get; set; }

        /// <summary>
        /// Model property
        /// </summary>
        public string Customer { get; set; }

        /// <summary>
        /// Model property
        /// </summary>
        public DateTime? CreateTime { get; set; }

        /// <summary>
        /// Model property
        /// </summary>
        public int? LiveRoomNum { get; set; }

        /// <summary>
        /// Model property
        /// </summary>
        public string HotelCode { get; set; }
    }
}

/*
 * Collects the criteria for a room selection query in one object; its public fields and
 * auto-properties hold no logic, and the nullable members stay null when no value is assigned.
 */
using System;

namespace Model.UserModels
{
    #region 选择房间查询条件model
    public class SelectRoomPar
    {
        public bool IsBook;
        public DateTime? BookTime;
        public int? Days;
        public string RoomCode;
        public int? Publish;
        public string Roomtype_code;
        public string HotelCode;
        /// <summary>
        /// IsLF and IsTeam start true; every other boolean here starts false.
        /// </summary>
        public bool IsLF = true;
        public bool IsTeam = true;
        public bool SelectBoxType { get; set; }
        public string SelectRoomType { get; set; }
        public bool IsBookEdit { get; set; }
        public string UROrder { get; set; }
        public int StandardType { get; set; }
        public string CheckInStandard { get; set; }
    }
    #endregion
}

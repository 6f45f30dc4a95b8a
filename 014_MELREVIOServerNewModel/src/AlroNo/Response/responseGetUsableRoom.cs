/*
 * Returns a Rooms list of Room entries, each a flat set of strings; Building and Floor are plain
 * text, not BuildingInfo or FloorInfo objects.
 */
using System.Collections.Generic;

namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    public class responseGetUsableRoom
    {
       public List<Room> Rooms { get; set; }
    }

    public class Room
    {
        public string RoomNo { get; set; }
        public string RoomCode { get; set; }
        public string Building { get; set; }
        public string Floor { get; set; }
        /// <summary>
        /// RoomStateCode is a raw code string; nothing here maps it to a status.
        /// </summary>
        public string RoomStateCode { get; set; }
        public string OutsideLine { get; set; }
        public string Toward { get; set; }
        public string Road { get; set; }
        public string Window { get; set; }
        public string Quiet { get; set; }
        public string Smokeless { get; set; }
    }
}
